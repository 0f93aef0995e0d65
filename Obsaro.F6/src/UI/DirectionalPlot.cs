/*
 * Draws a phasor diagram for a directional element on a fixed -50..50 Cartesian frame: the
 * expected MTA line with its lead and lag limits, the polarizing voltage, the phase or fault
 * voltages, optionally the operating current, and in test use the measured MTA, lead and lag
 * lines. Inputs come either from a relay function (device usage) or from a directional test, its
 * run results and a selected point index, which ResyncTestPointsPlot or the setters store before
 * UpdateAll rebuilds everything. UpdatePlot fetches a vector set, rotates its angles in place by
 * the reference angle option, then adds line and text annotations scaled to fit. A right-click
 * menu toggles delta voltages, edits plot properties, copies, exports or opens an overlay dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.Plotting.Preferences;
using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Classes;
using Iocomp.Types;
using System.Linq;


namespace Obsaro.F6.UI
{
    public class DirectionalPlot : F6LeafControlBase, IPlotPropertiesListener
    {
        #region Vars

        /// <summary>
        /// Degrees-to-radians factor; every angle in the vector model is held in degrees and
        /// multiplied by this before Math.Cos or Math.Sin.
        /// </summary>
        private const double RAD = Math.PI / 180.0;
        
        
        /// <summary>
        /// Radians-to-degrees factor, applied to the Math.Atan2 results in CalculateMinMaxAngles.
        /// </summary>
        private const double DEG = 180.0 / Math.PI;
        /// <summary>
        /// Fraction of a drawn vector's length by which its label is pushed beyond the tip along
        /// the vector's angle; for the 40-unit MTA leg this gives 4.8 units.
        /// </summary>
        private const double LABEOFFSET = 0.12;

        /// <summary>
        /// Plot settings taken from the outer test in ResyncTestPointsPlot.
        /// </summary>
        private LocalPlotSettings m_oLocalSettings;
        /// <summary>
        /// Style set read by every drawing method; it comes from session preferences or the
        /// properties dialog and must be set before UpdateAll runs.
        /// </summary>
        private PlotProperties m_oPlotProperties;
        /// <summary>
        /// Vector set fetched anew by each UpdatePlot; the angle update methods rotate its angles
        /// in place, and the draw methods then read the rotated values. Null means nothing is
        /// drawn.
        /// </summary>
        private TestQuantities m_oVectorValues;
        /// <summary>
        /// Per-point results of the run for the current fault type; null with no run, in which case
        /// the history lead and lag lookups fall back to 90 degrees.
        /// </summary>
        private List<TestPointResult> m_cResults;
        /// <summary>
        /// Fault type that selects which test points, results and display values are used.
        /// </summary>
        private EFaultType m_eElementFaultType;
        private EPlotUsage m_ePlotUsage = EPlotUsage.TestPoints;

        /// <summary>
        /// Axis bounds reset to plus or minus 50 by SetAxisScale on every UpdatePlot and pushed to
        /// the axes by UpdateAxes.
        /// </summary>
        private double m_dAxisXMin, m_dAxisXMax;
        private double m_dAxisYMin, m_dAxisYMax;

        private PlotXAxis m_oXAxis;
        private PlotYAxis m_oYAxis;
        private PlotDataCursorXY m_oCrosshairCursor;

        /// <summary>
        /// Arcs and radius lines of the polar grid that MakePolarGrid adds to the plot's
        /// annotations.
        /// </summary>
        private List<PlotAnnotationOutlineBase> m_cPolarGrid = new List<PlotAnnotationOutlineBase>();
        /// <summary>
        /// The collections mirror what is added to plot1.Annotations; Clear empties them together
        /// with the plot.
        /// </summary>
        private PlotAnnotationBaseCollection m_cArrows = new PlotAnnotationBaseCollection();
        private PlotAnnotationBaseCollection m_cVectors = new PlotAnnotationBaseCollection();
        private PlotAnnotationBaseCollection m_cCurrentVector = new PlotAnnotationBaseCollection();
        private List<PlotAnnotationText> m_cLabels = new List<PlotAnnotationText>();

        /// <summary>
        /// Trace channels looked up by name in InitializePlotElements; each holds a two-point line
        /// from the origin for the measured MTA, lead and lag.
        /// </summary>
        private PlotChannelTraceXY m_oActualMTAChan;
        private PlotChannelTraceXY m_oActualLeadChan;
        private PlotChannelTraceXY m_oActualLagChan;

        /// <summary>
        /// Limit lines moved to zero in InitializePlotElements so they draw the axes through the
        /// origin.
        /// </summary>
        private PlotLimitLineX m_oXOrigin;
        private PlotLimitLineY m_oYOrigin;

        /// <summary>
        /// Outer test is the one being shown; the inner test is the one recorded in the run's
        /// conditions and replaces it for reference angle values when IsHistory is true.
        /// </summary>
        private F6tDirectionalTest m_oOuterTest;
        private F6tDirectionalTest m_oInnerTest;
        private Relay m_oRelay;
        /// <summary>
        /// Selected test point index passed to all point and result lookups; -1 until a caller sets
        /// it.
        /// </summary>
        private int m_ixCurrentPoint = -1;
        private PopupMenu m_oDataViewPopupMenu;
        private PlotOverlayDialog m_oPlotOverlay;
        private TestRun m_oRun;
        private List<Source> m_oSources;
        /// <summary>
        /// Toggled from the context menu; when true the phase voltages are drawn as the
        /// phase-to-phase triangle by DrawDeltaVoltageVectors.
        /// </summary>
        private bool m_bDelatVoltages;

        private IContainer components;
        private Plot plot1;
        #endregion

        #region Properties

        /// <summary>
        /// Relay function used in device usage and for quantity labels; ResyncTestPointsPlot
        /// replaces it with the outer test's function.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelayFunctionDirectional Function { get { return m_oFunction; } set { m_oFunction = value; } }
        private RelayFunctionDirectional m_oFunction;
        /// <summary>
        /// First label of the plot; hidden at construction and hidden again while GetPlotImage
        /// captures the report image.
        /// </summary>
        public PlotLabelBase PlotLabel { get { return plot1.Labels[0]; } }

        /// <summary>
        /// Indicates where the plot is located.
        /// This does not indicate any current state, as this is a stateless control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EPlotUsage PlotUsage { get { return m_ePlotUsage; } set { m_ePlotUsage = value; } }

        /// <summary>
        /// Indicates the current Local PlotSettings for the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalPlotSettings LocalPlotSettings { get { return m_oLocalSettings; } set { m_oLocalSettings = value; } }

        /// <summary>
        /// The current device's reference frequency, based on settings.
        /// </summary>
        public double ReferenceFrequency { get; set; }

        /// <summary>
        /// Setter used to set the current test point, typically for final states of the plot.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SetSelectedPointIndex { set { m_ixCurrentPoint = value; } }

        /// <summary>
        /// Setter used to set the current fault type when this plot is used in the results.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EFaultType ElementFaultType { set { m_eElementFaultType = value; } }

        /// <summary>
        /// Indicates where the expand plot should be shown. Used to toggle the ability to generate the code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsExpandPlot { set { m_bIsExpandPlot = value; } }

        #endregion

        #region Constructors
        /// <summary>
        /// Default Contstructor.
        /// </summary>
        public DirectionalPlot()
        {
            // InitializeComponent must run first because InitializePlotElements looks up the axes,
            // channels and limits it creates by name, and HookEvents needs the axis fields set
            // there.
            InitializeComponent();

            //Determine the current settings.
            if (SessionPreferences != null) m_oPlotProperties = ((SessionF6Preferences)SessionPreferences).TestPointPlotSettings;

            // m_oPlotProperties can still be null here when no session preferences exist;
            // InitializePlotElements then skips UpdateOrigins.
            InitializePlotElements();
            PlotLabel.Visible = false; //okay to default to not visible
            plot1.BackColor = Color.Transparent;
            // Hooks run after InitializePlotElements since the axis handlers attach to m_oXAxis
            // and m_oYAxis.
            HookEvents();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reloads all state from a test and optional run, then redraws. oTest is cast to
        /// F6tDirectionalTest, so any other test type throws an InvalidCastException.
        /// </summary>
        public void ResyncTestPointsPlot(TestBase oTest, TestRun oRun, EFaultType eElementFaultType, int iSelectedPointIndex)
        {
            this.m_oTest = oTest; //resync this on result load.
            // Results and inner test are reset so that a null run leaves no values from a previous
            // run behind.
            this.m_cResults = null;  //fresh start
            this.m_oInnerTest = null;
            m_oRun = oRun;
            // Plot properties are reread from session preferences on each resync, replacing any
            // set through ApplyPlotPropertyChanges.
            m_oPlotProperties = ((SessionF6Preferences)SessionPreferences).TestPointPlotSettings;
            m_eElementFaultType = eElementFaultType;
            m_ixCurrentPoint = iSelectedPointIndex;
            
            m_oOuterTest = (F6tDirectionalTest)oTest;
            m_oFunction = m_oOuterTest.Function;

            // With no run, m_cResults and m_oInnerTest stay null; the history paths of the lead,
            // lag and reference angle lookups rely on these.
            if (oRun != null)
            {
                m_cResults = oRun.GetF6tTestPointResults(m_eElementFaultType);
                if (oRun.TestConditions != null)
                    m_oInnerTest = (F6tDirectionalTest)oRun.TestConditions.Test;
            }

            m_oLocalSettings = m_oOuterTest.LocalPlotSettings;

            // Redraw as a finished plot; bIsTestRunning is false here.
            UpdateAll(false);


        }

        /// <summary>
        /// Updates the entire plot according to the overall properties
        /// </summary>
        public void UpdateAll(bool bIsTestRunning = false)
        {
            // A hidden control keeps its previous drawing until UpdateAll is called again while
            // visible.
            if (!Visible)
                return;
            // Order matters: styles first; UpdatePlot then clears the annotations, sets the axis
            // bounds and redraws; UpdateAxes applies those bounds; the polar grid reads the axis
            // range, so it comes last.
            UpdatePlotStyles();
            UpdatePlot(bIsTestRunning); //updates the plot based on the settings.
            UpdateOrigins();
            UpdateAxes();
            UpdatePolarGrid();
        }

        /// <summary>
        /// Captures the plot for a report with the side label hidden, then restores whatever
        /// visibility the label had before.
        /// </summary>
        public Image GetPlotImage()
        {
            var visible = PlotLabel.Visible;
            PlotLabel.Visible = false;
            Image oImage = ImageHelper.GetPlotImageForReport(plot1, 3);
            PlotLabel.Visible = visible;
            return oImage;
        }
        #endregion

        #region Plot Menu Handling
        /// <summary>
        /// Hooks the events to the base plot.
        /// </summary>
        private void HookEvents()
        {
            // The data view receives the mouse events; its select cursor is set to a hand.
            PlotDataView oView = plot1.DataViews[0];

            plot1.MouseMove += plot1_MouseMove;

            oView.MouseMove += dataview_MouseMove;
            oView.MouseRight += new MouseEventHandler(dataview_MouseRight);
            oView.MouseLeft += new MouseEventHandler(dataview_MouseLeft);
            oView.MouseUp += new MouseEventHandler(dataview_MouseUp);
            oView.CursorSelectMode = Cursors.Hand; //for mouse up/drag'y kinda thing.

            m_oXAxis.MouseRight += new MouseEventHandler(xAxis_MouseRight);
            m_oYAxis.MouseRight += new MouseEventHandler(yAxis_MouseRight);
        }

        private void plot1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void dataview_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void dataview_MouseLeft(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The menu is rebuilt on each right-button event so its checked delta item and optional
        /// Export and Expand items reflect current state, then shown at the mouse location.
        /// </summary>
        private void dataview_MouseRight(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) BuildPlotPopupMenu();

            m_oDataViewPopupMenu.Show(plot1, e.Location);
        }

        /// <summary>
        /// Values stored in each menu item's Tag by BuildPlotPopupMenu and cast back in
        /// plotContextMenu_ItemClick to pick the action.
        /// </summary>
        private enum EContextMenu
        {
            Clipboard,
            Properties,
            Export,
            ExpandPlot,
            DeltaVoltages,
        }

        /// <summary>
        /// Plot Context Menu Click Event
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        void plotContextMenu_ItemClick(object oSender, EventArgs e)
        {
            // The sender is the clicked menu item; its Tag holds the EContextMenu value it was
            // built with.
            EContextMenu eItem = (EContextMenu)((BarItem)oSender).Tag;

            if ((eItem == EContextMenu.Properties))
            {
                //launch the edit dialog...
                bool bIsTestPoints = m_ePlotUsage == EPlotUsage.TestPoints;
                // The dialog is told whether the plot shows test points; changes are applied only
                // when the dialog is not cancelled and reports that settings changed.
                using (PlotPropertiesDlg oDlg = new PlotPropertiesDlg(bIsTestPoints))
                {
                    oDlg.Settings = this.m_oPlotProperties;
                    if (oDlg.ShowDialog(this.TopLevelControl) != DialogResult.Cancel)
                    {
                        if (oDlg.SettingsChanged)
                        {
                            //get the settings
                            ApplyPlotPropertyChanges(oDlg.Settings);
                        }
                    }
                }
            }
            else if ((eItem == EContextMenu.Clipboard))
            {
                plot1.ToolBarAdapter.DoButtonClickCopyPicture();
            }
            else if ((eItem == EContextMenu.DeltaVoltages))
            {
                // Flips the delta mode and redraws; the menu's check mark follows the next time it
                // is built.
                m_bDelatVoltages = !m_bDelatVoltages;
                UpdateAll(false);
            }
            else if ((eItem == EContextMenu.ExpandPlot))
            {
                UpdateExpandPlot();
            }
            else if ((eItem == EContextMenu.Export))
            {
                ExportPlot(plot1);
            }
        }

        private void dataview_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void xAxis_MouseRight(object oSender, MouseEventArgs e)
        {
        }

        private void yAxis_MouseRight(object oSender, MouseEventArgs e)
        {
        }
        #endregion

        #region Plot Properties

        /// <summary>
        /// Stores the new properties, redraws, then notifies preference listeners that the test
        /// point plot preference set changed.
        /// </summary>
        public void ApplyPlotPropertyChanges(PlotProperties oProperties)
        {
            this.m_oPlotProperties = oProperties;
            
            this.UpdateAll(false);

            NotifyPreferencesChanged(Obsaro.Preferences.EPreferenceHint.PreferenceSetChanged, EPreferenceItemF6.TestPointPlotPrefs);
        }

        /// <summary>
        /// All three measured-value channels take the DirMtaLine style, so its Visible flag shows
        /// or hides all of them together.
        /// </summary>
        private void UpdatePlotStyles()
        {
            ApplyLineStyle(m_oActualMTAChan, m_oPlotProperties.DirMtaLine);
            ApplyLineStyle(m_oActualLeadChan, m_oPlotProperties.DirMtaLine);
            ApplyLineStyle(m_oActualLagChan, m_oPlotProperties.DirMtaLine);

            // The cartesian grid pen is applied before InitAxis, which sets layout, ticks and
            // titles from the axis info; the data view fill then takes the background color.
            ApplyCartesianStyle(m_oXAxis);
            ApplyCartesianStyle(m_oYAxis);

            InitAxis(m_oXAxis, m_oPlotProperties.XAxisInfo);
            InitAxis(m_oYAxis, m_oPlotProperties.YAxisInfo);

            plot1.DataViews[0].FillInside.Brush.SolidColor = m_oPlotProperties.PlotBackcolor;
        }



        /// <summary>
        /// Sets the trace's visibility from the style and applies the style to its markers.
        /// </summary>
        private void ApplyMarkerStyle(PlotChannelTraceXY oTrace, PlotMarkerInfo oStyle)
        {
            oTrace.Visible = oStyle.Visible;
            oStyle.ApplyToMarker(oTrace.Markers);
        }
        /// <summary>
        /// Sets the trace's visibility from the style and applies the style to its pen.
        /// </summary>
        private void ApplyLineStyle(PlotChannelTraceXY oTrace, PlotLineInfo oStyle)
        {
            oTrace.Visible = oStyle.Visible;
            oStyle.ApplyToPen(oTrace.Trace);
        }

        private void ApplyCartesianStyle(PlotAxis oAxis)
        {
            m_oPlotProperties.CartesianGrid.ApplyToPen(oAxis.GridLines.Major);
        }
        #endregion

        #region Plot Updating

        /// <summary>
        /// Removes all channel data and every annotation, polar grid included, so each redraw
        /// starts from an empty plot; the tracking lists are emptied to match.
        /// </summary>
        private void Clear()
        {
            plot1.ClearAllData();
            plot1.Annotations.Clear();

            if (m_cArrows != null)
                m_cArrows.Clear();
            if (m_cVectors != null)
                m_cVectors.Clear();
            if (m_cLabels != null)
                m_cLabels.Clear();
        }

        /// <summary>
        /// Uses a fixed plus or minus 50 frame in both directions; scale text and titles are hidden
        /// because vectors are scaled to fit this frame rather than drawn in units.
        /// </summary>
        private void SetAxisScale()
        {
            m_dAxisXMin = -50;
            m_dAxisXMax = 50;
            m_dAxisYMin = -50;
            m_dAxisYMax = 50;

            m_oXAxis.TitleText = m_oYAxis.TitleText = string.Empty;
            m_oXAxis.ScaleDisplay.Visible = m_oYAxis.ScaleDisplay.Visible = false;
        }

        /// <summary>
        /// Rebuilds the diagram: clears, resets the frame, fetches the vector set, rotates its
        /// angles, then draws the MTA lines, voltages and, in device usage, the operating current.
        /// </summary>
        private void UpdatePlot(bool bIsTestRunning = false)
        {
            Clear();

            SetAxisScale();

            //remove items not needed
            m_oVectorValues = null;
            EReferenceAngleOption eRefAngleOption = EReferenceAngleOption.Voltage;
            // Device usage takes display values from a new test instance for the function; test
            // point usage fetches them only when the outer test has points for the fault type.
            bool bIsDeviceType = m_ePlotUsage == EPlotUsage.DeviceFunction;
            m_oRelay = m_oFunction?.ParentRelay;
            if (bIsDeviceType)
            {
                F6tDirectionalTest oDummyTest = new F6tDirectionalTest();
                m_oVectorValues = oDummyTest.GetDisplayValues(m_oFunction, m_eElementFaultType);
            }
            else if (m_oOuterTest.GetNumberOfTestPoints(m_eElementFaultType) > 0)
            {
                m_oVectorValues = m_oOuterTest.GetDisplayValues(m_ixCurrentPoint, m_eElementFaultType, bIsTestRunning);
                // Sources of the test, walked by GetSourceLabel to name each phase vector.
                m_oSources = m_oTest.Sources.ToList();
            }

            // With no vector set the plot is left empty apart from the axes and grid that
            // UpdateAll adds afterwards.
            if (m_oVectorValues == null)
                return;

            // Device usage always uses the voltage reference and no reference angle; test usage
            // first adds the test's reference angle and then applies its reference option.
            if (bIsDeviceType)
                eRefAngleOption = EReferenceAngleOption.Voltage;
            else
            {
                eRefAngleOption = IsHistory ? m_oInnerTest.ReferenceAngleOption : m_oOuterTest.ReferenceAngleOption;
                UpdateAnglesBasedOnReferenceAngle();
            }
            UpdateAnglesBasedOnVectorReferenceOption(eRefAngleOption);

            // The MTA lines are drawn first using the already rotated polarizing angle.
            DrawMTALine();
            DrawPolarizinAndVoltageVectors();

            if (bIsDeviceType)
                DrawOperatingCurrentVector();

            if (!bIsDeviceType)
            {
                // Fault type label placed near the top left: X is -50 plus the label length, so a
                // 12-character label starts at -38, and Y is 48, with no radial offset.
                string sLabel = SR.DirPtsPlot_FltLabel(Enum.GetName(typeof(EFaultType), m_oVectorValues.FaultType));
                AddLabel(m_dAxisXMin + sLabel.Length, 48, sLabel, 0, 0);
            }

            // Keeps an open overlay dialog on the same fault type and point as this plot.
            if (m_oPlotOverlay != null)
            {
                m_oPlotOverlay.SetSelectedFaultType = m_eElementFaultType;
                m_oPlotOverlay.SetSelectedPointIndex = m_ixCurrentPoint;
            }
        }

        /// <summary>
        /// Rotates the vector set so the chosen reference sits at a fixed angle; each case picks an
        /// offset and subtracts it from or adds it to the angles. The Fault list is indexed 0..2
        /// for phases A, B and C and must hold at least three entries.
        /// </summary>
        private void UpdateAnglesBasedOnVectorReferenceOption(EReferenceAngleOption eRefAngleOption)
        {
            double dAngleToBeOffset = 0;
            switch (eRefAngleOption)
            {
                case EReferenceAngleOption.Voltage:
                    // Voltage case: phase A fault voltage becomes the 0 degree reference. Sequence
                    // elements also rotate the polarizing angle by 360 minus that offset, and a
                    // zero sequence fault adds a further 180 to both.
                    dAngleToBeOffset = m_oVectorValues.Fault[0].Voltage.Angle;
                    var eFaultType = m_eElementFaultType ;
                    if (eFaultType == EFaultType.ZeroSequence || eFaultType == EFaultType.NegativeSequence)
                    {
                        m_oVectorValues.PolarizingVoltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.PolarizingVoltage.Angle;
                        if (m_oVectorValues.FaultType == EFaultType.ZeroSequence)
                        {
                            dAngleToBeOffset += 180;
                            m_oVectorValues.PolarizingVoltage.Angle += 180;
                        }
                    }
                    else if (m_oVectorValues.FaultType == EFaultType.BN)
                        m_oVectorValues.PolarizingVoltage.Angle -= (dAngleToBeOffset - m_oVectorValues.Fault[1].Voltage.Angle);
                    else if (m_oVectorValues.FaultType == EFaultType.CN)
                        m_oVectorValues.PolarizingVoltage.Angle -= (dAngleToBeOffset - m_oVectorValues.Fault[2].Voltage.Angle);
                    // Finally all three fault voltages are rotated so that phase A lands at 0
                    // degrees.
                    for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                        m_oVectorValues.Fault[ixFslt].Voltage.Angle -= dAngleToBeOffset;
                    break;

                case EReferenceAngleOption.FaultVoltage:
                    // FaultVoltage case: classifies the fault as phase-to-phase, single-phase or
                    // three-phase to choose the reference.
                    bool bM3PFaultType = m_oVectorValues.FaultType == EFaultType.AB || m_oVectorValues.FaultType == EFaultType.BC || m_oVectorValues.FaultType == EFaultType.CA;
                    bool bSingleFault = m_oVectorValues.FaultType == EFaultType.AN || m_oVectorValues.FaultType == EFaultType.BN || m_oVectorValues.FaultType == EFaultType.CN;
                    bool bABCFault = m_oVectorValues.FaultType == EFaultType.ABC;
                    // A zero sequence fault first rotates the polarizing and fault voltages
                    // forward by the expected MTA plus 180.
                    if (m_oVectorValues.FaultType == EFaultType.ZeroSequence)
                    {
                        dAngleToBeOffset = m_oVectorValues.ExpectedMTA + 180;
                        m_oVectorValues.PolarizingVoltage.Angle += dAngleToBeOffset;
                        for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                            m_oVectorValues.Fault[ixFslt].Voltage.Angle += dAngleToBeOffset;
                    }

                    // Single-phase faults rotate the three phase voltages so the faulted one
                    // (index 1 for BN, 2 for CN, else 0) lands at 0.
                    if (bSingleFault)
                    {
                        dAngleToBeOffset = m_oVectorValues.FaultType == EFaultType.BN ? m_oVectorValues.Fault[1].Voltage.Angle :
                                                   m_oVectorValues.FaultType == EFaultType.CN ? m_oVectorValues.Fault[2].Voltage.Angle :
                                                        m_oVectorValues.Fault[0].Voltage.Angle;
                        for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                            m_oVectorValues.Fault[ixFslt].Voltage.Angle -= dAngleToBeOffset;
                    }
                    else if (bM3PFaultType)
                    {
                        // Phase-to-phase faults rotate the phases by 360 minus the fault voltage
                        // angle plus MTA and polarizing angle; the polarizing angle is used before
                        // it is changed, so these steps must stay in this order.
                        dAngleToBeOffset = m_oVectorValues.FaultVoltage.Angle;
                        for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                            m_oVectorValues.Fault[ixFslt].Voltage.Angle += (360 - dAngleToBeOffset + (m_oVectorValues.ExpectedMTA + m_oVectorValues.PolarizingVoltage.Angle));
                        m_oVectorValues.PolarizingVoltage.Angle += 360 - dAngleToBeOffset;
                        m_oVectorValues.FaultVoltage.Angle -= dAngleToBeOffset;
                    }
                    else if (bABCFault)
                    {
                        // Three-phase faults use the element's phase as reference; the polarizing
                        // angle then becomes 360 minus offset minus MTA, so with offset 0 and MTA
                        // 60 it ends at 300.
                        dAngleToBeOffset = m_eElementFaultType == EFaultType.PhaseB ? m_oVectorValues.Fault[1].Voltage.Angle :
                                                    m_eElementFaultType == EFaultType.PhaseC ? m_oVectorValues.Fault[2].Voltage.Angle :
                                                        m_oVectorValues.Fault[0].Voltage.Angle;
                        for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                            m_oVectorValues.Fault[ixFslt].Voltage.Angle -= dAngleToBeOffset;
                        m_oVectorValues.PolarizingVoltage.Angle += 360 - (dAngleToBeOffset + m_oVectorValues.ExpectedMTA + m_oVectorValues.PolarizingVoltage.Angle);
                    }
                    break;
                // PolarizingQuantity case: phase elements first put the faulted phase at 0, then
                // everything is rotated so the polarizing voltage sits at 0; with polarizing at
                // 120 and VA at 0, VA ends at 240.
                case EReferenceAngleOption.PolarizingQuantity:
                    if (m_eElementFaultType == EFaultType.PhaseA || m_eElementFaultType == EFaultType.PhaseB || m_eElementFaultType == EFaultType.PhaseC)
                    {
                        dAngleToBeOffset = m_oVectorValues.FaultType == EFaultType.CN ? m_oVectorValues.Fault[2].Voltage.Angle :
                                                    m_oVectorValues.FaultType == EFaultType.BN ? m_oVectorValues.Fault[1].Voltage.Angle :
                                                        m_oVectorValues.Fault[0].Voltage.Angle;
                        for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                            m_oVectorValues.Fault[ixFslt].Voltage.Angle -= dAngleToBeOffset;
                    }

                    dAngleToBeOffset = m_oVectorValues.PolarizingVoltage.Angle;
                    m_oVectorValues.PolarizingVoltage.Angle = 0;
                    for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                        m_oVectorValues.Fault[ixFslt].Voltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.Fault[ixFslt].Voltage.Angle;
                    m_oVectorValues.FaultVoltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.FaultVoltage.Angle;
                    break;
                // MTALine case: the offset is polarizing angle plus expected MTA, so the MTA line
                // lands at 360. With polarizing 10 and MTA 60 the offset is 70 and the polarizing
                // angle becomes 300.
                case EReferenceAngleOption.MTALine:
                    dAngleToBeOffset = m_oVectorValues.PolarizingVoltage.Angle + m_oVectorValues.ExpectedMTA;
                    m_oVectorValues.PolarizingVoltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.PolarizingVoltage.Angle;
                    m_oVectorValues.FaultVoltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.FaultVoltage.Angle;
                    // The phase voltages are rotated only for negative sequence elements under
                    // phase-to-phase faults; in other cases they keep their angles.
                    if (m_eElementFaultType == EFaultType.NegativeSequence)
                    {
                        bM3PFaultType = m_oVectorValues.FaultType == EFaultType.AB || m_oVectorValues.FaultType == EFaultType.BC | m_oVectorValues.FaultType == EFaultType.CA;
                        if (bM3PFaultType)
                        {
                            for (int ixFslt = 0; ixFslt < 3; ++ixFslt)
                                m_oVectorValues.Fault[ixFslt].Voltage.Angle = 360 - dAngleToBeOffset + m_oVectorValues.Fault[ixFslt].Voltage.Angle;
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds the test's reference angle (from the inner test in history) to every voltage and
        /// current angle, including the polarizing, operating and separate input vectors.
        /// </summary>
        private void UpdateAnglesBasedOnReferenceAngle()
        {
            double dRefAngle = IsHistory ? m_oInnerTest.ReferenceAngle.CurrentValue : m_oOuterTest.ReferenceAngle.CurrentValue; ;
            for (int ixFslt = 0; ixFslt < m_oVectorValues.Fault.Count; ++ixFslt)
            {
                m_oVectorValues.Fault[ixFslt].Voltage.Angle += dRefAngle;
                m_oVectorValues.Fault[ixFslt].Current.Angle += dRefAngle;
            }
            m_oVectorValues.PolarizingVoltage.Angle += dRefAngle;
            m_oVectorValues.OperatingCurrent.Angle += dRefAngle;
            m_oVectorValues.SeparateInput.Voltage.Angle += dRefAngle;
            m_oVectorValues.SeparateInput.Current.Angle += dRefAngle;

        }

        /// <summary>
        /// Closes any open overlay so only one exists, then opens a new one built from the function
        /// in device usage or from the test and run otherwise.
        /// </summary>
        public void UpdateExpandPlot()
        {
            if (m_oPlotOverlay != null)
            {
                m_oPlotOverlay.Close();
                m_oPlotOverlay = null;
            }

            if (m_ePlotUsage == EPlotUsage.DeviceFunction)
                m_oPlotOverlay = new PlotOverlayDialog(Dispatcher, EFunctionType.Directional, this.Function, m_eElementFaultType);
            else
                m_oPlotOverlay = new PlotOverlayDialog(Dispatcher, EPSTestStepType.Directional, m_oOuterTest, m_oRun, m_eElementFaultType, true);

            m_oPlotOverlay.SetSelectedPointIndex = m_ixCurrentPoint;
            m_oPlotOverlay.Show();
            m_oPlotOverlay.BringToFront();
        }

        /// <summary>
        /// Draws the expected MTA, lead and lag lines at 40 units (axis max less 10), then, for
        /// operating test results, the measured lines at the full 50 units.
        /// </summary>
        private void DrawMTALine()
        {
            double dAngle = 0.0;
            double dAdjacent = 0.0;
            double dOpposite = 0.0;
            // Device usage keeps the 90 degree defaults; test usage reads lead and lag from the
            // tolerance or the stored result.
            double dExpLead = 90.0, dExpLag = 90.0;

            //Real vector = m_dLength * Cos(Angle)
            //Imaginary = m_dLength * Sin(Angle)
            double dLegLength = (m_dAxisXMax - 10.0);
            double dLabelRadial = LABEOFFSET * dLegLength;

            //If starting point, the expected MTA is not yet populated since no results or anything are there.
            if (m_ePlotUsage == EPlotUsage.DeviceFunction)
                dAngle = m_oVectorValues.PolarizingVoltage.Angle + m_oVectorValues.ExpectedMTA;
            else
            {
                // When the test's reference option is MTALine, its reference angle value is used
                // directly as the MTA angle; otherwise it is polarizing angle plus expected MTA.
                dAngle = m_oOuterTest.ReferenceAngleOption == EReferenceAngleOption.MTALine ? m_oOuterTest.ReferenceAngle.CurrentValue : m_oVectorValues.PolarizingVoltage.Angle + m_oVectorValues.ExpectedMTA;
                dExpLead = GetExpectedLead(m_ixCurrentPoint);
                dExpLag = GetExpectedLag(m_ixCurrentPoint);
            }

            dAdjacent = dLegLength * Math.Cos(dAngle * RAD);
            dOpposite = dLegLength * Math.Sin(dAngle * RAD);

            // Draw the MTA Line
            DrawVector(0, 0, dAdjacent, dOpposite, m_oPlotProperties.ExpectedValueLine);

            // Labels near the horizontal get nudged: 0..10 degrees shifts X by -4 and Y by 4,
            // 170..180 shifts both by 4; other angles, negatives included, get no shift.
            double XOffset = ((dAngle >= 0 && dAngle <= 10) ? -4 : ((dAngle >= 170 && dAngle <= 180) ? 4 : 0));
            double YOffset = ((dAngle >= 0 && dAngle <= 10) || (dAngle >= 170 && dAngle <= 180) ? 4 : 0);

            AddLabel(dAdjacent, dOpposite, "MTA Line", dLabelRadial, dAngle, XOffset, YOffset);

            // Draw the Expected Lead Line
            dAdjacent = dLegLength * Math.Cos((dAngle + dExpLead) * RAD);
            dOpposite = dLegLength * Math.Sin((dAngle + dExpLead) * RAD);
            AddLabel(dAdjacent, dOpposite, "Lead", dLabelRadial, dAngle + dExpLead, 0, YOffset);
            DrawVector(0, 0, dAdjacent, dOpposite, m_oPlotProperties.ZMtaLagLine);

            // Draw the Expected Lag Line
            dAdjacent = dLegLength * Math.Cos((dAngle - dExpLag) * RAD);
            dOpposite = dLegLength * Math.Sin((dAngle - dExpLag) * RAD);
            DrawVector(0, 0, dAdjacent, dOpposite, m_oPlotProperties.ZMtaLagLine);
            AddLabel(dAdjacent, dOpposite, "Lag", dLabelRadial, dAngle - dExpLag, 0, YOffset);

            // Measured lines are drawn only in test point usage, and only when a result exists,
            // results are being shown, and the result reports operation.
            if (m_ePlotUsage == EPlotUsage.TestPoints)
            {
                // Draw the Actual MTA Line
                F6tTestPointDirectional oPoint = GetTestPoint(m_ixCurrentPoint);
                F6tResultInfoDirectional oResult = GetResult(m_ixCurrentPoint, oPoint);

                //Only plot the green and blue results when the results say "operate" in them.
                if (oResult != null && IsShowingResult && oResult.Operation == EResultOperation.Operation)
                {
                    // The measured MTA is polarizing angle plus the result's actual value, unless
                    // the MTALine option is active; lead and lag lines are placed around it.
                    dAngle = m_oOuterTest.ReferenceAngleOption == EReferenceAngleOption.MTALine ? m_oOuterTest.ReferenceAngle.CurrentValue : m_oVectorValues.PolarizingVoltage.Angle + oResult.Actual;
                    //For final points the lines reach the full axis length.
                    dAdjacent = (m_dAxisXMax) * Math.Cos(dAngle * RAD);
                    dOpposite = (m_dAxisXMax) * Math.Sin(dAngle * RAD);

                    // Each channel gets the origin and the tip; the old points were removed by
                    // ClearAllData in Clear.
                    m_oActualMTAChan.AddXY(0, 0);
                    m_oActualMTAChan.AddXY(dAdjacent, dOpposite);

                    dAdjacent = (m_dAxisXMax) * Math.Cos((dAngle + oResult.ActualLead) * RAD);
                    dOpposite = (m_dAxisXMax) * Math.Sin((dAngle + oResult.ActualLead) * RAD);
                    m_oActualLeadChan.AddXY(0, 0);
                    m_oActualLeadChan.AddXY(dAdjacent, dOpposite);

                    dAdjacent = (m_dAxisXMax) * Math.Cos((dAngle - oResult.ActualLag) * RAD);
                    dOpposite = (m_dAxisXMax) * Math.Sin((dAngle - oResult.ActualLag) * RAD);
                    m_oActualLagChan.AddXY(0, 0);
                    m_oActualLagChan.AddXY(dAdjacent, dOpposite);
                }
            }
        }


        /// <summary>
        /// Sets one scale for all voltages so the largest of the polarizing, phase and fault
        /// voltage magnitudes is drawn 40/1.1, about 36.4, units long; a 66.4 V maximum gives a
        /// factor near 0.548.
        /// </summary>
        private void DrawPolarizinAndVoltageVectors()
        {
            double dMaxVoltage = m_oVectorValues.PolarizingVoltage.Magnitude;
            double dReal = 0;
            double dImaginary = 0;
            double dScaleFactor = 0; //to adjust the size of the vector conversion to an adjacent/opposite-ish thing.
            double dRadial = 0;

            //Find the max Fault Voltage to determine what the overall plot scale should be.
            dMaxVoltage = Math.Max(dMaxVoltage, m_oVectorValues.Fault[0].Voltage.Magnitude);
            dMaxVoltage = Math.Max(dMaxVoltage, m_oVectorValues.Fault[1].Voltage.Magnitude);
            dMaxVoltage = Math.Max(dMaxVoltage, m_oVectorValues.Fault[2].Voltage.Magnitude);
            dMaxVoltage = Math.Max(dMaxVoltage, m_oVectorValues.FaultVoltage.Magnitude);

            dScaleFactor = 40d / (dMaxVoltage * 1.1);

            //Draw Polarizing Voltage.
            dReal = m_oVectorValues.PolarizingVoltage.Real * dScaleFactor;
            dImaginary = m_oVectorValues.PolarizingVoltage.Imaginary * dScaleFactor;
            dRadial = m_oVectorValues.PolarizingVoltage.Magnitude * LABEOFFSET * dScaleFactor;

            // The two DrawArrow calls add the two halves of the arrowhead at the tip.
            DrawVector(0, 0, dReal, dImaginary, m_oPlotProperties.Polarizing);
            DrawArrow(dReal, dImaginary, m_oVectorValues.PolarizingVoltage, dScaleFactor, true, m_oPlotProperties.Polarizing);
            DrawArrow(dReal, dImaginary, m_oVectorValues.PolarizingVoltage, dScaleFactor, false, m_oPlotProperties.Polarizing);

            double dAngle = m_oVectorValues.PolarizingVoltage.Angle;
            // Angles in 0..10 or 170..180 give -4, which is passed as the label's vertical offset.
            double XOffset = ((dAngle >= 0 && dAngle <= 10) || (dAngle >= 170 && dAngle <= 180) ? -4 : 0);
            AddLabel(dReal, dImaginary, "Vpol=" + GetPolarizingQtyLabel(m_oVectorValues.PolarizingQty), dRadial, dAngle, 0, XOffset);

            // Delta mode draws the phase-to-phase triangle instead of the phase vectors from the
            // origin.
            if (m_bDelatVoltages)
                DrawDeltaVoltageVectors(dScaleFactor);
            else
                DrawVoltageVectors(dScaleFactor);

        }

        /// <summary>
        /// Draws each phase voltage from the origin, skipping zero magnitudes, with the fault style
        /// on faulted phases and the pre-fault style on the others.
        /// </summary>
        private void DrawVoltageVectors(double dScaleFactor)
        {
            double dReal = 0;
            double dImaginary = 0;
            double dRadial = 0;
            for (int ixFslt = 0; ixFslt < m_oVectorValues.Fault.Count; ++ixFslt)
            {
                if (m_oVectorValues.Fault[ixFslt].Voltage.Magnitude <= 0)
                    continue;
                dReal = m_oVectorValues.Fault[ixFslt].Voltage.Real * dScaleFactor;
                dImaginary = m_oVectorValues.Fault[ixFslt].Voltage.Imaginary * dScaleFactor;
                dRadial = m_oVectorValues.Fault[ixFslt].Voltage.Magnitude * LABEOFFSET * dScaleFactor;


                PlotLineInfo oLineInfo = null;

                switch (m_oVectorValues.FaultType)
                {
                    // Single-phase faults mark only the faulted phase; phase-to-phase faults mark
                    // the two involved phases and give the third (C for AB) the pre-fault style.
                    case EFaultType.AN:
                        oLineInfo = ixFslt == 0 ? m_oPlotProperties.FaultVolts : m_oPlotProperties.PreFVolts;
                        break;
                    case EFaultType.BN:
                        oLineInfo = ixFslt == 1 ? m_oPlotProperties.FaultVolts : m_oPlotProperties.PreFVolts;
                        break;
                    case EFaultType.CN:
                        oLineInfo = ixFslt == 2 ? m_oPlotProperties.FaultVolts : m_oPlotProperties.PreFVolts;
                        break;
                    case EFaultType.AB:
                        oLineInfo = ixFslt == 2 ? m_oPlotProperties.PreFVolts : m_oPlotProperties.FaultVolts;
                        // DrawFaultVoltageVector is called inside the loop, so the fault voltage
                        // line is added once per drawn phase, each time with that phase's style.
                        DrawFaultVoltageVector(dScaleFactor, oLineInfo);
                        break;
                    case EFaultType.BC:
                        oLineInfo = ixFslt == 0 ? m_oPlotProperties.PreFVolts : m_oPlotProperties.FaultVolts;
                        DrawFaultVoltageVector(dScaleFactor, oLineInfo);
                        break;
                    case EFaultType.CA:
                        oLineInfo = ixFslt == 1 ? m_oPlotProperties.PreFVolts : m_oPlotProperties.FaultVolts;
                        DrawFaultVoltageVector(dScaleFactor, oLineInfo);
                        break;
                    // Three-phase and sequence faults draw every phase in the fault style.
                    case EFaultType.ABC:
                    case EFaultType.ZeroSequence:
                    case EFaultType.NegativeSequence:
                        oLineInfo = m_oPlotProperties.FaultVolts;
                        break;
                    default:
                        break;

                }



                DrawVector(0, 0, dReal, dImaginary, oLineInfo);
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Voltage, dScaleFactor, true, oLineInfo);
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Voltage, dScaleFactor, false, oLineInfo);
                AddLabel(dReal, dImaginary, GetSourceLabel(ixFslt, true), dRadial, m_oVectorValues.Fault[ixFslt].Voltage.Angle);
            }
        }

        /// <summary>
        /// For each phase draws a dash-dot line from its tip to the next phase's tip (A to B, B to
        /// C, C to A), forming the phase-to-phase triangle, plus arrowheads at the phase tips.
        /// </summary>
        private void DrawDeltaVoltageVectors(double dScaleFactor)
        {
            double dReal = 0;
            double dImaginary = 0;
            double dRealDiff = 0;
            double dImaginaryDiff = 0;
            double dRadial = 0;
            int ixFsltDiff = 0;

            for (int ixFslt = 0; ixFslt < m_oVectorValues.Fault.Count; ++ixFslt)
            {
                // Next phase index: 0 maps to 1, 1 to 2, and 2 back to 0.
                ixFsltDiff = ixFslt == 0 ? 1 : ixFslt == 1 ? 2 : 0;
                if (m_oVectorValues.Fault[ixFslt].Voltage.Magnitude <= 0)
                    continue;
                dReal = m_oVectorValues.Fault[ixFslt].Voltage.Real * dScaleFactor;
                dImaginary = m_oVectorValues.Fault[ixFslt].Voltage.Imaginary * dScaleFactor;

                dRealDiff = m_oVectorValues.Fault[ixFsltDiff].Voltage.Real * dScaleFactor;
                dImaginaryDiff = m_oVectorValues.Fault[ixFsltDiff].Voltage.Imaginary * dScaleFactor;

                dRadial = m_oVectorValues.Fault[ixFslt].Voltage.Magnitude * LABEOFFSET * dScaleFactor;

                PlotLineInfo oLineInfo = m_oPlotProperties.FaultVolts;
                var ePenStyle = oLineInfo.PenStyle;
                // The shared FaultVolts style is switched to dash-dot only while the pen is
                // applied, then restored so later uses keep their own pen style.
                oLineInfo.PenStyle = PlotPenStyle.DashDot;

                DrawVector(dReal, dImaginary, dRealDiff, dImaginaryDiff, oLineInfo);
                oLineInfo.PenStyle = ePenStyle;
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Voltage, dScaleFactor, true, m_oPlotProperties.FaultVolts);
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Voltage, dScaleFactor, false, m_oPlotProperties.FaultVolts);
                AddLabel(dReal, dImaginary, GetSourceLabel(ixFslt, true), dRadial, m_oVectorValues.Fault[ixFslt].Voltage.Angle);
            }
        }

        /// <summary>
        /// Draws the fault voltage from the origin in the caller's style, labelled V plus the
        /// test's fault label.
        /// </summary>
        private void DrawFaultVoltageVector(double dScaleFactor, PlotLineInfo oPlotLineInfo)
        {

            //Draw the Vfault Voltage (three phase voltage)
            double dReal = m_oVectorValues.FaultVoltage.Real * dScaleFactor;
            double dImaginary = m_oVectorValues.FaultVoltage.Imaginary * dScaleFactor;
            double dRadial = LABEOFFSET * dScaleFactor * m_oVectorValues.FaultVoltage.Magnitude;

            DrawVector(0, 0, dReal, dImaginary, oPlotLineInfo);
            DrawArrow(dReal, dImaginary, m_oVectorValues.FaultVoltage, dScaleFactor, true, oPlotLineInfo);
            DrawArrow(dReal, dImaginary, m_oVectorValues.FaultVoltage, dScaleFactor, false, oPlotLineInfo);
            AddLabel(dReal, dImaginary, "V" + m_oOuterTest.GetTestFaultLabel(m_oVectorValues.FaultType), dRadial, m_oVectorValues.FaultVoltage.Angle);
        }

        /// <summary>
        /// Gives the operating current its own scale so it is also drawn about 36.4 units long, and
        /// forces its angle onto the expected MTA line.
        /// </summary>
        private void DrawOperatingCurrentVector()
        {
            //Determine maximum current
            double dScaleFactor = 1;
            double dMaxCurrent = m_oVectorValues.OperatingCurrent.Magnitude;
            double dReal = 0;
            double dImaginary = 0;
            double dRadial = 0;
            dScaleFactor = 40d / (dMaxCurrent * 1.1);

            m_oVectorValues.OperatingCurrent.Angle = m_oVectorValues.PolarizingVoltage.Angle + m_oVectorValues.ExpectedMTA;
            dReal = m_oVectorValues.OperatingCurrent.Real * dScaleFactor;
            dImaginary = m_oVectorValues.OperatingCurrent.Imaginary * dScaleFactor;
            dRadial = m_oVectorValues.OperatingCurrent.Magnitude * LABEOFFSET * dScaleFactor;

            DrawVector(0, 0, dReal, dImaginary, m_oPlotProperties.FaultAmps);
            DrawArrow(dReal, dImaginary, m_oVectorValues.OperatingCurrent, dScaleFactor, true, m_oPlotProperties.FaultAmps);
            DrawArrow(dReal, dImaginary, m_oVectorValues.OperatingCurrent, dScaleFactor, false, m_oPlotProperties.FaultAmps);
            AddLabel(dReal, dImaginary, GetOperatingQtyLabel(m_oVectorValues.OperatingQty), dRadial, m_oVectorValues.OperatingCurrent.Angle);
        }

        /// <summary>
        /// Puts all three phase currents on the expected MTA angle and scales them by their largest
        /// magnitude before drawing them with source labels.
        /// </summary>
        private void DrawCurrentVectors()
        {
            //Determine maximum current
            double dScaleFactor = 1;
            double dMaxCurrent = 0;
            for (int ix = 0; ix < 3; ++ix)
            {
                dMaxCurrent = Math.Max(dMaxCurrent, m_oVectorValues.Fault[ix].Current.Magnitude);
                m_oVectorValues.Fault[ix].Current.Angle = m_oVectorValues.PolarizingVoltage.Angle + m_oVectorValues.ExpectedMTA;
            }
            dScaleFactor = 40d / (dMaxCurrent * 1.1);


            double dReal = 0;
            double dImaginary = 0;
            double dRadial = 0;
            for (int ixFslt = 0; ixFslt < m_oVectorValues.Fault.Count; ++ixFslt)
            {
                if (m_oVectorValues.Fault[0].Current.Magnitude <= 0)
                    continue;
                dReal = m_oVectorValues.Fault[ixFslt].Current.Real * dScaleFactor;
                dImaginary = m_oVectorValues.Fault[ixFslt].Current.Imaginary * dScaleFactor;
                dRadial = m_oVectorValues.Fault[ixFslt].Current.Magnitude * LABEOFFSET * dScaleFactor;

                DrawVector(0, 0, dReal, dImaginary, m_oPlotProperties.FaultAmps);
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Current, dScaleFactor, true, m_oPlotProperties.FaultAmps);
                DrawArrow(dReal, dImaginary, m_oVectorValues.Fault[ixFslt].Current, dScaleFactor, false, m_oPlotProperties.FaultAmps);
                AddLabel(dReal, dImaginary, GetSourceLabel(ixFslt, false), dRadial, m_oVectorValues.Fault[ixFslt].Current.Angle);
            }
        }

        /// <summary>
        /// Adds one side of an arrowhead: a line from the tip pointing back at the vector angle
        /// plus 180 plus or minus 30, one tenth of the scaled length. A 36-unit vector at 0 degrees
        /// gets 3.6-unit sides at 210 and 150.
        /// </summary>
        private void DrawArrow(double dVertexX, double dVertexY, DoubleVector dVector, double dScaleFactor, bool bIsLeftSideofArrowHead, PlotLineInfo oPlotLineInfo)
        {
            PlotAnnotationLine oOuterArrow = new PlotAnnotationLine();

            //magnitude of arrow head generation.
            double dVertexX2 = 0;
            double dVertexY2 = 0;

            double dLambda = 0.1 * dVector.Magnitude * dScaleFactor;

            if (bIsLeftSideofArrowHead)
            {
                dVertexX2 = dVertexX + dLambda * Math.Cos((dVector.Angle + 180 + 30) * RAD);
                dVertexY2 = dVertexY + dLambda * Math.Sin((dVector.Angle + 180 + 30) * RAD);
            }
            else
            {
                dVertexX2 = dVertexX + dLambda * Math.Cos((dVector.Angle + 180 - 30) * RAD);
                dVertexY2 = dVertexY + dLambda * Math.Sin((dVector.Angle + 180 - 30) * RAD);
            }


            //Outer Arrow
            oOuterArrow.Point1X = dVertexX;
            oOuterArrow.Point1Y = dVertexY;
            oOuterArrow.Point2X = dVertexX2;
            oOuterArrow.Point2Y = dVertexY2;

            oPlotLineInfo.ApplyToPen(oOuterArrow.Pen);

            m_cArrows.Add(oOuterArrow);
            plot1.Annotations.Add(oOuterArrow);
        }

        /// <summary>
        /// Adds a styled line annotation to both the tracking list and the plot.
        /// </summary>
        private void DrawVector(double dX1, double dY1, double dX2, double dY2, PlotLineInfo oLineInfo)
        {
            PlotAnnotationLine oVector = new PlotAnnotationLine();
            oVector.Point1X = dX1;
            oVector.Point1Y = dY1;
            oVector.Point2X = dX2;
            oVector.Point2Y = dY2;

            oLineInfo.ApplyToPen(oVector.Pen);

            m_cVectors.Add(oVector);
            plot1.Annotations.Add(oVector);
        }

        /// <summary>
        /// Places text at the point moved dLength along dAngle, plus fixed offsets. Device usage
        /// uses 7 point bold text and test usage 9 point.
        /// </summary>
        private void AddLabel(double dX, double dY, string sLabel, double dLength, double dAngle, double dXOffSet = 0, double dYOffSet = 0)
        {
            PlotAnnotationText oLabel = new PlotAnnotationText();

            if (m_ePlotUsage == EPlotUsage.DeviceFunction)
                oLabel.Font = new Font("Arial ", 7, FontStyle.Bold, GraphicsUnit.Point, 2);
            else
                oLabel.Font = new Font("Arial ", 9, FontStyle.Bold, GraphicsUnit.Point, 2);

            oLabel.Text = sLabel;
            oLabel.Enabled = true;

            oLabel.FixedSize = true;
            oLabel.UserCanEdit = false;
            oLabel.CanFocus = false;

            oLabel.X = dX + (dLength * Math.Cos(dAngle * RAD)) + dXOffSet;
            oLabel.Y = dY + (dLength * Math.Sin(dAngle * RAD)) + dYOffSet;
            m_cLabels.Add(oLabel);
            plot1.Annotations.Add(oLabel);
        }

        /// <summary>
        /// Both label lookups go through m_oFunction, so a function must be set before drawing.
        /// </summary>
        private string GetOperatingQtyLabel(EDirOperatingQuantity eOperatingQty)
        {
            return m_oFunction.GetOperatingQtyLabel(eOperatingQty, m_oRelay, true);
        }

        private string GetPolarizingQtyLabel(EDirPolarizingQuantity ePolarizingQty)
        {
            return m_oFunction.GetPolarizingQtyLabel(ePolarizingQty, m_oRelay, true);
        }

        /// <summary>
        /// Names a phase vector. Device usage uses the relay's phase symbols (A, B, C when absent);
        /// index 1 and 2 map to B and C, and any other to A.
        /// </summary>
        private string GetSourceLabel(int ixSource, bool bIsVoltageSource)
        {
            int ixCurrentSource = 0;
            int ixVoltageSource = 0;

            if (m_ePlotUsage == EPlotUsage.DeviceFunction)
            {
                string[] s3PhaseSym = new string[] { m_oRelay?.PhaseSymbolA ?? "A", m_oRelay?.PhaseSymbolB ?? "B", m_oRelay?.PhaseSymbolC ?? "C" };
                switch (ixSource)
                {
                    case 1:
                        return bIsVoltageSource ? "V" + s3PhaseSym[1] : "I" + s3PhaseSym[1];

                    case 2:
                        return bIsVoltageSource ? "V" + s3PhaseSym[2] : "I" + s3PhaseSym[2];

                    default:
                        return bIsVoltageSource ? "V" + s3PhaseSym[0] : "I" + s3PhaseSym[0];
                }
            }

            // Test usage counts voltage and current sources separately and returns the ChannelID
            // of the ixSource-th source of the requested kind; with sources I1, V1, V2, voltage
            // index 1 gives V2. An empty string means too few sources.
            for (int ix = 0; ix < m_oSources.Count; ++ix)
            {
                Source oSrc = m_oSources[ix];
                if (oSrc.IsVoltageSource && bIsVoltageSource)
                {
                    if (ixSource == ixVoltageSource)
                        return oSrc.ChannelID;
                    ixVoltageSource++;
                }
                else if (!oSrc.IsVoltageSource && !bIsVoltageSource)
                {
                    if (ixSource == ixCurrentSource)
                        return oSrc.ChannelID;
                    ixCurrentSource++;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Empties the grid list, then rebuilds the grid only when its style is visible; the old
        /// grid annotations were already removed by Clear.
        /// </summary>
        private void UpdatePolarGrid()
        {
            ClearPolarGrid();
            if (m_oPlotProperties.PolarGrid.Visible)
                MakePolarGrid();
        }

        /// <summary>
        /// Applies the bounds set by SetAxisScale to both axes.
        /// </summary>
        private void UpdateAxes()
        {
            m_oXAxis.ScaleRange.SetMinMax(m_dAxisXMin, m_dAxisXMax);
            m_oYAxis.ScaleRange.SetMinMax(m_dAxisYMin, m_dAxisYMax);
        }

        /// <summary>
        /// Pixels per axis unit near dValue: inverts the value span across one pixel, so 0.2 units
        /// per pixel gives 5.
        /// </summary>
        private double GetRatio(PlotAxis oAxis, double dValue)
        {
            int iInt = oAxis.ValueToPixels(dValue);
            double dDif = oAxis.PixelsToValue(iInt + 1) - oAxis.PixelsToValue(iInt);
            return 1.0 / dDif;
        }

        /// <summary>
        /// Styles the origin lines from the X and Y origin settings.
        /// </summary>
        private void UpdateOrigins()
        {
            m_oPlotProperties.XAxisOrigin.ApplyToPen(m_oXOrigin.Line);
            m_oPlotProperties.YAxisOrigin.ApplyToPen(m_oYOrigin.Line);
        }

        /// <summary>
        /// Builds a radius line from the origin toward dAngle degrees that ends on the edge of the
        /// axis range.
        /// </summary>
        private PlotAnnotationLine MakeRadius(double dAngle)
        {
            PlotAnnotationLine oLine = new PlotAnnotationLine();

            dAngle = dAngle * RAD;

            oLine.Point1X = 0;
            oLine.Point1Y = 0;
            oLine.Point2X = 0;
            oLine.Point2Y = 0;

            double dX, dY;

            // Only an exact zero sine or cosine takes the special branches; 0 degrees gives an
            // endpoint on the positive X edge.
            if (Math.Sin(dAngle) == 0)
            {
                dY = double.MaxValue;
                dX = (double)0;
            }
            else if (Math.Cos(dAngle) == 0)
            {
                dX = double.MaxValue;
                dY = (double)0;
            }
            else
            {
                // dX holds the Y where the ray meets a vertical edge and dY the X where it meets a
                // horizontal edge; clamping both to the range picks the edge hit first. At 30
                // degrees, dX is 28.9 and dY 86.6, giving (50, 28.9).
                if (Math.Cos(dAngle) >= 0)
                    dX = m_oXAxis.Max * Math.Tan(dAngle);
                else
                    dX = m_oXAxis.Min * Math.Tan(dAngle);

                if (Math.Sin(dAngle) >= 0)
                    dY = m_oYAxis.Max / Math.Tan(dAngle);
                else
                    dY = m_oYAxis.Min / Math.Tan(dAngle);
            }

            oLine.Point2X = Math.Min(m_oXAxis.Max, Math.Max(m_oXAxis.Min, dY));
            oLine.Point2Y = Math.Min(m_oYAxis.Max, Math.Max(m_oYAxis.Min, dX));

            return oLine;
        }

        private F6tTestPointDirectional GetTestPoint(int ixPoint)
        {
            return m_oOuterTest.GetTestPoint(ixPoint, m_eElementFaultType);
        }

        /// <summary>
        /// Looks up the directional result for the point; the expected value is passed only when an
        /// outer test exists and the plot is not in history usage, otherwise 0.
        /// </summary>
        private F6tResultInfoDirectional GetResult(int ixPoint, F6tTestPointDirectional oPoint)
        {
            bool bShowDiff = m_oOuterTest != null;
            var oDirResult = GetDirectionalPoint(m_oOuterTest, m_eElementFaultType, oPoint.FaultType, m_cResults, ixPoint, bShowDiff, bShowDiff && !m_bIsHistoryUsage ? oPoint.Expected.Value.CurrentValue : 0);
            return (F6tResultInfoDirectional)oDirResult?.PrimaryResult;
        }

        /// <summary>
        /// History reads the lead from the stored result's Plus, 90 when results or the result are
        /// missing; otherwise it reads the point tolerance's plus value, 0 when the tolerance is
        /// null.
        /// </summary>
        private double GetExpectedLead(int ixPoint)
        {
            if (IsHistory)
            {
                if (m_cResults == null)
                    return 90;

                return ((F6tResultInfoDirectional)m_cResults[ixPoint]?.PrimaryResult)?.Plus ?? 90;
            }
            else
            {
                F6tTestPointDirectional oPoint = GetTestPoint(ixPoint);
                return ((F6tTolerances)oPoint.Expected.Tolerance)?.TolerancePlus ?? 0;
            }
        }

        /// <summary>
        /// Mirrors GetExpectedLead for the lag, using Minus and the tolerance's minus value.
        /// </summary>
        private double GetExpectedLag(int ixPoint)
        {
            if (IsHistory)
            {
                if (m_cResults == null)
                    return 90;

                return ((F6tResultInfoDirectional)m_cResults[ixPoint]?.PrimaryResult)?.Minus ?? 90;
            }
            else
            {
                F6tTestPointDirectional oPoint = GetTestPoint(ixPoint);
                return ((F6tTolerances)oPoint.Expected.Tolerance)?.ToleranceMinus ?? 0;
            }
        }

        /// <summary>
        /// Method used for testing. It moves the vector in the plot.
        /// </summary>
        /// <param name="dAngle"></param>
        public void UpdateVectors(double dAngle)
        {
            // Redraws only the measured MTA trace, at full 50-unit length, with the given angle in
            // degrees.
            double dAdjacent = (m_dAxisXMax) * Math.Cos(dAngle * Math.PI / 180);
            double dOpposite = (m_dAxisXMax) * Math.Sin(dAngle * Math.PI / 180);

            m_oActualMTAChan.Clear();
            m_oActualMTAChan.AddXY(0, 0);
            m_oActualMTAChan.AddXY(dAdjacent, dOpposite);
        }
        #endregion

        #region Model and Preferences
        /// <summary>
        /// Binds fields to the plot's elements by the names given in InitializeComponent, so those
        /// names must stay in step.
        /// </summary>
        private void InitializePlotElements()
        {
            //Destructure the axes
            m_oXAxis = plot1.XAxes[0];
            m_oYAxis = plot1.YAxes[0];

            m_oXAxis.ScaleDisplay.TextWidthMinValue = 8; //Don't allow it to shrink to the plot.

            //Destructure the channels
            m_oActualMTAChan = (PlotChannelTraceXY)plot1.Channels["ActualMTA"];
            m_oActualLeadChan = (PlotChannelTraceXY)plot1.Channels["ActualLead"];
            m_oActualLagChan = (PlotChannelTraceXY)plot1.Channels["ActualLag"];

            //Data-Cursor Objects
            m_oCrosshairCursor = (PlotDataCursorXY)plot1.DataCursors[0];

            //Limit line objects
            m_oXOrigin = (PlotLimitLineX)plot1.Limits["X-Origin"];
            m_oYOrigin = (PlotLimitLineY)plot1.Limits["Y-Origin"];

            //Cursor Styling
            m_oCrosshairCursor.Style = PlotDataCursorMultipleStyle.ValueXY;

            //Channel Layering
            m_oActualLeadChan.Layer = 85;
            // Measured MTA and lead share layer 85 and lag sits at 80.
            m_oActualMTAChan.Layer = 85;
            m_oActualLagChan.Layer = 80;

            if ((SessionPlotPreferences)SessionPreferences != null)
            {
                // The origin lines are created at 10 and moved to 0 here so they pass through the
                // origin, but only when session preferences exist.
                m_oXOrigin.XReference = m_oYOrigin.YReference = 0;
            }

            if (m_oPlotProperties != null)
                UpdateOrigins();
        }
        /// <summary>
        /// Docks X axes at the bottom and Y axes on the left, applies title and tick styles from
        /// the axis info, hides minor grid lines and disables user editing and the axis menu.
        /// </summary>
        private void InitAxis(PlotAxis oAxis, PlotAxisInfo oAxisInfo)
        {
            //Do a master axis layer here to keep them positioned in correct spot in the control.

            oAxis.Layer = 1;

            oAxis.Title.Visible = true;
            oAxisInfo.AxisTitleInfo.ApplyToTitle(oAxis.Title);

            oAxis.Title.TextLayout.AlignmentHorizontal.Margin = 0;
            oAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;

            oAxis.Title.TextLayout.AlignmentVertical.Style = StringAlignment.Center;
            oAxis.Title.TextLayout.AlignmentVertical.Margin = 0;

            oAxis.Title.MarginOuter = 0.2;
            oAxis.Title.MarginSpacing = -0.5;

            oAxis.DockOrder = 0;
            oAxis.DockSide = (oAxis is PlotXAxis) ? AlignmentQuadSide.Bottom : AlignmentQuadSide.Left;
            oAxis.DockMargin = 0;

            oAxis.Tracking.Enabled = false;

            oAxis.GridLines.Minor.Visible = false;

            oAxis.ScaleDisplay.TextFormatting.Precision = 1;
            oAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.EnsureMinimum;

            oAxis.ScaleDisplay.TickMajor.Font = new Font("Tahoma", oAxisInfo.MajorTickInfo.FontSize);
            oAxisInfo.MajorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMajor);

            oAxis.ScaleDisplay.GeneratorAuto.MinorCount = oAxisInfo.MinorTickInfo.TickCount;
            oAxisInfo.MinorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMinor);

            oAxis.ScaleDisplay.TickMid.TextVisible = false;
            oAxis.ScaleDisplay.GeneratorAuto.MinTextSpacing = 0.5;

            oAxis.Enabled = true;

            oAxis.ControlKeyToggleEnabled = true;
            oAxis.UserCanEdit = false;
            oAxis.ContextMenuEnabled = false;
        }

        /// <summary>
        /// This method is mostly lifted from the polygraph test class. The Geomeries are different than usual, so the
        /// algorithm requires a bit of finese. The annotations are added and managed differently from the other
        /// polygons.
        /// </summary>
        private void MakePolarGrid()
        {
            double dMinAngle = 0;
            double dMaxAngle = 360;
            double dDeltaAngle = 10;

            double dMaxRadius = 0;


            //Solve for the Maximum Axis.
            dMaxRadius = Math.Max(dMaxRadius, m_oXAxis.Min * m_oXAxis.Min + m_oYAxis.Min * m_oYAxis.Min);
            dMaxRadius = Math.Max(dMaxRadius, m_oXAxis.Min * m_oXAxis.Min + m_oYAxis.Max * m_oYAxis.Max);
            dMaxRadius = Math.Max(dMaxRadius, m_oXAxis.Max * m_oXAxis.Max + m_oYAxis.Min * m_oYAxis.Min);
            dMaxRadius = Math.Max(dMaxRadius, m_oXAxis.Max * m_oXAxis.Max + m_oYAxis.Max * m_oYAxis.Max);
            dMaxRadius = Math.Sqrt(dMaxRadius);

            //Solve for the Minimum Axis.
            double dMinRadius = double.PositiveInfinity;
            // A minimum radius exists only when an axis range lies wholly on one side of zero;
            // then the origin is outside the view and the angle span is narrowed too.
            if (m_oXAxis.Min < 0 && m_oXAxis.Max < 0 || m_oXAxis.Min > 0 && m_oXAxis.Max > 0)
            {
                dMinRadius = Math.Min(dMinRadius, Math.Abs(m_oXAxis.Min));
                dMinRadius = Math.Min(dMinRadius, Math.Abs(m_oXAxis.Max));
            }

            if (m_oYAxis.Min < 0 && m_oYAxis.Max < 0 || m_oYAxis.Min > 0 && m_oYAxis.Max > 0)
            {
                dMinRadius = Math.Min(dMinRadius, Math.Abs(m_oYAxis.Min));
                dMinRadius = Math.Min(dMinRadius, Math.Abs(m_oYAxis.Max));
            }

            if (double.IsPositiveInfinity(dMinRadius))
                dMinRadius = 0;
            else
            {
                CalculateMinMaxAngles(ref dMinAngle, ref dMaxAngle);
                dDeltaAngle = CalculateDelta(dMinAngle, dMaxAngle, 25);
                // The start angle is snapped to a multiple of the angle step.
                dMinAngle = dDeltaAngle * (int)(dMinAngle / dDeltaAngle);
            }

            int ix = 0;
            // For 0 to 70.7 with 25 steps the step is 5; the start is snapped down to a multiple,
            // and a zero start becomes one step so no zero-size circle is made.
            double dDeltaRadius = CalculateDelta(dMinRadius, dMaxRadius, 25);
            dMinRadius = dDeltaRadius * (int)(dMinRadius / dDeltaRadius);

            if (dMinRadius == 0)
                dMinRadius = dDeltaRadius;

            for (double dRadius = dMinRadius; dRadius <= dMaxRadius; dRadius += dDeltaRadius)
            {
                PlotAnnotationArc oArc = new PlotAnnotationArc();

                oArc.X = 0;
                oArc.Y = 0;
                // Width and height are the circle's diameter.
                oArc.Width = 2 * dRadius;
                oArc.Height = 2 * dRadius;
                oArc.StartAngle = 0;
                oArc.SweepAngle = 360;

                m_oPlotProperties.PolarGrid.ApplyToPen(oArc.Pen);

                oArc.Layer = 0;
                oArc.Name = "PolarCircle_" + ix++;

                plot1.Annotations.Add(oArc); ;
                m_cPolarGrid.Add(oArc);
            }

            ix = 0;
            for (double dDeg = dMinAngle; dDeg < dMaxAngle; dDeg += dDeltaAngle)
            {
                PlotAnnotationLine oLine = MakeRadius(dDeg);

                m_oPlotProperties.PolarGrid.ApplyToPen(oLine.Pen);
                oLine.Name = "PolarRadius_" + ix++;

                plot1.Annotations.Add(oLine); ;
                m_cPolarGrid.Add(oLine);
            }
        }

        /// <summary>
        /// Modified from the Polygraph. Calculates the delta.
        /// </summary>
        /// <param name="dMin"></param>
        /// <param name="dMax"></param>
        /// <param name="iLimit"></param>
        /// <returns></returns>
        private double CalculateDelta(double dMin, double dMax, int iLimit)
        {
            double dDelta = 0.01;
            bool bEvenTrig = false;

            while (dDelta < (dMax - dMin) / iLimit)
            {
                if (bEvenTrig == true)
                    dDelta *= 2;
                else
                    dDelta *= 5;

                bEvenTrig = !bEvenTrig;
            }
            return dDelta;
        }

        /// <summary>
        /// Finds the angular span of the axis rectangle as seen from the origin, from its corners,
        /// and returns it in degrees. When the result wraps, the minimum is moved 360 lower so the
        /// loop runs upward.
        /// </summary>
        private void CalculateMinMaxAngles(ref double dMinAngle, ref double dMaxAngle)
        {
            double dMinX = m_oXAxis.Min;
            double dMaxX = m_oXAxis.Max;
            double dMinY = m_oYAxis.Min;
            double dMaxY = m_oYAxis.Max;

            if (dMinX > 0 && dMaxX > 0)
            {
                if (dMinY > 0 && dMaxY > 0)
                {
                    dMinAngle = Math.Atan2(dMinY, dMaxX);
                    dMaxAngle = Math.Atan2(dMaxY, dMinX);
                }
                else if (dMinY < 0 && dMaxY < 0)
                {
                    dMinAngle = Math.Atan2(dMinY, dMinX);
                    dMaxAngle = Math.Atan2(dMaxY, dMaxX);
                }
                else
                {
                    dMinAngle = Math.Atan2(dMinY, dMinX);
                    dMaxAngle = Math.Atan2(dMaxY, dMinX);
                }
            }
            else if (dMinX < 0 && dMaxX < 0)
            {
                if (dMinY > 0 && dMaxY > 0)
                {
                    dMinAngle = Math.Atan2(dMaxY, dMaxX);
                    dMaxAngle = Math.Atan2(dMinY, dMinX);
                }
                else if (dMinY < 0 && dMaxY < 0)
                {
                    dMinAngle = Math.Atan2(dMaxY, dMinX);
                    dMaxAngle = Math.Atan2(dMinY, dMaxX);
                }
                else
                {
                    dMinAngle = Math.Atan2(dMaxY, dMaxX);
                    dMaxAngle = Math.Atan2(dMinY, dMaxX);
                }
            }
            else
            {
                if (dMinY > 0 && dMaxY > 0)
                {
                    dMinAngle = Math.Atan2(dMinY, dMaxX);
                    dMaxAngle = Math.Atan2(dMinY, dMinX);
                }
                else if (dMinY < 0 && dMaxY < 0)
                {
                    dMinAngle = Math.Atan2(dMaxY, dMinX);
                    dMaxAngle = Math.Atan2(dMaxY, dMaxX);
                }
            }

            dMinAngle = dMinAngle * DEG;
            dMaxAngle = dMaxAngle * DEG;

            if (dMinAngle > dMaxAngle)
                dMinAngle = dMinAngle - 360;
        }

        /// <summary>
        /// Empties only the tracking list; the grid annotations themselves go when Clear clears
        /// plot1.Annotations.
        /// </summary>
        private void ClearPolarGrid()
        {
            m_cPolarGrid.Clear();
        }

        /// <summary>
        /// Builds a new menu: Clipboard, Delta, Export only for test points, Expand unless this is
        /// the expanded plot, then Properties. Items[1] is always the delta item, checked when
        /// delta mode is on.
        /// </summary>
        private void BuildPlotPopupMenu()
        {
            ParentBarItem oPBar = MenuHelper.CreateParentItem(string.Empty);
            EventHandler oEvent = new EventHandler(plotContextMenu_ItemClick);

            oPBar.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Clipboard, oEvent, EContextMenu.Clipboard));
            oPBar.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Delta, oEvent, EContextMenu.DeltaVoltages));
            //only show the export on user created plots.
            if (m_ePlotUsage == EPlotUsage.TestPoints)
            {
                oPBar.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Export, oEvent, EContextMenu.Export));
            }

            if (!m_bIsExpandPlot)
                oPBar.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Expand, oEvent, EContextMenu.ExpandPlot));

            oPBar.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Properties, oEvent, EContextMenu.Properties));

            oPBar.SeparatorIndices.AddRange(new int[] { 1, 2, 3, 4 });

            if (m_bDelatVoltages)
                oPBar.Items[1].Checked = true;

            m_oDataViewPopupMenu = new PopupMenu();
            m_oDataViewPopupMenu.ParentBarItem = oPBar;
        }

        /// <summary>
        /// Detail and Overview share values with TestPoints and DeviceFunction, so comparisons
        /// match either name.
        /// </summary>
        public enum EPlotUsage
        {
            Undefined,
            TestPoints,
            DeviceFunction,
            // the names the overlay dialog uses
            Detail = TestPoints,
            Overview = DeviceFunction
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when disposing, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the plot and its named channels, data cursor, data view, label, origin limit
        /// lines and axes inside LoadingBegin and LoadingEnd; the names set here are the keys
        /// InitializePlotElements uses.
        /// </summary>
        private void InitializeComponent()
        {
            PlotChannelTraceXY plotChannelTraceXY1 = new PlotChannelTraceXY();
            PlotChannelTraceXY plotChannelTraceXY2 = new PlotChannelTraceXY();
            PlotChannelTraceXY plotChannelTraceXY3 = new PlotChannelTraceXY();
            PlotDataCursorXY plotDataCursorXY1 = new PlotDataCursorXY();
            PlotDataView plotDataView1 = new PlotDataView();
            PlotLabelBasic plotLabelBasic1 = new PlotLabelBasic();
            PlotLimitLineX plotLimitLineX1 = new PlotLimitLineX();
            PlotLimitLineY plotLimitLineY1 = new PlotLimitLineY();
            PlotXAxis plotXAxis1 = new PlotXAxis();
            PlotYAxis plotYAxis1 = new PlotYAxis();
            this.plot1 = new Plot();
            this.SuspendLayout();
            // 
            // plot1
            // 
            this.plot1.LoadingBegin();
            this.plot1.BackColor = Color.Transparent;
            this.plot1.Border.Margin = 0;
            this.plot1.Border.Style = BorderStyleControl.None;
            this.plot1.Border.ThicknessDesired = 5;
            plotChannelTraceXY1.Color = Color.Violet;
            plotChannelTraceXY1.ContextMenuEnabled = false;
            plotChannelTraceXY1.Enabled = false;
            plotChannelTraceXY1.LegendName = "MTA";
            plotChannelTraceXY1.Markers.Visible = false;
            plotChannelTraceXY1.MarkersTurnOffLimit = 0;
            plotChannelTraceXY1.Name = "ActualMTA";
            plotChannelTraceXY1.TitleText = "ActualMTA";
            plotChannelTraceXY1.Trace.Visible = true;
            plotChannelTraceXY1.UserCanEdit = false;
            plotChannelTraceXY1.VisibleInLegend = false;
            plotChannelTraceXY2.Color = Color.Violet;
            plotChannelTraceXY2.ContextMenuEnabled = false;
            plotChannelTraceXY2.Enabled = false;
            plotChannelTraceXY2.LegendName = "Lead";
            plotChannelTraceXY2.Markers.Visible = false;
            plotChannelTraceXY2.MarkersTurnOffLimit = 0;
            plotChannelTraceXY2.Name = "ActualLead";
            plotChannelTraceXY2.TitleText = "ActualLead";
            plotChannelTraceXY2.Trace.Color = Color.Blue;
            plotChannelTraceXY2.Trace.Visible = true;
            plotChannelTraceXY2.UserCanEdit = false;
            plotChannelTraceXY2.VisibleInLegend = false;
            plotChannelTraceXY3.Color = Color.Violet;
            plotChannelTraceXY3.ContextMenuEnabled = false;
            plotChannelTraceXY3.Enabled = false;
            plotChannelTraceXY3.LegendName = "Lag";
            plotChannelTraceXY3.Markers.Visible = false;
            plotChannelTraceXY3.MarkersTurnOffLimit = 0;
            plotChannelTraceXY3.Name = "ActualLag";
            plotChannelTraceXY3.TitleText = "ActualLag";
            plotChannelTraceXY3.Trace.Color = Color.Cyan;
            plotChannelTraceXY3.Trace.Visible = true;
            plotChannelTraceXY3.UserCanEdit = false;
            plotChannelTraceXY3.VisibleInLegend = false;
            this.plot1.Channels.Add(plotChannelTraceXY1);
            this.plot1.Channels.Add(plotChannelTraceXY2);
            this.plot1.Channels.Add(plotChannelTraceXY3);
            plotDataCursorXY1.CanFocus = false;
            plotDataCursorXY1.Color = Color.DarkOrchid;
            plotDataCursorXY1.ContextMenuEnabled = false;
            plotDataCursorXY1.Enabled = false;
            plotDataCursorXY1.Hint.Fill.Pen.Color = SystemColors.InfoText;
            plotDataCursorXY1.Hint.Font = new Font("Tahoma", 7.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            plotDataCursorXY1.Hint.Visible = false;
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
            plotDataView1.FillInside.Brush.SolidColor = Color.WhiteSmoke;
            plotDataView1.FillInside.Brush.Visible = true;
            plotDataView1.FillInside.Pen.Color = Color.Black;
            plotDataView1.FillOutside.Brush.GradientStartColor = Color.Azure;
            plotDataView1.FillOutside.Brush.GradientStopColor = Color.AliceBlue;
            plotDataView1.Name = "Data-View 1";
            plotDataView1.TitleText = "Data-View 1";
            plotDataView1.UserCanEdit = false;
            this.plot1.DataViews.Add(plotDataView1);
            this.plot1.DefaultGridLineColor = Color.PaleGoldenrod;
            this.plot1.Dock = DockStyle.Fill;
            this.plot1.ForeColor = Color.Black;
            plotLabelBasic1.DockMargin = 1;
            plotLabelBasic1.DockOrder = 0;
            plotLabelBasic1.DockStyle = PlotDockStyleAll.Left;
            plotLabelBasic1.Name = "Label 1";
            plotLabelBasic1.Text = "$Directional Plot Label";
            this.plot1.Labels.Add(plotLabelBasic1);
            plotLimitLineX1.CanFocus = false;
            plotLimitLineX1.Color = Color.Cyan;
            plotLimitLineX1.ContextMenuEnabled = false;
            plotLimitLineX1.Enabled = false;
            plotLimitLineX1.Layer = 5;
            plotLimitLineX1.Name = "X-Origin";
            plotLimitLineX1.UserCanEdit = false;
            plotLimitLineX1.XReference = 10D;
            plotLimitLineY1.CanFocus = false;
            plotLimitLineY1.Color = Color.Cyan;
            plotLimitLineY1.ContextMenuEnabled = false;
            plotLimitLineY1.Enabled = false;
            plotLimitLineY1.Layer = 5;
            plotLimitLineY1.Name = "Y-Origin";
            plotLimitLineY1.UserCanEdit = false;
            plotLimitLineY1.YReference = 10D;
            this.plot1.Limits.Add(plotLimitLineX1);
            this.plot1.Limits.Add(plotLimitLineY1);
            this.plot1.Location = new Point(0, 0);
            this.plot1.Margin = new Padding(3, 2, 3, 2);
            this.plot1.Name = "plot1";
            this.plot1.Size = new Size(645, 505);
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
            plotYAxis1.ScaleDisplay.Margin = 0;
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
            // 
            // DirectionalPlot
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.plot1);
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "DirectionalPlot";
            this.Size = new Size(645, 505);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
