/*
 * Draws test-point data on an Iocomp plot inside a WinForms control. InitializePointsPlot builds
 * the plot with named channels, a cursor, origin limit lines and one axis pair, and
 * InitializePlotElements looks them up into fields, so it must run before any update. UpdateAll
 * redraws in a fixed order: it applies styles from PlotProperties, then lets subclasses fill the
 * data and widen the m_dAxis bounds in UpdatePlot, and finally sets the origins, cursor, axes and
 * marker. Log axes get hand-built tick lists from SetLogAxisTicks. Axis changes made by the user,
 * by dragging or through the popup menu, are written back to the local axis settings and reported
 * with NotifyModelChanged, while m_bIgnoreScaleChange marks changes made by the code itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.Plotting.Preferences;
using Obsaro.Plotting.UI;
using Obsaro.Util;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using PropertyChangedEventArgs = Iocomp.Classes.PropertyChangedEventArgs;
using Rectangle = System.Drawing.Rectangle;
using Obsaro.F6.Util;
using Obsaro.F6.Services;

namespace Obsaro.F6.UI
{
	/// <summary>   Defines the F6 Generic Plot-Control Base class.  </summary>
	public class F6tPlotControlBase : F6LeafControlBase
	{
		/// <summary>
		/// Detail and Characteristic share TestPoints' value and Overview shares DeviceFunctions'
		/// value, so comparisons and switches cannot tell these pairs apart.
		/// </summary>
		public enum EPlotUsage
		{
			Undefined,
			TestPoints,
			DeviceFunctions,
			CharacteristicLibrary,
			TestLines,
			ExpandedTestLines,
			AdvZTimePlot,
			ClassicSwing,
            UserSwing,
            // the names the overlay dialog uses: a test step's points, a function's characteristic
            Detail = TestPoints,
            Characteristic = TestPoints,
            Overview = DeviceFunctions

		}
		protected EPlotUsage m_ePlotUsage = EPlotUsage.TestPoints;

		public double ReferenceFrequency { get; set; }
		protected enum EContextMenu
		{
			Clipboard,
			Properties,
			ShowTolerance,
			ShowRefCharacteristic,
			StraightLine,
			SplineCurve,
			SpecifyPointsRange,
			ShowRadialLine,
			ShowUserDrawnLine,
			CurveLines,
			CompleteCircle,
			ProtectedLine,
		    ShowArcAndLine,
		    Export,
		    ZoomInOut,
		    ExpandPlot
		}

		/// <summary>
		/// Wanted number of major ticks across a whole log axis; dividing it by the axis' decade
		/// count gives the wanted ticks per decade.
		/// </summary>
		private static int MIN_TICKS = 10;
		/// <summary>
		/// Allowed ticks-per-decade counts, in ascending order; the first entry not below the
		/// wanted count is used, so a wanted 2.5 becomes 4.
		/// </summary>
		private static int[] TICKS_PER_DECADE = { 1, 2, 4, 6, 8, 9 };
		/// <summary>
		/// Order in which the mantissas 1 to 9 become major ticks; with 4 ticks per decade the
		/// majors fall at 1, 5, 2 and 7 times the decade and the other mantissas get minor ticks.
		/// </summary>
		private static int[] TICK_PRIORITY = { 1, 5, 2, 7, 3, 6, 4, 8, 9 };

		protected Model.LocalPlotSettings m_oLocalSettings;
		protected PlotProperties m_oPlotProperties;
		/// <summary>
		/// Results of m_oRun for the shown fault type; null when no run is shown.
		/// </summary>
		protected List<TestPointResult> m_cResults;
		protected TestRun m_oRun;
		/// <summary>
		/// Index of the point the marker shows; -1 before any point is chosen.
		/// </summary>
		protected int m_ixCurrentPoint = -1;
		protected PlotOverlayDialog m_oPlotOverlay;
		protected EPSTestStepType m_eTestType;
		protected EFunctionType m_eFunctionType;
		protected EFaultType m_eFaultType;
		protected EFaultType m_eTestPointFaultType;
		/// <summary>
		/// Data bounds; ClearPointsPlot sets the minimums to +infinity and the maximums to
		/// -infinity, so the first point taken with Math.Min or Math.Max replaces them, and bounds
		/// still infinite mean no data.
		/// </summary>
		protected double m_dAxisXMin, m_dAxisXMax, m_dAxisYMin, m_dAxisYMax;
		protected List<PlotAnnotationOutlineBase> m_cPolarGrid = new List<PlotAnnotationOutlineBase>();
		protected int[] m_aiSortedPointIndices;
		protected bool m_bCanPlotShow;
		protected bool m_bShowTolerance;
		protected bool m_bShowStraightLine;
		protected bool m_bShowSplineCurve;
		protected bool m_bShowRefCharacteristic = true;

		/// <summary>
		/// Text annotations that act as hover targets; ShowTooltip hit-tests them, and
		/// ClearPointsPlot empties this list together with the plot's annotations.
		/// </summary>
		protected List<PlotAnnotationText> m_cTooltipAnnotations = new List<PlotAnnotationText>();
		
		protected Plot m_oPlot;
		/// <summary>
		/// Set while the code itself changes an axis range, so axis_PropertyChanged does not record
		/// that change as a user edit.
		/// </summary>
		protected bool m_bIgnoreScaleChange;
		/// <summary>
		/// Screen position at which the manual-scale dialog opens.
		/// </summary>
		protected System.Drawing.Point m_oAxisMenuLocation;
		protected PlotChannelTraceXY m_oPassChan;
		protected PlotChannelTraceXY m_oFailChan;
		protected PlotChannelTraceXY m_oExpChan;
		protected PlotChannelTraceXY m_oNoOpPassChan;
		protected PlotChannelTraceXY m_oNoOpFailChan;
		protected PlotChannelTraceXY m_oNoOpExpChan;
		protected PlotChannelTraceXY m_oExpectedLineChan;
		protected PlotChannelTraceXY m_oExtendedLineChan;
		protected PlotChannelTraceXY m_oActualLineChan;
		protected PlotChannelTraceXY m_oTolerancePlusLineChan;
		protected PlotChannelTraceXY m_oToleranceMinusLineChan;
		protected PlotChannelTraceXY m_oSearchPointChan;
		protected PlotChannelCubicSpline m_oSplineCurveChan;
		protected PlotXAxis m_oXAxis;
		protected PlotYAxis m_oYAxis;
		protected PlotLimitLineX m_oXOrigin;
		protected PlotLimitLineY m_oYOrigin;
		protected PlotDataCursorXY m_oCrosshairCursor;
		protected PlotAnnotationBase m_oCurrentPointMarker;
		protected PopupMenu m_oAxisPopupMenu;
		protected PopupMenu m_oDataViewPopupMenu;

		/// <summary>
		/// The first label; InitializePointsPlot adds exactly one.
		/// </summary>
		public PlotLabelBase PlotLabel
		{
			get { return m_oPlot.Labels[0]; }
		}

        /// <summary>   Gets or sets the plot usage.  </summary>
        /// <value> The plot usage. </value>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EPlotUsage PlotUsage
        {
			get {
                return m_ePlotUsage;
			}
			set
			{
				m_ePlotUsage = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsExpandPlot
		{
			set { m_bIsExpandPlot = value; }
		}

		/// <summary>
		/// Needs an override of GetActualPoints that returns a list; true only with two or more
		/// actual points.
		/// </summary>
		protected virtual bool HasSufficientActualPoints
		{
			get	{
			    return this.GetActualPoints().Count > 1; 
			}
		}

		/// <summary>
		/// These are the same four function types that get the log menu items in
		/// BuildAxisPopupMenu; their axes receive custom log tick lists in UpdateAxes.
		/// </summary>
		protected bool IsTimeFunction
		{
			get
			{
				return m_eFunctionType == EFunctionType.Current || m_eFunctionType == EFunctionType.Frequency || m_eFunctionType == EFunctionType.Voltage || m_eFunctionType == EFunctionType.VperHz;
			}
		}

		/// <summary>
		/// A hidden control is not redrawn. Styles come first because they set channel visibility,
		/// and the axes come after UpdatePlot because it sets the m_dAxis bounds. The marker comes
		/// last because MakeVerticalMarker reads the final Y axis range.
		/// </summary>
		public virtual void UpdateAll()
		{
			if (!this.Visible)
			{
				return;
			}
			UpdatePlotStyles();
			UpdatePlot();
			UpdateOrigins();
			UpdateCursor();
			UpdateAxes();
		    UpdateMarker();
		}

		/// <summary>   Current point has changed. </summary>
		/// <param name="ixPoint">    The new point. </param>
		public void MarkerChanged(int ixPoint)
		{
			// The index is kept even while hidden, so the next UpdateAll draws the marker at this
			// point.
			m_ixCurrentPoint = ixPoint;
			if (this.Visible)
			{
				UpdateMarker();
			}
		}

		/// <summary>   Gets the plot image.  </summary>
		/// <returns>   The plot image.  </returns>
		public System.Drawing.Image GetPlotImage()
		{
			// The label is hidden only for the capture, and its earlier visibility is put back
			// afterwards.
			bool bVisible = PlotLabel.Visible;
			PlotLabel.Visible = false;
			System.Drawing.Image oImage = ImageHelper.GetPlotImageForReport(m_oPlot, 3);
			PlotLabel.Visible = bVisible;
			return oImage;
		}

		/// <summary>
		/// Hook for subclasses to fill the channels and widen the m_dAxis bounds before the axes
		/// are set.
		/// </summary>
		protected virtual void UpdatePlot()
		{

		}

		protected virtual void UpdatePlotStyles()
		{
			// Each channel's visibility comes from its style, so a hidden style hides the whole
			// channel.
			ApplyMarkerStyle(m_oPassChan, m_oPlotProperties.PassValueMarker);
			ApplyMarkerStyle(m_oFailChan, m_oPlotProperties.FailValueMarker);
			ApplyMarkerStyle(m_oExpChan, m_oPlotProperties.ExpectedValueMarker);
			ApplyMarkerStyle(m_oNoOpPassChan, m_oPlotProperties.NoOpPassMarker);
			ApplyMarkerStyle(m_oNoOpFailChan, m_oPlotProperties.NoOpFailMarker);
			ApplyMarkerStyle(m_oNoOpExpChan, m_oPlotProperties.NoOpExpectedMarker);
			ApplyLineStyle(m_oExpectedLineChan, m_oPlotProperties.ExpectedValueLine);
			ApplyLineStyle(m_oExtendedLineChan, m_oPlotProperties.ExtendedValueLine);
			ApplyLineStyle(m_oActualLineChan, m_oPlotProperties.ActualValueLine);
			ApplyLineStyle(m_oTolerancePlusLineChan, m_oPlotProperties.ToleranceLine);
			// Both tolerance lines share the ToleranceLine style.
			ApplyLineStyle(m_oToleranceMinusLineChan, m_oPlotProperties.ToleranceLine);
			ApplyCartesianStyle(m_oXAxis);
			ApplyCartesianStyle(m_oYAxis);
			InitAxis(m_oXAxis, m_oPlotProperties.XAxisInfo);
			InitAxis(m_oYAxis, m_oPlotProperties.YAxisInfo);
			// The background colour goes on the first data view.
			m_oPlot.DataViews[0].FillInside.Brush.SolidColor = m_oPlotProperties.PlotBackcolor;
		}

		/// <summary>
		/// Hook for subclasses to draw the current-point marker after the axes are final.
		/// </summary>
		protected virtual void UpdateMarker()
		{

		}

		protected virtual void UpdateAxes()
		{
			SetAxis(m_oXAxis, m_oLocalSettings.XAxisInfo, m_dAxisXMin, m_dAxisXMax);
			SetAxis(m_oYAxis, m_oLocalSettings.YAxisInfo, m_dAxisYMin, m_dAxisYMax);
			// SetLogAxisTicks first clears the tick list, and it adds ticks only to axes that
			// SetAxis made logarithmic.
			if (IsTimeFunction)
			{
				SetLogAxisTicks(m_oXAxis);
				SetLogAxisTicks(m_oYAxis);
			}
		}

        /// <summary>   Adds a tool tip for point - useful for indicating the frequency and the value of the point.   </summary>
        ///
        /// <param name="dfX">  The value of the X axis. </param>
        /// <param name="dfY">  The value of the Y axis. </param>
        protected void AddToolTipForPoint(double dfX, double dfY)
        {
            // The text is empty, so the annotation serves only as a hit area at the point;
            // ShowTooltip shows its coordinates.
            var oAnnotation = new PlotAnnotationText()
            {
                Text = string.Empty,
                Font =new System.Drawing.Font("Arial",6),
                Enabled = true,
                CanFocus = true,
                X = dfX,
                Y = dfY
            };
            m_oPlot.Annotations.Add(oAnnotation);
            m_cTooltipAnnotations.Add(oAnnotation);
        }
		/// <summary>
		/// The defaults cover the whole X range; the base returns null, and subclasses supply the
		/// points.
		/// </summary>
		protected virtual List<Tuple<double, double>> GetActualPoints(double dStartPoint = 0, double dEndPoint = double.MaxValue)
		{
			return null;
		}

		protected virtual void SortPoints() 
		{
		}

		/// <summary>
		/// Natural cubic spline evaluated at dX. The points are copied into 1-based arrays, the
		/// second derivatives are solved by a tridiagonal sweep, using z and h as work arrays, and
		/// then the cubic between the two stored points chosen for dX is evaluated. The input is
		/// expected sorted by X, because a point is dropped only when its X equals the X stored
		/// just before it.
		/// </summary>
		protected double GetSplineCurveY(List<Tuple<double, double>> cXYValues, double dX)
		{
			int iLo = 0;
			int iHi = 0;
			int k = 0;
			double A = 0.0;
			double B = 0.0;
			double C = 0.0;
			double D = 0.0;
			double E = 0.0;
			double F = 0.0;
			double G = 0.0;
			double H = 0.0;
			double I = 0.0;
			int iCount = cXYValues.Count;
			double[] afSortedX = new double[iCount + 1];
			double[] afSortedY = new double[iCount + 1];
			double[] z;
			double[] h;
			int iStored = 0;

			// Copies the points from index 1 upwards, skipping a point whose X repeats the
			// previous stored X.
			for (int i = 0; i < iCount; i++)
			{
				if (i != 0)
				{
					if (afSortedX[iStored] != cXYValues[i].Item1)
					{
						iStored++;
						afSortedX[iStored] = cXYValues[i].Item1;
						afSortedY[iStored] = cXYValues[i].Item2;
					}
				}
				else
				{
					iStored++;
					afSortedX[iStored] = cXYValues[i].Item1;
					afSortedY[iStored] = cXYValues[i].Item2;
				}
			}
			// From here on iCount is the number of distinct stored points.
			iCount = iStored;

			z = new double[iCount + 1];
			h = new double[iCount + 1];
			// Natural spline start: the second derivative at the first point is zero.
			h[1] = 0.0f;
			z[1] = 0.0f;
			// Forward sweep: G is the relative position of point j between its neighbours, h holds
			// the elimination factors and z holds the scaled slope differences.
			for (int j = 2; j < iCount; j++)
			{
				G = (afSortedX[j] - afSortedX[j - 1]) / (afSortedX[j + 1] - afSortedX[j - 1]);
				A = G * h[j - 1] + 2;
				h[j] = (G - 1) / A;
				z[j] = (afSortedY[j + 1] - afSortedY[j]) / (afSortedX[j + 1] - afSortedX[j]) - (afSortedY[j] - afSortedY[j - 1]) / (afSortedX[j] - afSortedX[j - 1]);
				z[j] = (6 * z[j] / (afSortedX[j + 1] - afSortedX[j - 1]) - G * z[j - 1]) / A;
			}

			B = 0;
			I = 0;
			h[iCount] = (I - B * z[iCount - 1]) / (B * h[iCount - 1] + 1);
			// Back substitution turns h into the second derivative at each stored point.
			for (k = iCount - 1; k >= 1; k--)
			{
				h[k] = h[k] * h[k + 1] + z[k];
			}

			iLo = 1;
			iHi = iCount;
			while (true)
			{
				k = iHi - iLo;
				if (afSortedX[k] > dX)
				{
					iHi = k;
				}
				else
				{
					iLo = k;
				}
				if (k - iLo <= 1)
				{
					break;
				}
			}

			// C is the interval width, and F and D weight its two ends. For ends at 2 and 4 with
			// dX = 3, F = D = 0.5, so the result is the mean of the two Ys plus (0.125 - 0.5) *
			// (h[iLo] + h[iHi]) * 4 / 6, that is, minus a quarter of the summed second
			// derivatives.
			C = afSortedX[iHi] - afSortedX[iLo];
			F = (afSortedX[iHi] - dX) / C;
			D = (dX - afSortedX[iLo]) / C;
			double res = F * afSortedY[iLo] + D * afSortedY[iHi] + ((Math.Pow(F, 3) - F) * h[iLo] + (Math.Pow(D, 3) - D) * h[iHi]) * (Math.Pow(C, 2)) / 6;
			return res;
		}

		/// <summary>
		/// Pads the data bounds outward by the larger of 5% of their size and dExtraMin. A positive
		/// dYMax then caps the Y range to ±dYMax, and zero or a negative value disables the cap.
		/// </summary>
		protected virtual void AdjustMinMax(double dYMax)
		{
			// If the region is empty in an axis, just show the origin 
			if (double.IsInfinity(m_dAxisXMin) || double.IsInfinity(m_dAxisXMax))
			{
				m_dAxisXMin = m_dAxisXMax = 0;
			}
			//expand the X region to the zero decade to make the visual more pleasant.
			double dExtraMin = m_oLocalSettings.XAxisInfo.IsLogScale || m_eFunctionType == EFunctionType.Impedance ? 0 : 0.1;
			// Example for a linear, non-impedance axis with data from 2 to 10: the minimum becomes
			// min(1.9, 1.9) = 1.9 and the maximum becomes max(10.5, 10.1) = 10.5. An empty range
			// of 0..0 becomes -0.1..0.1, and a minimum of -4 becomes min(-4.2, -4.1) = -4.2. On
			// log or impedance axes only the 5% applies, so a zero bound stays zero.
			m_dAxisXMin = Math.Min((m_dAxisXMin > 0 ? 0.95 : 1.05) * m_dAxisXMin, m_dAxisXMin - dExtraMin);
			m_dAxisXMax = Math.Max((m_dAxisXMax > 0 ? 1.05 : 0.95) * m_dAxisXMax, m_dAxisXMax + dExtraMin);


			// If the region is empty in an axis, just show the origin 
			if (double.IsInfinity(m_dAxisYMin) || double.IsInfinity(m_dAxisYMax))
			{
				m_dAxisYMin = m_dAxisYMax = 0;
			}
			//expand the Y region to the zero decade to make the visual more pleasant.
			m_dAxisYMin = Math.Min((m_dAxisYMin > 0 ? 0.95 : 1.05) * m_dAxisYMin, m_dAxisYMin - dExtraMin);
			m_dAxisYMax = Math.Max((m_dAxisYMax > 0 ? 1.05 : 0.95) * m_dAxisYMax, m_dAxisYMax + dExtraMin);
			// Example: with dYMax = 5 and padded bounds -7.35..2.1, the range becomes -5..2.1.
			if (dYMax > 0)
			{
				m_dAxisYMin = Math.Max(-dYMax, m_dAxisYMin);
				m_dAxisYMax = Math.Min(dYMax, m_dAxisYMax);
			}
		}

		/// <summary>   Makes a vertical marker.  </summary>
		/// <param name="x">    The X-coordinate.</param>
		/// <returns>   A PlotAnnotationBase.   </returns>

		protected PlotAnnotationBase MakeVerticalMarker(double x)
		{
			// The line spans the Y axis range at the time of the call, so it must be made after
			// the axes are set. Layer 60 puts it under the data channels, which use layers 80 to
			// 90. It is added to the plot's annotations, so ClearPointsPlot removes it.
			PlotAnnotationLine oLine = new PlotAnnotationLine();
			oLine.Point1X = x;
			oLine.Point1Y = m_oYAxis.Min;
			oLine.Point2X = x;
			oLine.Point2Y = m_oYAxis.Max;
			m_oPlotProperties.CurrentPointMarker.ApplyToPen(oLine.Pen, 0);
			oLine.Layer = 60;
			m_oPlot.Annotations.Add(oLine);
			return oLine;
		}
		#region Private methods

		private void ApplyMarkerStyle(PlotChannelTraceXY oTrace, PlotMarkerInfo oStyle)
		{
			oTrace.Visible = oStyle.Visible;
			oStyle.ApplyToMarker(oTrace.Markers);
		}

		private void ApplyLineStyle(PlotChannelTraceXY oTrace, PlotLineInfo oStyle)
		{
			oTrace.Visible = oStyle.Visible;
			oStyle.ApplyToPen(oTrace.Trace);
		}

		private void ApplyCartesianStyle(PlotAxis oAxis)
		{
			m_oPlotProperties.CartesianGrid.ApplyToPen(oAxis.GridLines.Major);
		}

		/// <summary>
		/// Docks the X axis at the bottom and the Y axis at the left, with centred titles. The
		/// library's own axis editing and context menu are turned off, so range changes come from
		/// dragging or from this control's popup menu.
		/// </summary>
		private void InitAxis(PlotAxis oAxis, PlotAxisInfo oAxisInfo)
		{
			oAxis.Layer = 1;
			
			oAxis.Title.Visible = true;
			oAxisInfo.AxisTitleInfo.ApplyToTitle(oAxis.Title);
			oAxis.Title.TextLayout.AlignmentHorizontal.Margin = 0;
			oAxis.Title.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Center;
			oAxis.Title.TextLayout.AlignmentVertical.Style = System.Drawing.StringAlignment.Center;
			oAxis.Title.TextLayout.AlignmentVertical.Margin = 0;
			oAxis.Title.MarginOuter = 0.2;
			oAxis.Title.MarginSpacing = -.5;
			oAxis.DockOrder = 0;
			oAxis.DockSide = oAxis is PlotXAxis ? AlignmentQuadSide.Bottom : AlignmentQuadSide.Left;
			oAxis.DockMargin = 0;
			oAxis.Tracking.Enabled = false;
			oAxis.GridLines.Minor.Visible = false;
			
			oAxis.ScaleDisplay.TextFormatting.Precision = 1;
			oAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.Decimals; 
			oAxis.ScaleDisplay.TickMajor.Font = new System.Drawing.Font("Tahoma", oAxisInfo.MajorTickInfo.FontSize);
			oAxisInfo.MajorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMajor);
			oAxis.ScaleDisplay.GeneratorAuto.MinorCount = oAxisInfo.MinorTickInfo.TickCount;
			oAxisInfo.MinorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMinor);
			oAxis.ScaleDisplay.TickMid.TextVisible = false;
			//for logs, always leave a space between the ticks for text.
			oAxis.ScaleDisplay.GeneratorAuto.MinTextSpacing = 0.5;
			oAxis.Enabled = true;
			oAxis.ControlKeyToggleEnabled = true;
			oAxis.UserCanEdit = false;
			oAxis.ContextMenuEnabled = false;
		}

		/// <summary>
		/// Applies the local settings to an axis; manual mode replaces the given data range with
		/// the stored Min and Max. A log axis gets a minimum of at least 0.01 and a maximum above
		/// 0.01, so auto bounds of -0.1..0.1 become 0.01..0.1. The flag stops axis_PropertyChanged
		/// from treating this as a user edit.
		/// </summary>
		private void SetAxis(PlotAxis oAxis, LocalPlotAxisInfo oLocalInfo, double dMin, double dMax)
		{
			m_bIgnoreScaleChange = true;
			//When the function is Z, always default to NOT LOG
			bool bIsLog = oLocalInfo.IsLogScale && (m_eFunctionType != EFunctionType.Impedance);
			SetAxisScaleType(oAxis, bIsLog);
			if (!oLocalInfo.IsAutoRange)
			{
				dMin = oLocalInfo.Min;
				dMax = oLocalInfo.Max;
			}

			if (bIsLog && dMin <= 0)
			{
				dMin = 0.01;
			}

			if (bIsLog && dMax <= 0.01)
			{
				dMax = 0.02;
			}
			oAxis.ScaleRange.SetMinMax(dMin, dMax);
			m_bIgnoreScaleChange = false;
		}

		private void SetAxisScaleType(PlotAxis oAxis, bool bIsLog)
		{
			ScaleType eType = bIsLog ? ScaleType.Logarithmic : ScaleType.Linear;
			// Log axes use the manual generator because SetLogAxisTicks supplies their ticks,
			// while linear axes let the library generate them.
			ScaleGeneratorStyle eStyle = eType == ScaleType.Linear ? ScaleGeneratorStyle.Auto : ScaleGeneratorStyle.Manual;

			oAxis.ScaleType = eType;
			oAxis.ScaleDisplay.GeneratorStyle = eStyle;
		}

		private void UpdateCursor()
		{
			m_oPlotProperties.CrosshairCursor.ApplyToPen(m_oCrosshairCursor.Line);
		}

		private void UpdateOrigins()
		{
			m_oPlotProperties.XAxisOrigin.ApplyToPen(m_oXOrigin.Line);
			m_oPlotProperties.YAxisOrigin.ApplyToPen(m_oYOrigin.Line);
		}

		/// <summary>
		/// Looks up the parts by the names InitializePointsPlot creates and casts each one to its
		/// expected type. Layers stack the pass and fail markers (90) over the expected markers,
		/// actual line and extended line (85), which in turn sit over the expected line and
		/// tolerance lines (80).
		/// </summary>
		protected virtual void InitializePlotElements(Plot oPlot)
		{
			//Store the plot's axes and channels for simpler referencing
			m_oXAxis = oPlot.XAxes[0];
			m_oYAxis = oPlot.YAxes[0];

			//Set the width of the text boxes showing the numbers along the bottom so the numbers will fit on screen. (DE7675)
			((ScaleDisplay)m_oXAxis.ScaleDisplay).TextWidthMinValue = 8;

			// lookup the channels and axes
			m_oPassChan = (PlotChannelTraceXY)oPlot.Channels["Pass"];
			m_oFailChan = (PlotChannelTraceXY)oPlot.Channels["Fail"];
			m_oExpChan = (PlotChannelTraceXY)oPlot.Channels["Expected"];
			m_oNoOpPassChan = (PlotChannelTraceXY)oPlot.Channels["NoOpPass"];
			m_oNoOpFailChan = (PlotChannelTraceXY)oPlot.Channels["NoOpFail"];
			m_oNoOpExpChan = (PlotChannelTraceXY)oPlot.Channels["NoOpExpected"];
			m_oExpectedLineChan = (PlotChannelTraceXY)oPlot.Channels["ExpectedLine"];
			m_oExtendedLineChan = (PlotChannelTraceXY)oPlot.Channels["ExtendedLine"];
			m_oActualLineChan = (PlotChannelTraceXY)oPlot.Channels["ActualLine"];
			m_oTolerancePlusLineChan = (PlotChannelTraceXY)oPlot.Channels["TolerancePlus"];
			m_oToleranceMinusLineChan = (PlotChannelTraceXY)oPlot.Channels["ToleranceMinus"];
			m_oSearchPointChan = (PlotChannelTraceXY)oPlot.Channels["SearchPoint"];
			m_oCrosshairCursor = (PlotDataCursorXY)oPlot.DataCursors[0];
			m_oXOrigin = (PlotLimitLineX)oPlot.Limits["X-Origin"];
			m_oYOrigin = (PlotLimitLineY)oPlot.Limits["Y-Origin"];

			//Use a cross-style crosshair cursor.
			m_oCrosshairCursor.Style = PlotDataCursorMultipleStyle.Cross;

			m_oPassChan.Layer = 90;
			m_oFailChan.Layer = 90;
			m_oNoOpPassChan.Layer = 90;
			m_oNoOpFailChan.Layer = 90;

			m_oExpChan.Layer = 85;
			m_oNoOpExpChan.Layer = 85;
			m_oActualLineChan.Layer = 85;

			//Even though we don't see it, make sure the expected overlay line is bellow the user's line
			m_oExpectedLineChan.Layer = 80;

			// Be sure to add the extended line layer as the same as the actual value layer.
			m_oExtendedLineChan.Layer = 85;
			                            
			m_oTolerancePlusLineChan.Layer = 80;
			m_oToleranceMinusLineChan.Layer = 80;
			
			// Update the rest of the stylding.
			var oPrefs = (SessionPlotPreferences)SessionPreferences;
			if (oPrefs != null)
			{
				m_oExpectedLineChan.Trace.Thickness = m_oExtendedLineChan.Trace.Thickness = m_oActualLineChan.Trace.Thickness = oPrefs.PlotLineThickness;
			}
			// The extended line is always 5 thicker than the actual line, whether or not session
			// preferences set the base thickness.
			m_oExtendedLineChan.Trace.Thickness += 5;

			// Both origin lines are placed at zero.
			m_oXOrigin.XReference = m_oYOrigin.YReference = 0;
			
			// UpdateOrigins reads m_oPlotProperties, so it runs only once those properties are
			// set.
			if (m_oPlotProperties != null)
			{
				UpdateOrigins();
			}
		}

		/// <summary>
		/// Builds the plot of a points plot with the channels, cursor, limits and axes that
		/// InitializePlotElements looks up by name, and takes it as this control's plot.
		/// </summary>
		protected void InitializePointsPlot(string sName, EFunctionType eFunctionType)
		{
			// All parts are added between LoadingBegin and LoadingEnd. m_oPlotProperties and
			// m_eFunctionType are set before InitializePlotElements so that it can style the
			// origins.
			var oPlot = new Plot();
			this.SuspendLayout();
			oPlot.LoadingBegin();
			oPlot.BackColor = System.Drawing.Color.Transparent;
			foreach (string sChannel in new[] { "Pass", "Fail", "Expected", "NoOpPass", "NoOpFail", "NoOpExpected", "ExpectedLine", "ExtendedLine", "ActualLine", "TolerancePlus", "ToleranceMinus", "SearchPoint" })
			{
				oPlot.Channels.Add(new PlotChannelTraceXY { Name = sChannel, TitleText = sChannel, ContextMenuEnabled = false, UserCanEdit = false, MarkersTurnOffLimit = 0 });
			}
			oPlot.DataCursors.Add(new PlotDataCursorXY { Name = "Data-Cursor 1" });
			oPlot.DataViews.Add(new PlotDataView { Name = "Data-View 1" });
			oPlot.Labels.Add(new PlotLabelBasic { Name = "Label 1" });
			oPlot.Limits.Add(new PlotLimitLineX { Name = "X-Origin" });
			oPlot.Limits.Add(new PlotLimitLineY { Name = "Y-Origin" });
			oPlot.XAxes.Add(new PlotXAxis { Name = "X-Axis 1" });
			oPlot.YAxes.Add(new PlotYAxis { Name = "Y-Axis 1" });
			oPlot.DefaultGridLineColor = System.Drawing.Color.PaleGoldenrod;
			oPlot.Dock = DockStyle.Fill;
			oPlot.Name = "plot1";
			oPlot.Size = new System.Drawing.Size(645, 505);
			oPlot.LoadingEnd();
			this.Controls.Add(oPlot);
			this.Name = sName;
			this.Size = new System.Drawing.Size(645, 505);
			this.ResumeLayout(false);

			if (Obsaro.UI.Shared.TabPanelBase.SessionPreferences != null)
			{
				m_oPlotProperties = ((SessionF6Preferences)Obsaro.UI.Shared.TabPanelBase.SessionPreferences).TestPointPlotSettings;
			}
			m_eFunctionType = eFunctionType;
			m_oPlot = oPlot;
			InitializePlotElements(oPlot);
		}

		/// <summary>
		/// Takes the run (null for none) and the fault type a points plot shows, with the
		/// session's plot settings, and redraws.
		/// </summary>
		protected void ShowPointsRun(TestRun oRun, EPSTestStepType eTestType, EFaultType eFaultType, bool bIsOverviewUsage)
		{
			// With a null run, m_cResults is null. UpdateAll does nothing while the control is
			// hidden, but the values stored here are used on the next visible update.
			m_eTestType = eTestType;
			m_eFaultType = eFaultType;
			m_bIsOverviewUsage = bIsOverviewUsage;
			if (Obsaro.UI.Shared.TabPanelBase.SessionPreferences != null)
			{
				m_oPlotProperties = ((SessionF6Preferences)Obsaro.UI.Shared.TabPanelBase.SessionPreferences).TestPointPlotSettings;
			}
			m_oRun = oRun;
			m_cResults = oRun?.GetF6tTestPointResults(eFaultType);
			m_bCanPlotShow = true;
			UpdateAll();
		}

		/// <summary>
		/// Empties a points plot for a redraw under the given axis titles; the data range starts
		/// empty.
		/// </summary>
		protected void ClearPointsPlot(string sXTitle, string sYTitle)
		{
			// Removes all data, the markers and the tooltip targets. The bounds are reset to an
			// empty range, so if UpdatePlot adds no point, AdjustMinMax falls back to the origin.
			m_oPlot.ClearAllData();
			m_oPlot.Annotations.Clear();
			m_cTooltipAnnotations.Clear();
			m_oXAxis.TitleText = sXTitle;
			m_oYAxis.TitleText = sYTitle;
			m_dAxisXMin = m_dAxisYMin = double.PositiveInfinity;
			m_dAxisXMax = m_dAxisYMax = double.NegativeInfinity;
		}

        /// <summary>   Builds axis popup menu.  </summary>
		protected void BuildAxisPopupMenu()
		{
			// Every item is tagged with its EAxisMenu value. The log items appear only for the
			// four time functions, and the 1:1 aspect item only for impedance. Before the menu is
			// shown, the root item's Tag must hold a bool that tells whether it is for the X axis,
			// because axisMenuItem_click casts it.
			var oRootMenu = new ParentBarItem();
			EventHandler oAxisMenuItemClick = new EventHandler(axisMenuItem_click);
			if(m_eFunctionType == EFunctionType.Current || m_eFunctionType == EFunctionType.Frequency || m_eFunctionType == EFunctionType.Voltage || m_eFunctionType == EFunctionType.VperHz)
			{
				oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_LogX, oAxisMenuItemClick, EAxisMenu.Log));
				oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_LogLog, oAxisMenuItemClick, EAxisMenu.LogLog));
			}
			oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_AutoScaleX, oAxisMenuItemClick, EAxisMenu.Auto));
			oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_AutoScaleAll, oAxisMenuItemClick, EAxisMenu.AutoAll));
			oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_ManualX, oAxisMenuItemClick, EAxisMenu.Manual));
			// if it is an impedence plot, add the aspect ratio menu item option
			if (m_eFunctionType == EFunctionType.Impedance)
			{
				oRootMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.AxisMenuItem_Aspect11, oAxisMenuItemClick, EAxisMenu.Aspect11));
			}
			m_oAxisPopupMenu = new PopupMenu();
			m_oAxisPopupMenu.ParentBarItem = oRootMenu;
		}

		/// <summary>
		/// move the crosshair cursor from the plot cursor at mouse point as it cannot scroll.
		/// </summary>
		/// <param name="e"></param>
		protected void MoveCrosshairCursor(MouseEventArgs e)
		{
			// The mouse value is rounded to two decimals and turned into a fraction of the axis. A
			// pointer moves only when that fraction lies strictly between 0 and 1, so outside the
			// data view it stays where it was.
			if (m_oCrosshairCursor.Line.Visible)
			{
				double dPointX = m_oXAxis.ValueToPercent(System.Math.Round(m_oXAxis.GetMouseValue(e), 2));
				double dPointY = m_oYAxis.ValueToPercent(System.Math.Round(m_oYAxis.GetMouseValue(e), 2));
				if (dPointX > 0 && dPointX < 1)
				{
					m_oCrosshairCursor.Pointer1.Position = dPointX;
				}
				if (dPointY > 0 && dPointY < 1)
				{
					m_oCrosshairCursor.Pointer2.Position = dPointY;
				}
			}
		}

        /// <summary>   Shows the tooltip for a given point.   </summary>
		protected void ShowTooltip(MouseEventArgs e, ToolTip oToolTip)
        {
            // Only the first hit annotation is used. Its X and Y show with up to three decimals
            // for 3000 ms, 35 pixels up and left of the mouse, and the earlier tooltip is hidden
            // first.
            foreach (PlotAnnotationText oPoint in m_cTooltipAnnotations)
            {
                //Check if the mouse is over the annotation.
                if (oPoint.HitTest(e))
                {
                    double dPointX = m_oXAxis.ValueToPixels(oPoint.X);
                    double dPointY = m_oYAxis.ValueToPixels(oPoint.Y);
                    string sHoverTextX = " X: " + oPoint.X.ToString("0.###  ");
                    string sHoverTextY = "\n Y: " + oPoint.Y.ToString("0.###  ");
                    oToolTip.Hide(this);
                    //update the x and y locations from the mouse position.
                    oToolTip.Show(sHoverTextX + sHoverTextY, this, e.X - 35, e.Y - 35, 3000);
                    break;
                }
            }
        }

		#endregion

		#region Event handlers

		/// <summary>
		/// Dragging or zooming an axis changes its Min or Span. That change switches the axis to
		/// manual with its current range, rebuilds its log ticks and reports the model change.
		/// </summary>
		protected void axis_PropertyChanged(object oSender, PropertyChangedEventArgs e)
		{
			if (!m_bIgnoreScaleChange && (e.Name == "Min" || e.Name == "Span"))
			{
				bool bIsX = oSender == m_oXAxis.ScaleRange;
				PlotAxis oAxis = bIsX ? (PlotAxis)m_oXAxis : m_oYAxis;
				LocalPlotAxisInfo oLocalInfo = bIsX ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
				oLocalInfo.IsAutoRange = false;
				oLocalInfo.Min = oAxis.Min;
				oLocalInfo.Max = oAxis.Max;
				SetLogAxisTicks(oAxis);
				this.NotifyModelChanged(false);
			}
		}

		//Axis popup menu
		private void axisMenuItem_click(object oSender, EventArgs e)
		{
			// Each item toggles: the new setting is the opposite of the item's checked state. For
			// Auto, turning it off keeps the current range as a manual range through GoManual.
			var oClickedItem = (BarItem)oSender; 
			bool bIsXAxis = (bool)m_oAxisPopupMenu.ParentBarItem.Tag;
			bool bNewSetting = !oClickedItem.Checked;
			LocalPlotAxisInfo oLocalInfo = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
			m_bIgnoreScaleChange = true;
			PlotAxis oAxis = bIsXAxis ? (PlotAxis)m_oXAxis : m_oYAxis;
			if (oClickedItem.Tag is EAxisMenu)
			{
				EAxisMenu eItem = (EAxisMenu)oClickedItem.Tag;
				switch (eItem)
				{
					case EAxisMenu.Auto:
						if (bNewSetting) oLocalInfo.IsAutoRange = true; else oLocalInfo.GoManual(oAxis);
						break;
					case EAxisMenu.AutoAll:
						if (bNewSetting) { m_oLocalSettings.XAxisInfo.IsAutoRange = true; m_oLocalSettings.YAxisInfo.IsAutoRange = true; }
						else { m_oLocalSettings.XAxisInfo.GoManual(m_oXAxis); m_oLocalSettings.YAxisInfo.GoManual(m_oYAxis); }
						break;
					case EAxisMenu.Log:
						oLocalInfo.IsLogScale = bNewSetting;
						break;
					case EAxisMenu.LogLog:
						m_oLocalSettings.XAxisInfo.IsLogScale = bNewSetting;
						m_oLocalSettings.YAxisInfo.IsLogScale = bNewSetting;
						break;
					case EAxisMenu.Aspect11:
						m_oLocalSettings.FixAspectRatio = bNewSetting;
						break;
					case EAxisMenu.Manual:
						using (ManualAxisScaleDialog oDlg = new ManualAxisScaleDialog(bIsXAxis))
						{
							// The dialog starts from the current range, or from 1 and 10 when a
							// bound is 1e10 or more.
							oDlg.AxisMin = oAxis.Min < 1e10 ? oAxis.Min : 1;
							oDlg.AxisMax = oAxis.Max < 1e10 ? oAxis.Max : 10;
							//open the menu below the mouse click.
							oDlg.Location = m_oAxisMenuLocation;
							if (DialogResult.OK == oDlg.ShowDialog(m_oPlot))
							{
								oAxis.ScaleRange.SetMinMax(oDlg.AxisMin, oDlg.AxisMax);
								oLocalInfo.GoManual(oAxis);
								SetLogAxisTicks(oAxis);
							}
						}
						break;
					default:
						return;
				}
			}

			// The flag is still set during UpdateAll, so the ranges it applies through SetAxis are
			// not recorded as user edits.
			UpdateAll();
			this.NotifyModelChanged(false);
			m_bIgnoreScaleChange = false;
		}

		/// <summary>
		/// Rebuilds the tick list of a log axis in one of three modes, chosen by dTickInterval = 10
		/// / decades. With ten or more decades, whole decades get ticks, skipping some when there
		/// are too many. Between about 1.11 and 10 decades, mantissas are chosen from
		/// TICKS_PER_DECADE. Below that, linear-style steps are used. A zero-width range leaves the
		/// list empty.
		/// </summary>
		private static void SetLogAxisTicks(PlotAxis oAxis)
		{
			oAxis.ScaleDisplay.TickList.Clear();
			if (oAxis.ScaleType != ScaleType.Logarithmic)
			{
				return;
			}

			double dDecades = Math.Log10(oAxis.Max / oAxis.Min);
			if (dDecades == 0)
			{
			    return;
			}

			// The number of ticks per decade ranges from 1 to 10.
			int ixLower = (int)Math.Floor(Math.Log10(oAxis.Min));
			int ixUpper = (int)Math.Ceiling(Math.Log10(oAxis.Max));
			double dValue = Math.Pow(10, ixLower);
			// Example: an axis from 0.03 to 1000 spans about 4.52 decades, so the interval is
			// about 2.2 and the middle mode is used. dValue starts at 10^-2 = 0.01, and AddTick
			// and AddMinor drop values outside the range.
			double dTickInterval = MIN_TICKS / dDecades;

			// Example: 20 decades give an interval of 0.5 and ixSkipped = 2, so every second
			// decade gets a major tick and the skipped decade gets a minor tick. 12 decades give
			// ixSkipped = 1, so every decade gets a major tick with a minor tick at 5 times it.
			if (dTickInterval <= 1)
			{
				// with problematic axes, we can have less than 1 tick per decade.
				int ixSkipped = (int)Math.Floor(1 / dTickInterval);
				double dSkippedValue = Math.Pow(10, ixSkipped);
				for (int ix = ixLower; ix < ixUpper; ix += ixSkipped)
				{
					AddTick(oAxis, dValue);
					if (ixSkipped % 2 == 0)
					{
						AddMinor(oAxis, dValue * Math.Pow(10, ixSkipped / 2));
					}
					else
					{
						//if we are dropping every other tick, make sure the skipped tick is a 5 position
						//this will leave us with 1, 5 ticks for the scale numbers
						AddMinor(oAxis, dValue * 5 * Math.Pow(10, ixSkipped / 2));
					}
					dValue *= dSkippedValue;
				}
			}
			else if (dTickInterval <= TICKS_PER_DECADE[TICKS_PER_DECADE.Length - 1])
			{
				// With an interval of 2.2, the chosen count is 4, so each decade gets majors at 1,
				// 5, 2 and 7 and minors at 3, 4, 6, 8 and 9. The mantissa-0 minor is 0, which lies
				// below a log axis' minimum and is dropped.
				int ix = 0;
				while (TICKS_PER_DECADE[ix] < dTickInterval) ix++;
				int ixTickInterval = TICKS_PER_DECADE[ix];
				bool[] abMinorTickPOI = new bool[10];
				for (int i = 0; i < ixTickInterval; i++)
				{
					abMinorTickPOI[TICK_PRIORITY[i]] = true;
				}
				for (int ixDecade = ixLower; ixDecade < ixUpper; ixDecade++)
				{
					for (int i = 0; i < ixTickInterval; i++)
					{
						AddTick(oAxis, dValue * TICK_PRIORITY[i]);
					}
					for (int i = 0; i < 10; i++)
					{
						if (!abMinorTickPOI[i])
						{
							AddMinor(oAxis, dValue * i);
						}
					}
					dValue *= 10;
				}
			}
			else
			{
				//now just split each of the axes up the same as a linear axes but visually prettier once we 
				//eliminate skipped minor ticks
				double dRange = oAxis.Max - oAxis.Min;
				double dIntervals = Math.Pow(10, Math.Floor(Math.Log10(dRange)));
				int iIntervalMultiplier = 1;
				while (iIntervalMultiplier * dRange / dIntervals < MIN_TICKS)
				{
					switch (iIntervalMultiplier)
					{
						case 1:
							iIntervalMultiplier = 2;
							break;
						case 2:
							iIntervalMultiplier = 5;
							break;
						case 5:
							iIntervalMultiplier = 1;
							dIntervals /= 10;
							break;
					}
				}
				dIntervals /= iIntervalMultiplier;
				dValue = dIntervals * Math.Ceiling(oAxis.Min / dIntervals);
				while (dValue <= oAxis.Max)
				{
					AddTick(oAxis, dValue);
					if (iIntervalMultiplier != 5)
					{
						AddMinor(oAxis, dValue + dIntervals / 2);
					}
					
					
					dValue += dIntervals;
				}
			}
		}

		/// <summary>
		/// Values outside the axis range are skipped, and the label is the value's plain ToString
		/// text.
		/// </summary>
		private static void AddTick(PlotAxis oAxis, double dValue)
		{
			if (dValue >= oAxis.Min && dValue <= oAxis.Max)
			{
				oAxis.ScaleDisplay.AddTickMajor(dValue, dValue.ToString(), true);
			}
		}

		private static void AddMinor(PlotAxis oAxis, double dValue)
		{
			if (dValue >= oAxis.Min && dValue <= oAxis.Max)
			{
				oAxis.ScaleDisplay.AddTickMinor(dValue, true);
			}
		}

		#endregion
		#region IPageContent Functions

		/// <summary>
		/// Takes the new properties, redraws and reports a preferences change with the
		/// menu-structure hint.
		/// </summary>
		public void ApplyPlotPropertyChanges(PlotProperties oProperties)
		{
			m_oPlotProperties = oProperties;
			UpdateAll();
			this.NotifyPreferencesChanged(EPreferenceHint.MenuStructure, EPreferenceItemF6.TestPointPlotPrefs, null);
		}

		#endregion


	}
}
