/*
 * Holds the display state of one source as a phasor: colour, label, hidden flag, drawn points,
 * label rectangle, current angle and magnitude, and a drag position, all stored in plain backing
 * fields. It also keeps the source's state formulas and index. A colour-change callback copies the
 * new colour into Color, and HasFormula reports whether any of the source's amplitude, frequency
 * or phase values has a formula.
 */
using System.Drawing;
using Obsaro.Interfaces;
using Obsaro.FormulaEngine;

using SR = Obsaro.F6.LocalizedStrings.SR;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
	public class PhasorInfo
	{
		public bool IsHidden { get=> m_bIsHidden; set=> m_bIsHidden = value; }
		public Obsaro.F6.Model.ESource SignalType { get=> m_eType; set=> m_eType = value; }
		public System.Drawing.Color Color { get=> m_oColor; set=> m_oColor = value; }
		public string Label { get=> m_sLabel; set=> m_sLabel = value; }
		public System.Drawing.PointF Vertex { get=> m_oVertex; set=> m_oVertex = value; }
		public System.Drawing.PointF Arrow1 { get=> m_oArrow1; set=> m_oArrow1 = value; }
		public System.Drawing.PointF Arrow2 { get=> m_oArrow2; set=> m_oArrow2 = value; }

		public System.Drawing.RectangleF LabelRect { get => m_oLabelRect; set => m_oLabelRect = value; }

		public Obsaro.F6.Model.SourceStateInfo StateFormulas { get=> m_oStateFormulas; set => m_oStateFormulas = value; }
		public int SourceIndex { get => m_ixSource; set => m_ixSource = value; }
		public double CurRadians { get => m_dfCurRadians; set => m_dfCurRadians = value; }
		public double CurMagnitude { get => m_dfCurMagnitude; set => m_dfCurMagnitude = value; }

		/// <summary>
		/// Current position of a drag for this source
		/// </summary>
		public Point DragVertex { get => m_oDragVertex; set => m_oDragVertex = value; }

		/// <summary>
		/// The source argument is ignored; only the new colour is stored.
		/// </summary>
		internal void displayColorChanged(Obsaro.Interfaces.IColorizable oSource, Color oNewColor)
		{
			Color = oNewColor;
		}
		internal bool HasFormula
		{
			get
			{
				// Throws if StateFormulas was never set; true when amplitude, frequency or phase
				// has a formula.
				return
				m_oStateFormulas.Amplitude.HasFormula ||
					m_oStateFormulas.Frequency.HasFormula ||
					m_oStateFormulas.Phase.HasFormula;
			}
		}

		private Obsaro.F6.Model.SourceStateInfo m_oStateFormulas;
		private int m_ixSource;
		private Obsaro.F6.Model.ESource m_eType;
		private Color m_oColor;
		private string m_sLabel;
		private bool m_bIsHidden;
		private System.Drawing.PointF m_oVertex;
		private System.Drawing.PointF m_oArrow1;
		private System.Drawing.PointF m_oArrow2;
		private System.Drawing.RectangleF m_oLabelRect;
		private double m_dfCurRadians;
		private double m_dfCurMagnitude;
		private Point m_oDragVertex;
	}
}
