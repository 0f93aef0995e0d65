/*
 * A per-arrow record used by TwPhasor. It holds the source index and the state values that drags
 * write into, plus display colour and label. It also caches pixel geometry, which CalculateVector
 * fills, HitDetect and DrawVector read, and MovePhasor uses as the drag start.
 */
using System.Drawing;
using Obsaro.F6.Model;
using Obsaro.Interfaces;

namespace Obsaro.F6.UI
{
	public class TwPhasorInfo
	{
		private TwSourceStateValues m_oStateValues;
		private int m_ixSource;
		private bool m_bIsVoltage;
		private Color m_oColor;
		private string m_sLabel;
		private bool m_bIsHidden;
		private PointF m_oVertex;
		private PointF m_oArrow1;
		private PointF m_oArrow2;
		private RectangleF m_oLabelRect;
		/// <summary>
		/// Angle in radians and length in pixels from the last layout; drag deltas are added to
		/// these values.
		/// </summary>
		private double m_dfCurRadians;
		private double m_dfCurMagnitude;
		/// <summary>
		/// Screen point of the rubber-band line drawn now. Point.Empty means none is drawn.
		/// </summary>
		private Point m_oDragVertex;

		public bool IsHidden
		{
			get { return m_bIsHidden; }
			set { m_bIsHidden = value; }
		}

		public bool IsVoltage
		{
			get { return m_bIsVoltage; }
			set { m_bIsVoltage = value; }
		}

		public Color Color
		{
			get { return m_oColor; }
			set { m_oColor = value; }
		}

		public string Label
		{
			get { return m_sLabel; }
			set { m_sLabel = value; }
		}

		public PointF Vertex
		{
			get { return m_oVertex; }
			set { m_oVertex = value; }
		}

		public PointF Arrow1
		{
			get { return m_oArrow1; }
			set { m_oArrow1 = value; }
		}

		public PointF Arrow2
		{
			get { return m_oArrow2; }
			set { m_oArrow2 = value; }
		}

		public RectangleF LabelRect
		{
			get { return m_oLabelRect; }
			set { m_oLabelRect = value; }
		}

		public TwSourceStateValues StateValues
		{
			get { return m_oStateValues; }
			set { m_oStateValues = value; }
		}

		public int SourceIndex
		{
			get { return m_ixSource; }
			set { m_ixSource = value; }
		}

		public double CurRadians
		{
			get { return m_dfCurRadians; }
			set { m_dfCurRadians = value; }
		}

		public double CurMagnitude
		{
			get { return m_dfCurMagnitude; }
			set { m_dfCurMagnitude = value; }
		}

		public Point DragVertex
		{
			get { return m_oDragVertex; }
			set { m_oDragVertex = value; }
		}

		/// <summary>
		/// Handler for a source's DisplayColorChanged. It only stores the colour; the arrow shows
		/// it on the next paint.
		/// </summary>
		internal void displayColorChanged(IColorizable oSource, Color oNewColor)
		{
			Color = oNewColor;
		}
	}
}
