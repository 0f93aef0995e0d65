/*
 * Draws transducer test points on an XY plot in one of three layouts chosen by PlotType: output
 * against input, error against input, or raw output samples against elapsed time. BuildNewPlot
 * caches the test, metering info and run results, and builds an index array that orders the points
 * by x value. UpdateAll then restyles the channels, fills them point by point while widening
 * running axis extents, pads those extents and applies them to the axes. Every Get helper reads
 * either test points or recorded results, depending on m_bIsHistoryUsage. Axis choices live in
 * LocalPlotSettings and are written back when the user zooms or uses the axis menu, and
 * m_bIgnoreScaleChange blocks that write-back while the code sets ranges itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaRo;
using Iocomp.Classes;
using Iocomp.Delegates;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Interfaces;
using Iocomp.Types;
using PointF = System.Drawing.PointF;
using Pen = System.Drawing.Pen;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.Plotting.Preferences;
using Obsaro.Plotting.UI;
using Obsaro.UI.Shared;


namespace Obsaro.F6.UI {
	public class TransducerPointsPlot : F6LeafControlBase {
		// constants
		private static int MIN_TICKS = 10;
		/// <summary>
		/// Allowed counts of labelled ticks per decade. The middle branch of SetLogAxisTicks takes
		/// the first entry that is not below the needed density, so a density of 3.3 gives 4. The
		/// last entry is 9, which matches that branch's upper bound, so the search cannot run off
		/// the end.
		/// </summary>
		private static int[] TICKS_PER_DECADE = new int[]{ 1, 2, 4, 6, 8, 9 };
		/// <summary>
		/// Order in which the mantissas 1 to 9 get labels. With 4 ticks per decade the first four
		/// entries, 1, 5, 2 and 7, are labelled, and the rest become minor ticks.
		/// </summary>
		private static int[] TICK_PRIORITY = new int[]{ 1, 5, 2, 7, 3, 6, 4, 8, 9 };
		// to start: configurable items //
		// click, double click
		private ITestPointsPlotListener m_oListener = null;           // provide notification of events
		// scales
		private LocalPlotSettings m_oLocalSettings = null;  // settings that affect the appearance of the plot
		/// <summary>
		/// Session-wide appearance settings. They can stay null when the constructor finds no
		/// session preferences, and the properties dialog may replace them.
		/// </summary>
		private PlotProperties m_oSettings = null;                    // local settings for each plot
															// end configurable items //
		// to start: execution (not persisting in TestPoint) //
		// PlotProperties constant; these variables cached for one plot.
		private TransducerTestBase m_oInnerTest = null;         // test conditions
		/// <summary>
		/// The test being shown. m_oInnerTest is the test taken from the run's conditions, and
		/// NumPoints and BasicGetTestPoint choose between the two by history mode.
		/// </summary>
		private TransducerTestBase m_oOuterTest = null;
		/// <summary>
		/// Results of the run. In history mode they are read by index; otherwise
		/// BasicGetPrimaryResult searches them by program value.
		/// </summary>
		private List<TestPointResult> m_cResults = null;      // my sub object containing plot data.
		// TransducerMeteringInfo constants
		private MeteringInfoBase m_oMeteringInfo = null;
		// Run info
		private TestRunTransducer m_oRun = null;
		// the variables
		private bool m_bIgnoreScaleChange = false;
		/// <summary>
		/// Running data extents. UpdatePlot resets them to +/- infinity, AdjustScale widens them,
		/// AdjustMinMax pads them, and UpdateAxes applies them to auto-ranged axes.
		/// </summary>
		private double m_dAxisXMin;
		private double m_dAxisXMax;
		private double m_dAxisYMin;
		private double m_dAxisYMax;
		/// <summary>
		/// Where the axis menu was last shown, in top-level client coordinates. The manual-scale
		/// dialog is placed there.
		/// </summary>
		private Point m_oAxisMenuLocation;

		/// <summary>
		/// The single current-point annotation. UpdateMarker removes it before building a new one.
		/// </summary>
		PlotAnnotationBase m_oCurrentPointMarker = null;
		/// <summary>
		/// Invisible text annotations, one at each plotted marker. ShowTooltip hit-tests them, and
		/// Clear empties the list together with the plot's annotations.
		/// </summary>
		private List<PlotAnnotationText> m_cTooltipAnnotations = new List<PlotAnnotationText>();
		public PlotXAxis XAxis{get{return m_oXAxis;}}
		public PlotYAxis YAxis{get{return m_oYAxis;}}
		/// <summary>
		/// The first label defined in InitializeComponent.
		/// </summary>
		public PlotLabelBase PlotLabel{get{return this.plot1.Labels[0];}}
		PlotXAxis m_oXAxis;
		PlotYAxis m_oYAxis;
		PlotDataCursorXY m_oCrosshairCursor;
		PlotChannelTraceXY m_oPassChan;
		PlotChannelTraceXY m_oFailChan;
		PlotChannelTraceXY m_oExpChan;
		PlotChannelTraceXY m_oExpectedLineChan;
		PlotChannelTraceXY m_oExtendedLineChan;
		PlotChannelTraceXY m_oActualLineChan;
		PlotLimitLineX m_oXOrigin;
		PlotLimitLineY m_oYOrigin;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LocalPlotSettings LocalPlotSettings
		{
			get{ return m_oLocalSettings; }
			set{ m_oLocalSettings = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITestPointsPlotListener Listener
		{
			set{ m_oListener = value; }
		}

		private PlotPropertiesDlg m_oPlotPropertiesDialog = null;
		private PopupMenu m_oAxisPopupMenu;
		
		/// <summary>
		/// Maps display order to underlying point index. GetTestPoint and GetPrimaryResult go
		/// through it, while the Basic variants take underlying indices. It is sized to NumPoints
		/// as it was when BuildNewPlot last ran.
		/// </summary>
		private int[] m_aiSortedPointIndices = null;
		
		ETransducerPlot m_ePlotType = ETransducerPlot.OutputVsInput;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ETransducerPlot PlotType
		{
			get{return m_ePlotType;}
			// Redraws through TestUpdateAll, so setting the type before any test is loaded only
			// stores it.
			set{ m_ePlotType = value; this.TestUpdateAll(); }
		}

		/// <summary>
		/// Without history, the count of the outer test's points. With history, the inner test's
		/// count, or the number of results when there is no inner test. Zero when there is no outer
		/// test.
		/// </summary>
		private int NumPoints
		{
			get
			{
				if (m_oOuterTest == null)
					return 0;
				
				if (!m_bIsHistoryUsage)
					return m_oOuterTest.TestPoints.Count;
				
				if (m_oInnerTest != null)
					return m_oInnerTest.TestPoints.Count;
				
				if (m_cResults == null)
					return 0;
				
				return m_cResults.Count;
			}
		}
		// end execution //

		private int m_ixCurrentPoint = -1;


		/// <summary>
		/// When no session preferences exist yet, m_oSettings stays null and InitializePlotElements
		/// skips UpdateOrigins. BuildNewPlot sets the settings later.
		/// </summary>
		public TransducerPointsPlot() : base() {
			InitializeComponent();

			if (TabPanelBase.SessionPreferences != null)
				m_oSettings = (TabPanelBase.SessionPreferences as SessionF6Preferences).TestPointPlotSettings;

			// Initialize the plot elements .
			InitializePlotElements();
			plot1.BackColor = Color.Transparent;
			// plot events
			plot1.MouseMove += new System.Windows.Forms.MouseEventHandler(plot1_MouseMove);
			// data view.
			PlotDataView dataview =plot1.DataViews[0];
			dataview.CursorSelectMode= Cursors.Hand;
			dataview.MouseMove += new MouseEventHandler(dataview_MouseMove);
			dataview.MouseRight+= new System.Windows.Forms.MouseEventHandler(dataview_MouseRight);
			dataview.MouseLeft += new System.Windows.Forms.MouseEventHandler(dataview_MouseLeft);
			dataview.BeforeZoomBox +=new PlotDataViewZoomBoxEventHandler(dataView_BeforeZoomBox);
			// axes
			m_oXAxis.MouseRight += new System.Windows.Forms.MouseEventHandler(xAxis_MouseRight);
			m_oYAxis.MouseRight += new System.Windows.Forms.MouseEventHandler(yAxis_MouseRight);
			// scale ranges
			m_oXAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
			m_oYAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
		}

		/// <summary>
		/// The fields must be set before NumPoints and the sort run, because both read
		/// m_oOuterTest, m_oInnerTest, m_cResults and the history flag through the Basic helpers.
		/// </summary>
		public void BuildNewPlot(DispatcherBase oDispatcher, TestRun oRun, TransducerTestBase oOuterTest, MeteringInfoBase oMeteringInfo, ETransducerPlot ePlotType) {
			m_oOuterTest = oOuterTest;
			m_oMeteringInfo = oMeteringInfo;
			m_oInnerTest = null;
			m_cResults = null;
			m_ePlotType = ePlotType;
			m_oRun = oRun as TestRunTransducer;
			// Results and the inner test come only from a run. m_oRun stays null unless the run is
			// a TestRunTransducer.
			if (oRun != null) {
				m_cResults = oRun.TestPointResults;
				if (oRun.TestConditions != null)
					m_oInnerTest = (TransducerTestBase)oRun.TestConditions.Test;
			}
			m_oSettings = (TabPanelBase.SessionPreferences as SessionF6Preferences).TestPointPlotSettings;
			// Local settings are taken from the outer test, so axis choices made here are stored
			// with that test.
			m_oLocalSettings = (m_oOuterTest == null) ? new LocalPlotSettings() : m_oOuterTest.LocalPlotSettings;

			int numPoints = NumPoints;
			m_aiSortedPointIndices = new int[numPoints];
			for (int i = 0; i < numPoints; i++)
				m_aiSortedPointIndices[i] = i;
			// Sorts the indices by x value, as GetValue gives it. In history mode, points with no
			// result have x equal to Double.MinValue and sort first.
			System.Array.Sort(m_aiSortedPointIndices, 
				delegate(int i1,int i2 )
			{
				TestPoint oPoint1 = BasicGetTestPoint(i1);
				TestPoint oPoint2 = BasicGetTestPoint(i2);
				ResultInfoTransducerPointValue oResult1 = BasicGetPrimaryResult(i1);
				ResultInfoTransducerPointValue oResult2 = BasicGetPrimaryResult(i2);
				double x1 = this.GetValue(oPoint1,oResult1);
				double x2 = this.GetValue(oPoint2,oResult2);
				return x1.CompareTo(x2);
			});
			UpdateAll();
		}


		/// <summary>
		/// Redraws only when there is something to draw: an outer test, or an inner test in history
		/// mode.
		/// </summary>
		private void TestUpdateAll()
			{
			if (((m_oInnerTest != null) && m_bIsHistoryUsage) || (m_oOuterTest != null))
				this.UpdateAll();
			}


		#region UI Update

		/// <summary>
		/// The order matters. Styles come first because they set channel visibility, which the
		/// drawing code checks before adding points and widening extents. The plot is filled before
		/// UpdateAxes applies the extents. The marker and tails come last because they read the
		/// final axis range and pixel scale.
		/// </summary>
		public void UpdateAll() {
			if (!Visible)
				return;

			UpdatePlotStyles();
			// UpdatePlotStyles has just restored this channel's visibility from settings. Hiding
			// it again keeps expected markers out of the error plot and out of its extents.
			if (m_ePlotType == ETransducerPlot.ErrorVsInput) {
				m_oExpChan.Visible = false;
			}

			UpdatePlot();
			UpdateOrigins();
			UpdateCursor();
			UpdateAxes();
			this.UpdateMarker();
			this.UpdateToleranceTails();
			}


		/// <summary>
		/// ixPoint is an underlying index, not a sorted one, because UpdateMarker uses the Basic
		/// getters.
		/// </summary>
		public void MarkerChanged(int ixPoint) {
			m_ixCurrentPoint = ixPoint;
			if (Visible)
				this.UpdateMarker();
		}


		/// <summary>
		/// Fonts are enlarged for a report image and the label is hidden during rendering. Only the
		/// label's visibility is restored here; the tick fonts are set again by InitAxis on the
		/// next UpdateAll.
		/// </summary>
		public Image GetPlotImage() {
			bool bLabel = this.PlotLabel.Visible;
			this.PlotLabel.Visible = false;
			Font boldPlotFont = new Font("Arial", 12);
			Font normalPlotFont = new Font("Arial", 10);
			this.plot1.XAxes[0].Title.Font = boldPlotFont;
			this.plot1.YAxes[0].Title.Font = boldPlotFont;
			this.plot1.XAxes[0].ScaleDisplay.TickMajor.Font = normalPlotFont;
			this.plot1.YAxes[0].ScaleDisplay.TickMajor.Font = normalPlotFont;
			UpdateAxes();
			Image image = Obsaro.Util.ImageHelper.GetPlotImageForReport(this.plot1,3);
			this.PlotLabel.Visible = bLabel;
			return image;
		}

		#endregion
		#region event handlers

		private void plot1_MouseMove(object sender, MouseEventArgs e) {
			this.ShowTooltip(e);
		}

		private void dataview_MouseMove(object sender, MouseEventArgs e) {
			if(e.Button == MouseButtons.Left)
				this.MoveCrosshairCursor(e);
		}

		/// <summary>
		/// Any left click moves the crosshair. A double click also passes the clicked data
		/// coordinates to the listener.
		/// </summary>
		private void dataview_MouseLeft(object sender, MouseEventArgs e) {
			this.MoveCrosshairCursor(e);
			if (m_oListener != null && e.Clicks == 2)
				m_oListener.HandlePlotDoubleClick(m_oXAxis.GetMouseValue(e), m_oYAxis.GetMouseValue(e));
		}

		/// <summary>
		/// The dialog is created once and reused. Settings are replaced and a preference change is
		/// announced only when the user confirms and something changed.
		/// </summary>
		private void dataview_MouseRight(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				if (m_oPlotPropertiesDialog == null)
					m_oPlotPropertiesDialog = new PlotPropertiesDlg(true);

				m_oPlotPropertiesDialog.Settings = m_oSettings;
				if (m_oPlotPropertiesDialog.ShowDialog(TopLevelControl) == DialogResult.OK && m_oPlotPropertiesDialog.SettingsChanged) {
					m_oSettings = m_oPlotPropertiesDialog.Settings;
					NotifyPreferencesChanged(EPreferenceHint.Changed, EPreferenceItemF6.TestPointPlotPrefs, null);
				}
			}
		}

		private void dataView_BeforeZoomBox(object sender, PlotDataViewZoomBoxEventArgs e) {
		}

		private void xAxis_MouseRight(object oSender, MouseEventArgs e) {
			if (m_oAxisPopupMenu == null)
				BuildAxisPopupMenu();
			this.PopupAxisMenu(/*bIsXAxis*/true, e);
		}

		private void yAxis_MouseRight(object oSender, MouseEventArgs e) {
			if (m_oAxisPopupMenu == null)
				BuildAxisPopupMenu();
			this.PopupAxisMenu(/*bIsXAxis*/false, e);
		}

		/// <summary>
		/// The parent item's Tag holds the axis the menu was opened for, and bValue is the item's
		/// check state after this click. The ignore flag is held across UpdateAll so that ranges
		/// set by the code are not recorded as user ranges by axis_PropertyChanged.
		/// </summary>
		private void axisMenuItem_click(object oSender, System.EventArgs e) {
			BarItem oItem = (BarItem)oSender;
			bool bIsXAxis = (bool)m_oAxisPopupMenu.ParentBarItem.Tag;
			bool bValue = !oItem.Checked;
			LocalPlotAxisInfo axisInfo = (bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo);
			m_bIgnoreScaleChange = true;
			PlotAxis plotaxis = (bIsXAxis ? m_oXAxis : (PlotAxis)m_oYAxis);
			if (oItem.Tag is EAxisMenu) {
				switch ((EAxisMenu)oItem.Tag) {
				case EAxisMenu.Log:
					axisInfo.IsLogScale = bValue;
					break;

				case EAxisMenu.LogLog:
					m_oLocalSettings.XAxisInfo.IsLogScale = bValue;
					m_oLocalSettings.YAxisInfo.IsLogScale = bValue;
					break;

				// Turning auto off freezes the axis at its current range through GoManual.
				case EAxisMenu.Auto:
					if (bValue)
						axisInfo.IsAutoRange = true;
					else
						axisInfo.GoManual(plotaxis);
					break;

				case EAxisMenu.AutoAll:
					if (bValue) {
						m_oLocalSettings.XAxisInfo.IsAutoRange = true;
						m_oLocalSettings.YAxisInfo.IsAutoRange = true;
					}
					else {
						m_oLocalSettings.XAxisInfo.GoManual(m_oXAxis);
						m_oLocalSettings.YAxisInfo.GoManual(m_oYAxis);
					}
					break;

				// The dialog is seeded with the current range. Only on OK is the range applied,
				// stored as manual, and the log ticks rebuilt.
				case EAxisMenu.Manual: {
					ManualAxisScaleDialog oDlg = new ManualAxisScaleDialog(bIsXAxis);
					oDlg.AxisMin = plotaxis.Min;
					oDlg.AxisMax = plotaxis.Max;
					oDlg.Location = m_oAxisMenuLocation;
					if (DialogResult.OK == oDlg.ShowDialog(plot1)) {
						plotaxis.ScaleRange.SetMinMax(oDlg.AxisMin, oDlg.AxisMax);
						axisInfo.GoManual(plotaxis);
						SetLogAxisTicks(plotaxis);
					}
					oDlg.Dispose();
					break;
				}
				case EAxisMenu.Aspect11:
					m_oLocalSettings.FixAspectRatio = bValue;
					break;

				default:
					return;
				}
			}
			UpdateAll();
			// The model is marked changed without adding an undo step.
			NotifyModelChanged(/*bAddUndo*/false);
			m_bIgnoreScaleChange = false;
		}

		/// <summary>
		/// Only Min and Span changes count. Any such change not made by the code turns auto range
		/// off for that axis and stores its range, so the next rebuild keeps the user's zoom.
		/// </summary>
		private void axis_PropertyChanged(object oSender, Iocomp.Classes.PropertyChangedEventArgs e) {
			if (m_bIgnoreScaleChange || (e.Name != "Min" && e.Name != "Span"))
				return;

			// Any sender other than the X scale range is treated as the Y axis.
			bool bIsXAxis = oSender == m_oXAxis.ScaleRange;
			PlotAxis plotaxis = bIsXAxis ? m_oXAxis : (PlotAxis)m_oYAxis;
			LocalPlotAxisInfo axisInfo = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
			axisInfo.IsAutoRange = false;
			axisInfo.Min = plotaxis.Min;
			axisInfo.Max = plotaxis.Max;
			SetLogAxisTicks(plotaxis);
			this.NotifyModelChanged(false); // BeforeAndAfter don't add lots of undo commands
		}

		private void ApplyMarkerStyle(PlotChannelTraceXY oTrace, PlotMarkerInfo oStyle) {
			oTrace.Visible = oStyle.Visible;
			oStyle.ApplyToMarker(oTrace.Markers);
		}

		private void ApplyLineStyle(PlotChannelTraceXY oTrace, PlotLineInfo oStyle) {
			oTrace.Visible = oStyle.Visible;
			oStyle.ApplyToPen(oTrace.Trace);
		}

		private void ApplyCartesianStyle(PlotAxis oAxis) {
			m_oSettings.CartesianGrid.ApplyToPen(oAxis.GridLines.Major);
		}

		#endregion
		
		#region Plot Update

		/// <summary>
		/// InitAxis uses the session axis info for titles and ticks. Scale type and range come
		/// later, from the local settings, in SetAxis.
		/// </summary>
		private void UpdatePlotStyles() {
			// apply marker and line styles
			ApplyMarkerStyle(m_oPassChan, m_oSettings.PassValueMarker);
			ApplyMarkerStyle(m_oFailChan, m_oSettings.FailValueMarker);
			ApplyMarkerStyle(m_oExpChan, m_oSettings.ExpectedValueMarker);
			ApplyLineStyle(m_oExpectedLineChan, m_oSettings.ExpectedValueLine);
			ApplyLineStyle(m_oActualLineChan, m_oSettings.ActualValueLine);
			ApplyLineStyle(m_oExtendedLineChan, m_oSettings.ExtendedValueLine);
			ApplyCartesianStyle(m_oXAxis);
			// apply axis styles
			ApplyCartesianStyle(m_oYAxis);
			InitAxis(m_oXAxis, m_oSettings.XAxisInfo);
			InitAxis(m_oYAxis, m_oSettings.YAxisInfo);
			// plot back color
			plot1.DataViews[0].FillInside.Brush.SolidColor = m_oSettings.PlotBackcolor;
		}

		/// <summary>
		/// Clears all data and annotations, including tolerance bars, tails, tooltips and the
		/// marker, so the cached references are reset to match.
		/// </summary>
		private void Clear() {
			plot1.ClearAllData();
			plot1.Annotations.Clear();
			m_oCurrentPointMarker = null;
			m_cTooltipAnnotations.Clear();
		}

		/// <summary>
		/// The old marker is always removed first. A new vertical line at the point's x is added
		/// only when the marker is enabled and the index is within NumPoints.
		/// </summary>
		private void UpdateMarker() {
			if (m_oCurrentPointMarker != null)
				plot1.Annotations.Remove(m_oCurrentPointMarker);
			m_oCurrentPointMarker = null;
			if (!m_oSettings.CurrentPointMarker.Visible || m_ixCurrentPoint < 0 || m_ixCurrentPoint >= NumPoints)
				return;

			TestPoint oPoint = BasicGetTestPoint(m_ixCurrentPoint);
			ResultInfoTransducerPointValue oResult = BasicGetPrimaryResult(m_ixCurrentPoint);
			m_oCurrentPointMarker = MakeTimeMarker(oPoint, oResult);
		}

		/// <summary>
		/// Every rebuild sets both axes to the scale type of the local settings before applying
		/// the range, then rebuilds or clears the manual tick list.
		/// </summary>
		private void UpdateAxes() {
			SetAxis(m_oXAxis, m_oLocalSettings.XAxisInfo, m_dAxisXMin, m_dAxisXMax);
			SetAxis(m_oYAxis, m_oLocalSettings.YAxisInfo, m_dAxisYMin, m_dAxisYMax);
			SetLogAxisTicks(m_oXAxis);
			SetLogAxisTicks(m_oYAxis);
		}

		/// <summary>
		/// An auto-ranged axis takes the computed extents; a manual one takes its stored range. Log
		/// axes are clamped to positive values: auto extents of -5 to 0 become 0.01 to 0.02. The
		/// flag stops SetMinMax's Min and Span events from being recorded as user changes.
		/// </summary>
		private void SetAxis(PlotAxis oAxis, LocalPlotAxisInfo oLocalInfo, double dMin, double dMax) {
			m_bIgnoreScaleChange = true;
			this.SetAxisScaleType(oAxis, oLocalInfo.IsLogScale);
			if (!oLocalInfo.IsAutoRange) {
				dMin = oLocalInfo.Min;
				dMax = oLocalInfo.Max;
			}
			if (oLocalInfo.IsLogScale && dMin <= 0)
				dMin = 0.01;
			if (oLocalInfo.IsLogScale && dMax <= 0.01)
				dMax = 0.02;
			oAxis.ScaleRange.SetMinMax(dMin, dMax);
			m_bIgnoreScaleChange = false;
		}


		/// <summary>
		/// Runs after UpdateAxes because the tails are sized from the final pixel scale. Tails are
		/// drawn only for the two input-based plots; the time plot gets none.
		/// </summary>
		private void UpdateToleranceTails() {
			if (!m_oSettings.ToleranceBars.Visible || m_oOuterTest == null)
				return;

			for (int i = 0; i < this.NumPoints; i++) {
				TestPoint oPoint = this.GetTestPoint(i);
				ResultInfoTransducerPointValue oResult = this.GetPrimaryResult(i);
				if (!this.IgnorePoint(oPoint, oResult)) {
					double dX = this.GetValue(oPoint,oResult);
					if (m_ePlotType == ETransducerPlot.OutputVsInput) {
						DrawToleranceTails(dX, /*dAngle*/90, oPoint, oResult);
					}
					else if (m_ePlotType == ETransducerPlot.ErrorVsInput) {
						DrawErrorToleranceTails(dX, /*dAngle*/90, oPoint, oResult);
					}
				}
			}
		}

		private void UpdateCursor() {
			m_oSettings.CrosshairCursor.ApplyToPen(m_oCrosshairCursor.Line);
		}

		/// <summary>
		/// Titles are set and the layout recalculated before the data is added. The time plot
		/// starts its x minimum at 0, so the axis begins at zero elapsed time.
		/// </summary>
		private void UpdatePlot() {
			// clear and initialize
			this.Clear();
			// axis title
			string sInputUnits = m_oMeteringInfo.InputRangeUnits;
			string sOutputUnits = m_oMeteringInfo.OutputRangeUnits;
			m_oXAxis.TitleText = (m_ePlotType == ETransducerPlot.OutputVsTime ? LocalizedStrings.SR.TransducerPlot_Elapsed : LocalizedStrings.SR.TransducerPlot_InputTitle(sInputUnits));
			m_oYAxis.TitleText = (m_ePlotType == ETransducerPlot.ErrorVsInput ? LocalizedStrings.SR.TransducerPlot_ErrorTitle : LocalizedStrings.SR.TransducerPlot_OutputTitle(sOutputUnits));
			plot1.ReCalcLayout();
			plot1.BeginUpdate();
			m_dAxisXMin = (m_ePlotType == ETransducerPlot.OutputVsTime ? 0 : Double.PositiveInfinity);
			m_dAxisXMax = Double.NegativeInfinity;
			m_dAxisYMin = Double.PositiveInfinity;
			m_dAxisYMax = Double.NegativeInfinity;
			// Carries elapsed time from one point to the next, so each point's samples follow the
			// previous point's on the time axis.
			double dfStartingPointTime = 0;
			if (m_oOuterTest != null) {
				for (int i = 0; i < this.NumPoints; i++) {
					ResultInfoTransducerPointValue oResult = this.GetPrimaryResult(i);
					TestPoint oPoint = this.GetTestPoint(i);
					double dX = this.GetValue(oPoint, oResult);
					// Passed on as dLimit, the y position used for NoOperation expected and actual
					// values.
					double dMin = 0;
					// Points with no x value, or whose result does not match the test's
					// manual-entry mode, are skipped.
					if (!this.IgnorePoint(oPoint, oResult) && dX != Double.MinValue) {
						if (m_ePlotType == ETransducerPlot.OutputVsInput) {
							DrawPointWithTolerance(dX, /*dAngle*/90, oPoint, oResult, dMin, /*bPlotExpectedPoint*/true);
						}
						else if (m_ePlotType == ETransducerPlot.ErrorVsInput) {
							DrawErrorPointWithTolerance(dX, /*dAngle*/90, oPoint, oResult, dMin);
						}
						else {
							DrawRawSamples(oResult, ref dfStartingPointTime);
						}
					}
				}
			}

			// In the time plot the x maximum is the total elapsed time. Samples widen only the y
			// extents directly.
			if (m_ePlotType == ETransducerPlot.OutputVsTime) {
				m_dAxisXMax = dfStartingPointTime;
			}

			// Characteristic lines are drawn only in the output-versus-input plot.
			if(m_oMeteringInfo != null && m_ePlotType == ETransducerPlot.OutputVsInput)
				{
				if (m_oMeteringInfo is AnalogMeteringInfo)
					{
					AnalogMeteringInfo oMeteringInfo = (AnalogMeteringInfo)m_oMeteringInfo;
					// A quadratic characteristic is sampled in 200 steps from the first to the
					// second characteristic point. For inputs 4 to 20 the step is 0.08, giving 4,
					// 4.08 up to 19.92; the end input itself is not added.
					if (oMeteringInfo.CharacteristicType == ETransducerCharacteristic.Quadratic) {
						double dFirstInput = oMeteringInfo.CharacteristicPoints[0].Input.CurrentValue;
						double dLastInput = oMeteringInfo.CharacteristicPoints[1].Input.CurrentValue;
						int iSubdivisions = 200;
						double dInputIncrement = (dLastInput - dFirstInput)/iSubdivisions;
						for (int i = 0; i < iSubdivisions; i++) {
							double dInput = dFirstInput + i * dInputIncrement;
							this.m_oExpectedLineChan.AddXY(dInput, oMeteringInfo.TranslateInputToOutput(dInput));
						}
					}
					else {
						// Otherwise the line joins the characteristic points, with the first and
						// last points replaced by FirstInput/FirstOutput and LastInput/LastOutput.
						int iCount = oMeteringInfo.CharacteristicPoints.Count;
						for (int i = 0; i < iCount; i++) {
							TransducerCharacteristicPoint oPoint = oMeteringInfo.CharacteristicPoints[i];
							double dInput = (i == 0 ? oMeteringInfo.FirstInput : (i == iCount - 1 ? oMeteringInfo.LastInput : oPoint.Input.CurrentValue));
							double dOutput = (i == 0 ? oMeteringInfo.FirstOutput : (i == iCount - 1 ? oMeteringInfo.LastOutput : oPoint.Output.CurrentValue));
							m_oExpectedLineChan.AddXY(dInput, dOutput);
						}
					}
				}
				else 
					{
					DigitalMeteringInfo oMeteringInfo = (DigitalMeteringInfo)m_oMeteringInfo;
					m_oExtendedLineChan.AddXY(0, 0);
					m_oExtendedLineChan.AddXY(oMeteringInfo.MaximumInput, oMeteringInfo.TranslateInputToOutput(oMeteringInfo.MaximumInput));
					}

				// The expected line widens the extents through its bounding corners only when it
				// is visible.
				if (m_oExpectedLineChan.Visible) {
					AdjustScale(m_oExpectedLineChan.XMin, m_oExpectedLineChan.YMin);
					AdjustScale(m_oExpectedLineChan.XMax, m_oExpectedLineChan.YMax);
				}
				
				// Padding is applied here, before the extended lines, because their outer ends use
				// the padded m_dAxisXMin and m_dAxisXMax to reach the plot edges.
				this.AdjustMinMax();
					
				if (m_oMeteringInfo is AnalogMeteringInfo) {
					AnalogMeteringInfo oMeteringInfo = (AnalogMeteringInfo)m_oMeteringInfo;
					if (oMeteringInfo.CharacteristicType != ETransducerCharacteristic.None) {
						m_oExtendedLineChan.AddXY(m_dAxisXMin, oMeteringInfo.FirstOutput);
						m_oExtendedLineChan.AddXY(oMeteringInfo.FirstInput, oMeteringInfo.FirstOutput);
						// The two null points break the trace, so the span between the first and
						// last input is not drawn. Only the horizontal runs out to the axis edges
						// remain.
						m_oExtendedLineChan.AddNull(oMeteringInfo.FirstInput);
						m_oExtendedLineChan.AddNull(oMeteringInfo.LastInput);
						m_oExtendedLineChan.AddXY(oMeteringInfo.LastInput, oMeteringInfo.LastOutput);
						m_oExtendedLineChan.AddXY(m_dAxisXMax, oMeteringInfo.LastOutput);
						}
					}
					
				}
			// Pads the extents in every case the branch above did not already handle, so padding
			// happens exactly once.
			if (m_oMeteringInfo == null || m_ePlotType != ETransducerPlot.OutputVsInput)
				this.AdjustMinMax();
			plot1.EndUpdate();
			}

		/// <summary>
		/// An infinite extent means nothing was plotted, and it collapses to 0. Each axis is then
		/// widened by 1/20 of its span on both sides: 0 to 100 becomes -5 to 105. A zero span stays
		/// zero.
		/// </summary>
		private void AdjustMinMax() {
			// cannot afford undefined values
			if (Double.IsInfinity(m_dAxisXMin) || Double.IsInfinity(m_dAxisXMax))
				m_dAxisXMin = m_dAxisXMax = 0;
			// increase the scale just a little so waveform isn't rubbed on axis (and cut off)
			double dSpan = m_dAxisXMax - m_dAxisXMin;
			m_dAxisXMin -= dSpan / 20; m_dAxisXMax += dSpan / 20;

			// same on the value axis
			// cannot afford undefined values
			if (Double.IsInfinity(m_dAxisYMin) || Double.IsInfinity(m_dAxisYMax))
				m_dAxisYMin = m_dAxisYMax = 0;
			// increase the scale just a little so waveform isn't rubbed on axis (and cut off)
			dSpan = m_dAxisYMax - m_dAxisYMin;
			m_dAxisYMin -= dSpan / 20; m_dAxisYMax += dSpan / 20;
		}


		// the following routines do all the work. declare the local variables as class level variables to avoid re-passing every time
		
		#region utilities

		private void DrawPointWithTolerance(double dX, double dAngle, TestPoint oPoint, ResultInfoTransducerPointValue oResult, double dLimit, bool bPlotExpectedPoint) {
			double dExpected = this.GetExpected(oPoint, oResult);
			double dMin = this.GetMin(oPoint, oResult) - dExpected;
			double dMax = this.GetMax(oPoint, oResult) - dExpected;
			double dActual = oResult == null || !IsShowingResult ? Double.MinValue : oResult.Actual;
			double dError = 0;
			EResultOperation eActualOp = (oResult == null ? EResultOperation.Undefined : oResult.Operation);
			EPassFail ePassFail = this.GetPassFail(oPoint, oResult, ref dError);

			dAngle = dAngle * Math.PI/180;
			this.DrawPointWithTolerance(dX, dX, dAngle, dActual, dExpected, dMin, dMax, dAngle, dLimit, this.GetExpectedOperation(oPoint, oResult), eActualOp, ePassFail, bPlotExpectedPoint);
		}

		/// <summary>
		/// The minus tolerance is negated to give a downward delta. The expected value sits at 0
		/// when the point exists, and at Double.MinValue when it does not, which suppresses it.
		/// </summary>
		private void DrawErrorPointWithTolerance(double dX, double dAngle, TestPoint oPoint, ResultInfoTransducerPointValue oResult, double dLimit) {
			TransducerTestPoint oTransPoint = (TransducerTestPoint)oPoint;
			double dMin = (oTransPoint == null ? 0 : oTransPoint.Expected.Tolerance.ToleranceMinus);
			double dMax = (oTransPoint == null ? 0 : oTransPoint.Expected.Tolerance.TolerancePlus);
			double dActual = 0;
			EResultOperation eActualOp = (oResult == null ? EResultOperation.Undefined : oResult.Operation);
			// Outside history mode, this fills dActual with the error chosen by GetPassFail.
			EPassFail ePassFail = this.GetPassFail(oPoint, oResult, ref dActual);
			if (oResult == null || !IsShowingResult) {
				dActual = Double.MinValue;
			}
			else {
				double dValuePercent;
				bool bValueIsPercent;
				// In history mode the stored error is used. The absolute error is taken when the
				// tolerance is a percent of value, so that it can be rescaled below.
				if (IsHistory) {
					bValueIsPercent = oResult.ToleranceType == ETolerance.PercentOfValue;
					dValuePercent = oResult.ValueForPercentTolerance;
					dActual = bValueIsPercent ? oResult.Error : oResult.ErrorPercent;
				}
				else {
					bValueIsPercent = m_oOuterTest.ToleranceType == ETransducerToleranceType.PercentOfMaximum;
					dValuePercent = m_oOuterTest.MaximumOutput;
				}
				// Converts an absolute error into percent. An error of 0.2 with a maximum output
				// of 20 gives 0.2 / 0.2 = 1.
				if (bValueIsPercent) {
					dActual /= dValuePercent / 100;
				}
			}
			dAngle = dAngle * Math.PI/180;
			this.DrawPointWithTolerance(dX, dX, dAngle, dActual, /*dExpected*/(oTransPoint == null ? Double.MinValue : 0), /*dMin*/-dMin, /*dMax*/dMax, dAngle, dLimit, this.GetExpectedOperation(oPoint, oResult), eActualOp, ePassFail, false);
		}

		/// <summary>
		/// Values are placed in polar form from (dExpX, 0) along dAngle, and tolerance ends along
		/// dTolAngle. Expected values are drawn only for the Value and NoOperation operations;
		/// NoOperation places them at dLimit and draws no tolerance bar. An expected marker widens
		/// the extents only when its channel is visible.
		/// </summary>
		private void DrawPointWithTolerance(double dExpX, double dActualX, double dAngle, double dActual, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, double dLimit, EResultExpected eExpOp,EResultOperation eActualOp, EPassFail ePassFail, bool bPlotExpectedLine) {
			// expected
			bool bNoOp = (eExpOp == EResultExpected.NoOperation);
			bool bShow = eExpOp == EResultExpected.Value || bNoOp;
			if (bNoOp)
				dExp = dLimit;
			if (dExpX != Double.MinValue && dExp != Double.MinValue) {
				double dExpX_ = dExpX + dExp * Math.Cos(dAngle);
				double dExpY_ = dExp * Math.Sin(dAngle);
				double dDtX_ = dExpX_ + dDeltaMin * Math.Cos(dTolAngle);
				double dDtY_ = dExpY_ + dDeltaMin * Math.Sin(dTolAngle);
				double dUtX_ = dExpX_ + dDeltaMax * Math.Cos(dTolAngle);
				double dUtY_ = dExpY_ + dDeltaMax * Math.Sin(dTolAngle);
				if (bShow && !Double.IsInfinity(dExp)) {
					if (m_oSettings.ToleranceBars.Visible && !bNoOp)
						AddToleranceAnnotation(dDtX_, dDtY_, dUtX_, dUtY_);
					// expected point
					PlotChannelTraceXY oTrace = m_oExpChan;
					if(oTrace.Visible) {
						oTrace.AddXY(dExpX_, dExpY_);
						AddToolTipForPoint(dExpX_, dExpY_);
						AdjustScale(dExpX_, dExpY_);
					}
				}
			}
			// actual
			if (dActual != Double.MinValue && dActualX != Double.MinValue) {
				// An actual value whose operation is not Operation is drawn at dLimit and left out
				// of the actual line. Only Pass results go to the pass channel; Fail and Undefined
				// both go to the fail channel. A tooltip is added either way, but extents widen
				// only when something visible shows the point.
				bool bExpectedNoOperation = (eActualOp != EResultOperation.Operation);
				double dActual_ = (bExpectedNoOperation ? dLimit : dActual);  // dActual = Double.MinValue means that result is not meant to be shown in this plot.
				double dActX_ = dActualX + dActual_ * Math.Cos(dAngle);
				double dActY_ = dActual_ * Math.Sin(dAngle);
				if (!Double.IsInfinity(dActual_)) {
					PlotChannelTraceXY oTrace;
					if (ePassFail == EPassFail.Pass)
						oTrace = m_oPassChan;
					else
						oTrace = m_oFailChan;
					oTrace.AddXY(dActX_, dActY_);
					AddToolTipForPoint(dActX_, dActY_);
					if (!bExpectedNoOperation) 
						m_oActualLineChan.AddXY(dActX_, dActY_);
					if(oTrace.Visible || (!bExpectedNoOperation && m_oActualLineChan.Visible))
						AdjustScale(dActX_, dActY_);
				}
			}
		}


		/// <summary>
		/// Each raw sample is scaled by ScaleFactor and spaced 1e6 / SampleRate apart on x; a rate
		/// of 1000 gives 1000 per sample. The analog info comes from the inner test in history mode
		/// when there is one, and from the outer test otherwise.
		/// </summary>
		private void DrawRawSamples(ResultInfoTransducerPointValue oResult, ref double dfStartingPointTime) {
			if (oResult == null)
				return;
			AnalogMeteringInfo oAnalog = ((TransducerTestAnalog)(this.IsHistory && m_oInnerTest != null ? m_oInnerTest : m_oOuterTest)).AnalogInfo;

			int iCount = (oResult.Samples == null ? 0 : oResult.Samples.Length);
			double dfSampleInterval = 1e6 / oAnalog.SampleRate;
			for (int i=0;i<iCount;i++) {
				double dValue = oResult.Samples[i] * oResult.ScaleFactor;
				m_oActualLineChan.AddXY(dfStartingPointTime, dValue);
				dfStartingPointTime = dfStartingPointTime + dfSampleInterval;

				if (dValue > m_dAxisYMax)
					m_dAxisYMax = dValue;
				if (dValue < m_dAxisYMin)
					m_dAxisYMin = dValue;
			}
		}

		/// <summary>
		/// An empty, enabled text annotation at the marker position. It exists only so that
		/// ShowTooltip can hit-test the point.
		/// </summary>
		private void AddToolTipForPoint(double dfX, double dfY)
		{
			PlotAnnotationText oTooltip = new PlotAnnotationText();
			oTooltip.Text = String.Empty;
			oTooltip.Font = new Font("Arial", 6);
			oTooltip.Enabled = true;
			oTooltip.CanFocus = true;
			oTooltip.X = dfX;
			oTooltip.Y = dfY;
			this.plot1.Annotations.Add(oTooltip);
			m_cTooltipAnnotations.Add(oTooltip);
		}

		/// <summary>
		/// Uses the same expected value and deltas as DrawPointWithTolerance, so each tail sits on
		/// the end of its bar.
		/// </summary>
		private void DrawToleranceTails(double dX, double dAngle, TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			double dExpected = this.GetExpected(oPoint, oResult);
			double dMin = this.GetMin(oPoint, oResult) - dExpected;
			double dMax = this.GetMax(oPoint, oResult) - dExpected;
			dAngle = dAngle * Math.PI/180;
			DrawToleranceTails(dX, dAngle, dExpected, dMin, dMax, dAngle, this.GetExpectedOperation(oPoint, oResult));
		}

		/// <summary>
		/// A null point draws nothing. Otherwise tails go at minus and plus tolerance around zero,
		/// matching DrawErrorPointWithTolerance.
		/// </summary>
		private void DrawErrorToleranceTails(double dX, double dAngle, TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			TransducerTestPoint oTransPoint = (TransducerTestPoint)oPoint;
			if (oTransPoint == null)
				return;
			double dMin = oTransPoint.Expected.Tolerance.ToleranceMinus;
			double dMax = oTransPoint.Expected.Tolerance.TolerancePlus;
			dAngle = dAngle * Math.PI/180;
			DrawToleranceTails(dX, dAngle, /*dExpected*/0, /*dMin*/-dMin, /*dMax*/dMax, dAngle, this.GetExpectedOperation(oPoint, oResult));
		}

		// plot x, angle, expected (polar), delta min (downward), delta max (upward)
		private void DrawToleranceTails(double dX, double dAngle, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, EResultExpected eOp) {
			// do not draw
			if (eOp != EResultExpected.Value)
				return;
			// expected point
			double dExpX_ = dX + dExp * Math.Cos(dAngle);
			double dExpY_ = dExp * Math.Sin(dAngle);
			// tails
			double dDtX_ = dExpX_ + dDeltaMin * Math.Cos(dTolAngle);
			double dDtY_ = dExpY_ + dDeltaMin * Math.Sin(dTolAngle);
			double dUtX_ = dExpX_ + dDeltaMax * Math.Cos(dTolAngle);
			double dUtY_ = dExpY_ + dDeltaMax * Math.Sin(dTolAngle);
			// actual plot
			this.AddToleranceTail(dDtX_, dDtY_, dTolAngle);
			this.AddToleranceTail(dUtX_, dUtY_, dTolAngle);
		}

		/// <summary>
		/// The bar ends also widen the data extents, so a wide tolerance is never clipped.
		/// </summary>
		private void AddToleranceAnnotation(double x1, double y1, double x2, double y2) {
			PlotAnnotationLine oAnnot = new PlotAnnotationLine();
			oAnnot.Point1X = x1; oAnnot.Point1Y = y1; oAnnot.Point2X = x2; oAnnot.Point2Y = y2;
			AdjustScale(x1, y1); AdjustScale(x2, y2);
			m_oSettings.ToleranceBars.ApplyToPen(oAnnot.Pen);
			oAnnot.Layer = 85;
			this.plot1.Annotations.Add(oAnnot);
		}

		/// <summary>
		/// Draws a tail 8 pixels long on screen, perpendicular to the bar, even though x and y
		/// scale differently. The bar's data angle is turned into a screen angle, rotated by 90
		/// degrees, and turned back into a data angle. The offsets are then solved so that the
		/// pixel length is exactly 8. For a vertical bar this gives a horizontal tail of 8/xRatio
		/// units starting at the bar end.
		/// </summary>
		private void AddToleranceTail(double x, double y, double angle) {
			PlotAnnotationLine oTail = new PlotAnnotationLine();
			// NOTE: We want annotation of a fixed length in screen (meaning fixed horizontal and fixed vertical)
			// This is tricky because scaling of x and y is different.
			double dXRatio = GetRatio(m_oXAxis, x);
			double dYRatio = GetRatio(m_oYAxis, y);
			// transform it to screen line's angle
			double dScreenAngle = Math.Atan2(Math.Sin(angle) * dYRatio, Math.Cos(angle) * dXRatio) + Math.PI/2;
			angle = Math.Atan2(Math.Sin(dScreenAngle) * dXRatio, Math.Cos(dScreenAngle) * dYRatio);
			double dScaleFactor = 8;
			// vertical lines are easy
			double dX2,dY2;
			if (Math.Cos(angle) == 0) {
				dX2 = 0;
				dY2 = dScaleFactor;
			}
			else {
				double dTan = Math.Tan(angle);
				// With dY2 = dX2*tan, the pixel length is dX2*sqrt(xr^2 + yr^2*tan^2). Setting
				// that to 8 gives dX2.
				double dSquare = dXRatio * dXRatio + dYRatio * dYRatio * dTan * dTan;
				dX2 = dScaleFactor / Math.Sqrt(dSquare);
				dY2 = dX2 * dTan;
			}

			oTail.X = x; oTail.Y = y;
			oTail.Width = dX2; oTail.Height = dY2;
			m_oSettings.ToleranceBars.ApplyToPen(oTail.Pen);
			oTail.Layer = 85;
			this.plot1.Annotations.Add(oTail);
		}

		/// <summary>
		/// Returns pixels per data unit at dValue, by measuring one pixel's span in data units: a
		/// span of 0.05 gives 20. It is anchored at the value because a log axis has no constant
		/// ratio.
		/// </summary>
		private double GetRatio(PlotAxis oAxis, double dValue) {
			// anchor at dValue, use a one-pixel step to calculate the ratio
			int x = oAxis.ValueToPixels(dValue);
			double x1 = oAxis.PixelsToValue(x + 1);
			double x0 = oAxis.PixelsToValue(x);
			double diff = x1 - x0;
			return 1 / diff;
		}

		private int GetMarkerColorIndex() {
			return 0;
		}

		/// <summary>
		/// Draws a radial line from the origin at the point's x value taken as degrees, clipped to
		/// the axes by MakeRadius.
		/// </summary>
		protected PlotAnnotationBase MakeImpedanceMarker(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			PlotAnnotationLine oMarker = MakeRadius(this.GetValue(oPoint, oResult));
			m_oSettings.CurrentPointMarker.ApplyToPen(oMarker.Pen, this.GetMarkerColorIndex());
			oMarker.Layer = 60;
			this.plot1.Annotations.Add(oMarker);
			return oMarker;
		}

		protected PlotAnnotationBase MakeTimeMarker(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			double dX = this.GetValue(oPoint, oResult);
			return MakeVerticalMarker(dX);
		}

		/// <summary>
		/// The line spans the current y-axis range, so the axes must already be set.
		/// </summary>
		private PlotAnnotationBase MakeVerticalMarker(double x) {
			PlotAnnotationLine oMarker = new PlotAnnotationLine();
			oMarker.Point1X = x; oMarker.Point1Y = m_oYAxis.Min;
			oMarker.Point2X = x; oMarker.Point2Y = m_oYAxis.Max;
			m_oSettings.CurrentPointMarker.ApplyToPen(oMarker.Pen, this.GetMarkerColorIndex());
			oMarker.Layer = 60;
			this.plot1.Annotations.Add(oMarker);
			return oMarker;
		}

		/// <summary>
		/// Only the pens are set. Both origin lines stay at 0, as set in InitializePlotElements.
		/// </summary>
		private void UpdateOrigins() {
			m_oSettings.XAxisOrigin.ApplyToPen(m_oXOrigin.Line);
			m_oSettings.YAxisOrigin.ApplyToPen(m_oYOrigin.Line);
		}

		/// <summary>
		/// Finds where a ray from the origin meets the axis box, then clamps both coordinates to
		/// the axes. At 45 degrees with both axes 0 to 10, opposite = 10*tan = 10 and adjacent =
		/// 10/tan = 10, so the end is (10, 10).
		/// </summary>
		private PlotAnnotationLine MakeRadius(double dAngle) {
			PlotAnnotationLine oLine = new PlotAnnotationLine();
			dAngle = dAngle * Math.PI/180;
			oLine.Point1X = 0;
			oLine.Point1Y = 0;
			oLine.Point2X = 0;
			oLine.Point2Y = 0;
			double dOpposite, dAdjacent;
			if (Math.Sin(dAngle) == 0) {
				dAdjacent = Double.MaxValue;
				dOpposite = 0;
			}
			else if (Math.Cos(dAngle) == 0) {
				dOpposite = Double.MaxValue;
				dAdjacent = 0;
			}
			else {
				if (Math.Cos(dAngle) >= 0)
					dOpposite = m_oXAxis.Max * Math.Tan(dAngle);
				else
					dOpposite = m_oXAxis.Min * Math.Tan(dAngle);
				if (Math.Sin(dAngle) >= 0)
					dAdjacent = m_oYAxis.Max / Math.Tan(dAngle);
				else
					dAdjacent = m_oYAxis.Min / Math.Tan(dAngle);
			}
			oLine.Point2X = Math.Min(m_oXAxis.Max, Math.Max(m_oXAxis.Min, dAdjacent));
			oLine.Point2Y = Math.Min(m_oYAxis.Max, Math.Max(m_oYAxis.Min, dOpposite));
			return oLine;
		}

		/// <summary>
		/// Each coordinate is checked separately, so an infinite x does not stop a finite y from
		/// widening the extents.
		/// </summary>
		private void AdjustScale(double x, double y) {
			if (!Double.IsInfinity(x)) {
				if (x < m_dAxisXMin) m_dAxisXMin = x;
				if (x > m_dAxisXMax) m_dAxisXMax = x;
			}
			if (!Double.IsInfinity(y)) {
				if (y < m_dAxisYMin) m_dAxisYMin = y;
				if (y > m_dAxisYMax) m_dAxisYMax = y;
			}
		}

		/// <summary>
		/// Outside history mode, a result whose manual-entry flag differs from the test's is
		/// skipped. Points without an x value are skipped too.
		/// </summary>
		private bool IgnorePoint(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!this.IsHistory && oResult != null && this.m_oOuterTest.IsManualEntry != oResult.IsManualEntry)
				return true;
			return (this.GetValue(oPoint, oResult) == Double.MinValue);
		}

		/// <summary>
		/// In history mode, returns the result at the same index. In live mode, returns a result
		/// only when overlaying the latest result is on: the first one whose Value exactly equals
		/// the point's program value. ixPoint then indexes the outer test's points.
		/// </summary>
		private ResultInfoTransducerPointValue BasicGetPrimaryResult(int ixPoint) {
			if (m_cResults == null)
				return null;
			if (ixPoint < 0)
				return null;
			if (ixPoint >= m_cResults.Count)
				return null;
			if (m_cResults[ixPoint] == null)
				return null;
			if (this.m_bIsHistoryUsage)
				return (ResultInfoTransducerPointValue)m_cResults[ixPoint].PrimaryResult;
			
			if (!TestPlanBase.SessionF6Preferences.OverlayLatestResult)
				return null;

			double dProgramValue = this.m_oOuterTest.TestPoints[ixPoint].Value.CurrentValue;
			foreach(TestPointResult oTestPointResult in this.m_cResults){
				ResultInfoTransducerPointValue oResult = (ResultInfoTransducerPointValue)oTestPointResult.PrimaryResult;
				if (oResult != null && oResult.Value == dProgramValue)
					return oResult;
			}
			return null;
		}

		private ResultInfoTransducerPointValue GetPrimaryResult(int ixPoint) {
			return BasicGetPrimaryResult(m_aiSortedPointIndices[ixPoint]);
		}

		private TestPoint BasicGetTestPoint(int ixPoint) {
			// In history mode the inner test is used; it can be null, and then the point is null.
			// History-mode getters read only the result, so they do not touch the point.
			TransducerTestBase test = this.IsHistory ? this.m_oInnerTest : this.m_oOuterTest;
			if(test == null)
				return null;
			return test.TestPoints[ixPoint];
		}

		private TestPoint GetTestPoint(int ixPoint) {
			return BasicGetTestPoint(m_aiSortedPointIndices[ixPoint]);
		}

		/// <summary>
		/// Double.MinValue is the marker for "no x value". IgnorePoint and UpdatePlot both check
		/// for it.
		/// </summary>
		private double GetValue(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!m_bIsHistoryUsage)
				return oPoint.Value.CurrentValue;
			if (oResult != null)
				return oResult.Value;
			return Double.MinValue;
		}

		private double GetExpected(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!m_bIsHistoryUsage)
				return oPoint.Expected.Value.CurrentValue;
			if (oResult != null)
				return oResult.Expected;
			return Double.MinValue;
		}

		/// <summary>
		/// In live mode, pass/fail is recomputed from the point's current expected value and
		/// tolerance, so edits show at once. dError is the absolute error for absolute or
		/// percent-of-maximum tolerances and the percent error otherwise. In history mode the
		/// stored verdict is returned and dError is left unchanged.
		/// </summary>
		private EPassFail GetPassFail(TestPoint oPoint, ResultInfoTransducerPointValue oResult, ref double dError) {
			if (oResult == null)
				return EPassFail.Undefined;
			if (!m_bIsHistoryUsage) {
				ExpectedValue oExpected = oPoint.Expected;
				double value_ = oExpected.Value.CurrentValue;
				double dValueMin = oExpected.Tolerance.Min(value_);
				double dValueMax = oExpected.Tolerance.Max(value_);
				double dPercentError, dAbsoluteError;
				EPassFail ePassFail = oResult.EvaluatePassFail(oExpected.Operation, value_, oExpected.Severity, dValueMin, dValueMax, out dPercentError, out dAbsoluteError);
				dError = (m_oOuterTest.ToleranceType == ETransducerToleranceType.AbsoluteUnits || m_oOuterTest.ToleranceType == ETransducerToleranceType.PercentOfMaximum ? dAbsoluteError : dPercentError);
				return ePassFail;
			}
			return oResult.PassFail;
		}

		private double GetMin(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!m_bIsHistoryUsage)
				return oPoint.Expected.Tolerance.Min(oPoint.Expected.Value.CurrentValue);
			if (oResult != null)
				return oResult.Min;
			return Double.MinValue;
		}

		private double GetMax(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!m_bIsHistoryUsage)
				return oPoint.Expected.Tolerance.Max(oPoint.Expected.Value.CurrentValue);
			if (oResult != null)
				return oResult.Max;
			return Double.MinValue;
		}

		/// <summary>
		/// With no result in history mode, None is returned, which is neither Value nor
		/// NoOperation, so nothing expected is drawn.
		/// </summary>
		private EResultExpected GetExpectedOperation(TestPoint oPoint, ResultInfoTransducerPointValue oResult) {
			if (!m_bIsHistoryUsage)
				return oPoint.Expected.Operation;
			if (oResult != null)
				return oResult.ExpectedOperation;
			return EResultExpected.None;
		}

		/// <summary>
		/// Channels and limits are looked up by the names given in InitializeComponent, so renaming
		/// one there breaks these casts. Both origin lines are moved to 0, replacing the designer's
		/// 10.
		/// </summary>
		private void InitializePlotElements() {
			// initialize axes.
			m_oXAxis = plot1.XAxes[0];
			m_oYAxis = plot1.YAxes[0];
			m_oXAxis.ScaleDisplay.TextWidthMinValue = 8;
			// initialize channels
			m_oPassChan = (PlotChannelTraceXY)plot1.Channels["Pass"];
			m_oFailChan = (PlotChannelTraceXY)plot1.Channels["Fail"];
			m_oExpChan = (PlotChannelTraceXY)plot1.Channels["Expected"];
			m_oExpectedLineChan = (PlotChannelTraceXY)plot1.Channels["ExpectedLine"];
			m_oExtendedLineChan = (PlotChannelTraceXY)plot1.Channels["ExtendedLine"];
			m_oActualLineChan = (PlotChannelTraceXY)plot1.Channels["ActualLine"];
			// initialize cursor
			m_oCrosshairCursor = (PlotDataCursorXY)plot1.DataCursors[0];
			// origin
			m_oXOrigin = (PlotLimitLineX)plot1.Limits["X-Origin"];
			m_oYOrigin = (PlotLimitLineY)plot1.Limits["Y-Origin"];
			m_oCrosshairCursor.Style = PlotDataCursorMultipleStyle.ValueXY;
			m_oPassChan.Layer = 90;
			m_oFailChan.Layer = 90;
			m_oExpChan.Layer = 85;
			m_oActualLineChan.Layer = 85;
			m_oExpectedLineChan.Layer = 80;
			m_oExtendedLineChan.Layer = 75;

			SessionPlotPreferences oPreferences = TabPanelBase.SessionPreferences as SessionPlotPreferences;
			if (oPreferences != null)
				m_oExpectedLineChan.Trace.Thickness = m_oActualLineChan.Trace.Thickness = oPreferences.PlotLineThickness;
			
			m_oXOrigin.XReference = m_oYOrigin.YReference = 0;
			if (m_oSettings != null)
				UpdateOrigins();
		}

		/// <summary>
		/// Applies session styling: title, fonts, tick counts, dock side by axis kind. The
		/// library's built-in axis editing and context menu are turned off, so the axis menu here
		/// is the only one.
		/// </summary>
		private void InitAxis(PlotAxis oAxis, PlotAxisInfo oAxisInfo) {
			// set basic axis characteristics
			oAxis.Layer = 1;
			oAxis.Title.Visible = true;
			oAxisInfo.AxisTitleInfo.ApplyToTitle(oAxis.Title);
			// correct the default bevel
			oAxis.Title.TextLayout.AlignmentHorizontal.Margin = 0;
			oAxis.Title.TextLayout.AlignmentHorizontal.Style = System.Drawing.StringAlignment.Center;
			oAxis.Title.TextLayout.AlignmentVertical.Style = StringAlignment.Center;
			oAxis.Title.TextLayout.AlignmentVertical.Margin = 0;
			oAxis.Title.MarginOuter = 0.2;
			oAxis.Title.MarginSpacing = -0.5;
			//
			oAxis.DockOrder = 0;
			oAxis.DockSide = (oAxis is PlotXAxis ? AlignmentQuadSide.Bottom : AlignmentQuadSide.Left);
			oAxis.DockMargin = 0;
			oAxis.Tracking.Enabled = false;
			oAxis.GridLines.Minor.Visible = false;
			//
			oAxis.ScaleDisplay.TextFormatting.Precision = 1;
			oAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.Exponant; // need to bump this  up a tad.

			oAxis.ScaleDisplay.TickMajor.Font = new Font("Tahoma", oAxisInfo.MajorTickInfo.FontSize);
			oAxisInfo.MajorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMajor);
			// did not think this works for other folks. i think the internal design is not followed very well in terms of
			// this minor generating algorithm
			oAxis.ScaleDisplay.GeneratorAuto.MinorCount = oAxisInfo.MinorTickInfo.TickCount;
			oAxisInfo.MinorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMinor);
			//
			// remove the automatically generated ticks...
			oAxis.ScaleDisplay.TickMid.TextVisible = false;
			// space out the ticks.
			oAxis.ScaleDisplay.GeneratorAuto.MinTextSpacing = .5;
			//
			oAxis.Enabled = true;
			// users cannot do anything with the axes.
			oAxis.ControlKeyToggleEnabled = true;
			oAxis.UserCanEdit = false;
			oAxis.ContextMenuEnabled = false;
		}

		/// <summary>
		/// Log axes use the text-only generator, which leaves the ticks to the manual list from
		/// SetLogAxisTicks. Linear axes go back to automatic ticks.
		/// </summary>
		private void SetAxisScaleType(PlotAxis oAxis, bool bIsLog) {
			ScaleType eScaleType = (bIsLog ? ScaleType.Log10 : ScaleType.Linear);
			ScaleGeneratorStyle eGeneratorStyle = (eScaleType == ScaleType.Linear ? ScaleGeneratorStyle.Automatic : ScaleGeneratorStyle.TextOnly);
			oAxis.ScaleType = eScaleType;
			oAxis.ScaleDisplay.GeneratorStyle = eGeneratorStyle;
		}

		/// <summary>Place ticks manually for a log plot</summary>
		private static void SetLogAxisTicks(PlotAxis oAxis) {
			// Clearing first means an axis that is no longer log keeps no manual ticks from an
			// earlier log layout. A log axis whose Min is zero or less (a manual range typed so)
			// gets none either: the decades below would be endless.
			oAxis.ScaleDisplay.TickList.Clear();
			// Span in decades, e.g. 0.01 to 1000 gives 5.
			if (oAxis.ScaleType != ScaleType.Log10 || oAxis.Min <= 0)
				return;
			double dSpan = Math.Log10(oAxis.Max/oAxis.Min);
			if (dSpan == 0)
				return;
			int iMinDecade = (int)Math.Floor(Math.Log10(oAxis.Min));
			int iMaxDecade = (int)Math.Ceiling(Math.Log10(oAxis.Max));
			double iStart = Math.Pow(10, iMinDecade);
			double dTicksPerDecade = MIN_TICKS / dSpan;
			// Above 1 decade per tick, for example 1e-3 to 1e9 (12 decades, 10/12 = 0.83 ticks per
			// decade), each decade gets one tick. Minor ticks go at the midpoint exponent when the
			// step is even, and at 5 times the start when the step is 1.
			if (dTicksPerDecade <= 1) {
				// decades
				int iDecadesPerTick = (int)Math.Floor(1 / dTicksPerDecade);
				double iIncrement = Math.Pow(10, iDecadesPerTick);
				for (int i = iMinDecade; i < iMaxDecade; i += iDecadesPerTick) {
					AddTick(oAxis, iStart);
					if (iDecadesPerTick % 2 == 0)
						AddMinor(oAxis, iStart * Math.Pow(10, iDecadesPerTick/2)); // center minor
					else
						AddMinor(oAxis, iStart * 5 * Math.Pow(10, iDecadesPerTick/2));
					iStart *= iIncrement;
				}
			}
			else if (dTicksPerDecade <= 9) {
				int i=0;
				for (; i < TICKS_PER_DECADE.Length && TICKS_PER_DECADE[i] < dTicksPerDecade; i++);
				int iTicks = TICKS_PER_DECADE[i];
				bool[] bIsMinor = new bool[10];
				for (int k=0; k<iTicks; k++)
					bIsMinor[TICK_PRIORITY[k]] = true;
				for (int i2 = iMinDecade; i2 < iMaxDecade; i2 ++) {
					for (int j=0; j<iTicks; j++)
						AddTick(oAxis, iStart * TICK_PRIORITY[j]);
					for (int k=0; k<10; k++)
						if (!bIsMinor[k])
							AddMinor(oAxis, iStart * k);
					iStart *= 10;
				}
			}
			else {
				// generate ticks manually
				double dfSpan = oAxis.Max - oAxis.Min;
				double dfFirstTickSpacing = Math.Pow(10,Math.Floor(Math.Log10(dfSpan)));	// 0,4 -> 0.1
				int iMultiple = 1;
				while (iMultiple * dfSpan/ dfFirstTickSpacing < MIN_TICKS) { // there's at least ten ticks
					switch (iMultiple) {
						case 1: iMultiple = 2; break;	// w as 0.1, then 0.2
						case 2: iMultiple = 5; break;	// w as 0.2, then 0.5
						case 5: iMultiple = 1; dfFirstTickSpacing/= 10; break; // was 0.5, then 0.1/10
					}	
				}
				// say it's 0.01 right now. now since iMultiple is 1 or 2 or 5, this would result in less tick.
				// remeber, whatever that's the minor, leads to 0.1 or 0.2 or 0.5 ticks
				dfFirstTickSpacing /= iMultiple;

				double dfFirstTick = dfFirstTickSpacing * Math.Ceiling(oAxis.Min / dfFirstTickSpacing);
				for (double i = dfFirstTick; i <= oAxis.Max; i += dfFirstTickSpacing) {//Add
					AddTick(oAxis, i);
					if (iMultiple != 5) {
						AddMinor(oAxis, i + dfFirstTickSpacing / 2);	// center minor
					}
				}
			}	
		}

		/// <summary>
		/// Values outside the axis are dropped, so the loops may overshoot freely. The label is the
		/// value's default string form.
		/// </summary>
		private static void AddTick(PlotAxis oAxis, double dValue) {
			if (dValue >= oAxis.Min && dValue <= oAxis.Max)
				oAxis.ScaleDisplay.AddTickMajor(dValue, dValue.ToString(), true);
		}

		private static void AddMinor(PlotAxis oAxis, double dValue) {
			if (dValue >= oAxis.Min && dValue <= oAxis.Max)
				oAxis.ScaleDisplay.AddTickMinor(dValue, true);
		}

		/// <summary>
		/// Steps through 0.01, 0.05, 0.1, 0.5, 1 and so on until the step is at least the range
		/// divided by iLimit. A range of 0 to 10 with a limit of 10 gives 1.
		/// </summary>
		private double CalculateDelta(double dMin, double dMax, int iLimit) {
			double dfDelta=0.01;
			bool bFiveMode = false;
			while (dfDelta < (dMax - dMin) / iLimit) {
				dfDelta *= (bFiveMode ? 2 : 5);
				bFiveMode = !bFiveMode;
			}

			return dfDelta;
		}

		/// <summary>
		/// Finds the angles, seen from the origin, that bound the visible rectangle, and returns
		/// them in degrees. When both axes contain zero, no branch assigns, and the incoming values
		/// go straight on to the degree conversion. If min ends above max, min is moved down by
		/// 360.
		/// </summary>
		private void CalculateMinMaxAngles(ref double dMinAngle, ref double dMaxAngle) {
			double xMin = m_oXAxis.Min;
			double xMax = m_oXAxis.Max;
			double yMin = m_oYAxis.Min;
			double yMax = m_oYAxis.Max;
			if (xMin > 0 && xMax > 0) {
				if (yMin > 0 && yMax > 0) {
					dMinAngle = Math.Atan2(yMin, xMax);
					dMaxAngle = Math.Atan2(yMax, xMin);
				} else if (yMin < 0 && yMax < 0) {
					dMinAngle = Math.Atan2(yMin, xMin);
					dMaxAngle = Math.Atan2(yMax, xMax);
				} else {
					dMinAngle = Math.Atan2(yMin, xMin);
					dMaxAngle = Math.Atan2(yMax, xMin);
				}
			} else if (xMin < 0 && xMax < 0) {
				if (yMin > 0 && yMax > 0) {
					dMinAngle = Math.Atan2(yMax, xMax);
					dMaxAngle = Math.Atan2(yMin, xMin);
				} else if (yMin < 0 && yMax < 0) {
					dMinAngle = Math.Atan2(yMax, xMin);
					dMaxAngle = Math.Atan2(yMin, xMax);
				} else {
					dMinAngle = Math.Atan2(yMax, xMax);
					dMaxAngle = Math.Atan2(yMin, xMax);
				}
			} else {
				if (yMin > 0 && yMax > 0) {
					dMinAngle = Math.Atan2(yMin, xMax);
					dMaxAngle = Math.Atan2(yMin, xMin);
				} else if (yMin < 0 && yMax < 0) {
					dMinAngle = Math.Atan2(yMax, xMin);
					dMaxAngle = Math.Atan2(yMax, xMax);
				}
			}
			dMinAngle = dMinAngle * 180/Math.PI;
			dMaxAngle = dMaxAngle * 180/Math.PI;
			if (dMinAngle > dMaxAngle) {
				dMinAngle = dMinAngle - 360;
			}
		}

		#endregion


		#endregion

		#region misc (popup menu and mouse cursor/marker)

		/// <summary>
		/// The item order is fixed: PopupAxisMenu and axisMenuItem_click rely on indices 0 to 5 and
		/// on the EAxisMenu tags. The separators fall before items 2 and 5.
		/// </summary>
		private void BuildAxisPopupMenu() {
			// build manually to support some flexibility in wording
			ParentBarItem miTopParent = new ParentBarItem();
			EventHandler evtClick = new System.EventHandler(this.axisMenuItem_click);
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_LogX, evtClick, EAxisMenu.Log));
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_LogLog, evtClick, EAxisMenu.LogLog));
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_AutoScaleX, evtClick, EAxisMenu.Auto));
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_AutoScaleAll, evtClick, EAxisMenu.AutoAll));
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_ManualX, evtClick, EAxisMenu.Manual));
			miTopParent.Items.Add(MenuHelper.CreateItem(LocalizedStrings.SR.AxisMenuItem_Aspect11, evtClick, EAxisMenu.Aspect11));
			miTopParent.SeparatorIndices.AddRange(new int[] { 2, 5 });
			m_oAxisPopupMenu = new PopupMenu();
			m_oAxisPopupMenu.ParentBarItem = miTopParent;
		}

		/// <summary>
		/// Records which axis was clicked, relabels the per-axis items, shows the log items only
		/// when allowed, and sets each check from the local settings. The menu position is kept in
		/// top-level client coordinates for the manual dialog.
		/// </summary>
		private void PopupAxisMenu(bool bIsXAxis, MouseEventArgs e) {
			m_oAxisPopupMenu.ParentBarItem.Tag = bIsXAxis;
			// adjust the labels based on the axis
			if (bIsXAxis) {
				m_oAxisPopupMenu.ParentBarItem.Items[0].Text = LocalizedStrings.SR.AxisMenuItem_LogX;
				m_oAxisPopupMenu.ParentBarItem.Items[2].Text = LocalizedStrings.SR.AxisMenuItem_AutoScaleX;
				m_oAxisPopupMenu.ParentBarItem.Items[4].Text = LocalizedStrings.SR.AxisMenuItem_ManualX;
			}
			else {
				m_oAxisPopupMenu.ParentBarItem.Items[0].Text = LocalizedStrings.SR.AxisMenuItem_LogY;
				m_oAxisPopupMenu.ParentBarItem.Items[2].Text = LocalizedStrings.SR.AxisMenuItem_AutoScaleY;
				m_oAxisPopupMenu.ParentBarItem.Items[4].Text = LocalizedStrings.SR.AxisMenuItem_ManualY;
			}
			// first part of visualization is based on axis
			LocalPlotAxisInfo axisInfo = (bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo);
			bool bLogEnable = axisInfo.EnableLogAxis;
			m_oAxisPopupMenu.ParentBarItem.Items[0].Visible = bLogEnable;
			m_oAxisPopupMenu.ParentBarItem.Items[1].Visible = bLogEnable;
			// initialize the state
			if (bLogEnable) {
				m_oAxisPopupMenu.ParentBarItem.Items[0].Checked = axisInfo.IsLogScale;
				m_oAxisPopupMenu.ParentBarItem.Items[1].Checked = m_oLocalSettings.XAxisInfo.IsLogScale && m_oLocalSettings.YAxisInfo.IsLogScale;
			}
			m_oAxisPopupMenu.ParentBarItem.Items[2].Checked = axisInfo.IsAutoRange;
			m_oAxisPopupMenu.ParentBarItem.Items[3].Checked = m_oLocalSettings.XAxisInfo.IsAutoRange && m_oLocalSettings.YAxisInfo.IsAutoRange;
			m_oAxisPopupMenu.ParentBarItem.Items[4].Checked = !axisInfo.IsAutoRange;
			// fixed aspect ratio
			m_oAxisPopupMenu.ParentBarItem.Items[5].Visible = m_oLocalSettings.EnableFixedAspectRatio;
			m_oAxisPopupMenu.ParentBarItem.Items[5].Checked = m_oLocalSettings.FixAspectRatio;
			// show menu
			m_oAxisMenuLocation = TopLevelControl.PointToClient(plot1.PointToScreen(new Point(e.X, e.Y)));
			m_oAxisPopupMenu.Show(TopLevelControl, m_oAxisMenuLocation);
		}

		/// <summary>
		/// The mouse values are rounded to 2 decimals and turned into axis fractions. A pointer
		/// moves only when its fraction is strictly inside 0 to 1.
		/// </summary>
		private void MoveCrosshairCursor(MouseEventArgs e) {
			if (m_oCrosshairCursor.Line.Visible) {
				double dX = m_oXAxis.ValueToPercent(Math.Round(m_oXAxis.GetMouseValue(e),2));
				double dY = m_oYAxis.ValueToPercent(Math.Round(m_oYAxis.GetMouseValue(e),2));
				if(dX > 0 && dX < 1)
					m_oCrosshairCursor.Pointer1.Position = dX;
				if(dY > 0 && dY < 1)
					m_oCrosshairCursor.Pointer2.Position = dY;
			}
		}


		/// <summary>
		/// Shows the first tooltip annotation under the mouse, with its data coordinates to 3
		/// decimals. The tip appears 35 pixels up and left of the cursor and hides after 3 seconds.
		/// </summary>
		private void ShowTooltip(MouseEventArgs e)
		{
			foreach(PlotAnnotationText oAnnotation in m_cTooltipAnnotations)
			{
				if(oAnnotation.HitTest(e))
				{
					int AnnotationX=m_oXAxis.ValueToPixels(oAnnotation.X);
					int AnnotationY=m_oYAxis.ValueToPixels(oAnnotation.Y);
					string sToolTipText = " X: " + oAnnotation.X.ToString("0.###  ") + "\n Y: " + oAnnotation.Y.ToString("0.###  ");
					this.toolTip1.Hide(this);
					this.toolTip1.Show(sToolTipText, this, e.X - 35, e.Y - 35, /*autopop*/ 3000);
					break;
				}
			}
		}
		#endregion
		
		#region private variables - dot Net
		private System.ComponentModel.IContainer components = null;
		private Iocomp.Instrumentation.Plotting.Plot plot1;
		private System.Windows.Forms.ToolTip toolTip1;
		#endregion

		#region Dispose
		/// <summary>
		/// Disposes the designer container, which owns toolTip1.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Auto generated code
		/// <summary>
		/// Designer layout. The channel, limit and cursor names set here are the keys
		/// InitializePlotElements uses to find them.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY1 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY2 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY3 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY4 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY5 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY6 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY7 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY8 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY9 = new Iocomp.Classes.PlotChannelTraceXY();
            Iocomp.Classes.PlotDataCursorXY plotDataCursorXY1 = new Iocomp.Classes.PlotDataCursorXY();
            Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
            Iocomp.Classes.PlotLabelBasic plotLabelBasic1 = new Iocomp.Classes.PlotLabelBasic();
            Iocomp.Classes.PlotLimitLineX plotLimitLineX1 = new Iocomp.Classes.PlotLimitLineX();
            Iocomp.Classes.PlotLimitLineY plotLimitLineY1 = new Iocomp.Classes.PlotLimitLineY();
            Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
            Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
            this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // plot1
            // 
            this.plot1.LoadingBegin();
            this.plot1.BackColor = System.Drawing.Color.Transparent;
            this.plot1.Border.Margin = 0;
            this.plot1.Border.Style = Iocomp.Types.BorderStyleControl.None;
            this.plot1.Border.ThicknessDesired = 5;
            plotChannelTraceXY1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY1.ContextMenuEnabled = false;
            plotChannelTraceXY1.LegendName = "Pass Point(s)";
            plotChannelTraceXY1.Name = "Pass";
            plotChannelTraceXY1.TitleText = "Pass";
            plotChannelTraceXY1.UserCanEdit = false;
            plotChannelTraceXY2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            plotChannelTraceXY2.ContextMenuEnabled = false;
            plotChannelTraceXY2.LegendName = "Fail Point(s)";
            plotChannelTraceXY2.Name = "Fail";
            plotChannelTraceXY2.TitleText = "Fail";
            plotChannelTraceXY2.UserCanEdit = false;
            plotChannelTraceXY3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY3.ContextMenuEnabled = false;
            plotChannelTraceXY3.Markers.Size = 1;
            plotChannelTraceXY3.Name = "Expected";
            plotChannelTraceXY3.TitleText = "Expected";
            plotChannelTraceXY3.Trace.Color = System.Drawing.Color.Blue;
            plotChannelTraceXY3.UserCanEdit = false;
            plotChannelTraceXY4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY4.ContextMenuEnabled = false;
            plotChannelTraceXY4.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY4.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            plotChannelTraceXY4.Markers.Style = Iocomp.Types.PlotMarkerStyle.Plus;
            plotChannelTraceXY4.Name = "NoOpPass";
            plotChannelTraceXY4.TitleText = "NoOpPass";
            plotChannelTraceXY4.UserCanEdit = false;
            plotChannelTraceXY5.Color = System.Drawing.Color.Red;
            plotChannelTraceXY5.ContextMenuEnabled = false;
            plotChannelTraceXY5.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY5.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            plotChannelTraceXY5.Markers.Style = Iocomp.Types.PlotMarkerStyle.Plus;
            plotChannelTraceXY5.Name = "NoOpFail";
            plotChannelTraceXY5.TitleText = "NoOpFail";
            plotChannelTraceXY5.UserCanEdit = false;
            plotChannelTraceXY6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            plotChannelTraceXY6.ContextMenuEnabled = false;
            plotChannelTraceXY6.Markers.Fill.Brush.Visible = false;
            plotChannelTraceXY6.Markers.ForeColor = System.Drawing.Color.Blue;
            plotChannelTraceXY6.Markers.Style = Iocomp.Types.PlotMarkerStyle.Plus;
            plotChannelTraceXY6.Name = "NoOpExpected";
            plotChannelTraceXY6.TitleText = "NoOpExpected";
            plotChannelTraceXY6.UserCanEdit = false;
            plotChannelTraceXY6.VisibleInLegend = false;
            plotChannelTraceXY7.Color = System.Drawing.Color.Green;
            plotChannelTraceXY7.ContextMenuEnabled = false;
            plotChannelTraceXY7.Enabled = false;
            plotChannelTraceXY7.LegendName = "Characteristic/Zone 1";
            plotChannelTraceXY7.Markers.Visible = false;
            plotChannelTraceXY7.Name = "ExpectedLine";
            plotChannelTraceXY7.TitleText = "ExpectedLine";
            plotChannelTraceXY7.Trace.Visible = true;
            plotChannelTraceXY7.UserCanEdit = false;
            plotChannelTraceXY7.VisibleInLegend = false;
            plotChannelTraceXY8.Color = System.Drawing.Color.LimeGreen;
            plotChannelTraceXY8.ContextMenuEnabled = false;
            plotChannelTraceXY8.Enabled = false;
            plotChannelTraceXY8.Markers.Visible = false;
            plotChannelTraceXY8.Name = "ExtendedLine";
            plotChannelTraceXY8.TitleText = "ExtendedLine";
            plotChannelTraceXY8.Trace.Visible = true;
            plotChannelTraceXY8.UserCanEdit = false;
            plotChannelTraceXY8.VisibleInLegend = false;
            plotChannelTraceXY9.Color = System.Drawing.Color.Lime;
            plotChannelTraceXY9.ContextMenuEnabled = false;
            plotChannelTraceXY9.Enabled = false;
            plotChannelTraceXY9.Markers.Visible = false;
            plotChannelTraceXY9.Name = "ActualLine";
            plotChannelTraceXY9.TitleText = "ActualLine";
            plotChannelTraceXY9.Trace.Color = System.Drawing.Color.Blue;
            plotChannelTraceXY9.Trace.Visible = true;
            plotChannelTraceXY9.UserCanEdit = false;
            plotChannelTraceXY9.VisibleInLegend = false;
            this.plot1.Channels.Add(plotChannelTraceXY1);
            this.plot1.Channels.Add(plotChannelTraceXY2);
            this.plot1.Channels.Add(plotChannelTraceXY3);
            this.plot1.Channels.Add(plotChannelTraceXY4);
            this.plot1.Channels.Add(plotChannelTraceXY5);
            this.plot1.Channels.Add(plotChannelTraceXY6);
            this.plot1.Channels.Add(plotChannelTraceXY7);
            this.plot1.Channels.Add(plotChannelTraceXY8);
            this.plot1.Channels.Add(plotChannelTraceXY9);
            plotDataCursorXY1.CanFocus = false;
            plotDataCursorXY1.Color = System.Drawing.Color.DarkOrchid;
            plotDataCursorXY1.ContextMenuEnabled = false;
            plotDataCursorXY1.Enabled = false;
            plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            plotDataCursorXY1.Hint.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            plotDataCursorXY1.Name = "Data-Cursor 1";
            plotDataCursorXY1.StyleMenuItems.ShowDeltaX = false;
            plotDataCursorXY1.StyleMenuItems.ShowDeltaY = false;
            plotDataCursorXY1.StyleMenuItems.ShowInverseDeltaX = false;
            plotDataCursorXY1.TitleText = "Data-Cursor 1";
            plotDataCursorXY1.UserCanEdit = false;
            plotDataCursorXY1.Visible = true;
            this.plot1.DataCursors.Add(plotDataCursorXY1);
            plotDataView1.AxesControlEnabled = false;
            plotDataView1.ContextMenuEnabled = false;
            plotDataView1.FillInside.Brush.SolidColor = System.Drawing.Color.WhiteSmoke;
            plotDataView1.FillInside.Brush.Visible = true;
            plotDataView1.FillInside.Pen.Color = System.Drawing.Color.Black;
            plotDataView1.FillOutside.Brush.GradientStartColor = System.Drawing.Color.Azure;
            plotDataView1.FillOutside.Brush.GradientStopColor = System.Drawing.Color.AliceBlue;
            plotDataView1.Name = "Data-View 1";
            plotDataView1.TitleText = "Data-View 1";
            plotDataView1.UserCanEdit = false;
            this.plot1.DataViews.Add(plotDataView1);
            this.plot1.DefaultGridLineColor = System.Drawing.Color.PaleGoldenrod;
            this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot1.ForeColor = System.Drawing.Color.Black;
            plotLabelBasic1.DockMargin = 1;
            plotLabelBasic1.DockOrder = 0;
            plotLabelBasic1.DockStyle = Iocomp.Types.PlotDockStyleAll.TopLeft;
            plotLabelBasic1.Name = "PlotLabel";
            plotLabelBasic1.Text = "$Transducer Plot Label";
            plotLabelBasic1.TitleText = "Label 1";
            this.plot1.Labels.Add(plotLabelBasic1);
            plotLimitLineX1.CanFocus = false;
            plotLimitLineX1.Color = System.Drawing.Color.Cyan;
            plotLimitLineX1.ContextMenuEnabled = false;
            plotLimitLineX1.Enabled = false;
            plotLimitLineX1.Layer = 5;
            plotLimitLineX1.Name = "X-Origin";
            plotLimitLineX1.UserCanEdit = false;
            plotLimitLineX1.XReference = 10D;
            plotLimitLineY1.CanFocus = false;
            plotLimitLineY1.Color = System.Drawing.Color.Cyan;
            plotLimitLineY1.ContextMenuEnabled = false;
            plotLimitLineY1.Enabled = false;
            plotLimitLineY1.Layer = 5;
            plotLimitLineY1.Name = "Y-Origin";
            plotLimitLineY1.UserCanEdit = false;
            plotLimitLineY1.YReference = 10D;
            this.plot1.Limits.Add(plotLimitLineX1);
            this.plot1.Limits.Add(plotLimitLineY1);
            this.plot1.Location = new System.Drawing.Point(0, 0);
            this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(645, 505);
            this.plot1.TabIndex = 14;
            plotXAxis1.CanFocus = false;
            plotXAxis1.ContextMenuEnabled = false;
            plotXAxis1.DockOrder = 0;
            plotXAxis1.Name = "X-Axis 1";
            plotXAxis1.ScaleDisplay.Margin = 0;
            plotXAxis1.Title.MarginSpacing = 0D;
            plotXAxis1.Title.Text = "$X-Axis 1";
            plotXAxis1.Title.Visible = true;
            plotXAxis1.Tracking.Enabled = false;
            plotXAxis1.UserCanEdit = false;
            this.plot1.XAxes.Add(plotXAxis1);
            plotYAxis1.CanFocus = false;
            plotYAxis1.ContextMenuEnabled = false;
            plotYAxis1.DockOrder = 0;
            plotYAxis1.Name = "Y-Axis 1";
            plotYAxis1.ScaleDisplay.Margin = 5;
            plotYAxis1.ScaleDisplay.TextWidthMinValue = 3D;
            plotYAxis1.Title.MarginSpacing = 0D;
            plotYAxis1.Title.Text = "$Y-Axis 1";
            plotYAxis1.Title.TextLayout.AlignmentHorizontal.Margin = 0D;
            plotYAxis1.Title.TextLayout.AlignmentVertical.Margin = 0D;
            plotYAxis1.Title.Visible = true;
            plotYAxis1.Tracking.Enabled = false;
            plotYAxis1.UserCanEdit = false;
            this.plot1.YAxes.Add(plotYAxis1);
            this.plot1.LoadingEnd();
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // TestPointsPlot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.plot1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "TestPointsPlot";
            this.Size = new System.Drawing.Size(645, 505);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
