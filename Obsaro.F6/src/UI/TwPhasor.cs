/*
 * A WinForms control that draws AC voltage and current sources as arrows on a polar grid and lets
 * the user drag them to change phase and amplitude. A Set call fills m_cPhasorInfos from the
 * sources, records the largest voltage and current amplitudes as full scale, and sets
 * m_bNeedsCalc. The next OnPaint then lays out rings, axes, labels and each arrow's pixel geometry
 * before drawing. During a drag, mouse-down picks the nearest arrow tip, and each mouse move
 * writes a new phase and amplitude into that phasor's state values and raises PhasorChanging.
 * Mouse-up erases the rubber-band lines and raises PhasorChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Interfaces;
using Obsaro.Util;
using static Obsaro.Util.Complex;

namespace Obsaro.F6.UI
{
	public partial class TwPhasor : UserControl
	{
		/// <summary>
		/// Largest pixel distance from an arrow tip at which a mouse-down still grabs that arrow.
		/// </summary>
		private static int s_HIT_RADIUS = 50;
		/// <summary>
		/// Length in pixels of each of the two arrowhead strokes.
		/// </summary>
		internal static float s_fARROWLEN = 9;
		/// <summary>
		/// Distance in pixels past the arrow tip, along the same ray, where the label box is
		/// placed.
		/// </summary>
		private static int s_LABEL_OFFSET = 15;
		/// <summary>
		/// Arrows shorter than this many pixels are hidden, which also makes them impossible to
		/// grab.
		/// </summary>
		private static int s_NODRAW_THRESHOLD = 5;

		/// <summary>
		/// State index passed back unchanged as the second argument of PhasorChanging.
		/// </summary>
		protected int m_ixState;
		protected List<TwPhasorInfo> m_cPhasorInfos = new List<TwPhasorInfo>();
		private bool m_bDragEnabled = true;
		/// <summary>
		/// Offset from the grabbed tip to the pointer at mouse-down. Subtracting it on each move
		/// keeps the tip from jumping onto the pointer.
		/// </summary>
		private Point m_oDragOffset = Point.Empty;
		/// <summary>
		/// Set when data or size changes and cleared by CalculateDrawConstants on the next paint.
		/// </summary>
		private bool m_bNeedsCalc;
		/// <summary>
		/// Shift-drag rotates only and leaves the amplitude unchanged. Ctrl+Shift-drag rotates
		/// every phasor by the same angle.
		/// </summary>
		private bool m_bLockAmplitude;
		private bool m_bDragAllPhasors;
		private bool m_bIncludeDegreeLabels;
		private TwPhasorInfo m_oHitPhasor;
		/// <summary>
		/// Full-scale amplitudes. An amplitude equal to one of these is drawn m_fRadius pixels
		/// long.
		/// </summary>
		protected float m_fVMax = 100.0f;
		protected float m_fIMax = 100.0f;
		protected float m_fRadius;
		/// <summary>
		/// The three callout points form a two-segment line from the scale text to a point on the
		/// outer ring.
		/// </summary>
		private PointF m_oCallout1 = new PointF(0.0f, 0.0f);
		private PointF m_oCallout2 = new PointF(0.0f, 0.0f);
		private PointF m_oCallout3 = new PointF(0.0f, 0.0f);
		private PointF m_oCenter = new PointF(0.0f, 0.0f);
		/// <summary>
		/// Centre in screen coordinates, because ControlPaint.DrawReversibleLine takes screen
		/// points.
		/// </summary>
		private Point m_oScreenCenter = Point.Empty;
		/// <summary>
		/// Top-left positions of the 0°, 90°, 180° and 270° labels.
		/// </summary>
		private PointF[] m_aoDegLabel = new PointF[4];
		/// <summary>
		/// Each drawn axis stores one end in X,Y and the other end in Width,Height, not a size.
		/// </summary>
		private RectangleF[] m_aoAxes = new RectangleF[12];
		/// <summary>
		/// Index 0 is the outer border, 1 the fill, 2 an optional inner ring, and 3 to 5 the rings
		/// at 3/4, 1/2 and 1/4 of the radius.
		/// </summary>
		private RectangleF[] m_aoCircles = new RectangleF[6];
		/// <summary>
		/// The pen and brush are shared and recoloured for each phasor in DrawVector.
		/// </summary>
		private Pen m_oPen = new Pen(Color.Black, 2f);
		private SolidBrush m_oBrush = new SolidBrush(Color.Black);
		protected Font m_oFont = new Font("Tahoma", 8f);

		public event TwPhasorChangingEventHandler PhasorChanging;

		public event TwPhasorChangedEventHandler PhasorChanged;

		public bool DragEnabled
		{
			get { return m_bDragEnabled; }
			set { m_bDragEnabled = value; }
		}

		public TwPhasor()
		{
			InitializeComponent();
			BackColor = Color.WhiteSmoke;

			for (int i = 0; i < m_aoAxes.Length; ++i)
			{
				m_aoAxes[i] = new RectangleF(0, 0, 0, 0);
			}

			for (int i = 0; i < m_aoDegLabel.Length; ++i)
			{
				m_aoDegLabel[i] = new PointF(0, 0);
			}
		}

		/// <summary>
		/// Pairs oState.SourceStateValues[i] with oState.ParentTest.Sources[i] by index, so the
		/// source list needs at least as many entries as the state values.
		/// </summary>
		[Obsolete("use SetSourceInfo (int, List<Source>, List<SourceStateValues>)", false)]
		public void SetStateSimulationState(TwStateSimulationState oState)
		{
			ClearSignals();
			int iCnt = oState.SourceStateValues.Count;

			m_ixState = oState.Index;
			// Resetting to zero lets each maximum become the largest amplitude of its kind. For
			// example, voltages 57.7 and 63.5 give m_fVMax 63.5. If there is no source of a kind,
			// its maximum stays 0.
			m_fVMax = m_fIMax = 0;

			for (int i = 0; i < iCnt; ++i)
			{
				TwSourceStateValues oVal = oState.SourceStateValues[i];
				Source oSource = oState.ParentTest.Sources[i];

				// DC sources have no phase, so they get no arrow.
				if (oSource.IsDCSource)
					continue;

				if (oSource.IsVoltageSource)
				{
					m_fVMax = Math.Max(m_fVMax, (float)oVal.Amplitude);
				}
				else if (oSource.IsAnyCurrentSource)
				{
					m_fIMax = Math.Max(m_fIMax, (float)oVal.Amplitude);
				}
				else
					continue;

				// The entry keeps oVal, and MovePhasor later writes the dragged phase and
				// amplitude into it.
				TwPhasorInfo oInfo = new TwPhasorInfo();
				oInfo.SourceIndex = i;
				oInfo.IsVoltage = oSource.IsVoltageSource;
				oInfo.Label = oSource.ChannelID;
				oInfo.Color = oSource.DisplayColor;
				oInfo.StateValues = oVal;
				// Keeps the arrow colour in step with later changes to the source's display
				// colour.
				oSource.DisplayColorChanged += oInfo.displayColorChanged;

				m_cPhasorInfos.Add(oInfo);
			}

			m_bNeedsCalc = true;
			Invalidate();
		}

		/// <summary>
		/// Same loop as SetStateSimulationState. cStateValues is indexed by the same i as cSources,
		/// so it needs at least cSources.Count items.
		/// </summary>
		public void SetSourcesAndStateInfo(int ixState, FormulaOwnerCollection<Source> cSources,
			List<TwSourceStateValues> cStateValues)
		{
			ClearSignals();
			int iCnt = cSources.Count;

			m_ixState = ixState;
			m_fVMax = m_fIMax = 0;

			for (int i = 0; i < iCnt; ++i)
			{
				TwSourceStateValues oVal = cStateValues[i];
				Source oSource = cSources[i];

				if (oSource.IsDCSource)
					continue;

				if (oSource.IsVoltageSource)
				{
					m_fVMax = Math.Max(m_fVMax, (float)oVal.Amplitude);
				}
				else if (oSource.IsAnyCurrentSource)
				{
					m_fIMax = Math.Max(m_fIMax, (float)oVal.Amplitude);
				}
				else
					continue;

				TwPhasorInfo oInfo = new TwPhasorInfo();
				oInfo.SourceIndex = i;
				oInfo.IsVoltage = oSource.IsVoltageSource;
				oInfo.Label = oSource.ChannelID;
				oInfo.Color = oSource.DisplayColor;
				oInfo.StateValues = oVal;
				oSource.DisplayColorChanged += oInfo.displayColorChanged;

				m_cPhasorInfos.Add(oInfo);
			}

			// Layout is deferred to the next OnPaint, which runs CalculateDrawConstants.
			m_bNeedsCalc = true;
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				m_oBrush.Dispose();
				m_oPen.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lets other code forward a mouse-down, which runs the same hit test and drag setup.
		/// </summary>
		public void HandleMouseDown(MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Capture keeps moves and the mouse-up coming to this control even when the pointer
			// leaves it.
			Capture = true;
			m_oScreenCenter = PointToScreen(Point.Truncate(m_oCenter));

			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				// Point.Empty marks "no rubber-band line drawn yet", so the first MovePhasor has
				// nothing to erase.
				oInfo.DragVertex = Point.Empty;
			}

			// With dragging disabled, nothing is hit, so move and up only release capture.
			m_oHitPhasor = m_bDragEnabled ? HitDetect(e) :null;

			if (m_oHitPhasor != null)
			{
				m_bDragAllPhasors = m_bLockAmplitude = false;
				if ((ModifierKeys & Keys.Shift) != 0)
				{
					if ((ModifierKeys & Keys.Control) != 0)
						m_bDragAllPhasors = true;
					else
						m_bLockAmplitude = true;
				}

				Cursor = Cursors.Hand;
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (m_oHitPhasor == null)
				return;

			// Shifts the pointer back by the grab offset, so the point now stands for where the
			// grabbed tip should be.
			int iDx = e.X - m_oDragOffset.X;
			int iDy = e.Y - m_oDragOffset.Y;

			double dfDelta = 0;
			// Y is negated because screen Y grows downward while angles grow counter-clockwise.
			// MovePhasor never updates CurRadians, so this delta is measured from the angle at
			// drag start and does not pile up across moves.
			double dfAngle = Math.Atan2(-iDy + m_oCenter.Y, iDx - m_oCenter.X) - m_oHitPhasor.CurRadians;

			if (m_bDragAllPhasors == false && m_bLockAmplitude == false)
			{
				double dx = (iDx - m_oCenter.X);
				double dy = (iDy - m_oCenter.Y);
				// The length change applies only in a free drag. For example, with the centre at
				// (100,100), the tip position at (160,100) and CurMagnitude 50, the delta is 10.
				dfDelta = Math.Sqrt((dx * dx) + (dy * dy)) - m_oHitPhasor.CurMagnitude;
			}

			if (m_bDragAllPhasors)
			{
				MoveAllPhasors(dfAngle);
			}
			else
			{
				MoveHitPhasor(dfAngle, dfDelta);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// No drag is active, so only capture is released and no event is raised.
			if (m_oHitPhasor == null)
			{
				Capture = false;
				base.OnMouseUp(e);
				return;
			}

			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				// Drawing the same reversible line a second time erases it.
				if (oInfo.DragVertex != Point.Empty)
					ControlPaint.DrawReversibleLine(m_oScreenCenter, oInfo.DragVertex, Color.LightYellow);
			}

			Cursor = Cursors.Default;

			if (PhasorChanged != null)
				PhasorChanged();

			m_oHitPhasor = null;
			Capture = false;

			base.OnMouseUp(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Centre, radius and all arrow geometry depend on Width and Height.
			m_bNeedsCalc = true;
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// With fInflate at 1, fWW is 0, so m_aoCircles[2] equals m_aoCircles[1] and the
			// separate gray ring below is skipped.
			float fInflate = 1.0f;

			if (m_bNeedsCalc)
			{
				CalculateDrawConstants(fInflate);
			}

			base.OnPaint(pe);

			Graphics g = pe.Graphics;
			g.DrawEllipse(Pens.Black, m_aoCircles[0]);	// outer black
			g.FillEllipse(Brushes.LightYellow, m_aoCircles[1]);	// fill
			if (m_aoCircles[2].Height != m_aoCircles[1].Height)
				g.DrawEllipse(Pens.LightGray, m_aoCircles[2]);		// inner light gray, if separated
			for (int i = 3; i < 6; ++i)
				g.DrawEllipse(Pens.LightGray, m_aoCircles[i]);		// inner light gray rings

			for (int i = 0; i < 6; ++i)
				g.DrawLine(Pens.Khaki, m_aoAxes[i].X, m_aoAxes[i].Y, m_aoAxes[i].Width, m_aoAxes[i].Height);

			if (m_bIncludeDegreeLabels)
			{
				g.DrawString("0°", m_oFont, Brushes.Olive, m_aoDegLabel[0].X, m_aoDegLabel[0].Y);
				g.DrawString("90°", m_oFont, Brushes.Olive, m_aoDegLabel[1].X, m_aoDegLabel[1].Y);
				g.DrawString("180°", m_oFont, Brushes.Olive, m_aoDegLabel[2].X, m_aoDegLabel[2].Y);
				g.DrawString("270°", m_oFont, Brushes.Olive, m_aoDegLabel[3].X, m_aoDegLabel[3].Y);
			}

			// With no AC amplitude there is nothing to scale, so only the empty grid is shown.
			if ((m_fIMax + m_fVMax) == 0)
				return;

			float fY = 0;
			// The scale text sits at 3/4 of the width, voltage above current, 13 px per line.
			// CalculateDrawConstants uses the same spacing to aim the callout.
			float fX = Width * 3f / 4f;

			if (m_fVMax > 0)
			{
				g.DrawString(string.Format("{0} V", Math.Round(m_fVMax, 3)), m_oFont, Brushes.Black, fX, fY);
				fY += 13;
			}

			if (m_fIMax > 0)
			{
				g.DrawString(string.Format("{0} A", Math.Round(m_fIMax, 3)), m_oFont, Brushes.Black, fX, fY);
				fY += 13;
			}

			g.DrawLine(Pens.Blue, m_oCallout1.X, m_oCallout1.Y, m_oCallout2.X, m_oCallout2.Y);
			g.DrawLine(Pens.Blue, m_oCallout2.X, m_oCallout2.Y, m_oCallout3.X, m_oCallout3.Y);

			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				if (oInfo.IsHidden == false)
					DrawVector(g, oInfo, fInflate);
			}
		}

		/// <summary>
		/// Every phasor, hidden ones included, turns by the same angle with no length change. The
		/// amplitude is recomputed from the unchanged pixel length.
		/// </summary>
		private void MoveAllPhasors(double dfDeltaRadians)
		{
			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				MovePhasor(oInfo, dfDeltaRadians, 0);
			}

			if (PhasorChanging != null)
			{
				// The index passed here is SourceIndex, as in MoveHitPhasor.
				for (int i = 0; i < m_cPhasorInfos.Count; ++i)
					PhasorChanging(m_cPhasorInfos[i].StateValues, m_ixState, m_cPhasorInfos[i].SourceIndex);
			}
		}

		private void MoveHitPhasor(double dfDeltaRadians, double dfDeltaMagnitude)
		{
			MovePhasor(m_oHitPhasor, dfDeltaRadians, dfDeltaMagnitude);

			if (PhasorChanging != null)
				PhasorChanging(m_oHitPhasor.StateValues, m_ixState, m_oHitPhasor.SourceIndex);
		}

		/// <summary>
		/// Adds the deltas to the polar values from the last layout and moves the rubber-band line
		/// there. It stores the phase in degrees above -180 up to 180 and the amplitude as pixels ×
		/// full scale / radius. For example, 132.5 px with radius 132.5 and VMax 63.5 gives 63.5.
		/// </summary>
		private void MovePhasor(TwPhasorInfo oInfo, double dfDeltaRadians, double dfDeltaMagnitude)
		{
			double r = oInfo.CurRadians + dfDeltaRadians;
			double m = oInfo.CurMagnitude + dfDeltaMagnitude;

			double x = m_oCenter.X + (m * Math.Cos(r));
			double y = m_oCenter.Y - (m * Math.Sin(r));

			Point vertex = PointToScreen(new Point((int)Math.Round(x), (int)Math.Round(y)));
			if (oInfo.DragVertex != Point.Empty)
				ControlPaint.DrawReversibleLine(m_oScreenCenter, oInfo.DragVertex, Color.LightYellow);
			ControlPaint.DrawReversibleLine(m_oScreenCenter, vertex, Color.LightYellow);
			oInfo.DragVertex = vertex;

			double deg = r * 180.0 / Math.PI;
			deg = Polar.Deg.Normalize(deg);
			// Folds the upper half-turn to negative angles. For example, 270 becomes -90.
			if (deg > 180)
				deg -= 360;
			oInfo.StateValues.Phase = deg;

			if (m_bLockAmplitude == false)
			{
				oInfo.StateValues.Amplitude = m * (oInfo.IsVoltage ? m_fVMax : m_fIMax) / m_fRadius;
			}
		}

		/// <summary>
		/// Example for a 400×300 control: fSmallest is 285, so labels are shown. After the 20 px
		/// margin it is 265, giving radius 132.5 and centre (200,150). The flag is cleared first,
		/// so the early returns below still count as a finished layout.
		/// </summary>
		private void CalculateDrawConstants(float fInflate)
		{
			m_bNeedsCalc = false;
			m_oCenter = new PointF(Width / 2.0f, Height / 2.0f);

			double dfAngle;

			float fSmallest = .95f * Math.Min(Width, Height);
			m_bIncludeDegreeLabels = fSmallest >= 250;
			fSmallest -= 20;
			m_fRadius = fSmallest / 2.0f;

			float fX = (float)m_oCenter.X - m_fRadius;
			float fY = (float)m_oCenter.Y - m_fRadius;

			// axes
			for (int i = 0; i < 6; ++i)
			{
				// One diameter every 30°, so six lines give twelve spokes.
				dfAngle = i * 30 * Math.PI / 180;
				m_aoAxes[i].X = (float)(m_oCenter.X + m_fRadius * Math.Cos(dfAngle));
				m_aoAxes[i].Y = (float)(m_oCenter.Y - m_fRadius * Math.Sin(dfAngle));
				dfAngle += Math.PI;
				m_aoAxes[i].Width = (float)(m_oCenter.X + m_fRadius * Math.Cos(dfAngle));
				m_aoAxes[i].Height = (float)(m_oCenter.Y - m_fRadius * Math.Sin(dfAngle));
			}

			if (m_bIncludeDegreeLabels)
			{
				m_aoDegLabel[0].X = fX + fSmallest + 3;
				m_aoDegLabel[0].Y = fY + (fSmallest / 2) - 10;
				m_aoDegLabel[1].X = fX + (fSmallest / 2) - 10;
				m_aoDegLabel[1].Y = fY - 17;
				m_aoDegLabel[2].X = fX - 37;
				m_aoDegLabel[2].Y = fY + (fSmallest / 2) - 10;
				m_aoDegLabel[3].X = fX + (fSmallest / 2) - 15;
				m_aoDegLabel[3].Y = fY + fSmallest;
			}

			// circles
			RectangleF oRect = new RectangleF(fX, fY, 2.0f * m_fRadius, 2.0f * m_fRadius);
			// Shrinking the border by 1 px keeps the pen inside the control; the fill then uses
			// the full size.
			oRect.Inflate(-1, -1);	// this avoids clipped border
			m_aoCircles[0] = oRect;
			oRect.Inflate(1, 1);
			m_aoCircles[1] = oRect;

			float fWW = (1 - fInflate) / fInflate;
			if (fWW != 0)
				oRect.Inflate(m_fRadius * fWW, m_fRadius * fWW);
			m_aoCircles[2] = oRect;

			// Inflating by -R/4 on each side shrinks the radius by R/4 per step, giving rings at
			// 3/4, 1/2 and 1/4 of R.
			oRect.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			m_aoCircles[3] = oRect;
			oRect.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			m_aoCircles[4] = oRect;
			oRect.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			m_aoCircles[5] = oRect;

			float fTextY = 0;
			float fTextX = Width * 3f / 4f;

			if (m_fVMax > 0)
				fTextY += 13;

			if (m_fIMax > 0)
				fTextY += 13;

			if (m_fIMax + m_fVMax > 0)
			{
				// Aims the callout at the middle of the text block. Two text lines give 26 / 2 + 3
				// = 16.
				fTextY = fTextY / 2 + 3;
				m_oCallout1.X = fTextX - 3;
				m_oCallout1.Y = fTextY;
				m_oCallout2.X = fTextX - 8;
				m_oCallout2.Y = fTextY;

				// The callout ends on the outer ring at 72°.
				dfAngle = Math.PI * 2 / 5;
				m_oCallout3.X = (float)(m_oCenter.X + (m_fRadius / fInflate) * Math.Cos(dfAngle));
				m_oCallout3.Y = (float)(m_oCenter.Y - (m_fRadius / fInflate) * Math.Sin(dfAngle));
			}
			else
				return;	// don't have data yet

			if (m_cPhasorInfos.Count < 1)
				return;

			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				CalculateVector(oInfo, fInflate);
			}
		}

		/// <summary>
		/// The scale is radius / full scale, so the largest amplitude of each kind reaches the
		/// outer ring. With VMax 63.5 and radius 132.5, 57.7 V is drawn about 120.4 px long. A full
		/// scale of 0 gives 0 px, so the arrow is hidden.
		/// </summary>
		private void CalculateVector(TwPhasorInfo oInfo, float fInflate)
		{
			double dfMaxSignal = oInfo.IsVoltage ? m_fVMax : m_fIMax;
			double dfMaxPixels = dfMaxSignal == 0 ? 0 : m_fRadius / (dfMaxSignal * fInflate);

			double r = oInfo.StateValues.Phase * Math.PI / 180.0;
			double m = oInfo.StateValues.Amplitude * dfMaxPixels;
			oInfo.CurRadians = r;
			oInfo.CurMagnitude = m;

			// CurRadians and CurMagnitude are set even for hidden arrows, so MoveAllPhasors still
			// rotates them.
			oInfo.IsHidden = oInfo.CurMagnitude < s_NODRAW_THRESHOLD;
			if (oInfo.IsHidden)
				return;

			float fX = (float)(m_oCenter.X + (m * Math.Cos(r)));
			float fY = (float)(m_oCenter.Y - (m * Math.Sin(r)));
			oInfo.Vertex = new PointF(fX, fY);

			// The arrowhead strokes point back from the tip at 20° on either side. The Y sign is
			// flipped because screen Y grows downward.
			double dfRad = (double)20 * Math.PI / 180;
			oInfo.Arrow1 = new PointF(
				(float)(oInfo.Vertex.X - s_fARROWLEN * Math.Cos(r + dfRad)),
				(float)(oInfo.Vertex.Y + s_fARROWLEN * Math.Sin(r + dfRad)));
			oInfo.Arrow2 = new PointF(
				(float)(oInfo.Vertex.X - s_fARROWLEN * Math.Cos(r - dfRad)),
				(float)(oInfo.Vertex.Y + s_fARROWLEN * Math.Sin(r - dfRad)));

			m += s_LABEL_OFFSET;
			fX = (float)(m_oCenter.X + (m * Math.Cos(oInfo.CurRadians)));
			fY = (float)(m_oCenter.Y - (m * Math.Sin(oInfo.CurRadians)));
			// The 22×14 box sits roughly centred on the point 15 px past the tip.
			oInfo.LabelRect = new RectangleF(fX - 8, fY - 6, 22, 14);
		}

		private void DrawVector(Graphics g, TwPhasorInfo oInfo, float fInflate)
		{
			if (oInfo.IsHidden)
				return;

			m_oPen.Color = oInfo.Color;
			m_oBrush.Color = oInfo.Color;

			g.DrawLine(m_oPen, m_oCenter, oInfo.Vertex);
			g.DrawLine(m_oPen, oInfo.Vertex.X, oInfo.Vertex.Y, oInfo.Arrow1.X, oInfo.Arrow1.Y);
			g.DrawLine(m_oPen, oInfo.Vertex.X, oInfo.Vertex.Y, oInfo.Arrow2.X, oInfo.Arrow2.Y);
			g.DrawString(oInfo.Label, m_oFont, m_oBrush, oInfo.LabelRect);
		}

		private void ClearSignals()
		{
			m_cPhasorInfos.Clear();
		}

		/// <summary>
		/// Returns the visible phasor whose tip is nearest the pointer within s_HIT_RADIUS, or
		/// null. As a side effect it sets m_oDragOffset for the chosen tip. On equal distances the
		/// first one found wins, because the test is strict.
		/// </summary>
		private TwPhasorInfo HitDetect(MouseEventArgs e)
		{
			float fdx, fdy;
			double dfSmallestDistance = float.MaxValue;
			TwPhasorInfo oHit = null;

			foreach (TwPhasorInfo oInfo in m_cPhasorInfos)
			{
				if (oInfo.IsHidden)
					continue;

				fdx = e.X - oInfo.Vertex.X;
				fdy = e.Y - oInfo.Vertex.Y;
				double dfDist = Math.Sqrt(fdx * fdx + fdy * fdy);

				if ((dfDist < s_HIT_RADIUS) && dfDist < dfSmallestDistance)
				{
					dfSmallestDistance = dfDist;
					m_oDragOffset.X = (int)Math.Round(fdx, 0);
					m_oDragOffset.Y = (int)Math.Round(fdy, 0);
					oHit = oInfo;
				}
			}

			return oHit;
		}
	}
}
