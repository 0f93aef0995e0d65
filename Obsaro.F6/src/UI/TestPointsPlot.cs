/*
 * Draws the test points of a generic response test on an XY plot as pass, fail and expected
 * markers with tolerance bars. It also draws characteristic or zone curves, in a time, impedance
 * or differential layout chosen by the function type. BuildNewPlot stores the run, the outer test,
 * the settings and the current characteristic, then calls UpdateAll. UpdateAll clears the plot and
 * rebuilds styles, data, origins, cursor, axes, polar grid, current-point marker and tolerance
 * tails, in that order. The draw methods share the m_dAxis* range fields: they reset them to
 * infinities, widen them in AdjustScale for each counted point, and AdjustMinMax pads them before
 * UpdateAxes applies them. Axis edits made through the popup menu or the plot's own scale changes
 * are written into the local settings and reported through NotifyModelChanged;
 * m_bIgnoreScaleChange keeps the code's own SetMinMax calls from counting as such edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Types;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Preferences;
using Obsaro.Plotting.Preferences;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.Plotting.UI;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.Plotting.UI.PlotItemControls;

namespace Obsaro.F6.UI
{
    public partial class TestPointsPlot : LeafControlBase
    {
        /// <summary>
        /// Point count passed to both characteristic Plot calls in UpdateTimePlot.
        /// </summary>
        private const int NUM_CHAR_POINTS = 50;

        /// <summary>
        /// Target number of ticks across a log axis; SetLogAxisTicks divides it by the decades
        /// spanned, so an axis covering 2 decades asks for 10 / 2 = 5 ticks per decade.
        /// </summary>
        private static int MIN_TICKS = 10;
        /// <summary>
        /// Allowed per-decade tick counts in ascending order; a computed count is rounded up to the
        /// first entry at least as large, so 3.85 becomes 4 and 5 becomes 6.
        /// </summary>
        private static int[] TICKS_PER_DECADE = new int[] { 1, 2, 4, 6, 8, 9 };
        /// <summary>
        /// Mantissas 1 to 9, each listed once, in the order they become major ticks; choosing n
        /// ticks per decade takes the first n entries, so 4 gives majors at 1, 5, 2 and 7 times
        /// each power of ten.
        /// </summary>
        private static int[] TICK_PRIORITY = new int[] { 1, 5, 2, 7, 3, 6, 4, 8, 9 };

        /// <summary>
        /// The settings are taken only when session preferences exist, so a control built without a
        /// session keeps m_oSettings null until BuildNewPlot assigns it.
        /// </summary>
        public TestPointsPlot() {
            InitializeComponent();

            // Starting value handed to each zone's Plot call in UpdateImpedancePlot until
            // HighlightedSegment is set.
            m_ixHighlightedSegment = -1;

            if ( TabPanelBase.SessionPreferences != null ) {
                m_oSettings = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
            }

            // Must follow InitializeComponent, because it looks up the designer-created axes,
            // channels and cursor; the handler wiring below uses the m_oXAxis and m_oYAxis it
            // assigns.
            InitializePlotElements();

            plot1.BackColor = System.Drawing.Color.Transparent;

            // UI Logic
            plot1.MouseMove += new MouseEventHandler( plot1_MouseMove );
            // Only the first data view is used anywhere in this class.
            PlotDataView oDataView = plot1.DataViews[0];
            oDataView.MouseMove += new MouseEventHandler( dataview_MouseMove );
            // A right click inside the data view opens the plot properties dialog.
            oDataView.MouseRight += new MouseEventHandler( dataview_MouseRight );
            oDataView.MouseLeft += new MouseEventHandler( dataview_MouseLeft );
            oDataView.BeforeZoomBox += new Iocomp.Delegates.PlotDataViewZoomBoxEventHandler( dataView_BeforeZoomBox );
            oDataView.CursorSelectMode = Cursors.Hand;
            // Right clicks on either axis open the shared axis popup menu.
            m_oXAxis.MouseRight += new MouseEventHandler( xAxis_MouseRight );
            m_oYAxis.MouseRight += new MouseEventHandler( yAxis_MouseRight );

            // Both scale ranges report into axis_PropertyChanged, which turns a change into a
            // stored manual range unless m_bIgnoreScaleChange is raised.
            m_oXAxis.ScaleRange.PropertyChanged += new Iocomp.Delegates.PropertyChangeEventHandler( axis_PropertyChanged );
            m_oYAxis.ScaleRange.PropertyChanged += new Iocomp.Delegates.PropertyChangeEventHandler( axis_PropertyChanged );
        }

        /// <summary>
        /// Static, so one value is shared by every instance of the control.
        /// </summary>
        public static CharacteristicLibrary CharacteristicLibrary {
            get { return s_oCharacteristicLibrary; }
            set { s_oCharacteristicLibrary = value; }
        }

        // ------------------------- Plot Source ------------------------------
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public CharacteristicElementBase Characteristic {
            // In impedance mode a non-null characteristic limits drawing to that zone; in time
            // mode the matching element's curve is drawn on the extended-line channel.
            get { return m_oCharacteristic; }
            set { m_oCharacteristic = value; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public FaultSpecBase Fault {
            // Source of the enabled time elements or impedance zones drawn as curves.
            get { return m_oFault; }
            set { m_oFault = value; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public int HighlightedSegment {
            // Setting the index redraws everything, and UpdateAll returns at once while the
            // control is hidden.
            set {
                m_ixHighlightedSegment = value;
                UpdateAll();
            }
            get {
                return m_ixHighlightedSegment;
            }
        }

        /// <summary>
        /// The axis object itself is exposed, so a caller's range change goes through
        /// axis_PropertyChanged like a user edit.
        /// </summary>
        public PlotXAxis XAxis {
            get { return m_oXAxis; }
        }

        public PlotYAxis YAxis {
            get { return m_oYAxis; }
        }

        /// <summary>
        /// The first label defined in the designer layout.
        /// </summary>
        public PlotLabelBase PlotLabel {
            get { return plot1.Labels[0]; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public LocalPlotSettings LocalPlotSettings {
            // Per-test axis state: auto or manual range, log scale and the aspect lock.
            // BuildNewPlot replaces it with the outer test's settings, and UpdateAxes and the axis
            // handlers read it without a null check, so it must be set before a visible redraw.
            get { return m_oLocalSettings; }
            set { m_oLocalSettings = value; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public EFunctionType FunctionType {
            // BuildNewPlot overwrites this from the outer test's characteristic type.
            set { m_eFunctionType = value; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public ITestPointsPlotListener Listener {
            // Receives double-click positions in axis units from dataview_MouseLeft.
            set { m_oListener = value; }
        }

        /// <summary>
        /// m_oGRT comes from the run's test conditions and supplies test points; when it is null,
        /// NumPoints falls back to the result count and the Get helpers read from results.
        /// oOuterTest supplies the settings, function type and value multiplier, and its members
        /// are read before the visibility check.
        /// </summary>
        public void BuildNewPlot( DispatcherBase oDispatcher, TestRun oRun, GenericResponseTest oOuterTest, object CurrentCharacteristic ) {
            m_oOuterGRT = oOuterTest;
            
            m_oGRT = null;
            m_cResults = null;
            if ( oRun != null ) {
                m_cResults = oRun.TestPointResults;
                if ( oRun.TestConditions != null ) {
                    m_oGRT = ( (GenericResponseTest)oRun.TestConditions.Test );
                }
            }

            // The session preferences are cast without a null check here, unlike in the
            // constructor, so BuildNewPlot needs a session.
            m_oSettings = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
            m_oLocalSettings = m_oOuterGRT.LocalPlotSettings;

            m_eFunctionType = m_oOuterGRT.ResponseTest.CharacteristicType;

            // For impedance the argument is cast to a zone and the fault cleared; for every other
            // type it is cast to a time fault spec and the characteristic cleared, so at most one
            // of the two fields is non-null.
            if(m_oOuterGRT.ResponseTest.CharacteristicType == EFunctionType.Impedance) {
                m_oFault = null;
                m_oCharacteristic = (ZoneElementBase)CurrentCharacteristic;
            } else {
                m_oCharacteristic = null;
                m_oFault = (TimeFaultSpec)CurrentCharacteristic;
            }
            
            // Without multiple test points the control hides itself, and UpdateAll then draws
            // nothing.
            Visible = (m_oOuterGRT != null) && (m_oOuterGRT.ResponseTest.MultipleTestPoints != null);

            UpdateAll();
        }

        /// <summary>
        /// Redraws exactly as the parameterless overload does.
        /// </summary>
        public void UpdateAll( DispatcherBase oDispatcher ) {
            UpdateAll();
        }

        /// <summary>
        /// The order matters. UpdatePlotStyles sets channel visibility, which the draw methods read
        /// when deciding whether a point widens the range. UpdatePlot fills the range fields that
        /// UpdateAxes applies. The polar grid, marker and tolerance tails come last because they
        /// read the final axis Min, Max and pixel scale.
        /// </summary>
        public void UpdateAll() {
            // The previous drawing stays while hidden; the next visible call rebuilds from
            // scratch, since UpdatePlot starts with Clear.
            if ( !Visible ) {
                return;
            }

            UpdatePlotStyles();
            UpdatePlot();
            UpdateOrigins();
            UpdateCursor();
            UpdateAxes();
            UpdatePolarGrid();
            UpdateMarker();
            UpdateToleranceTails();
        }

        /// <summary>
        /// The index is stored even while hidden, so the next UpdateAll draws the marker for it.
        /// </summary>
        public void MarkerChanged( int ixPoint ) {
            m_ixCurrentPoint = ixPoint;
            if ( Visible ) {
                UpdateMarker();
            }
        }

        /// <summary>
        /// Captures the plot as it currently appears as a metafile image.
        /// </summary>
        public System.Drawing.Image GetPlotImage() {
            return plot1.GetMetaFile();
        }

        // ---------------------- Event Handlers ------------------------------
        private void plot1_MouseMove( object sender, MouseEventArgs e ) {
            // Runs on every mouse move over the plot, so tooltips need no click.
            ShowTooltip( e );
        }

        private void dataview_MouseMove( object sender, MouseEventArgs e ) {
            // The crosshair follows the mouse only while the left button is held.
            if(e.Button == MouseButtons.Left) {
                MoveCrosshairCursor( e );
            }
        }

        private void dataview_MouseLeft( object sender, MouseEventArgs e ) {
            // Every left click moves the crosshair; a double click also reports the clicked
            // position in axis units when a listener is set.
            MoveCrosshairCursor( e );
            if ( ( m_oListener != null ) && ( e.Clicks == 2 ) ) {
                m_oListener.HandlePlotDoubleClick( m_oXAxis.GetMouseValue( e ), m_oYAxis.GetMouseValue( e ) );
            }
        }

        private void dataview_MouseRight( object sender, MouseEventArgs e ) {
            // The dialog is created on first use and reused. It receives the current settings each
            // time, and they are only replaced and redrawn when the user pressed OK and the dialog
            // reports a change.
            if(e.Button == MouseButtons.Right) {
                if ( m_oPlotPropertiesDialog == null ) {
                    m_oPlotPropertiesDialog = new PlotPropertiesDlg(true);
                }
                m_oPlotPropertiesDialog.Settings = m_oSettings;
                DialogResult eResult = m_oPlotPropertiesDialog.ShowDialog(TopLevelControl);

                if ( (eResult == DialogResult.OK) && m_oPlotPropertiesDialog.SettingsChanged ) {
                    m_oSettings = m_oPlotPropertiesDialog.Settings;
                    UpdateAll();
                }
            }
        }

        private void dataView_BeforeZoomBox( object sender, PlotDataViewZoomBoxEventArgs e ) {
            int r = 0;
            r++;
        }

        private void xAxis_MouseRight( object oSender, MouseEventArgs e ) {
            // The menu is built once and shared by both axes; PopupAxisMenu tags it with the axis
            // that opened it.
            if ( m_oAxisPopupMenu == null ) {
                BuildAxisPopupMenu();
            }
            PopupAxisMenu( true, e );
        }

        private void yAxis_MouseRight( object oSender, MouseEventArgs e ) {
            if ( m_oAxisPopupMenu == null ) {
                BuildAxisPopupMenu();
            }
            PopupAxisMenu( false, e );
        }

        private void axisMenuItem_click( object oSender, EventArgs e ) {
            // The axis comes from the tag PopupAxisMenu set. bCheckAxis is the state the item is
            // toggled to, because the item's Checked still shows the state from when the menu
            // opened.
            BarItem oItem = (BarItem)oSender;
            bool bIsXAxis = (bool)m_oAxisPopupMenu.ParentBarItem.Tag;
            bool bCheckAxis = !oItem.Checked;
            LocalPlotAxisInfo oInfo = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
            // Raised so that scale changes made by this handler do not come back through
            // axis_PropertyChanged as separate user edits.
            m_bIgnoreScaleChange = true;
            PlotAxis oAxis = bIsXAxis ? (PlotAxis)XAxis : YAxis;
            if ( oItem.Tag is EAxisMenu ) {
                switch ( (EAxisMenu)oItem.Tag ) {
                    // Checking turns auto-range on for the clicked axis; unchecking hands the
                    // axis, with its range as currently displayed, to GoManual.
                    case EAxisMenu.Auto:
                        if ( bCheckAxis ) {
                            oInfo.IsAutoRange = true;
                        }
                        else {
                            oInfo.GoManual( oAxis );
                        }
                        break;
                    // Applies to both axes, whichever axis opened the menu.
                    case EAxisMenu.AutoAll:
                        if ( bCheckAxis ) {
                            m_oLocalSettings.XAxisInfo.IsAutoRange = true;
                            m_oLocalSettings.YAxisInfo.IsAutoRange = true;
                        }
                        else {
                            m_oLocalSettings.XAxisInfo.GoManual( m_oXAxis );
                            m_oLocalSettings.YAxisInfo.GoManual( m_oYAxis );
                        }
                        break;
                    // Only the setting changes here; SetAxis applies the scale type during
                    // UpdateAll and forces linear for impedance plots.
                    case EAxisMenu.Log:
                        oInfo.IsLogScale = bCheckAxis;
                        break;
                    case EAxisMenu.LogLog:
                        m_oLocalSettings.XAxisInfo.IsLogScale = bCheckAxis;
                        m_oLocalSettings.YAxisInfo.IsLogScale = bCheckAxis;
                        break;
                    // Stored only; UpdateAxes and axis_PropertyChanged act on it for impedance
                    // plots.
                    case EAxisMenu.Aspect11:
                        m_oLocalSettings.FixAspectRatio = bCheckAxis;
                        break;
                    case EAxisMenu.Manual:
                        // The dialog is prefilled with the current range and opened where the menu
                        // appeared. On OK the range is applied, recorded as manual and its log
                        // ticks rebuilt. The dialog is disposed either way.
                        ManualAxisScaleDialog oDialog = new ManualAxisScaleDialog( bIsXAxis );
                        oDialog.AxisMin = oAxis.Min;
                        oDialog.AxisMax = oAxis.Max;
                        oDialog.Location = m_oAxisMenuLocation;
                        if ( System.Windows.Forms.DialogResult.OK == oDialog.ShowDialog( plot1 ) ) {
                            oAxis.ScaleRange.SetMinMax( oDialog.AxisMin, oDialog.AxisMax );
                            oInfo.GoManual( oAxis );
                            SetLogAxisTicks( oAxis );
                        }
                        oDialog.Dispose();
                        break;
                    default:
                        return;
                }
            }
            // Redraws with the changed local settings, then reports the change through
            // NotifyModelChanged.
            UpdateAll();
            NotifyModelChanged( false );
            m_bIgnoreScaleChange = false;
        }

        private void axis_PropertyChanged( object oSender, Iocomp.Classes.PropertyChangedEventArgs e ) {
            // Only Min and Span changes count; other properties, and any change made while the
            // ignore flag is raised, are dropped.
            if ( m_bIgnoreScaleChange || ( ( e.Name != "Min" ) && ( e.Name != "Span" ) ) ) {
                return;
            }

            // The sender is the ScaleRange, not the axis, so the axis is found by comparing
            // against the X axis's scale range.
            bool bIsXAxis = ( oSender == m_oXAxis.ScaleRange );
            PlotAxis oAxis = bIsXAxis ? (PlotAxis)m_oXAxis : m_oYAxis;
            LocalPlotAxisInfo oInfo = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;

            // A user change on an axis turns off its auto-range and stores the displayed range, so
            // later redraws keep it.
            oInfo.IsAutoRange = false;
            oInfo.Min = oAxis.Min;
            oInfo.Max = oAxis.Max;
            SetLogAxisTicks( oAxis );

            NotifyModelChanged( false );

            // With the 1:1 lock in impedance mode, the other axis is rescaled to match;
            // FixAspectRatio raises the ignore flag so that rescale is not recorded as a further
            // edit.
            if ( m_eFunctionType == EFunctionType.Impedance && m_oLocalSettings.FixAspectRatio ) {
                PlotAxis oLockedAxis = bIsXAxis ? (PlotAxis)m_oYAxis : m_oXAxis;
                FixAspectRatio( oLockedAxis );
            }
            // The polar grid is rebuilt because its rings and spokes depend on both axis ranges.
            UpdatePolarGrid();
        }

        // -------------------------- Plot Update Methods ----------------------------
        private void UpdatePlotStyles() {
            // Copies the session plot properties onto channels, grid pens, axes and background on
            // every redraw. Setting each channel's Visible here is what the draw methods later
            // test.
            ApplyMarkerStyle( m_oPassChan, m_oSettings.PassValueMarker );
            ApplyMarkerStyle( m_oFailChan, m_oSettings.FailValueMarker );
            ApplyMarkerStyle( m_oExpChan, m_oSettings.ExpectedValueMarker );
            ApplyMarkerStyle( m_oNoOpPassChan, m_oSettings.NoOpPassMarker );
            ApplyMarkerStyle( m_oNoOpFailChan, m_oSettings.NoOpFailMarker );
            ApplyMarkerStyle( m_oNoOpExpChan, m_oSettings.NoOpExpectedMarker );
            ApplyLineStyle( m_oExpectedLineChan, m_oSettings.ExpectedValueLine );
            ApplyLineStyle( m_oExtendedLineChan, m_oSettings.ExtendedValueLine );
            ApplyLineStyle( m_oActualLineChan, m_oSettings.ActualValueLine );
            ApplyCartesianStyle( m_oXAxis );
            ApplyCartesianStyle( m_oYAxis );
            InitAxis( m_oXAxis, m_oSettings.XAxisInfo );
            InitAxis( m_oYAxis, m_oSettings.YAxisInfo );

            plot1.DataViews[0].FillInside.Brush.SolidColor = m_oSettings.PlotBackcolor;
        }

        /// <summary>
        /// Channel visibility follows the marker style's Visible flag, so hiding a marker style
        /// hides the whole channel.
        /// </summary>
        private void ApplyMarkerStyle( PlotChannelTraceXY oTrace, PlotMarkerInfo oStyle ) {
            oTrace.Visible = oStyle.Visible;
            oStyle.ApplyToMarker( oTrace.Markers );
        }

        private void ApplyLineStyle( PlotChannelTraceXY oTrace, PlotLineInfo oStyle ) {
            oTrace.Visible = oStyle.Visible;
            oStyle.ApplyToPen( oTrace.Trace );
        }

        /// <summary>
        /// The cartesian grid style goes onto the axis's major grid lines only; minor grid lines
        /// are turned off in InitAxis.
        /// </summary>
        private void ApplyCartesianStyle( PlotAxis oAxis ) {
            m_oSettings.CartesianGrid.ApplyToPen( oAxis.GridLines.Major );
        }

        private void Clear() {
            // Removes all channel data and every annotation, including tolerance bars, tails,
            // tooltip targets, the marker and the polar grid. The tracking lists and the marker
            // field are reset so later Remove calls do not refer to annotations that are already
            // gone.
            plot1.ClearAllData();
            plot1.Annotations.Clear();
            m_oCurrentPointMarker = null;
            m_cPolarGrid.Clear();
            m_cTooltipAnnotations.Clear();
        }

        private void UpdatePlot() {
            Clear();

            switch ( m_eFunctionType ) {
                case EFunctionType.Impedance:
                    UpdateImpedancePlot();
                    break;
                case EFunctionType.Differential:
                    UpdateDifferentialPlot();
                    break;
                default:
                    // Time and any other function type use the time layout, unless the outer test
                    // has no multiple test points.
                    if ( m_oOuterGRT == null || m_oOuterGRT.ResponseTest.MultipleTestPoints != null ) {
                        UpdateTimePlot();
                    }
                    break;
            }
        }

        private void UpdateMarker() {
            // The old marker annotation is removed before a new one is built, so at most one is
            // shown.
            if ( m_oCurrentPointMarker != null ) {
                plot1.Annotations.Remove( m_oCurrentPointMarker );
            }
            m_oCurrentPointMarker = null;
            // Nothing is drawn when the marker style is hidden or the index is outside 0 to
            // NumPoints − 1, which includes the starting index of −1.
            if ( !m_oSettings.CurrentPointMarker.Visible || m_ixCurrentPoint < 0 || m_ixCurrentPoint >= NumPoints ) {
                // No,rmal for marker to not be visble
                return;
            }

            TestPoint oPoint = GetTestPoint( m_ixCurrentPoint );
            ResultInfoTestPointValue oResult = GetPrimaryResult( m_ixCurrentPoint );

            // A function type other than these three leaves no marker.
            switch ( m_eFunctionType ) {
                case EFunctionType.Time:
                    m_oCurrentPointMarker = MakeTimeMarker( oPoint, oResult );
                    break;
                case EFunctionType.Impedance:
                    m_oCurrentPointMarker = MakeImpedanceMarker( oPoint, oResult );
                    break;
                case EFunctionType.Differential:
                    m_oCurrentPointMarker = MakeDifferentialMarker( oPoint, oResult );
                    break;
            }
        }

        private void UpdatePolarGrid() {
            // Removes only the grid annotations, unlike Clear, so axis edits can rebuild the grid
            // without redrawing points.
            ClearPolarGrid();
            if ( m_oSettings.PolarGrid.Visible && m_eFunctionType == EFunctionType.Impedance ) {
                MakePolarGrid();
            }
        }

        private void UpdateAxes() {
            // Each axis gets the computed range, or its stored manual range; the impedance aspect
            // lock may then widen one axis, and log ticks are built last because they depend on
            // the final Min and Max.
            SetAxis( m_oXAxis, m_oLocalSettings.XAxisInfo, m_dAxisXMin, m_dAxisXMax );
            SetAxis( m_oYAxis, m_oLocalSettings.YAxisInfo, m_dAxisYMin, m_dAxisYMax );

            if ( m_eFunctionType == EFunctionType.Impedance && m_oLocalSettings.FixAspectRatio ) {
                FixAspectRatio( null );
            }

            SetLogAxisTicks( m_oXAxis );
            SetLogAxisTicks( m_oYAxis );
        }

        private void SetAxis( PlotAxis oAxis, LocalPlotAxisInfo oLocalInfo, double dMin, double dMax ) {
            // SetMinMax below raises PropertyChanged; without the flag, a computed range would be
            // stored as a manual one and auto-range switched off.
            m_bIgnoreScaleChange = true;

            // Impedance axes stay linear even when the stored setting asks for log.
            bool bIsLog = oLocalInfo.IsLogScale && m_eFunctionType != EFunctionType.Impedance;
            SetAxisScaleType( oAxis, bIsLog );

            // A manual range replaces the computed bounds.
            if ( !oLocalInfo.IsAutoRange ) {
                dMin = oLocalInfo.Min;
                dMax = oLocalInfo.Max;
            }
            // Log bounds are forced positive and apart: a minimum at or below 0 becomes 0.01, and
            // a maximum at or below 0.01 becomes 0.02, so a manual 0 to 0 range becomes 0.01 to
            // 0.02.
            if ( bIsLog && dMin <= 0.0 ) {
                dMin = 0.01;
            }
            if ( bIsLog && dMax <= 0.01 ) {
                dMax = 0.02;
            }
            oAxis.ScaleRange.SetMinMax( dMin, dMax );
            m_bIgnoreScaleChange = false;
        }

        private void FixAspectRatio( PlotAxis oAxis ) {
            // The ratio is Y units per pixel over X units per pixel; 1 means a circle looks round.
            double dPixelsWide = plot1.DataViews[0].BoundsClip.Width;
            double dPixelsHigh = plot1.DataViews[0].BoundsClip.Height;
            double dValuesWide = XAxis.Span;
            double dValuesHigh = YAxis.Span;
            double dAspectRatio = ( dValuesHigh / dPixelsHigh ) / ( dValuesWide / dPixelsWide );

            // Only an exact ratio of 1 skips the adjustment.
            if ( dAspectRatio == 1.0 ) {
                // Noting to do
                return;
            }
            m_bIgnoreScaleChange = true;
            // With an axis given, its Min and Max are multiplied by the ratio (X) or its inverse
            // (Y), scaling the range about zero. Otherwise the axis with fewer units per pixel is
            // widened equally on both sides. Example: 400×200 pixels with both spans 10 gives
            // (10/200)/(10/400) = 2, so X gains (10·400/200 − 10)/2 = 5 per side, reaching span 20
            // and 0.05 units per pixel on both axes.
            if ( oAxis != null ) {
                double dScale = oAxis == m_oXAxis ? dAspectRatio : 1.0 / dAspectRatio;
                oAxis.ScaleRange.SetMinMax( oAxis.Min * dScale, oAxis.Max * dScale );
            }
            else if ( dAspectRatio > 1.0 ) {
                double dAdjust = dValuesHigh * dPixelsWide / dPixelsHigh - dValuesWide;
                dAdjust = dAdjust / 2.0;
                m_oXAxis.ScaleRange.SetMinMax( m_oXAxis.Min - dAdjust, m_oXAxis.Max + dAdjust );
            }
            else {
                double dAdjust = dValuesWide * dPixelsHigh / dPixelsWide - dValuesHigh;
                dAdjust = dAdjust / 2.0;
                m_oYAxis.ScaleRange.SetMinMax( m_oYAxis.Min - dAdjust, m_oYAxis.Max + dAdjust );
            }
            m_bIgnoreScaleChange = false;
        }

        private void UpdateToleranceTails() {
            // Tails are small ticks at both tolerance ends of each plotted point; they are drawn
            // after the axes are final, because AddToleranceTail converts pixel lengths into axis
            // units.
            if ( !m_oSettings.ToleranceBars.Visible || m_oOuterGRT == null ) {
                return;
            }
            for(int index = 0; index < NumPoints; index++) {
                TestPoint oPoint = GetTestPoint( index );
                ResultInfoTestPointValue oResult = GetPrimaryResult( index );
                // Zero-valued points are skipped here for the same reason they are skipped when
                // drawing.
                if ( IgnorePoint( oPoint, oResult ) ) {
                    continue;
                }
               
                double dPresetValue = GetValue( oPoint, oResult );
                double dExpectedOperation = GetExpected( oPoint, oResult );
                // Time points sit on a vertical line at x = preset × multiplier. Impedance points
                // lie on a ray from the origin whose angle in degrees is the preset value.
                switch(m_eFunctionType) {
                    case EFunctionType.Time:
                        DrawToleranceTails( dPresetValue * m_oOuterGRT.ResponseTest.TestPointValueMultiplier, 90.0, oPoint, oResult );
                        break;
                    case EFunctionType.Impedance:
                        DrawToleranceTails( 0.0, dPresetValue, oPoint, oResult );
                        break;
                    case EFunctionType.Differential:
                        DrawDifferentialToleranceTails( oPoint, oResult );
                        break;
                    default:
                        break;
                }
            }
        }

        private void UpdateCursor() {
            // Only the pen is styled here; the mouse handlers set the position.
            m_oSettings.CrosshairCursor.ApplyToPen( m_oCrosshairCursor.Line );
        }
        // ------------------------- Time Plot ------------------------------
        private void UpdateTimePlot() {
            // X starts just above the first enabled element's pickup (the tap value) and reaches
            // at least 40 times it or twice the last element's pickup. Example: pickups 2 and 5
            // give 2.02 to max(80, 10) = 80 before padding.
            m_oXAxis.TitleText = SR.TimePlot_XAxisLabel;
            m_oYAxis.TitleText = SR.TimePlot_YAxisLabel;

            // So that characteristic line will be updated when new characteritiic is assigned
            plot1.ReCalcLayout();

            // Infinite starting bounds let the first AdjustScale call set each bound.
            m_dAxisXMin = Double.PositiveInfinity;
            m_dAxisXMax = Double.NegativeInfinity;
            m_dAxisYMin = Double.PositiveInfinity;
            m_dAxisYMax = Double.NegativeInfinity;

            List<TimeCharacteristicElement> cElements = new List<TimeCharacteristicElement>();
            if ( m_oFault != null ) {
                foreach ( TimeCharacteristicElement oElement in ( (TimeFaultSpec)m_oFault ).Elements ) {
                    if ( oElement.Enabled.CurrentValue ) {
                        cElements.Add( oElement );
                    }
                    else if ( m_oCharacteristic != null ) {
                        cElements.Add( (TimeCharacteristicElement)m_oCharacteristic );
                    }
                }
            }

            // Tap value used for the fault curve when no enabled element supplies a pickup.
            m_dTapValue = 1.0;
            if ( cElements.Count > 0 ) {
                m_dTapValue = cElements[0].PickupSetting.CurrentValue;
                m_dAxisXMin = m_dTapValue * 1.01;
                m_dAxisXMax = Math.Max( 40.0 * m_dTapValue, cElements[cElements.Count - 1].PickupSetting.CurrentValue * 2.0 );
            }

            if(m_oOuterGRT != null) {
                for ( int index = 0; index < NumPoints; index++ ) {
                    TestPoint oPoint = GetTestPoint( index );
                    ResultInfoTestPointValue oResult = GetPrimaryResult( index );
                    GetExpected( oPoint, oResult );
                    double dValue = GetValue( oPoint, oResult ) * m_oOuterGRT.ResponseTest.TestPointValueMultiplier;
                    // The maximum on-time of the response test gives the height at which
                    // no-operation points are drawn.
                    double dLimitValue = ( (ResponseTestTimedBase)GRT.ResponseTest ).MaxOnTime.CurrentValue;
                    // Expected values join the expected-line channel only when there is no fault
                    // spec, because the fault's own curve is drawn into that channel below.
                    DrawPointWithTolerance( dValue, 90.0, oPoint, oResult, dLimitValue, m_oFault == null );
                }
            }

            for ( int index = 0; index < cElements.Count; index++ ) {
                TimeCharacteristicElement oElement = cElements[index];
                // Only the element equal to the current characteristic is drawn on the
                // extended-line channel; its Plot call widens the Y bounds through the ref
                // arguments.
                if ( oElement == m_oCharacteristic ) {
                    // Draw the extended (lime)
                    oElement.Plot( oElement.PickupSetting.CurrentValue, 1.0, m_oExtendedLineChan, m_dAxisXMin, m_dAxisXMax, m_dAxisXMax, -1.0, ref m_dAxisYMin, ref m_dAxisYMax, NUM_CHAR_POINTS, new List<double>(), m_oLocalSettings.XAxisInfo.IsLogScale );
                }
            }

            if ( m_oFault != null ) {
                // Draw the expected (green)
                ( (TimeFaultSpec)m_oFault ).Plot( m_dTapValue, 1.0, m_oExpectedLineChan, m_dAxisXMin, m_dAxisXMax, m_dAxisXMax, -1.0, ref m_dAxisYMin, ref m_dAxisYMax, NUM_CHAR_POINTS, new List<double>(), m_oLocalSettings.XAxisInfo.IsLogScale );
            }

            // The extents of a visible expected line widen the range; a hidden one leaves it
            // alone.
            if ( m_oExpectedLineChan.Visible ) {
                AdjustScale( m_oExpectedLineChan.XMin, m_oExpectedLineChan.YMin );
                AdjustScale( m_oExpectedLineChan.XMax, m_oExpectedLineChan.YMax );
            }

            // Make sure that x and y mins and maxes are not too close
            AdjustMinMax();
        }

        // ------------------------- Impedance Plot ------------------------------
        private void UpdateImpedancePlot() {
            // Draws in two passes. The first pass places points with a no-operation distance from
            // the response test. The second redraws points with no result, or with an infinite
            // value, using the tightest range bound found so far. Zones are drawn afterwards in
            // rotating colours.
            m_oXAxis.TitleText = SR.ImpedancePlot_XAxisLabel;
            m_oYAxis.TitleText = SR.ImpedancePlot_YAxisLabel;

            // So that characteristic line will be updated when new characteritiic is assigned
            plot1.ReCalcLayout();

            m_dAxisXMin = Double.PositiveInfinity;
            m_dAxisXMax = Double.NegativeInfinity;
            m_dAxisYMin = Double.PositiveInfinity;
            m_dAxisYMax = Double.NegativeInfinity;

            if ( m_oOuterGRT != null ) {
                // Determine the result "no-op" limit spans
                // For impedance, this is not "doable" since anything "beyond limit" is considered a no-op.  Since this is an unbounded space, 
                // we cannot "bound" our plot axis that way.  We really only bound our axis by "known" points and points that are "half expected";
                // which is to say their actual values are known but their expected is unknwon - this might be because no characteristic element 
                // was enabled.  U se a constant that is larger than your largest search point with zone 1 impedance of the legeneral fault 
                // spec for the expected no-op plot marker.
                double dExpectedNoOpDistance = 0.0;
                // The no-operation distance is the larger of the limit and offset values converted
                // to ohms.
                ResponseTestSearchBase oResponseTest = (ResponseTestSearchBase)GRT.ResponseTest;
                dExpectedNoOpDistance = Math.Max( oResponseTest.ImpedanceInfo.CalculateOhms( oResponseTest.LimitValue.CurrentValue ),
                                                  oResponseTest.ImpedanceInfo.CalculateOhms( oResponseTest.OffsetValue.CurrentValue ) );

                // Draw the test points as if they are within bounds first.
                for ( int index = 0; index < NumPoints; index++ ) {
                    TestPoint oPoint = GetTestPoint( index );
                    ResultInfoTestPointValue oResult = GetPrimaryResult( index );

                    if ( IgnorePoint( oPoint, oResult ) ) {
                        continue;
                    }

                    // Expected values join the expected-line channel only when no single
                    // characteristic is selected.
                    DrawPointWithTolerance( 0.0, GetValue( oPoint, oResult ), oPoint, oResult, dExpectedNoOpDistance, m_oCharacteristic == null );
                }

                // Then determine the moset contrianed bounds known thus far...
                // ... that is the axis limt (being the mathematical minimum foor any point along the positive axes its the scalar distance to the origin)
                double dOpLimt = double.PositiveInfinity;
                // dOpLimt becomes the smallest absolute range bound, so X −3 to 5 and Y −1 to 4
                // give 1. If nothing was drawn, every bound is still infinite, and the draw helper
                // skips points at an infinite radius.
                dOpLimt = Math.Min( dOpLimt, Math.Abs( m_dAxisXMax ) );
                dOpLimt = Math.Min( dOpLimt, Math.Abs( m_dAxisXMin ) );
                dOpLimt = Math.Min( dOpLimt, Math.Abs( m_dAxisYMax ) );
                dOpLimt = Math.Min( dOpLimt, Math.Abs( m_dAxisYMin ) );
                for(int index = 0; index < NumPoints; index++ ) {
                    TestPoint oPoint = GetTestPoint( index );
                    ResultInfoTestPointValue oResult = GetPrimaryResult( index );
                    if ( IgnorePoint( oPoint, oResult ) ) {
                        continue;
                    }

                    // ... if we have a finite value continue.  Otherwise use the bounded limit
                    if ( oResult != null && !double.IsInfinity( ( ( oResult.Operation == EResultOperation.Operation ) ? oResult.Actual : dExpectedNoOpDistance ) ) ) {
                        continue;
                    }

                    // ... and now, the "incomplete" axis value to remap our bounded plot axes
                    DrawPointWithTolerance( 0.0, GetValue( oPoint, oResult ), oPoint, oResult, dOpLimt, false );
                }
            }
            // Colours repeat in order, so a fourth zone is blue again.
            List<Color> cColors = new List<Color>();
            cColors.Add( Color.Blue );
            cColors.Add( Color.Red );
            cColors.Add( Color.Green );
            int ixColor = 0;

            List<ZoneElementBase> cElements = new List<ZoneElementBase>();
            if ( m_oFault != null ) {
                foreach ( ZoneElementBase oElement in ( (ImpedanceFaultSpec)m_oFault ).Zones ) {
                    if ( oElement.Enabled.CurrentValue ) {
                        cElements.Add( oElement );
                    }
                }
            }
            else if ( m_oCharacteristic != null ) {
                cElements.Add( (ZoneElementBase)m_oCharacteristic );
            }
            foreach ( ZoneElementBase oElement in cElements ) {
                Color seriesColor = cColors[ixColor];
                ixColor++;
                if ( ixColor == cColors.Count ) {
                    ixColor = 0;
                }
                // With no characteristic selected, every enabled zone is drawn; otherwise only the
                // selected one is. Each drawn zone's extents widen the range.
                if ( m_oCharacteristic == null || m_oCharacteristic == oElement ) {
                    double dMinX = 0.0, dMaxX = 0.0, dMinY = 0.0, dMaxY = 0.0;
                    oElement.Plot( plot1, seriesColor, m_ixHighlightedSegment, ref dMinX, ref dMaxX, ref dMinY, ref dMaxY );
                    AdjustScale( dMinX, dMinY );
                    AdjustScale( dMaxX, dMaxY );
                }
            } // end foreach

            AdjustMinMax();
        }

        // ------------------------- Differential Plot ------------------------------
        private void UpdateDifferentialPlot() {
            // No characteristic curve is drawn; each point is mapped into the plane through the
            // differential test's CalculateX and CalculateY.
            m_oXAxis.TitleText = SR.DiffPlot_XAxisLabel;
            m_oYAxis.TitleText = SR.DiffPlot_YAxisLabel;

            // So that characteristic line will be updated when new characteritiic is assigned
            plot1.ReCalcLayout();

            m_dAxisXMin = Double.PositiveInfinity;
            m_dAxisXMax = Double.NegativeInfinity;
            m_dAxisYMin = Double.PositiveInfinity;
            m_dAxisYMax = Double.NegativeInfinity;

            if ( m_oOuterGRT != null ) {
                for ( int index = 0; index < NumPoints; index++ ) {
                    TestPoint oPoint = GetTestPoint( index );
                    ResultInfoTestPointValue oResult = GetPrimaryResult( index );

                    if ( IgnorePoint( oPoint, oResult ) ) {
                        continue;
                    }

                    DrawDifferentialPointWithTolerance(  oPoint, oResult );
                }
            }
            AdjustMinMax();
        }

        /// <summary>
        /// Adjusts the min/max values for our plot axes to save some space
        /// </summary>
        private void AdjustMinMax() {
            // An infinite bound means nothing widened the range, so it collapses to 0 to 0 before
            // padding.
            if(Double.IsInfinity(m_dAxisXMin) || Double.IsInfinity(m_dAxisXMax)) {
                m_dAxisXMin = m_dAxisXMax = 0.0;
            }

            // Each bound moves outward by 5% of its magnitude or by a fixed 0.1, whichever goes
            // farther; the fixed step is 0 on log axes and impedance plots. Example: X 2 to 10
            // becomes 1.9 to 10.5, a linear 0 to 0 becomes −0.1 to 0.1, and an impedance 0 to 0
            // stays 0 to 0.
            double dFudge = m_oLocalSettings.XAxisInfo.IsLogScale || m_eFunctionType == EFunctionType.Impedance ? 0.0 : 0.1;
            m_dAxisXMin = Math.Min( (m_dAxisXMin > 0.0 ? 0.95 : 1.05) * m_dAxisXMin, m_dAxisXMin - dFudge );
            m_dAxisXMax = Math.Max( (m_dAxisXMax > 0.0 ? 1.05 : 0.95) * m_dAxisXMax, m_dAxisXMax + dFudge );

            if ( Double.IsInfinity( m_dAxisYMin ) || Double.IsInfinity( m_dAxisYMax ) ) {
                m_dAxisYMin = m_dAxisYMax = 0.0;
            }

            // Same padding for Y, using the Y axis's own log setting.
            dFudge = m_oLocalSettings.YAxisInfo.IsLogScale || m_eFunctionType == EFunctionType.Impedance ? 0.0 : 0.1;
            m_dAxisYMin = Math.Min( ( m_dAxisYMin > 0.0 ? 0.95 : 1.05 ) * m_dAxisYMin, m_dAxisYMin - dFudge );
            m_dAxisYMax = Math.Max( ( m_dAxisYMax > 0.0 ? 1.05 : 0.95 ) * m_dAxisYMax, m_dAxisYMax + dFudge );
        }

        private void DrawPointWithTolerance( double dX, double dAngle, TestPoint oPoint, ResultInfoTestPointValue oResult, double dLimit, bool bPlotExpectedPoint ) {
            // Converts a point into the general polar form: a ray from (dX, 0) at dAngle degrees,
            // with tolerance ends as offsets from the expected value along the same ray. A missing
            // result becomes double.MinValue, Undefined and pass/fail −1, so only the expected
            // part is drawn.
            double dExpectedOperation = GetExpected( oPoint, oResult );
            double dMinTolerance = GetMin( oPoint, oResult ) - dExpectedOperation;
            double dMaxTolerance = GetMax( oPoint, oResult ) - dExpectedOperation;
            double dActualValue = oResult == null ? double.MinValue : oResult.Actual;
            EResultOperation eActualOperation = oResult == null ? EResultOperation.Undefined : oResult.Operation;
            EPassFail ePassFail = oResult == null ? (EPassFail)(-1) : oResult.PassFail;

            dAngle = dAngle * System.Math.PI / 180.0;
            DrawPointWithTolerance( dX, dX, dAngle, dActualValue, dExpectedOperation, dMinTolerance, dMaxTolerance, dAngle, dLimit, GetExpectedOperation( oPoint, oResult ), eActualOperation, ePassFail, bPlotExpectedPoint );
        }

        private void DrawDifferentialPointWithTolerance( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // Maps the preset value with the actual, expected, tolerance and limit values into the
            // plane. The tolerance is then expressed as signed distances from the expected point
            // along the direction from the min point to the max point, and the general overload is
            // called with a 90° angle so expected and actual land on their mapped coordinates.
            double dPresetValue = GetValue( oPoint, oResult );
            double dActualValue = oResult == null ? double.MinValue : oResult.Actual;
            double dExpectedOperation = GetExpected( oPoint, oResult );
            double dMaxTolerance = GetMax( oPoint, oResult );
            double dMinTolerance = GetMin( oPoint, oResult );
            double dLimit = GRT != null ? ( (ResponseTestDifferential)GRT.ResponseTest ).LimitValue.CurrentValue : 0;

            // Calculate X and Y for the actual point
            double dExpX = CalculateX( dPresetValue, oResult == null ? dExpectedOperation : dActualValue );
            // With no result the actual X falls back to the expected position, and a Y of
            // double.MinValue tells the general overload not to draw an actual point.
            double dExpY = oResult == null ? double.MinValue : CalculateY( dPresetValue, dActualValue );
            // Calculate X and Y for the expected point
            double dEndX = CalculateX( dPresetValue, dExpectedOperation );
            double dEndY = CalculateY( dPresetValue, dExpectedOperation );
            // Calaculte X and Y for the Var- extension (the start point of the negative tail)
            double dMinX = CalculateX( dPresetValue, dMinTolerance );
            double dMinY = CalculateY( dPresetValue, dMinTolerance );
            // Calculate X and Y for the Var+ extension (the end point of the positive tail)
            double dMaxX = CalculateX( dPresetValue, dMaxTolerance );
            double dMaxY = CalculateY( dPresetValue, dMaxTolerance );
            // Calaculte X and Y for the limit extension (start point of the limit tail)
            double dLimitY = CalculateY( dPresetValue, dLimit );

            EResultOperation eActualOperation = oResult == null ? EResultOperation.Undefined : oResult.Operation;
            EPassFail ePassFail = oResult == null ? (EPassFail)(-1) : oResult.PassFail;

            // B is the expected point
            double dA = dMinX - dEndX;
            double dB = dMinY - dEndY;

            double dC = dMaxX - dEndX;
            double dD = dMaxY - dEndY;

            // Example: min (1,1), expected (2,2) and max (4,4) give distances −√2 and 2√2 along a
            // 45° direction, which the general overload turns back into (1,1) and (4,4).
            double dDeltaEMin = -System.Math.Sqrt( dA * dA + dB * dB );
            double dDeltaEMax = System.Math.Sqrt( dC * dC + dD * dD );
            double dTolAngle = System.Math.Atan2( dMaxY - dMinY, dMaxX - dMinX );

            DrawPointWithTolerance( dEndX, dExpX, System.Math.PI / 2, dExpY, dEndY, dDeltaEMin, dDeltaEMax, dTolAngle, dLimitY, GetExpectedOperation( oPoint, oResult ), eActualOperation, ePassFail, true );
        }

        private void DrawPointWithTolerance( double dExpX, double dActualX, double dAngle, double dActual, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, double dLimit, EResultExpected eExpOp, EResultOperation eActualOp, EPassFail ePassFail, bool bPlotExpectedLine ) {

            // The expected point is (dExpX + dExp·cos a, dExp·sin a), and the tolerance ends are
            // that point plus dDeltaMin or dDeltaMax along dTolAngle. Example for a time point:
            // dExpX 3, a = 90°, dExp 0.5 and ±0.05 give an expected point at about (3, 0.5) and a
            // bar from 0.45 to 0.55.
            bool bNoExpectedOp = eExpOp == EResultExpected.NoOperation;
            bool bAddEpected = ( ( eExpOp == EResultExpected.Value ) || ( eExpOp == EResultExpected.NoOperation ) );

            // When no operation is expected, the limit stands in as the expected distance.
            if ( bNoExpectedOp ) {
                dExp = dLimit;
            }
            double dValueX = dExpX + dExp * Math.Cos( dAngle );
            double dValueY = dExp * Math.Sin( dAngle );
            double dMinX = dValueX + dDeltaMin * Math.Cos( dTolAngle );
            double dMinY = dValueY + dDeltaMin * Math.Sin( dTolAngle );
            double dMaxX = dValueX + dDeltaMax * Math.Cos( dTolAngle );
            double dMaxY = dValueY + dDeltaMax * Math.Sin( dTolAngle );

            if ( bAddEpected && !Double.IsInfinity( dExp ) ) {
                // Draw tolerance tail
                if ( m_oSettings.ToleranceBars.Visible && !bNoExpectedOp ) {
                    AddToleranceAnnotation( dMinX, dMinY, dMaxX, dMaxY );
                }

                // Add as a data point to the expected channel
                PlotChannelTraceXY oChannel = bNoExpectedOp ? m_oNoOpExpChan : m_oExpChan;
                if ( oChannel.Visible ) {
                    oChannel.AddXY( dValueX, dValueY );
                    AddToolTipForPoint( dValueX, dValueY );
                    AdjustScale( dValueX, dValueY );
                }

                // The expected line joins only real expected values, when the caller asks for it.
                if ( bPlotExpectedLine && !bNoExpectedOp ) {
                    m_oExpectedLineChan.AddXY( dValueX, dValueY );
                }
            }

            // Callers use double.MinValue to mean that there is no result to draw.
            if ( dActual == double.MinValue ) {
                // No result, dont't try to plot anything
                return;
            }

            // bOp is true for any result other than Operation; such points are drawn at the limit
            // distance on the no-op channels.
            bool bOp = eActualOp != EResultOperation.Operation;
            double dRadius = bOp ? dLimit : dActual;
            double dPointX = dActualX + dRadius * Math.Cos( dAngle );
            double dPointY = dRadius * Math.Sin( dAngle );

            // An infinite limit leaves the actual point undrawn.
            if ( Double.IsInfinity( dRadius ) ) {
                // Presumably off-axis
                return;
            }
            PlotChannelTraceXY oPointChannel;
            // A pass/fail value of 0 selects the pass channels; every other value selects the fail
            // channels.
            if ( ePassFail == 0 ) {
                oPointChannel = bOp ? m_oNoOpPassChan : m_oPassChan;
            }
            else {
                oPointChannel = bOp ? m_oNoOpFailChan : m_oFailChan;
            }

            oPointChannel.AddXY( dPointX, dPointY );
            AddToolTipForPoint( dPointX, dPointY );

            // Add as a data point to the indicated Operation Channel
            if ( !bOp ) {
                m_oActualLineChan.AddXY( dPointX, dPointY );
            }

            // Widens the range only when the point's channel, or the actual line it joined, is
            // visible.
            if ( oPointChannel.Visible || ( !bOp && m_oActualLineChan.Visible ) ) {
                AdjustScale( dPointX, dPointY );
            }
        }

        private void AddToolTipForPoint( double dfX, double dfY ) {
            // A text annotation at the point serves as the hit target that ShowTooltip tests on
            // mouse moves; it is also tracked in m_cTooltipAnnotations.
            PlotAnnotationText oAnnotation = new PlotAnnotationText();
            oAnnotation.Text = String.Empty;
            oAnnotation.Font = new Font( "Arial", 6 );
            oAnnotation.Enabled = true;
            oAnnotation.CanFocus = true;
            oAnnotation.X = dfX;
            oAnnotation.Y = dfY;
            plot1.Annotations.Add( oAnnotation );
            m_cTooltipAnnotations.Add( oAnnotation );
        }

        private void DrawToleranceTails( double dX, double dAngle, TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // Same polar conversion as DrawPointWithTolerance, used only for the tails.
            double dExpectedOperation = GetExpected( oPoint, oResult );
            double dMinTolerance = GetMin( oPoint, oResult ) - dExpectedOperation;
            double dMaxTolerance = GetMax( oPoint, oResult ) - dExpectedOperation;

            dAngle = dAngle * System.Math.PI / 180.0;
            DrawToleranceTails( dX, dAngle, dExpectedOperation, dMinTolerance, dMaxTolerance, dAngle, GetExpectedOperation( oPoint, oResult ) );
        }

        private void DrawDifferentialToleranceTails( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // Same plane mapping and signed tolerance distances as
            // DrawDifferentialPointWithTolerance.
            double dPresetValue = GetValue( oPoint, oResult );
            double dExpectedOperation = GetExpected( oPoint, oResult );
            double dMaxTolerance = GetMax( oPoint, oResult );
            double dMinTolerance = GetMin( oPoint, oResult );

            // Calculate X and Y for the expected point
            double dEndX = CalculateX( dPresetValue, dExpectedOperation );
            double dEndY = CalculateY( dPresetValue, dExpectedOperation );
            // Calaculte X and Y for the Var- extension (the start point of the negative tail)
            double dMinX = CalculateX( dPresetValue, dMinTolerance );
            double dMinY = CalculateY( dPresetValue, dMinTolerance );
            // Calculate X and Y for the Var+ extension (the end point of the positive tail)
            double dMaxX = CalculateX( dPresetValue, dMaxTolerance );
            double dMaxY = CalculateY( dPresetValue, dMaxTolerance );

            // B is the expected point
            double dA = dMinX - dEndX;
            double dB = dMinY - dEndY;

            double dC = dMaxX - dEndX;
            double dD = dMaxY - dEndY;

            double dDeltaEMin = -Math.Sqrt( dA * dA + dB * dB );
            double dDeltaEMax = Math.Sqrt( dC * dC + dD * dD );
            double dTolAngle = Math.Atan2( dMaxY - dMinY, dMaxX - dMinX );

            DrawToleranceTails( dEndX, Math.PI / 2.0, dEndY, dDeltaEMin, dDeltaEMax, dTolAngle, GetExpectedOperation( oPoint, oResult ) );
        }

        private void DrawToleranceTails( double dX, double dAngle, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, EResultExpected eOp ) {

            // Only Value expectations get tails; a tick is added at each tolerance end.
            if ( eOp != EResultExpected.Value ) {
                return;
            }

            double dValueX = dX + dExp * Math.Cos( dAngle );
            double dValueY = dExp * Math.Sin( dAngle );
            double dMinX = dValueX + dDeltaMin * Math.Cos( dTolAngle );
            double dMinY = dValueY + dDeltaMin * Math.Sin( dTolAngle );
            double dMaxX = dValueX + dDeltaMax * Math.Cos( dTolAngle );
            double dMaxY = dValueY + dDeltaMax * Math.Sin( dTolAngle );

            AddToleranceTail( dMinX, dMinY, dTolAngle );
            AddToleranceTail( dMaxX, dMaxY, dTolAngle );
        }

        private void AddToleranceAnnotation( double x1, double y1, double x2, double y2 ) {
            // The bar's ends widen the range whether or not any channel is visible. Layer 85
            // matches the expected markers.
            PlotAnnotationLine oAnnotation = new PlotAnnotationLine();
            oAnnotation.Point1X = x1;
            oAnnotation.Point1Y = y1;
            oAnnotation.Point2X = x2;
            oAnnotation.Point2Y = y2;

            AdjustScale( x1, y1 );
            AdjustScale( x2, y2 );
            m_oSettings.ToleranceBars.ApplyToPen( oAnnotation.Pen );
            oAnnotation.Layer = 85;
            plot1.Annotations.Add( oAnnotation );
        }

        private void AddToleranceTail( double x, double y, double angle ) {
            // Adds an 8-pixel tick at (x, y) that is perpendicular on screen to the tolerance
            // direction. GetRatio gives pixels per unit on each axis at that point; the direction
            // is taken into pixel space, turned by 90° and taken back into an angle in axis units.
            PlotAnnotationLine oAnnotation = new PlotAnnotationLine();
            double dRatioX = GetRatio( m_oXAxis, x );
            double dRatioY = GetRatio( m_oYAxis, y );
            // Compute the normal angle
            double dNormalAngle = Math.Atan2( ( Math.Sin( angle ) * dRatioY ), ( Math.Cos( angle ) * dRatioX ) ) + ( Math.PI / 2 );
            // Compute the angle in base units
            angle = Math.Atan2( ( Math.Sin( dNormalAngle ) * dRatioX ), ( Math.Cos( dNormalAngle ) * dRatioY ) );
            double dLength = 8;			// Pixels
            double dWidth, dHeight;

            // A vertical converted angle has no usable tangent, so the width is zero and dLength
            // goes straight into the height.
            if ( Math.Cos( angle ) == 0 ) {
                dWidth = 0.0;
                dHeight = dLength;
            }
            else {
                // Width w in axis units is chosen so the tick's screen length is √((w·rX)² +
                // (w·tan·rY)²) = dLength, and the height follows the angle.
                double dTan = Math.Tan( angle );
                double dX = ( dRatioX * dRatioX ) + ( dRatioY * dRatioY ) * ( dTan * dTan );
                dWidth = dLength / Math.Sqrt( dX );
                dHeight = dWidth * dTan;
            }
            oAnnotation.X = x;
            oAnnotation.Y = y;
            oAnnotation.Width = dWidth;
            oAnnotation.Height = dHeight;
            m_oSettings.ToleranceBars.ApplyToPen( oAnnotation.Pen );
            oAnnotation.Layer = 85;
            plot1.Annotations.Add( oAnnotation );
        }

        private double GetRatio( PlotAxis oAxis, double dValue ) {
            // Measures the value change across one pixel at dValue and inverts it. On a linear
            // axis from 0 to 10 across 500 pixels, the spread is 0.02, giving 50 pixels per unit;
            // on a log axis the result depends on the position.
            int dPixel = oAxis.ValueToPixels( dValue );
            double dSpread = oAxis.PixelsToValue( dPixel + 1 ) - oAxis.PixelsToValue( dPixel );
            return 1.0 / dSpread;
        }

        private int GetMarkerColorIndex() {
            // Index 0 is used when the outer test's current state is negative; otherwise it is the
            // mapped state plus 1. The outer test must be set.
            int ixColor = 0;
            if ( m_oOuterGRT.CurrentState >= 0 ) {
                ixColor = (int)m_oOuterGRT.ProtocolStateToState( m_oOuterGRT.CurrentState ) + 1;
            }
            return ixColor;
        }

        // ---------------------------- Markers -----------------------------------
        protected PlotAnnotationBase MakeImpedanceMarker( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // The marker is a ray from the origin at the preset value taken as degrees, clipped to
            // the axis box by MakeRadius. Layer 60 puts it below the point channels.
            PlotAnnotationLine oMarker = MakeRadius( GetValue( oPoint, oResult ) );

            m_oSettings.CurrentPointMarker.ApplyToPen( oMarker.Pen, GetMarkerColorIndex() );
            oMarker.Layer = 60;
            plot1.Annotations.Add( oMarker );
            return oMarker;
        }

        protected PlotAnnotationBase MakeTimeMarker( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // Placed at preset × multiplier, the same x at which the time points are drawn.
            return MakeVerticalMarker( GetValue( oPoint, oResult ) * m_oOuterGRT.ResponseTest.TestPointValueMultiplier );
        }

        protected PlotAnnotationBase MakeDifferentialMarker( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // X comes from the preset value with the actual result, or with the point's expected
            // value when there is no result, so oPoint must exist in that case.
            double dPresetValue = GetValue( oPoint, oResult );
            double dExpOperation = oResult == null ? oPoint.Expected.Value.CurrentValue : oResult.Actual;
            double dX = CalculateX( dPresetValue, dExpOperation );
            return MakeVerticalMarker( dX );
        }

        private PlotAnnotationBase MakeVerticalMarker( double x ) {
            // A vertical line spanning the Y range as set when the marker is built.
            PlotAnnotationLine oMarker = new PlotAnnotationLine();

            oMarker.Point1X = x;
            oMarker.Point1Y = m_oYAxis.Min;
            oMarker.Point2X = x;
            oMarker.Point2Y = m_oYAxis.Max;

            m_oSettings.CurrentPointMarker.ApplyToPen( oMarker.Pen, GetMarkerColorIndex() );
            oMarker.Layer = 60;
            plot1.Annotations.Add( oMarker );
            return oMarker;
        }

        private void UpdateOrigins() {
            // Styles the zero reference lines created in InitializePlotElements.
            m_oSettings.XAxisOrigin.ApplyToPen( m_oXOrigin.Line );
            m_oSettings.YAxisOrigin.ApplyToPen( m_oYOrigin.Line );
        }

        // -------------------------- Private Helper Methods --------------------------
        private PlotAnnotationLine MakeRadius( double dAngle ) {
            // Builds a line from the origin toward dAngle degrees, with its end clamped into the
            // axis box. An exactly zero sine sends the end to the far right; an exactly zero
            // cosine sends it to the top. Otherwise y is taken where the ray meets the X bound and
            // x where it meets the Y bound. Example: 45° with X −10 to 10 and Y −5 to 5 gives dY
            // 10 and dX 5, clamped to (5, 5).
            PlotAnnotationLine oRadius = new PlotAnnotationLine();
            dAngle = dAngle * Math.PI / 180;

            oRadius.Point1X = 0.0;
            oRadius.Point1Y = 0.0;
            oRadius.Point2X = 0.0;
            oRadius.Point2Y = 0.0;

            double dY;
            double dX;
            if ( Math.Sin( dAngle ) == 0 ) {
                dX = double.MaxValue;
                dY = 0;
            }
            else if ( Math.Cos( dAngle ) == 0 ) {
                dY = double.MaxValue;
                dX = 0;
            }
            else {
                if ( Math.Cos( dAngle ) >= 0 ) {
                    dY = m_oXAxis.Max * Math.Tan( dAngle );
                }
                else {
                    dY = m_oXAxis.Min * Math.Tan( dAngle );
                }

                if ( Math.Sin( dAngle ) >= 0 ) {
                    dX = m_oYAxis.Max / Math.Tan( dAngle );
                }
                else {
                    dX = m_oYAxis.Min / Math.Tan( dAngle );
                }
            }

            oRadius.Point2X = Math.Min( m_oXAxis.Max, Math.Max( m_oXAxis.Min, dX ) );
            oRadius.Point2Y = Math.Min( m_oYAxis.Max, Math.Max( m_oYAxis.Min, dY ) );

            return oRadius;
        }

        private void AdjustScale( double x, double y ) {
            // Each coordinate is handled on its own, so a point infinite in one direction still
            // widens the other axis.
            if ( !Double.IsInfinity( x ) ) {
                if ( x < m_dAxisXMin ) {
                    m_dAxisXMin = x;
                }
                if ( x > m_dAxisXMax ) {
                    m_dAxisXMax = x;
                }
            }
            if ( !Double.IsInfinity( y ) ) {
                if ( y < m_dAxisYMin ) {
                    m_dAxisYMin = y;
                }
                if ( y > m_dAxisYMax ) {
                    m_dAxisYMax = y;
                }
            }
        }

        /// <summary>
        /// Points are not plottable if they define an impdaence or time plot and have a 0 value (impedance is infinity and time is a negative measurement)
        /// </summary>
        /// <param name="oPoint">The point to be plotted, may be null</param>
        /// <param name="oResult">The result, may be null</param>
        /// <returns>True if the point is not plottable; false otherwise.</returns>
        private bool IgnorePoint( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            return GetValue( oPoint, oResult ) == 0.0 && m_eFunctionType != EFunctionType.Impedance;
        }

        // **********************   GRT Indifference **************************
        private ResultInfoTestPointValue GetPrimaryResult( int ixPoint ) {
            // A missing list, an index past its end or a null entry all give null, so the results
            // may be fewer than the test points.
            if ( m_cResults == null || ixPoint >= m_cResults.Count || m_cResults[ixPoint] == null ) {
                return null;
            }

            return (ResultInfoTestPointValue)( m_cResults[ixPoint].PrimaryResult );
        }

        private TestPoint GetTestPoint( int ixPoint ) {
            // Without an inner test there are no test points, and the Get helpers below read the
            // result instead. The index is not range-checked; callers loop from 0 to NumPoints −
            // 1.
            if ( m_oGRT == null ) {
                return null;
            }
            return m_oGRT.ResponseTest.MultipleTestPoints[ixPoint];
        }
        private int NumPoints {
            get {
                // The inner test's point count wins; otherwise the result count is used, and 0
                // when there are no results.
                if ( m_oGRT != null ) {
                    return m_oGRT.ResponseTest.MultipleTestPoints.Count;
                }
                return m_cResults == null ? 0 : m_cResults.Count;
            }
        }

        /// <summary>
        /// These helpers prefer the test point's own definition and fall back to the result's
        /// recorded values; with both null they throw.
        /// </summary>
        private double GetValue( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            return oPoint != null ? oPoint.Value.CurrentValue : oResult.Value;
        }

        private double GetExpected( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            return oPoint != null ? oPoint.Expected.Value.CurrentValue : oResult.Expected;
        }

        private double GetMin( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            // The bounds are computed from the expected value, so they are absolute; callers
            // subtract the expected value when they need offsets.
            return oPoint != null ? oPoint.Expected.Tolerance.Min( oPoint.Expected.Value.CurrentValue ) : oResult.Min;
        }

        private double GetMax( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            return oPoint != null ? oPoint.Expected.Tolerance.Max( oPoint.Expected.Value.CurrentValue ) : oResult.Max;
        }

        private EResultExpected GetExpectedOperation( TestPoint oPoint, ResultInfoTestPointValue oResult ) {
            return oPoint != null ? oPoint.Expected.Operation : oResult.ExpectedOperation;
        }

        private double CalculateX( double dPreset, double dActual ) {
            // Valid only when GRT's response test is differential; the cast throws for any other
            // test type.
            return ( (ResponseTestDifferential)GRT.ResponseTest ).CalculateX( dPreset, dActual );
        }

        private double CalculateY( double dPreset, double dActual ) {
            return ( (ResponseTestDifferential)GRT.ResponseTest ).CalculateY( dPreset, dActual );
        }

        private GenericResponseTest GRT {
            get {
                // The test from the run's conditions is preferred, and the outer test is used when
                // there is none.
                return m_oGRT == null ? m_oOuterGRT : m_oGRT;
            }
        }

        // --------------------------- Init ------------------------------
        private void InitializePlotElements() {
            /*
             * Axis
             */
            m_oXAxis = plot1.XAxes[0];
            // Only the first X and Y axes from the designer layout are used.
            m_oYAxis = plot1.YAxes[0];
            m_oXAxis.ScaleDisplay.TextWidthMinValue = 8.0;
            /*
             * Trace Channels
             */
            m_oPassChan = (PlotChannelTraceXY)plot1.Channels["Pass"];
            // Channels are looked up by the Name values given in the designer layout, so the
            // strings here must match them.
            m_oFailChan = (PlotChannelTraceXY)plot1.Channels["Fail"];
            m_oExpChan = (PlotChannelTraceXY)plot1.Channels["Expected"];
            m_oNoOpPassChan = (PlotChannelTraceXY)plot1.Channels["NoOpPass"];
            m_oNoOpFailChan = (PlotChannelTraceXY)plot1.Channels["NoOpFail"];
            m_oNoOpExpChan = (PlotChannelTraceXY)plot1.Channels["NoOpExpected"];
            m_oExpectedLineChan = (PlotChannelTraceXY)plot1.Channels["ExpectedLine"];
            m_oExtendedLineChan = (PlotChannelTraceXY)plot1.Channels["ExtendedLine"];
            m_oActualLineChan = (PlotChannelTraceXY)plot1.Channels["ActualLine"];

            /*
             * Cursors
             */
            m_oCrosshairCursor = (PlotDataCursorXY)plot1.DataCursors[0];
            // The crosshair cursor is moved by MoveCrosshairCursor, not by the plot's own cursor
            // dragging.
            m_oCrosshairCursor.Style = PlotDataCursorMultipleStyle.Simple;

            /*
             * Z-Layers - draw from top to bottom in z-layer
             * Pass, Fail                           90
             * Expected, Actual line                85
             * Expected line                        80
             * Extended line                        75
             */
            m_oPassChan.Layer = 90;
            // The no-op markers share the layers of their operating counterparts.
            m_oFailChan.Layer = 90;
            m_oNoOpPassChan.Layer = 90;
            m_oNoOpFailChan.Layer = 90;

            m_oExpChan.Layer = 85;
            m_oNoOpExpChan.Layer = 85;
            m_oActualLineChan.Layer = 85;

            m_oExpectedLineChan.Layer = 80;
            m_oExtendedLineChan.Layer = 75;

            // Without a session, the line thickness stays as set in the designer.
            SessionPlotPreferences oPreferences = (SessionPlotPreferences)TabPanelBase.SessionPreferences;
            if ( oPreferences != null ) {
                m_oExpectedLineChan.Trace.Thickness =
                    m_oExtendedLineChan.Trace.Thickness =
                    m_oActualLineChan.Trace.Thickness = oPreferences.PlotLineThickness;
            }



            // Limit lines at zero on each axis mark the origin; they are created disabled and
            // styled through UpdateOrigins.
            m_oXOrigin = new PlotLimitLineX();
            m_oYOrigin = new PlotLimitLineY();
            m_oXOrigin.ClippingStyle = m_oYOrigin.ClippingStyle = PlotClippingStyle.ExcludeAxes;
            m_oXOrigin.Layer = m_oYOrigin.Layer = 5; // 5 - draw under everything but axis so the cartesian plots lines show up object
            m_oXOrigin.Enabled = m_oYOrigin.Enabled = false;

            m_oXOrigin.XAxisName = "X";
            m_oYOrigin.YAxisName = "Y";

            m_oXOrigin.XReference = 0.0;
            m_oYOrigin.YReference = 0.0;
            if ( m_oSettings != null ) { // Session may not be created
                UpdateOrigins();
            }
            plot1.Limits.Add( m_oXOrigin );
            plot1.Limits.Add( m_oYOrigin );
        }
        private void InitAxis( PlotAxis oAxis, PlotAxisInfo oAxisInfo ) {
            // Reapplies title, tick and font styling from the session axis info on every
            // UpdatePlotStyles call, creating a new tick Font each time.
            oAxis.Layer = 1;

            // Style the axis title
            oAxis.Title.Visible = true;
            oAxisInfo.AxisTitleInfo.ApplyToTitle( oAxis.Title );

            oAxis.Title.TextLayout.AlignmentHorizontal.Margin = 0.0;
            oAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
            oAxis.Title.TextLayout.AlignmentVertical.Style = StringAlignment.Center;
            oAxis.Title.TextLayout.AlignmentVertical.Margin = 0.0;
            oAxis.Title.MarginOuter = 0.2;
            oAxis.Title.MarginSpacing = -0.5;
            oAxis.DockOrder = 0;
            // X axes dock at the bottom and Y axes on the left.
            oAxis.DockSide = oAxis is PlotXAxis ? AlignmentQuadSide.Bottom : AlignmentQuadSide.Left;
            oAxis.DockMargin = 0;

            // Style the axis in general
            oAxis.Tracking.Enabled = false;
            oAxis.GridLines.Minor.Visible = false;
            oAxis.ScaleDisplay.TextFormatting.Precision = 1;
            oAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.DecimalRound;
            oAxis.ScaleDisplay.TickMajor.Font = new Font( "Tahoma", oAxisInfo.MajorTickInfo.FontSize );
            oAxisInfo.MajorTickInfo.ApplyToTick( oAxis.ScaleDisplay.TickMajor );

            // The minor count feeds the automatic generator, which only linear axes use;
            // SetAxisScaleType switches log axes to the list generator.
            oAxis.ScaleDisplay.GeneratorAuto.MinorCount = oAxisInfo.MinorTickInfo.TickCount;
            oAxisInfo.MinorTickInfo.ApplyToTick( oAxis.ScaleDisplay.TickMinor );
            oAxis.ScaleDisplay.TickMid.TextVisible = false;

            oAxis.ScaleDisplay.GeneratorAuto.MinTextSpacing = 0.5;
            oAxis.Enabled = true;
            oAxis.ControlKeyToggleEnabled = true;
            // Plot-level editing and context menus are turned off, so range changes come from this
            // class's popup menu, mouse handlers or callers.
            oAxis.UserCanEdit = false;
            oAxis.ContextMenuEnabled = false;
        }

        private void SetAxisScaleType( PlotAxis oAxis, bool bIsLog ) {
            // Check existing scale type
            ScaleType eNewScale = bIsLog ? ScaleType.Logarithmic : ScaleType.Linear;
            ScaleGeneratorStyle eGeneratorStyle = eNewScale == ScaleType.Linear ? ScaleGeneratorStyle.Auto : ScaleGeneratorStyle.List;
            oAxis.ScaleType = eNewScale;
            oAxis.ScaleDisplay.GeneratorStyle = eGeneratorStyle;
        }

        private static void SetLogAxisTicks( PlotAxis oAxis ) {
            // Clearing first means that switching an axis back to linear also drops its old log
            // ticks.
            oAxis.ScaleDisplay.TickList.Clear();
            if ( oAxis.ScaleType != ScaleType.Logarithmic ) {
                return;
            }

            // Number of decades spanned; it is zero when Min equals Max, and no ticks are made
            // then.
            double dScale = Math.Log10( oAxis.Max / oAxis.Min );
            if ( dScale == 0.0 ) {
                return;
            }

            // Exponent range covering the axis. Example: 0.5 to 200 gives −1 to 3 and about 2.6
            // decades, so 10 / 2.6 ≈ 3.85 ticks per decade, rounded up to 4 below.
            int ixExponentMin = (int)Math.Floor( Math.Log10( oAxis.Min ) );
            int ixExponentMax = (int)Math.Ceiling( Math.Log10( oAxis.Max ) );

            double dTick = Math.Pow( 10.0, ixExponentMin );
            double dTicksPerDecade = MIN_TICKS / dScale;
            // Ten or more decades: a major tick every n decades, with n = floor(decades / 10), so
            // 25 decades give 2. The minor tick is 10^(n/2) times the major for even n and 5 ×
            // 10^(n/2) for odd n, using integer division.
            if ( dTicksPerDecade <= 1 ) {
                // More than 1 decade per tick
                int ixDecadesPerTick = (int)Math.Floor( 1.0 / dTicksPerDecade );
                double dPowerScale = Math.Pow( 10.0, ixDecadesPerTick );

                for ( int ixTick = ixExponentMin; ixTick < ixExponentMax; ixTick += ixDecadesPerTick ) {
                    AddTick( oAxis, dTick );

                    if ( ixDecadesPerTick % 2 == 0 ) {
                        AddMinor( oAxis, dTick * Math.Pow( 10.0, ixDecadesPerTick / 2 ) );
                    }
                    else {
                        AddMinor( oAxis, dTick * 5.0 * Math.Pow( 10.0, ixDecadesPerTick / 2 ) );
                    }
                    dTick *= dPowerScale;
                }
            }
            else if ( dTicksPerDecade <= 9 ) {
                // More than 1 tick per decade
                // Round up the ticks to a known value
                int ixTicksPerDecade = 0;
                for ( ; ixTicksPerDecade < TICKS_PER_DECADE.Length; ixTicksPerDecade++ ) {
                    if ( TICKS_PER_DECADE[ixTicksPerDecade] >= dTicksPerDecade ) {
                        break;
                    }
                }
                // Below 1 tick per decade is handled above and the table ends at 9, so the search
                // always stops inside TICKS_PER_DECADE.
                int ixTicks = TICKS_PER_DECADE[ixTicksPerDecade];

                // Flags the mantissas chosen as majors; every other digit from 0 to 9 becomes a
                // minor tick, and AddMinor drops the 0 multiple because it lies below Min on a log
                // axis.
                bool[] pDrawTicks = new bool[10];
                for ( int ix = 0; ix < ixTicks; ix++ ) {
                    pDrawTicks[TICK_PRIORITY[ix]] = true;
                }

                for ( int ixTick = ixExponentMin; ixTick < ixExponentMax; ixTick++ ) {
                    for ( int ix = 0; ix < ixTicks; ix++ ) {
                        AddTick( oAxis, dTick * TICK_PRIORITY[ix] );
                    }
                    for ( int ix = 0; ix < 10; ix++ ) {
                        if ( !pDrawTicks[ix] ) {
                            AddMinor( oAxis, dTick * ix );
                        }
                    }
                    dTick *= 10.0;
                }
            }
            else {
                // Amost linear
                double dSpan = oAxis.Max - oAxis.Min;
                // Under about 1.1 decades, ticks are spaced linearly. The step starts at the power
                // of ten below the span and tries multipliers 1, 2 and 5, then the next lower
                // power, until there are at least MIN_TICKS steps. Example: 10 to 50 gives span
                // 40, power 10, then 4, 8 and 20 steps, so the step is 10 / 5 = 2.
                double dMinorPower = Math.Pow( 10.0, Math.Floor( Math.Log10( dSpan ) ) );
                int ixMultiplier = 1;
                while ( ( ixMultiplier * dSpan / dMinorPower ) < MIN_TICKS ) {
                    switch ( ixMultiplier ) {
                        case 1:
                            ixMultiplier = 2;
                            break;
                        case 2:
                            ixMultiplier = 5;
                            break;
                        case 5:
                            ixMultiplier = 1;
                            dMinorPower = dMinorPower / 10.0;
                            break;
                    }
                }

                dMinorPower = dMinorPower / ixMultiplier;
                // The first tick is the smallest multiple of the step at or above Min.
                dTick = dMinorPower * Math.Ceiling( oAxis.Min / dMinorPower );

                // aready implicitly sorted
                while ( dTick <= oAxis.Max ) {
                    AddTick( oAxis, dTick );
                    // With a multiplier of 5 the steps are already fine, so no half-step minor
                    // ticks are added.
                    if ( ixMultiplier != 5 ) {
                        AddMinor( oAxis, dTick + dMinorPower / 2.0 );
                    }
                    dTick += dMinorPower;
                }
            }
        }

        private static void AddTick( PlotAxis oAxis, double dValue ) {
            // Values outside the axis range are dropped; the label is the value's default string
            // form.
            if ( dValue >= oAxis.Min && dValue <= oAxis.Max ) {
                oAxis.ScaleDisplay.AddTickMajor( dValue, dValue.ToString(), true );
            }
        }

        private static void AddMinor( PlotAxis oAxis, double dValue ) {
            // Values outside the axis range are dropped.
            if ( dValue >= oAxis.Min && dValue <= oAxis.Max ) {
                oAxis.ScaleDisplay.AddTickMinor( dValue, true );
            }
        }

        // --------------------- Polar Grid --------------------------
        private void MakePolarGrid() {
            // Min angle is the first angle encountered on the quadrant-relative axes
            // going counter clock wise. Max angle is the last on the axes going cc.
            // Max angle may be greater than 360.
            double dMinAngle = 0.0;
            // The defaults give full-circle spokes every 10°; they are replaced only when the
            // origin lies outside the visible box.
            double dMaxAngle = 360;
            double dAngleDelta = 10.0;

            // Determine the maximum polar radius that does not include infinity
            double dMinRadius = 0.0;
            // Despite its name, dMinRadius becomes the largest corner distance from the origin,
            // the outermost ring drawn. Example: X −3 to 4 and Y −1 to 3 give max(…, 16 + 9) = 25,
            // so 5.
            dMinRadius = Math.Max( dMinRadius, m_oXAxis.Min * m_oXAxis.Min + m_oYAxis.Min * m_oYAxis.Min );
            dMinRadius = Math.Max( dMinRadius, m_oXAxis.Min * m_oXAxis.Min + m_oYAxis.Max * m_oYAxis.Max );
            dMinRadius = Math.Max( dMinRadius, m_oXAxis.Max * m_oXAxis.Max + m_oYAxis.Min * m_oYAxis.Min );
            dMinRadius = Math.Max( dMinRadius, m_oXAxis.Max * m_oXAxis.Max + m_oYAxis.Max * m_oYAxis.Max );
            dMinRadius = Math.Sqrt( dMinRadius );

            // dMaxRadius becomes the nearest distance from the origin to the box along any axis
            // that lies entirely on one side of zero. It stays infinite when both axes straddle
            // zero, meaning the origin is inside the box.
            double dMaxRadius = Double.PositiveInfinity;
            // Min and max must be on the same axis; otherwise, we are
            // contained in a single complete quad and we set the
            // minimum radius to 0.
            if ( ( m_oXAxis.Min < 0.0 && m_oXAxis.Max < 0.0 ) || ( m_oXAxis.Min > 0.0 && m_oXAxis.Max > 0.0 ) ) {
                // returns in the range X axis
                dMaxRadius = Math.Min( dMaxRadius, Math.Abs( m_oXAxis.Min ) );
                dMaxRadius = Math.Min( dMaxRadius, Math.Abs( m_oXAxis.Max ) );
            }
            if ( ( m_oYAxis.Min < 0.0 && m_oYAxis.Max < 0.0 ) || ( m_oYAxis.Min > 0.0 && m_oYAxis.Max > 0.0 ) ) {
                // returns in the range Y axis
                dMaxRadius = Math.Min( dMaxRadius, Math.Abs( m_oYAxis.Min ) );
                dMaxRadius = Math.Min( dMaxRadius, Math.Abs( m_oYAxis.Max ) );
            }

            if ( Double.IsPositiveInfinity( dMaxRadius ) ) {
                // Can't make a line graph if we don't know where the radii should be
                dMaxRadius = 0.0;
            }
            else {
                // Spokes are limited to the visible wedge, spaced for about 25 spokes; the start
                // is truncated toward zero to a multiple of the step.
                CalculateMinMaxAngles( ref dMinAngle, ref dMaxAngle );
                dAngleDelta = CalculateDelta( dMinAngle, dMaxAngle, 25 );
                dMinAngle = dAngleDelta * (int)( dMinAngle / dAngleDelta );
            }

            int ixCount = 0;
            // Make the radji (plural are always fun)
            double dRadiusDelta = CalculateDelta( dMaxRadius, dMinRadius, 25 );
            dMaxRadius = dRadiusDelta * (int)( dMaxRadius / dRadiusDelta );
            if ( dMaxRadius == 0.0 ) {
                dMaxRadius = dRadiusDelta;
            }

            for ( double dRadius = dMaxRadius; dRadius <= dMinRadius; dRadius += dRadiusDelta ) {
                // Minor ( radius ) grid line
                PlotAnnotationArc oSegment = new PlotAnnotationArc();
                oSegment.X = 0;
                oSegment.Y = 0;
                // Each ring is a full 360° arc of diameter 2r on layer 0, below everything else.
                oSegment.Width = 2 * dRadius;
                oSegment.Height = 2 * dRadius;
                oSegment.StartAngle = 0;
                oSegment.SweepAngle = 360;
                m_oSettings.PolarGrid.ApplyToPen( oSegment.Pen );
                oSegment.Layer = 0;
                oSegment.Name = "PolarCircle_" + ixCount++;
                plot1.Annotations.Add( oSegment );
                m_cPolarGrid.Add( oSegment );
            }

            ixCount = 0;
            // Spokes run from the start angle up to, but not including, the end angle; with the
            // origin inside the box that is 0° to 350°, 36 spokes.
            for ( double dAngle = dMinAngle; dAngle < dMaxAngle; dAngle += dAngleDelta ) {
                PlotAnnotationLine oRadius = MakeRadius( dAngle );
                m_oSettings.PolarGrid.ApplyToPen( oRadius.Pen );
                oRadius.Name = "PolarRadius_" + ixCount++;
                plot1.Annotations.Add( oRadius );
                m_cPolarGrid.Add( oRadius );
            }
        }

        private double CalculateDelta( double dMin, double dMax, int iLimit ) {
            // Steps through 0.01, 0.05, 0.1, 0.5, 1, 5 and so on, alternately multiplying by 5 and
            // 2, until the step reaches (dMax − dMin) / iLimit. Example: 110 / 25 = 4.4 gives 5.
            // If dMax ≤ dMin, the result is 0.01.
            double dDelta = 0.01;
            bool bOdd = false;
            while ( dDelta < ( dMax - dMin ) / iLimit ) {
                dDelta *= bOdd ? 2 : 5;
                bOdd = !bOdd;
            }
            return dDelta;
        }

        private void CalculateMinMaxAngles( ref double dMinAngle, ref double dMaxAngle ) {
            // Finds the corner angles, in degrees, that bound the box as seen from the origin.
            // Example: X 1 to 4 and Y 1 to 3 give atan2(1, 4) ≈ 14.0° to atan2(3, 1) ≈ 71.6°. If
            // neither axis lies wholly on one side of zero, the angles passed in are converted
            // unchanged.
            double dMinX = m_oXAxis.Min;
            double dMaxX = m_oXAxis.Max;
            double dMinY = m_oYAxis.Min;
            double dMaxY = m_oYAxis.Max;

            // First quad
            if ( dMinX > 0 && dMaxX > 0 ) {
                if ( dMinY > 0 && dMaxY > 0 ) {
                    // Only first quad
                    dMinAngle = Math.Atan2( dMinY, dMaxX );
                    dMaxAngle = Math.Atan2( dMaxY, dMinX );
                }
                else if ( dMinY < 0 && dMaxY < 0 ) {
                    // First/Forth quad
                    dMinAngle = Math.Atan2( dMinY, dMinX );
                    dMaxAngle = Math.Atan2( dMaxY, dMaxX );
                }
                else {
                    // First/Fourth quad spanning x-axis
                    dMinAngle = Math.Atan2( dMinY, dMinX );
                    dMaxAngle = Math.Atan2( dMaxY, dMinX );
                }
            }
            // Second quad
            else if ( dMinX < 0 && dMaxX < 0 ) {
                if ( dMinY > 0 && dMaxY > 0 ) {
                    // Second/Third quad
                    dMinAngle = Math.Atan2( dMaxY, dMaxX );
                    dMaxAngle = Math.Atan2( dMinY, dMinX );
                }
                else if ( dMinY < 0 && dMaxY < 0 ) {
                    // Third quad
                    dMinAngle = Math.Atan2( dMaxY, dMinX );
                    dMaxAngle = Math.Atan2( dMinY, dMaxX );
                }
                else {
                    // Second/Third quad spanning x-axis
                    dMinAngle = Math.Atan2( dMaxY, dMaxX );
                    dMaxAngle = Math.Atan2( dMinY, dMaxX );
                }
            }
            // Spanning Y-axis
            else if ( dMinY > 0 && dMaxY > 0 ) {
                // first and second quad
                dMinAngle = Math.Atan2( dMinY, dMaxX );
                dMaxAngle = Math.Atan2( dMinY, dMinX );
            }
            else if ( dMinY < 0 && dMaxY < 0 ) {
                // forth and third quad
                dMinAngle = Math.Atan2( dMaxY, dMinX );
                dMaxAngle = Math.Atan2( dMaxY, dMaxX );
            }

            dMinAngle = dMinAngle * 180.0 / Math.PI;
            dMaxAngle = dMaxAngle * 180.0 / Math.PI;

            // A wedge crossing 180° comes out reversed, such as 170° to −170°; moving the start to
            // −190° keeps the range increasing for the spoke loop.
            if ( dMinAngle > dMaxAngle ) {
                dMinAngle = dMinAngle - 360.0;
            }
        }

        private void ClearPolarGrid() {
            // Removes only the tracked grid annotations from the plot.
            foreach ( PlotAnnotationBase oGridLine in m_cPolarGrid ) {
                plot1.Annotations.Remove( oGridLine );
            }
            m_cPolarGrid.Clear();
        }

        // -------------------------- UI Logic - Axis Menu -------------------------
        private void BuildAxisPopupMenu() {
            // Item positions are fixed: 0 log, 1 log-log, 2 auto, 3 auto-all, 4 manual, 5 aspect
            // 1:1. PopupAxisMenu addresses items by these indices, and axisMenuItem_click reads
            // each item's EAxisMenu tag.
            ParentBarItem oMenu = new ParentBarItem();
            EventHandler oHandler = new EventHandler( axisMenuItem_click );

            // Key off button order
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_LogX, oHandler, EAxisMenu.Log ) );
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_LogLog, oHandler, EAxisMenu.LogLog ) );
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_AutoScaleX, oHandler, EAxisMenu.Auto ) );
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_AutoScaleAll, oHandler, EAxisMenu.AutoAll ) );
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_ManualX, oHandler, EAxisMenu.Manual ) );
            oMenu.Items.Add( MenuHelper.CreateItem( SR.AxisMenuItem_Aspect11, oHandler, EAxisMenu.Aspect11 ) );

            oMenu.SeparatorIndices.AddRange( new int[] { 2, 5 } );
            m_oAxisPopupMenu = new PopupMenu();
            m_oAxisPopupMenu.ParentBarItem = oMenu;
        }

        private void PopupAxisMenu( bool bIsXAxis, MouseEventArgs e ) {
            // The tag records which axis opened the menu for axisMenuItem_click; the per-axis
            // items are relabelled to match.
            m_oAxisPopupMenu.ParentBarItem.Tag = bIsXAxis;
            if ( bIsXAxis ) {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Text = SR.AxisMenuItem_LogX;
                m_oAxisPopupMenu.ParentBarItem.Items[2].Text = SR.AxisMenuItem_AutoScaleX;
                m_oAxisPopupMenu.ParentBarItem.Items[4].Text = SR.AxisMenuItem_ManualX;
            }
            else {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Text = SR.AxisMenuItem_LogY;
                m_oAxisPopupMenu.ParentBarItem.Items[2].Text = SR.AxisMenuItem_AutoScaleY;
                m_oAxisPopupMenu.ParentBarItem.Items[4].Text = SR.AxisMenuItem_ManualY;
            }

            LocalPlotAxisInfo oInfo = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;

            // The log items are hidden when the axis info disables log scaling.
            bool bHasLogAxis = oInfo.EnableLogAxis;
            m_oAxisPopupMenu.ParentBarItem.Items[0].Visible = bHasLogAxis;
            m_oAxisPopupMenu.ParentBarItem.Items[1].Visible = bHasLogAxis;
            if ( bHasLogAxis ) {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Checked = oInfo.IsLogScale;
                m_oAxisPopupMenu.ParentBarItem.Items[1].Checked = m_oLocalSettings.XAxisInfo.IsLogScale && m_oLocalSettings.YAxisInfo.IsLogScale;
            }

            m_oAxisPopupMenu.ParentBarItem.Items[2].Checked = oInfo.IsAutoRange;
            m_oAxisPopupMenu.ParentBarItem.Items[3].Checked = m_oLocalSettings.XAxisInfo.IsAutoRange && m_oLocalSettings.YAxisInfo.IsAutoRange;
            // Manual is shown checked whenever auto-range is off.
            m_oAxisPopupMenu.ParentBarItem.Items[4].Checked = !oInfo.IsAutoRange;
            m_oAxisPopupMenu.ParentBarItem.Items[5].Visible = m_oLocalSettings.EnableFixedAspectRatio;
            m_oAxisPopupMenu.ParentBarItem.Items[5].Checked = m_oLocalSettings.FixAspectRatio;

            // The click point is converted from plot coordinates to top-level client coordinates
            // and kept, so the Manual dialog opens at the same spot.
            m_oAxisMenuLocation = TopLevelControl.PointToClient( plot1.PointToScreen( new Point( e.X, e.Y ) ) );
            m_oAxisPopupMenu.Show( TopLevelControl, m_oAxisMenuLocation );
        }


        // -------------------------- UI Logic - Cursor -------------------------
        private void MoveCrosshairCursor( MouseEventArgs e ) {
            if ( m_oCrosshairCursor.Line.Visible ) {
                // The mouse values are rounded to two decimals and turned into fractions of each
                // axis. A pointer moves only while the fraction is strictly between 0 and 1, so
                // dragging past an edge leaves it at its last position inside.
                double dX = m_oXAxis.ValueToPercent( Math.Round( m_oXAxis.GetMouseValue( e ), 2 ) );
                double dY = m_oYAxis.ValueToPercent( Math.Round( m_oYAxis.GetMouseValue( e ), 2 ) );
                if ( dX > 0.0 && dX < 1.0 ) {
                    m_oCrosshairCursor.Pointer1.Position = dX;
                }
                if ( dY > 0.0 && dY < 1.0 ) {
                    m_oCrosshairCursor.Pointer2.Position = dY;
                }
            }
        }

        private void ShowTooltip( MouseEventArgs e ) {

            // The first tooltip target under the mouse wins. Its coordinates are shown to three
            // decimals for 3 seconds, 35 pixels up and left of the mouse; hiding first restarts
            // the tooltip when it is already open.
            foreach ( PlotAnnotationText oAnnotation in m_cTooltipAnnotations ) {
                if ( oAnnotation.HitTest( e ) ) {
                    String sToolTip;
                    m_oXAxis.ValueToPixels( oAnnotation.X );
                    m_oYAxis.ValueToPixels( oAnnotation.Y );

                    sToolTip = " X: " + oAnnotation.X.ToString("0.###  ") + "\n" + " Y: " + oAnnotation.Y.ToString("0.###  ");
                    toolTip1.Hide(this);
                    toolTip1.Show(sToolTip, this, e.X-35, e.Y-35, 3000);
                    break;
                }
            }
        }


        // -------------------------- Member Variables ----------------
        #region Private Member Variables
        private int m_ixHighlightedSegment;
        /// <summary>
        /// Backing field for the static CharacteristicLibrary property, shared by all instances.
        /// </summary>
        private static CharacteristicLibrary s_oCharacteristicLibrary;
        private ITestPointsPlotListener m_oListener;

        /// <summary>
        /// Per-test axis state, replaced by BuildNewPlot and written by the axis handlers.
        /// </summary>
        private LocalPlotSettings m_oLocalSettings;
        /// <summary>
        /// Session plot styling; the properties dialog can replace it with an edited copy.
        /// </summary>
        private PlotProperties m_oSettings;
        /// <summary>
        /// Test from the run's conditions; null when there is no run or no conditions.
        /// </summary>
        private GenericResponseTest m_oGRT;
        /// <summary>
        /// Test passed to BuildNewPlot; it supplies the settings, function type and multiplier.
        /// </summary>
        private GenericResponseTest m_oOuterGRT;
        /// <summary>
        /// Per-point results, indexed like the test points; null when there is no run.
        /// </summary>
        private List<TestPointResult> m_cResults;

        private EFunctionType m_eFunctionType;
        /// <summary>
        /// Raised around the code's own scale changes so that axis_PropertyChanged ignores them.
        /// </summary>
        private bool m_bIgnoreScaleChange;

        // Axis limits
        private double m_dTapValue;
        /// <summary>
        /// Data range collected by the draw methods and padded by AdjustMinMax; UpdateAxes uses it
        /// only for axes in auto-range.
        /// </summary>
        private double m_dAxisXMin;
        private double m_dAxisXMax;
        private double m_dAxisYMin;
        private double m_dAxisYMax;

        // Axis Popup menu
        private Point m_oAxisMenuLocation;

        private PlotXAxis m_oXAxis;
        private PlotYAxis m_oYAxis;
        private PlotDataCursorXY m_oCrosshairCursor;

        private PlotChannelTraceXY m_oPassChan;
        private PlotChannelTraceXY m_oFailChan;
        private PlotChannelTraceXY m_oExpChan;

        private PlotChannelTraceXY m_oNoOpPassChan;
        private PlotChannelTraceXY m_oNoOpFailChan;
        private PlotChannelTraceXY m_oNoOpExpChan;

        private PlotChannelTraceXY m_oExpectedLineChan;
        private PlotChannelTraceXY m_oExtendedLineChan;
        private PlotChannelTraceXY m_oActualLineChan;
        private PlotLimitLineX m_oXOrigin;
        private PlotLimitLineY m_oYOrigin;

        private CharacteristicElementBase m_oCharacteristic;
        private FaultSpecBase m_oFault;

        /// <summary>
        /// Rings and spokes of the polar grid, tracked so UpdatePolarGrid can remove them alone.
        /// </summary>
        private List<PlotAnnotationOutlineBase> m_cPolarGrid = new List<PlotAnnotationOutlineBase>();
        /// <summary>
        /// Invisible hit targets at each plotted point, searched by ShowTooltip.
        /// </summary>
        private List<PlotAnnotationText> m_cTooltipAnnotations = new List<PlotAnnotationText>();

        /// <summary>
        /// Current-point annotation, kept so UpdateMarker can remove it before drawing a new one.
        /// </summary>
        private PlotAnnotationBase m_oCurrentPointMarker;
        /// <summary>
        /// −1 until MarkerChanged sets an index; UpdateMarker draws nothing for it.
        /// </summary>
        private int m_ixCurrentPoint = -1;

        /// Dialog for setting plot properties.
        private PlotPropertiesDlg m_oPlotPropertiesDialog;

        /// <summary>
        /// Built on first right click on an axis and reused for both axes.
        /// </summary>
        private PopupMenu m_oAxisPopupMenu;
        #endregion
    }
}
