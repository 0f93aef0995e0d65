/*
 * A WinForms control that draws voltage and current phasors as arrows on a polar grid and lets the
 * user drag them to change their phase and amplitude. Phasors come either from sources and their
 * state values or from a list of signal vectors. Either setter resets the per-kind maxima, marks
 * the layout stale and repaints. OnPaint then recomputes circles, axes, callouts and each arrow's
 * pixel geometry once per change and draws from those cached values. During a drag, XOR lines
 * drawn in screen coordinates track the mouse while the phasor's values are written back and
 * PhasorChanging is raised. Mouse-up raises PhasorChanged and forces a full recompute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static Obsaro.Util.Complex;
using Obsaro.FormulaEngine;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{

	/// <summary>
	/// Layout is cached and rebuilt lazily: anything that changes size or data sets m_bNeedsCalc,
	/// and OnPaint calls CalculateDrawConstants before drawing when it is set.
	/// </summary>
	public class Phasor : UserControl
	{
		/// <summary>
		/// State index passed back unchanged as an argument to every PhasorChanging call.
		/// </summary>
		protected int m_ixState;
		private bool m_bNeedsCalc;
		/// <summary>
		/// Set by Shift during a drag; MovePhasor then leaves the amplitude untouched.
		/// </summary>
		private bool m_bLockAmplitude;
		/// <summary>
		/// Set by Shift+Ctrl during a drag; all phasors without formulas rotate together and none
		/// change length.
		/// </summary>
		private bool m_bDragAllPhasors;
        private bool m_bIncludeDegreeLabels;
		/// <summary>
		/// Phasor chosen at mouse-down; null means no drag is in progress, which makes move and up
		/// handlers do nothing.
		/// </summary>
		private PhasorDataInfo m_oHitPhasor;
		private System.ComponentModel.Container components;

		// ---------- Public Properties ----------
		public event PhasorChangingEventHandler PhasorChanging;
		public event PhasorChangedEventHandler PhasorChanged;

		public bool DragEnabled
		{
			// When false, OnMouseDown skips hit detection, so no phasor can be dragged.
			get { return this.m_bDragEnabled; }
			set { this.m_bDragEnabled = value; }
		}

		public bool SignalsVisible
		{
			get
			{
				// CurMagnitude is the arrow's pixel length from the last layout pass, so this
				// stays false until a paint has computed at least one non-zero vector.
				foreach (PhasorDataInfo oInfo in m_cPhasorInfos){
					if ( oInfo.CurMagnitude > 0 )
						return true;
				}

				return false;
			}
		}

		// ---------- Internal Private Properties ----------
		private List<PhasorDataInfo> m_cPhasorInfos = new List<PhasorDataInfo>();
		/// <summary>
		/// Mouse position minus the hit phasor's tip at mouse-down; subtracting it during a move
		/// keeps the tip under the same point of the cursor.
		/// </summary>
		private bool m_bDragEnabled = true;
		private Point m_oDragOffset = new Point();
		/// <summary>
		/// Largest amplitude among voltage phasors; it maps to the scale circle at radius m_fRadius
		/// / 1.2. Both setters reset this and m_fIMax to zero before scanning.
		/// </summary>
		protected float m_fVMax = 100;
		protected float m_fIMax = 100;
		/// <summary>
		/// Pixel distance from an arrow tip within which a mouse-down selects that phasor.
		/// </summary>
		private static int s_HIT_RADIUS = 50;
		internal static float s_fARROWLEN = 9.0F;
		private static int s_LABEL_OFFSET = 10;
		/// <summary>
		/// Arrows shorter than this many pixels are hidden, which also excludes them from hit
		/// detection.
		/// </summary>
		private static int s_NODRAW_THRESHOLD = 5;
		/// <summary>
		/// Pixel radius of the outer filled circle; the full-scale amplitude sits at m_fRadius /
		/// 1.2.
		/// </summary>
		protected float m_fRadius;

		// Precalculated draw point
		private PointF m_oCallout1 = new PointF(0, 0);
		private PointF m_oCallout2 = new PointF(0, 0);
		private PointF m_oCallout3 = new PointF(0, 0);
		private PointF m_oCenter = new PointF(0, 0);
		/// <summary>
		/// Screen-coordinate center used as the fixed end of the reversible drag lines, which are
		/// drawn in screen space.
		/// </summary>
		private Point m_oScreenCenter = new Point();

		// Precalculated draw point
		private PointF[] m_aoDegLabel = new PointF[4];
		/// <summary>
		/// Each entry is used as a line, not a rectangle: X,Y is one end of an axis and
		/// Width,Height the opposite end. Only the first six are filled and drawn.
		/// </summary>
		private RectangleF[] m_aoAxes = new RectangleF[12];
		private RectangleF[] m_aoCircles = new RectangleF[6];

		private Pen m_oPen = new Pen(Color.Black, 2.0F);
		private SolidBrush m_oBrush = new SolidBrush(Color.Black);
        protected Font m_oFont = new Font("Tahoma", 8);

		// ---------- Hit Detect Class ----------
		private class PhasorDataInfo
		{
			/// <summary>
			/// Per-phasor record holding the source link, display settings, cached pixel geometry
			/// and the drag state. Angle_deg and Amplitude hold the values only when StateFormulas
			/// is null; otherwise the values live in StateFormulas.
			/// </summary>
			private int m_ixSource;
			private bool m_bIsVoltage;
			private Color m_oColor;
			private string m_sLabel;
			private bool m_bIsHidden;

			// Precalculated draw points
			private PointF m_oVertex;
			private PointF m_oArrow1;
			private PointF m_oArrow2;
			private RectangleF m_oLabelRect;

			/// <summary>
			/// Angle in radians and length in pixels, both set by CalculateVector. Drag math uses
			/// them as the starting point, and they are not updated until the next layout pass.
			/// </summary>
			private double m_dfCurRadians;		// Calculated during pre-draw
			private double m_dfCurMagnitude;

			// A Phasor does not need a formula holder in the phasor diagram, but does need in and out capability
			// for data transfer.  We will actually keep a SourceStateInfo here for that purpose.
			private SourceStateInfo m_oStateFormulas;
			private double m_dfPhase;       // if not using formulas
			private double m_dfAmplitude;   // if not using formulas

			/// <summary>
			/// Screen point of the last XOR line drawn for this phasor; Point.Empty means no line
			/// is currently on screen.
			/// </summary>
			private Point m_oDragVertex;

			// ---------- Public Access Properties ----------
			public int SourceIndex
			{
				get { return m_ixSource; }
				set { m_ixSource = value; }
			}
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
			public SourceStateInfo StateFormulas
			{
				get { return m_oStateFormulas; }
				set { m_oStateFormulas = value; }
			}
			public double Angle_deg     // if not using formulas
			{
				get { return m_dfPhase; }
				set { m_dfPhase = value; }
			}
			public double Amplitude     // if not using formulas
			{
				get { return m_dfAmplitude; }
				set { m_dfAmplitude = value; }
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

			internal void displayColorChanged(Obsaro.Interfaces.IColorizable oSource, Color oNewColor)
			{
				// Handler subscribed to the source's DisplayColorChanged in
				// SetSourcesAndStateInfo; the new color shows on the next paint.
				this.Color = oNewColor;
			}

			internal bool HasFormula
			{
				get
				{
					// unit tests may not set the StateFormula, so check for null
					return ((StateFormulas != null) &&
						(StateFormulas.Amplitude.HasFormula || 
						StateFormulas.Frequency.HasFormula || 
						StateFormulas.Phase.HasFormula));
				}
			}
		}

		// ---------- Constructor ----------
		public Phasor() : base()
		{
			this.InitializeComponent();
			this.BackColor = System.Drawing.Color.WhiteSmoke;

			// The degree-label positions are later filled in only when the control is large enough
			// to show them.
			for ( int i = 0; i < m_aoAxes.Length; i++ )
				m_aoAxes[i] = new RectangleF(0, 0, 0, 0);

			for (int i = 0; i < m_aoDegLabel.Length; ++i)
				m_aoDegLabel[i] = new PointF(0, 0);
		}

		// ---------- Set Signal Functions ----------
		public void SetSourcesAndStateInfo(int ixState, FormulaOwnerCollection<Source> cSources, List<SourceStateInfo> cSourceStateInfo)
		{
			// cSourceStateInfo is indexed in step with cSources, so it must have at least as many
			// entries. DC sources, null state entries and sources that are neither voltage nor
			// current add no phasor. For the rest, the amplitude raises the voltage or current
			// maximum, and SourceIndex keeps the source's position for PhasorChanging.
			int iCount = cSources.Count;
			m_ixState = ixState;
			this.ClearSignals();
			this.m_fVMax = this.m_fIMax = 0;
			for (int j = 0; j < iCount; j++)
			{
				SourceStateInfo stateInfo = cSourceStateInfo[j];
				Source source = cSources[j];
				if (!source.IsDCSource && stateInfo != null)
				{
					float fMax = (float)stateInfo.Amplitude.CurrentValue;
					if (source.IsVoltageSource)
						this.m_fVMax = Math.Max(this.m_fVMax, fMax);
					else if (source.IsAnyCurrentSource)
						this.m_fIMax = Math.Max(this.m_fIMax, fMax);
					else
						continue;
	
					PhasorDataInfo oInfo = new PhasorDataInfo();
					oInfo.SourceIndex = j;
					oInfo.IsVoltage = source.IsVoltageSource;
					oInfo.Label = source.ChannelID;
					oInfo.Color = source.DisplayColor;
					oInfo.StateFormulas = stateInfo;		// formula holder
					
					source.DisplayColorChanged += oInfo.displayColorChanged;
					m_cPhasorInfos.Add(oInfo);
				}
			}

			// Refresh paints at once, so the layout is recomputed with the new maxima before this
			// returns.
			m_bNeedsCalc = true;
			this.Invalidate();
			this.Refresh();
		}

		/// <summary>
		/// Builds phasors that hold their own phase and amplitude, with StateFormulas left null. A
		/// label starting with 'V' marks a voltage. Colors are taken in order, and vectors beyond
		/// the color list are drawn black. SourceIndex stays zero for every phasor built here.
		/// </summary>
		public void SetVectorInfo(List<Obsaro.F6.Model.SignalVector> cVectors, List<Color> cColors)
		{
			this.m_fVMax = this.m_fIMax = 0;
			int iColorIndex = 0;

			foreach (Obsaro.F6.Model.SignalVector cVector in cVectors)
			{
				PhasorDataInfo oInfo = new PhasorDataInfo();
				oInfo.IsVoltage = (cVector.Label[0] == 'V');
				oInfo.Label = cVector.Label;
				oInfo.Color = (iColorIndex < cColors.Count) ? cColors[iColorIndex++] : Color.Black;

				if (oInfo.IsVoltage)
					this.m_fVMax = Math.Max(this.m_fVMax, (float)cVector.Amplitude);
				else
					this.m_fIMax = Math.Max(this.m_fIMax, (float)cVector.Amplitude);

				oInfo.Angle_deg = cVector.Phase_deg;
				oInfo.Amplitude = cVector.Amplitude;

				m_cPhasorInfos.Add(oInfo);
			}

			m_bNeedsCalc = true;
			this.Invalidate();
			this.Refresh();
		}

		// ---------- Other Overrides ----------
		protected override void Dispose(bool disposing)
		{
			// Besides the designer container, the shared pen and brush used by DrawVector are
			// released here.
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

		private void InitializeComponent()
		{
			this.Name = "Phasor";
		}

		// ---------- Mouse Event Handlers ----------
		public void HandleMouseDown(MouseEventArgs e)
		{
			// Lets outside code forward a mouse-down so it goes through the same hit test and
			// modifier handling.
			this.OnMouseDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Capture keeps move and up events coming to this control while the mouse is dragged
			// outside it.
			this.Capture = true;

			m_oScreenCenter = this.PointToScreen(Point.Truncate(m_oCenter));

			// Clears every drag line marker so MovePhasor will not erase a line that is no longer
			// on screen.
			foreach (PhasorDataInfo oInfo in m_cPhasorInfos)
				oInfo.DragVertex = Point.Empty;

			m_oHitPhasor = m_bDragEnabled ? HitDetect(e) : null;

			if (m_oHitPhasor != null)
			{
				// Ctrl alone sets neither flag, so the phasor is dragged freely in angle and
				// length.
				m_bDragAllPhasors = m_bLockAmplitude = false;

				/*
				 * Modifier Key trends:  Shift locks amplitude.
				 * Shift-Ctrl drags all phasors.
				 */
				if ((ModifierKeys & System.Windows.Forms.Keys.Shift) != 0)
				{
					//Control case does nothing, so only handle Shift
					if ((ModifierKeys & System.Windows.Forms.Keys.Control) != 0)
						m_bDragAllPhasors = true;
					else
						m_bLockAmplitude = true;
				}
				this.Cursor = Cursors.Hand;
			}

			// The base handler runs whether or not a phasor was hit.
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (m_oHitPhasor == null)
				return;

			// Undoing the grab offset turns the cursor position into the position the tip should
			// take.
			int iDeltaX = e.X - m_oDragOffset.X;
			int iDeltaY = e.Y - m_oDragOffset.Y;

			double dfRadiansDelta = 0;
			double dfMagnitudeDelta = 0;

			// Screen y grows downward, so y is negated to get a standard angle. The result is the
			// change from the cached CurRadians, which MovePhasor adds back. For example, with the
			// tip cached at 0 rad and the target straight above the center, Atan2 gives π/2 and
			// the delta is π/2.
			dfRadiansDelta = Math.Atan2((double)(-iDeltaY + m_oCenter.Y), (double)(iDeltaX - m_oCenter.X)) - m_oHitPhasor.CurRadians;

			if (!m_bDragAllPhasors && !m_bLockAmplitude)
			{
				double dfDeltaX = iDeltaX - m_oCenter.X;
				double dfDeltaY = iDeltaY - m_oCenter.Y;
				// Magnitude change is the target's pixel distance from the center minus the cached
				// length; it stays zero when the amplitude is locked or all phasors rotate.
				dfMagnitudeDelta = Math.Sqrt(dfDeltaX * dfDeltaX + dfDeltaY * dfDeltaY) - m_oHitPhasor.CurMagnitude;
			}

			if (m_bDragAllPhasors)
				this.MoveAllPhasors(dfRadiansDelta);
			else
				this.MoveHitPhasor(dfRadiansDelta, dfMagnitudeDelta);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_oHitPhasor == null)
				return;

			// Erases each XOR line still on screen by drawing it once more at the same place.
			foreach (PhasorDataInfo oInfo in m_cPhasorInfos)
			{
				if (oInfo.DragVertex != Point.Empty)
					ControlPaint.DrawReversibleLine(this.m_oScreenCenter, oInfo.DragVertex, System.Drawing.Color.LightYellow);
			}

			this.Cursor = Cursors.Default;
			
			if ( this.PhasorChanged != null )
				this.PhasorChanged();

			// The data now holds the dragged values, so a full layout pass redraws the arrows at
			// their new positions.
			this.m_bNeedsCalc = true;
			this.Invalidate();

			m_oHitPhasor = null;

			this.Capture = false;
			base.OnMouseUp(e);
		}

		// ---------- Derived Functions ----------
		protected override void OnResize(EventArgs e)
		{
			// Size changes move the center and radius, so the cached geometry must be rebuilt
			// before the next paint.
			this.m_bNeedsCalc = true;
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{		
			// This factor must match the 1.2 used in MovePhasor, or dragging would not map pixels
			// back to the same amplitude.
			float fInflate = 1.2F;
			if ( m_bNeedsCalc )
				CalculateDrawConstants(fInflate);

			// Without session preferences, default colors are used and the grid is always shown.
			SessionF6Preferences oSessionPrefs = TabPanelBase.SessionPreferences as SessionF6Preferences;

			// Draw the region
            base.OnPaint(pe);

			Color oPhasorBackColor;
			Color oPhasorGridColor;
			if( oSessionPrefs == null )
			{
				oPhasorBackColor = Color.LightYellow;
				oPhasorGridColor = Color.LightGray;
			}
			else
			{
				oPhasorBackColor = oSessionPrefs.PhasorBackColor;
				oPhasorGridColor = oSessionPrefs.PhasorGridColor;
			}


            SolidBrush oBrush = new SolidBrush(oPhasorBackColor);
			Pen oPen = new Pen(oPhasorGridColor);

			Graphics g = pe.Graphics;
			{
				g.DrawEllipse(Pens.Black, m_aoCircles[0]);
				g.FillEllipse(oBrush, m_aoCircles[1]);

				if (oSessionPrefs == null || oSessionPrefs.ShowPhasorGrid)
				{
					// Circle 2 is the full-scale circle; it is skipped when it coincides with the
					// outer circle, which happens only when the inflate factor is 1.
					if (m_aoCircles[2].Height != m_aoCircles[1].Height)
						g.DrawEllipse(oPen, m_aoCircles[2]);

					for (int i = 3; i < 6; i++)
						g.DrawEllipse(oPen, m_aoCircles[i]);

					for (int i = 0; i < 6; i++)
						g.DrawLine(oPen, m_aoAxes[i].X, m_aoAxes[i].Y, m_aoAxes[i].Width, m_aoAxes[i].Height);

				}

				oBrush.Dispose();
				oPen.Dispose();

				if (m_bIncludeDegreeLabels)
				 {
					 g.DrawString("0°", m_oFont, Brushes.Olive, this.m_aoDegLabel[0].X, this.m_aoDegLabel[0].Y);
					 g.DrawString("90°", m_oFont, Brushes.Olive, this.m_aoDegLabel[1].X, this.m_aoDegLabel[1].Y);
					 g.DrawString("180°", m_oFont, Brushes.Olive, this.m_aoDegLabel[2].X, this.m_aoDegLabel[2].Y);
					 g.DrawString("270°", m_oFont, Brushes.Olive, this.m_aoDegLabel[3].X, this.m_aoDegLabel[3].Y);
				}

				// With no non-zero maxima there is no scale, so the amplitude labels, callout and
				// arrows are not drawn.
				if ((m_fIMax + m_fVMax) == 0)
					return;

				float fMaxX = 0;
				float fMaxY = this.Width * 3F / 4F;;

				// draw the amplitude strings
				if (m_fVMax > 0)
				{
					// The labels start at three quarters of the width, with the voltage maximum on
					// the first row and the current maximum 13 pixels below when both exist.
					g.DrawString( String.Format("{0} V", Math.Round(m_fVMax, 3)), m_oFont, Brushes.Black, fMaxY, fMaxX);
					fMaxX += 13;
				}
				if (m_fIMax > 0)
				{
					g.DrawString(String.Format("{0} A", Math.Round(m_fIMax, 3)), m_oFont, Brushes.Black, fMaxY, fMaxX);
					fMaxX += 13;
				}

				// Draw the scale line
				g.DrawLine(Pens.Blue, m_oCallout1.X, m_oCallout1.Y, m_oCallout2.X, m_oCallout2.Y);
				g.DrawLine(Pens.Blue, m_oCallout2.X, m_oCallout2.Y, m_oCallout3.X, m_oCallout3.Y);

				// Draw the Phasors
				foreach (PhasorDataInfo oInfo in m_cPhasorInfos)
				{
					if (!oInfo.IsHidden)
						DrawVector(g, oInfo, fInflate);
				}
				
			}
		}

		// ---------- Drag Calculations ----------
		private void MoveAllPhasors(double dfDeltaRadians)
		{
			// Formula-driven phasors are left unrotated, but PhasorChanging is still raised for
			// every entry, so listeners see each phasor's StateFormulas and SourceIndex.
			// StateFormulas is null for phasors built by SetVectorInfo.
			foreach (PhasorDataInfo oInfo in m_cPhasorInfos)
				if (!oInfo.HasFormula)
					MovePhasor(oInfo, dfDeltaRadians, 0);

			if ( this.PhasorChanging != null )
			{
				for( int ixSource = 0; ixSource < m_cPhasorInfos.Count; ixSource++ )
					this.PhasorChanging(m_cPhasorInfos[ixSource].StateFormulas, this.m_ixState, m_cPhasorInfos[ixSource].SourceIndex);
			}
		}

		private void MoveHitPhasor(double dfDeltaRadians, double dfDeltaMagnitude)
		{
			// Applies the drag to the selected phasor only and notifies listeners for that one
			// source.
			this.MovePhasor(this.m_oHitPhasor, dfDeltaRadians, dfDeltaMagnitude);

			if ( this.PhasorChanging != null )
				this.PhasorChanging(this.m_oHitPhasor.StateFormulas, this.m_ixState, this.m_oHitPhasor.SourceIndex);
		}

		private void MovePhasor(PhasorDataInfo oInfo, double dfDeltaRadians, double dfDeltaMagnitude)
		{
			// Adding the delta to the cached values gives the absolute target, because the deltas
			// were taken relative to those same cached values.
			double dfAngle = oInfo.CurRadians + dfDeltaRadians;
			double dfMag = oInfo.CurMagnitude + dfDeltaMagnitude;

			/*
			 * Recompute where point would be, as Point.
			 */
			double dfX = m_oCenter.X + dfMag * Math.Cos(dfAngle);
			double dfY = m_oCenter.Y - dfMag * Math.Sin(dfAngle);

			/*
			 * Apply changes to actual phasor
			 */
			Point oNewDragVertex = PointToScreen(new Point((int)Math.Round(dfX), (int)Math.Round(dfY)));

			// Draws over the previous line to erase it, since a reversible line drawn twice at the
			// same place restores the screen.
			if (oInfo.DragVertex != Point.Empty)
				ControlPaint.DrawReversibleLine(this.m_oScreenCenter, oInfo.DragVertex, System.Drawing.Color.LightYellow);

			ControlPaint.DrawReversibleLine(this.m_oScreenCenter, oNewDragVertex, System.Drawing.Color.LightYellow);

			oInfo.DragVertex = oNewDragVertex;

			// Calculate phase in degrees
			double dfPhase_deg = dfAngle * 180.0 / Math.PI;
			dfPhase_deg = Polar.Deg.Normalize(dfPhase_deg);
			// Phases above 180 are shifted down by 360, so for example 270 degrees is stored as
			// -90.
			if (dfPhase_deg > 180) 
				dfPhase_deg -= 360;

			// StateFormulas is null for a phasor built by SetVectorInfo, so its own values are
			// updated instead.
			if (oInfo.StateFormulas != null)
				oInfo.StateFormulas.Phase.CurrentValue = dfPhase_deg;
			else
				oInfo.Angle_deg = dfPhase_deg;

			// With drag-all the magnitude delta is zero, so the amplitude is rewritten from the
			// unchanged pixel length.
			if (!m_bLockAmplitude)
			{
				// This converts pixels back to signal units. It applies the same 1.2 inflate
				// factor as OnPaint, so it is the exact inverse of CalculateVector's scaling.
				double dfAmp = dfMag * (oInfo.IsVoltage ? m_fVMax : m_fIMax) * 1.2F
											/ m_fRadius;
				if (oInfo.StateFormulas != null)
					oInfo.StateFormulas.Amplitude.CurrentValue = dfAmp;
				else
					oInfo.Amplitude = dfAmp;
			}
		}

		// ---------- Pre-Calculate Constants ----------
		private void CalculateDrawConstants(float fInflate)
		{
			// Cleared first, so the layout is rebuilt only once per change.
			this.m_bNeedsCalc = false;

			this.m_oCenter = new PointF(this.Width / 2F, this.Height / 2F);

			// Diameter will be the lesser of the width or the height
			float fDiameter = 0.9F * Math.Min(this.Width, this.Height);

            // Degree labels are drawn on the outside of the vectors.
            // Indicate that there is enough space just when height and width
            // of window are such that there is enough space to draw them.
            m_bIncludeDegreeLabels = ( fDiameter >= 250 );

            if( m_bIncludeDegreeLabels )
                fDiameter -= 30;

			m_fRadius = fDiameter / 2F;

			float fX = (float)this.m_oCenter.X - this.m_fRadius;
			float fY = (float)this.m_oCenter.Y - this.m_fRadius;

			// Six lines through the center at 0, 30, ... 150 degrees, each running from the angle
			// to the angle plus 180.
			for ( int i = 0; i < 6; i++ )
			{
				double dfRadians = 30.0D * i * Math.PI / 180.0D;

				this.m_aoAxes[i].X = (float)(m_oCenter.X + m_fRadius * Math.Cos(dfRadians));
				this.m_aoAxes[i].Y = (float)(m_oCenter.Y - m_fRadius * Math.Sin(dfRadians));

				dfRadians += Math.PI;

				this.m_aoAxes[i].Width = (float)(m_oCenter.X + m_fRadius * Math.Cos(dfRadians));
				this.m_aoAxes[i].Height = (float)(m_oCenter.Y - m_fRadius * Math.Sin(dfRadians));
			}
			
			if( m_bIncludeDegreeLabels )
			{
				this.m_aoDegLabel[0].X = fX + fDiameter + 3;
				this.m_aoDegLabel[0].Y = fY + fDiameter / 2F - 10;
				this.m_aoDegLabel[1].X = fX + fDiameter / 2F - 10;
				this.m_aoDegLabel[1].Y = fY - 17;
				this.m_aoDegLabel[2].X = fX - 37;
				this.m_aoDegLabel[2].Y = fY + fDiameter / 2F - 10;
				this.m_aoDegLabel[3].X = fX + fDiameter / 2F - 15;
				this.m_aoDegLabel[3].Y = fY + fDiameter;
			}

			// Precalculate arc drawing for each circle based on the member diameter
			RectangleF ellipse = new RectangleF(fX, fY, 2F * this.m_fRadius, 2F * m_fRadius);
			// Circle 0 is inset by a pixel for the black outline; circle 1 is the filled
			// background at the full radius.
			ellipse.Inflate(-1, -1);

			// circle length is 1.0
			this.m_aoCircles[0] = ellipse;

			// Ellipse at 1.0
			ellipse.Inflate(1, 1);
			this.m_aoCircles[1] = ellipse;

			// Ellipse at 1.0 * (1.2 / 1.2) , or from 1.0 to 1.2.
			float fInflate2 = ((1.0F - fInflate) / fInflate);      // (1.0F - fInflate) is the negation, from 1.2 to 1.0, so don't put absolute value
			// The factor is negative, so the rectangle shrinks to radius m_fRadius / 1.2, the
			// full-scale circle. Each following step takes away a quarter of that, so circles 3, 4
			// and 5 sit at 75%, 50% and 25% of full scale. With a radius of 120 the radii are 100,
			// 75, 50 and 25.
			if (fInflate2 != 0)
				ellipse.Inflate(m_fRadius * fInflate2, m_fRadius * fInflate2);
			this.m_aoCircles[2] = ellipse;

			// Ellipse at 0.8, or fInflate * 2 / 3
			ellipse.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			this.m_aoCircles[3] = ellipse;

			// Ellipse at 0.6, or fInflate * 1 / 3 
			ellipse.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			this.m_aoCircles[4] = ellipse;

			// Ellipse at 0.4, or fInflate * 0
			ellipse.Inflate(-m_fRadius / fInflate / 4, -m_fRadius / fInflate / 4);
			this.m_aoCircles[5] = ellipse;

			// Calculate the callout lines
			float fX1 = 0;
			// Callout start mirrors the amplitude text rows from OnPaint. With both maxima present
			// fX1 is 26 and becomes 26 / 2 + 3 = 16, the middle of the two rows; with one it
			// becomes 9.5.
			float fY2 = this.Width * 3F / 4F;
			if (m_fVMax > 0)
				fX1 += 13;
			if (m_fIMax > 0)
				fX1 += 13;

			if ((m_fIMax + m_fVMax) > 0)
			{
				fX1 = fX1 / 2 + 3;
				m_oCallout1.X = fY2 - 3;
				m_oCallout1.Y = fX1;
				m_oCallout2.X = fY2 - 8;
				m_oCallout2.Y = fX1;
				// The callout ends on the full-scale circle at 72 degrees, tying the printed
				// maxima to that circle.
				double dfRadians = (Math.PI * 72) / 180;		// 72 * pi / 180
				m_oCallout3.X = (float)(m_oCenter.X + m_fRadius / fInflate * Math.Cos(dfRadians));
				m_oCallout3.Y = (float)(m_oCenter.Y - m_fRadius / fInflate * Math.Sin(dfRadians));
			}
			else 
				return;
			// Vectors are computed only when there is a non-zero maximum, so with none the cached
			// vector geometry is left as it was.
			if (m_cPhasorInfos.Count < 1) 
				return;
			
			// Calculate the vectors
			foreach (PhasorDataInfo oPhasor in m_cPhasorInfos)
				CalculateVector(oPhasor, fInflate);
		}

		private void CalculateVector(PhasorDataInfo oInfo, float fInflate)
		{
			double dfMax = oInfo.IsVoltage ? this.m_fVMax : this.m_fIMax;
			// Pixels per unit, so the phasor with the largest amplitude of its kind reaches the
			// full-scale circle. For example, with a radius of 120 and a maximum of 10 V, fConv is
			// 10 and a 5 V phasor is 50 pixels long. A zero maximum gives zero length.
			double fConv = dfMax == 0 ? 0 : this.m_fRadius / (dfMax * fInflate);

			double dfDegrees, dfAmplitude;
			if ( oInfo.StateFormulas != null )
			{
				dfDegrees = oInfo.StateFormulas.Phase.CurrentValue;
				dfAmplitude = oInfo.StateFormulas.Amplitude.CurrentValue;
			}
			else
			{
				dfDegrees = oInfo.Angle_deg;
				dfAmplitude = oInfo.Amplitude;
			}

			// double.MinValue in either value is treated as no value, and the phasor gets zero
			// length, which hides it.
			if ((dfDegrees == double.MinValue) || (dfAmplitude == double.MinValue))
			{
				dfDegrees = 0;
				dfAmplitude = 0;
			}
			dfAmplitude *= fConv; // magnitude vector on radius

			oInfo.CurRadians = dfDegrees * Math.PI / 180.0;
			oInfo.CurMagnitude = dfAmplitude;

			// Skip supply which is zero value, or NaN or inf
			oInfo.IsHidden = (dfAmplitude < s_NODRAW_THRESHOLD || Double.IsNaN(dfAmplitude) || Double.IsInfinity(dfAmplitude));
			if (!oInfo.IsHidden)
			{
				/*
				 * Allocate points on demand and do calculations
				 */
				float fX = (float)(m_oCenter.X + oInfo.CurMagnitude * Math.Cos(oInfo.CurRadians));
				float fY = (float)(m_oCenter.Y - oInfo.CurMagnitude * Math.Sin(oInfo.CurRadians));
				oInfo.Vertex = new PointF(fX, fY);

				//compute the arrow
				double dfAlpha = 20 * Math.PI / 180;
				// Arrowhead points lie 9 pixels back from the tip, 20 degrees to either side of
				// the shaft; y uses plus because screen y is inverted.
				oInfo.Arrow1 = new PointF((float)(oInfo.Vertex.X - s_fARROWLEN * Math.Cos(oInfo.CurRadians + dfAlpha)),
					(float)(oInfo.Vertex.Y + s_fARROWLEN * Math.Sin(oInfo.CurRadians + dfAlpha)));

				oInfo.Arrow2 = new PointF((float)(oInfo.Vertex.X - s_fARROWLEN * Math.Cos(oInfo.CurRadians - dfAlpha)),
					(float)(oInfo.Vertex.Y + s_fARROWLEN * Math.Sin(oInfo.CurRadians - dfAlpha)));

				// The label is anchored 10 pixels beyond the tip along the same direction.
				dfAmplitude += s_LABEL_OFFSET;

				fX = (float)(m_oCenter.X + dfAmplitude * Math.Cos(oInfo.CurRadians));
				fY = (float)(m_oCenter.Y - dfAmplitude * Math.Sin(oInfo.CurRadians));

				// The initial point for a string is always top left, so set accordingly
				oInfo.LabelRect = new RectangleF(fX - 8, fY - 6, 40, 14);
			}
		}

		private void DrawVector(Graphics g, PhasorDataInfo oInfo, float fInflate)
		{
			if (oInfo.IsHidden)
				return;

			// One pen and brush are reused for every phasor, with only their color changed per
			// call.
			m_oPen.Color = oInfo.Color;
			m_oBrush.Color = oInfo.Color;

			g.DrawLine(m_oPen, m_oCenter, oInfo.Vertex);
			g.DrawLine(m_oPen, oInfo.Vertex.X, oInfo.Vertex.Y, oInfo.Arrow1.X, oInfo.Arrow1.Y);
			g.DrawLine(m_oPen, oInfo.Vertex.X, oInfo.Vertex.Y, oInfo.Arrow2.X, oInfo.Arrow2.Y);

			// draw the label
			g.DrawString(oInfo.Label, m_oFont, m_oBrush, oInfo.LabelRect);
		}

		public void ClearSignals()
		{
			// Event subscriptions made in SetSourcesAndStateInfo are not removed here.
			this.m_cPhasorInfos.Clear();
		}
		#region Private methods

		// Do a linear search for the closest phasor to the mouse down.  Consider if we are hitting
		// inside the circle with radius equal to s_HIT_RADIUS, and select the closest.  If
		// we hit no phasors, return null.
		private PhasorDataInfo HitDetect(MouseEventArgs e)
		{
			// Because the search keeps the nearest tip within the radius, overlapping phasors
			// resolve to the closest one, and m_oDragOffset ends up holding that phasor's offset.
			double dfClosest = Single.MaxValue;
			float fDeltaX, fDeltaY;
			PhasorDataInfo oHitInfo = null;

			foreach (PhasorDataInfo oInfo in m_cPhasorInfos)
			{
				if (oInfo.IsHidden || oInfo.HasFormula)
					continue;

				fDeltaX = e.X - oInfo.Vertex.X;
				fDeltaY = e.Y - oInfo.Vertex.Y;

				double dfDistance = Math.Sqrt(fDeltaX * fDeltaX + fDeltaY * fDeltaY);

				if ((dfDistance < s_HIT_RADIUS) && (dfDistance < dfClosest))
				{
					dfClosest = dfDistance;
					m_oDragOffset.X = (int) Math.Round((double)fDeltaX);
					m_oDragOffset.Y = (int) Math.Round((double) fDeltaY);
					oHitInfo = oInfo;
				}
			}

			return oHitInfo;
		}
		#endregion
	}
}
