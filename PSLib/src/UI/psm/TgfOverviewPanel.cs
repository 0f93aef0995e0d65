/*
 * Shows and edits a simple transient ground-fault power model and plots its simulated waveforms.
 * ResyncToModel pulls the model from the dispatcher's test, loads the fault diagram and binds the
 * five grids to the model's properties. Grid edits come back through CellChanged and diagram
 * clicks through FaultLocationChanged; both write into the model and call NotifyModelChanged.
 * RecalculateTGFResults reruns the calculation and ResyncPlot redraws the three current and three
 * voltage traces. LayoutThisPanel places the grids, selector group and diagram by hand;
 * m_bIgnoreLayoutEvent switches it off while the grids are being resized as a batch.
 */
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.ETAModel;
using Obsaro.Infrastructure;
using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Plotting.UI;
using Obsaro.FormulaEngine;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using SharedSR = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.psm
{
    public class TgfOverviewPanel : F6LeafPanelBase, ICellChangeListener, ITgfDiagramListener
    {
        /// <summary>
        /// Hides the base property and casts m_oTest on each read. A null test gives null, and a
        /// test of any other type throws InvalidCastException.
        /// </summary>
        new protected PowerModelPlaybackTest TransientPowerModelTest { get { return (PowerModelPlaybackTest)m_oTest; } }

        /// <summary>
        /// Tags passed with the grid bindings and handed back to CellChanged. Only Polar and
        /// FaultElement get extra handling there; every other tag, and a null tag, just leads to
        /// NotifyModelChanged.
        /// </summary>
        private enum EGridAction
        {
            NA,
            Config,
            Polar,
            SourceType,
            Primary,
            FaultType,
            FaultElement,
            FaultPosition,
            PT,
            CT,
            HSymmetrics,
            HPrePost,
            Impedance,
            FaultImpedance,
            SrcVoltage
        }

        // Row and Column indices
        private const int BNR = 1;

        /// <summary>
        /// The row and column constants below must match the designer layouts in
        /// InitializeComponent. Row and column 0 of every grid are hidden headers, so data starts
        /// at index 1.
        /// </summary>
        private const int HD2 = 2;
        private const int HD3 = 3;  // The Magnitude/Angle and Resistance/Reactance header row
        private const int FDRA = 4;  // the row for FeederA data
        /// <summary>
        /// Row 7 of gridImpedance, where the designer puts the Feeder A and Feeder B labels for the
        /// capacitive currents.
        /// </summary>
        private const int CAPC = 7;

        /// <summary>
        /// Value columns of the impedance row: 2 and 3 hold the positive-sequence pair, 4 and 5 the
        /// zero-sequence pair.
        /// </summary>
        private const int PSL = 2;
        private const int PSR = 3;
        private const int ZSL = 4;
        private const int ZSR = 5;

        private const int CCA = 2;
        /// <summary>
        /// Column 5, to the right of the Feeder B label in column 4 of the capacitive current row.
        /// </summary>
        private const int CCB = 5;

        private const int FBN = 1;
        /// <summary>
        /// Rows 2 to 6 of gridFault. ResyncTransformerGrid reuses FTY, FRES, FFN and FDUR as rows 2
        /// to 5 of gridTransformer.
        /// </summary>
        private const int FTY = 2;
        private const int FRES = 3;
        private const int FFN = 4;
        private const int FDUR = 5;
        private const int FMVA = 6;

        private const int FHD = 1;
        /// <summary>
        /// Value column 2, used by gridFault and gridTransformer.
        /// </summary>
        private const int FDA = 2;

        private const int LOCH = 1;
        /// <summary>
        /// Row 2 of gridLocations holds the fault element combo box and row 3 holds the percentage;
        /// both sit in column LOC.
        /// </summary>
        private const int FLOC = 2;
        private const int FPC = 3;

        private const int LOC = 1;
        private const int COR = 2;
        private const int PRS = 3;
        private const int PTR = 5;
        /// <summary>
        /// Row 6 of gridDisplay is the CT ratio. Primary is in column CTP and secondary in column
        /// CTS; the read-only ":" cell sits between them.
        /// </summary>
        private const int CTR = 6;
        private const int DRH = 1;
        private const int SEL = 2;

        private const int CTP = 2;
        private const int CTS = 4;
        private const int PRIV = 2;
        private const int SECV = 3;

        private const int MVA = 4;
        private const int IMP = 5;

        /// <summary>
        /// Row 8 of gridTransformer, under the Simulation banner, holds the prefault duration.
        /// </summary>
        private const int PREF = 8;
        private const int TRNM = 1;
        private const int TRNV = 2;

        /// <summary>
        /// Taken from the test in ResyncToModel and cast to PSSimpleTGFModel by every resync and
        /// handler, so it must hold that type once any grid is bound.
        /// </summary>
        private EtaModelInterface m_oPowerModelInput;
        private TransientAnalysisResults m_oPowerModelResults;
        private TgfDiagramPanel m_oPnlDiagram;
        /// <summary>
        /// While true, LayoutThisPanel returns at once. This stops each grid's SizeChanged from
        /// relaying out the whole panel during a batch update.
        /// </summary>
        private bool m_bIgnoreLayoutEvent;
        private bool m_bAllowFormulas;
        private bool m_bIgnoreConfigEvent;
        /// <summary>
        /// Display-only state for the coordinate mode and primary/secondary choice. It is bound to
        /// gridDisplay, not to the model.
        /// </summary>
        private ComplexDisplayParams m_oDisplayParams = new ComplexDisplayParams();

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbModel;
        private Obsaro.UI.Grid.BoundGrid gridDisplay;
        private Obsaro.UI.Grid.BoundGrid gridLocations;
        private Obsaro.UI.Grid.BoundGrid gridTransformer;
        private Obsaro.UI.Grid.BoundGrid gridImpedance;
        private Obsaro.UI.Grid.BoundGrid gridFault;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSelectPSMConfig;
        private System.Windows.Forms.GroupBox grpSelectors;
        private Obsaro.Plotting.UI.StackedAnalogTimePlot ctrlAnalogTimePlot;
        private System.Windows.Forms.Label lblExceptions;

        public TgfOverviewPanel()
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            // Set up panels
            splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
            splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);

            // Set before InitializeLiterals so the impedance headers start as
            // Resistance/Reactance.
            m_oDisplayParams.Coordinates = EVectorMode.Cartesian;

            ctrlAnalogTimePlot.TimebaseControlVisible = false;

            InitializeDiagram();
            InitializeGrid();
            InitializeLiterals();

            // Fill the Model Configuration Drop-Down Combo Box
            F6Shared.Localizer.FillFromEnum(cmbModel, typeof(EETAConfiguration), EETAConfiguration.Undefined);
            // Attached after the fill, so selections made while filling are not handled.
            cmbModel.SelectedValueChanged += new EventHandler(cmbModel_SelectedValueChanged);

            // Add a delegate when any of the grid sizes change so we can reposition the panel
            gridImpedance.SizeChanged += new EventHandler(grid_SizeChanged);
            gridTransformer.SizeChanged += new EventHandler(grid_SizeChanged);
            gridLocations.SizeChanged += new EventHandler(grid_SizeChanged);
            gridDisplay.SizeChanged += new EventHandler(grid_SizeChanged);

            PreferredLocation = new Point(5, 5);
        }

        // To allow just one constructor for Load parameter, this panel takes an additional
        //  parameter indicating whether or not it should allow access to formulas.
        public TgfOverviewPanel(bool bAllowFormulas) : this()
        { m_bAllowFormulas = bAllowFormulas; }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Suppresses layout while the banners expand and Dock is set, since each of those
            // resizes controls; the next OnLayout does a full layout with the final sizes.
            m_bIgnoreLayoutEvent = true;
            ExpandTableBanners(new StyledGrid[] { gridImpedance, gridLocations, gridDisplay, gridFault, gridLocations, gridTransformer });
            Dock = DockStyle.Fill;
            m_bIgnoreLayoutEvent = false;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutThisPanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }

        /// <summary>
        /// An index below 1 (no selection or the first entry) clears the diagram. Any other entry,
        /// unless a resync is in progress, replaces the test's input with a fresh PSSimpleTGFModel.
        /// </summary>
        private void cmbModel_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbModel.SelectedIndex < 1)
                m_oPnlDiagram.Clear();
            else if (!m_bIgnoreConfigEvent)
            {
                EETAConfiguration eConfig = (EETAConfiguration)cmbModel.SelectedValue;
                TransientPowerModelTest.PowerModelInput = new PSSimpleTGFModel();
            }

            SetWidgetsEnabled();
            m_oPnlDiagram.Refresh();
            
            if (!m_bIgnoreConfigEvent)
            {
                NotifyModelChanged(true);
            }

            // Get the Splitter bar to follow the maximum bottom the grids
            splitContainerAdv1.SplitterDistance = 5 + Math.Max(Math.Max(gridDisplay.Bottom, gridTransformer.Bottom), gridLocations.Bottom);
        }

        /// <summary>
        /// Rebuilds the whole panel from the dispatcher's current test. It does nothing unless that
        /// test is a PowerModelPlaybackTest.
        /// </summary>
        protected override void ResyncToModel()
        {
            PowerModelPlaybackTest oModel = TransientPowerModelTest;

            if ((!(Dispatcher is F6Dispatcher)) || !(((F6Dispatcher)Dispatcher).Test is PowerModelPlaybackTest))
            {
                return;
            }

            m_oTest = ((F6Dispatcher)Dispatcher).Test;
            m_oPowerModelInput = TransientPowerModelTest.PowerModelInput;

            cmbModel.Enabled = (m_oTest != null);

            m_bIgnoreConfigEvent = true;
            m_bIgnoreConfigEvent = false;
            SetWidgetsEnabled();

            SuspendLayout();

            // With no input, or if the diagram fails to load, the grids stay unbound and the
            // diagram stays hidden, as set up in InitializeDiagram.
            if (m_oPowerModelInput == null || !m_oPnlDiagram.LoadDiagram(EETAConfiguration.TgfSimple))
            {
                ResumeLayout(true);
                return;
            }

            // We are going to do some time-consuming stuff, so show the wait
            Cursor = Cursors.WaitCursor;

            // Load the bound properties of all the widgets on our panel
            PSSimpleTGFModel etaInput = (PSSimpleTGFModel)m_oPowerModelInput;

            m_oPnlDiagram.FaultElement = etaInput.FaultElement;

            // Bus faults are pinned to an end of the diagram: north buses at 0 and south buses at
            // 100. Other elements take their position from the stored percentage.
            if (IsBusFault(etaInput.FaultElement))
            {
                if (IsZeroPercentLocation(etaInput.FaultElement))
                    m_oPnlDiagram.FaultPosition = 0.0;
                else
                    m_oPnlDiagram.FaultPosition = 100.0;
            }
            else
                m_oPnlDiagram.FaultPosition = FaultValueToFraction(etaInput.FaultLocation_Percent.CurrentValue);

            lblSelectPSMConfig.Visible = false;

            // Layout is suppressed while all five grids rebind and resize. LayoutThisPanel runs
            // once at the end, after ResumeLayout.
            m_bIgnoreLayoutEvent = true;
            ResyncSingleGridToModel(gridImpedance, true, true); // Draws the grid so that we can see
            ResyncSingleGridToModel(gridFault, true, true);
            ResyncSingleGridToModel(gridLocations, true, true);
            ResyncSingleGridToModel(gridTransformer, true, true);
            ResyncSingleGridToModel(gridDisplay, true, true);
            m_bIgnoreLayoutEvent = false;

            ctrlAnalogTimePlot.InitializeSignalControl((Form)Dispatcher.MainForm);
            // Runs the calculation and fills the plot, so the waveforms match the newly bound
            // values.
            RecalculateTGFResults();

            m_oPnlDiagram.Visible = true;
            ResumeLayout(true);
            LayoutThisPanel();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Dispatches a grid to its own resync method; any other grid is ignored.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == gridImpedance)
                ResyncImpedancesGrid();
            else if (oGrid == gridLocations)
                ResyncLocationsGrid();
            else if (oGrid == gridFault)
                ResyncFaultGrid();
            else if (oGrid == gridTransformer)
                ResyncTransformerGrid();
            else if (oGrid == gridDisplay)
                ResyncDisplayGrid();
        }

        #region Implementation of ICellChangeListener

        /// <summary>
        /// Called for every bound cell edit. The model has already taken the new value, so this
        /// only adds side effects and then reports the change with a redraw.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bReDrawPlot = true;

            if (oTag is EGridAction)
            {
                EGridAction eGridAction = (EGridAction)oTag;

                switch (eGridAction)
                {
                    // Set the properly grid header labels
                    case EGridAction.Polar:
                        // Only the header labels change here; the vector cells pick up the new
                        // mode when they are next rebound.
                        m_oDisplayParams.Coordinates = (EVectorMode)oNewValue;
                        SetCoordinateLabels();
                        break;

                    // Move the fault onto a valid bus if needed
                    case EGridAction.FaultElement:
                        HandleFaultLocationChanged((ETgfFaultElement)oOldValue, (ETgfFaultElement)oNewValue);
                        break;
                }
            }
            NotifyModelChanged(bReDrawPlot);
        }

        #endregion

        #region value conversions

        /// <summary>
        /// These two are inverses. Value = 0.001 + 0.99998 × fraction, so a fraction of 0 gives
        /// 0.001. In the other direction, 50 gives (50 − 0.001) / 0.99998 = 50.
        /// </summary>
        private double FaultFractionToValue(double dFraction)
        { return 0.001 + dFraction * 0.99998; }

        private double FaultValueToFraction(double dValue)
        { return (dValue - 0.001) / 0.99998; }

        #endregion

        #region grid resync functions

        private void ResyncImpedancesGrid()
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            
            // Positive Sequence Impedances
            gridImpedance.SetVectorBinding(FDRA, PSL, PSR, this, EGridAction.Impedance, oModel.PosSequence, m_oDisplayParams.Coordinates);

            // Zero Sequence Impedances
            gridImpedance.SetVectorBinding(FDRA, ZSL, ZSR, this, EGridAction.Impedance, oModel.ZeroSequence, m_oDisplayParams.Coordinates);

            // Capacitive Current Eq. Sources 
            gridImpedance.SetDecimalBinding(CAPC, CCA, this, null, oModel, "FeederACurrent_Amps", "0.## A");
            gridImpedance.SetDecimalBinding(CAPC, CCB, this, null, oModel, "FeederBCurrent_Amps", "0.## A");
        }

        private void ResyncFaultGrid()
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            gridFault.SetEnumBinding(FTY, FDA, this, null, oModel, "FaultType", F6Shared.Localizer, typeof(ETgfFaultType));
            gridFault.SetDecimalBinding(FRES, FDA, this, null, oModel, "FaultResistance_Ohms", "0.## Ohms");
            gridFault.SetEnumBinding(FFN, FDA, this, null, oModel, "FaultFunction", F6Shared.Localizer, typeof(ETgfFaultDuration));
            // Duration is shown in time units that depend on the session preferences and the
            // relay's nominal frequency.
            gridFault.SetTimeUnitsBinding(FDUR, FDA, this, null, oModel, "FaultDuration_s", ETimeBindingUnits.Seconds, SessionPreferences, m_oTest.RelayNominalFrequency);
            gridFault.SetDecimalBinding(FMVA, FDA, this, null, oModel, "FaultLevelAtHV_MVA", "#.# MVA");
        }

        private void ResyncLocationsGrid()
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            // Tagged FaultElement so that CellChanged can move the fault position when a bus is
            // chosen.
            gridLocations.SetEnumBinding(FLOC, LOC, this, EGridAction.FaultElement, oModel, "FaultElement", F6Shared.Localizer, typeof(ETgfFaultElement));
            gridLocations.SetDecimalBinding(FPC, LOC, this, null, oModel, "FaultLocation_Percent", "0.# percent");
            // Typed percentages are limited to 0 to 100, the same range the diagram uses for its
            // end positions.
            gridLocations.SetMinMaxValidation(FPC, LOC, SR.PSM_LocationsGrid_FaultLocation, string.Empty, 0, 100);
        }

        private void ResyncTransformerGrid()
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            gridTransformer.SetDecimalBinding(FTY, FDA, this, null, oModel, "TransformerHV_kV", "#.0# kV");
            gridTransformer.SetDecimalBinding(FRES, FDA, this, null, oModel, "TransformerLV_kV", "#.0# kV");
            gridTransformer.SetDecimalBinding(FFN, FDA, this, null, oModel, "TransformerRating_MVA", "#.0## MVA");
            gridTransformer.SetDecimalBinding(FDUR, FDA, this, null, oModel, "TransformerImpedance_pct", "0.# percent");
            // Limits the transformer impedance percentage to 0 to 100.
            gridTransformer.SetMinMaxValidation(FDUR, FDA, SR.PSM_LocationsGrid_FaultLocation, string.Empty, 0, 100);

            // Simulation stuff
            gridTransformer.SetTimeUnitsBinding(PREF, FDA, this, null, oModel, "PreFaultDuration_s", ETimeBindingUnits.Seconds, SessionPreferences, m_oTest.RelayNominalFrequency);
        }

        private void ResyncDisplayGrid()
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;

            // For the time being, there is only one CT ratio so we can make the code 
            // easier by just hard coding this
            gridDisplay.SetIntegerBinding(CTR, CTP, this, null, oModel.CTRatio, "Primary", "0");
            // Primary and secondary turns are each limited to 1 to 10,000,000, which also keeps
            // the ratio away from a zero term.
            gridDisplay.SetMinMaxValidation(CTR, CTP, SR.PSM_CTPrimary, string.Empty, 1, 10000000);
            gridDisplay.SetIntegerBinding(CTR, CTS, this, null, oModel.CTRatio, "Secondary", "0");
            gridDisplay.SetMinMaxValidation(CTR, CTS, SR.PSM_CTSecondary, string.Empty, 1, 10000000);
        }

        /// <summary>
        /// Clears the plot first, so when the results are invalid it is left empty.
        /// </summary>
        private void ResyncPlot(bool bCalcResultsValid)
        {
            ctrlAnalogTimePlot.Clear();

            if (bCalcResultsValid)
            {
                // Define the plot
                ctrlAnalogTimePlot.SamplePeriod_µs = 100.0;

                foreach (InstrumentTransformerResults oCTResults in m_oPowerModelResults.m_aoCTResults)
                {
                    // Only CT and VT results whose TransformerNum equals BNR (1) are plotted.
                    // Results for other transformer numbers are skipped.
                    if (oCTResults.TransformerNum == BNR)
                    {
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IA", oCTResults.A, "I", "A"));
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IB", oCTResults.B, "I", "A"));
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IC", oCTResults.C, "I", "A"));
                    }
                }

                foreach (InstrumentTransformerResults oVTResults in m_oPowerModelResults.m_aoVTResults)
                {
                    if (oVTResults.TransformerNum == BNR)
                    {
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VA", oVTResults.A, "V", "V"));
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VB", oVTResults.B, "V", "V"));
                        ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VC", oVTResults.C, "V", "V"));
                    }
                }

                ctrlAnalogTimePlot.RebuildPlot();
            }

        }

        #endregion

        #region initialization

        /// <summary>
        /// Hides header row and column 0 of every grid and lets each grid size itself to its
        /// content, which then drives LayoutThisPanel through SizeChanged.
        /// </summary>
        private void InitializeGrid()
        {
            gridImpedance.BeginUpdate();
            gridImpedance.Cols.Hidden[0] = gridImpedance.Rows.Hidden[0] = true;
            gridImpedance.ForceGridToExactSize = true;
            gridImpedance.EndUpdate();

            // Let the grid be sized based upon its contents
            gridImpedance.Location = new Point(5, 5); // just to initialize it in case you cant find it

            gridFault.BeginUpdate();
            gridFault.Cols.Hidden[0] = gridFault.Rows.Hidden[0] = true;
            gridFault.ForceGridToExactSize = true;
            gridFault.SetBaseStyle(2, FDA, EGridBaseStyle.ComboBox);
            gridFault.EndUpdate();

            gridLocations.BeginUpdate();
            gridLocations.Cols.Hidden[0] = gridLocations.Rows.Hidden[0] = true;
            gridLocations.ForceGridToExactSize = true;
            gridLocations.SetBaseStyle(2, LOC, EGridBaseStyle.ComboBox);
            gridLocations.EndUpdate();

            gridTransformer.BeginUpdate();
            gridTransformer.Cols.Hidden[0] = gridTransformer.Rows.Hidden[0] = true;
            gridTransformer.ForceGridToExactSize = true;
            gridTransformer.EndUpdate();

            gridDisplay.BeginUpdate();
            gridDisplay.Cols.Hidden[0] = gridDisplay.Rows.Hidden[0] = true;
            gridDisplay.ForceGridToExactSize = true;
            gridDisplay.SetBaseStyle(2, SEL, EGridBaseStyle.ComboBox);
            // Row 3, the primary/secondary selector, is hidden even though it is bound just below.
            gridDisplay.Rows.Hidden[3] = true;
            // These two bindings point at m_oDisplayParams rather than the model, so they are set
            // once here and are not rebound by ResyncDisplayGrid.
            gridDisplay.SetEnumBinding(2, SEL, this, EGridAction.Polar, m_oDisplayParams, "Coordinates", F6Shared.Localizer, typeof(EVectorMode));
            gridDisplay.SetEnumBinding(3, SEL, this, EGridAction.Primary, m_oDisplayParams, "PriSecondary", CysaRo.CysaRo.Localizer, typeof(EPriSec));
            gridDisplay.HideRows[5] = true;
            gridDisplay.EndUpdate();
        }

        private void InitializeDiagram()
        {
            // The diagram reports clicks back through ITgfDiagramListener. It stays hidden until
            // ResyncToModel has loaded a model into it.
            m_oPnlDiagram = new TgfDiagramPanel(this);
            m_oPnlDiagram.Size = new Size(525, 165);
            m_oPnlDiagram.Visible = false;


            splitContainerAdv1.Panel1.Controls.Add(m_oPnlDiagram);
        }

        private void InitializeLiterals()
        {
            SetCoordinateLabels();
        }

        private void SetCoordinateLabels()
        {
            // Polar mode labels the pairs Magnitude/Angle; Cartesian mode labels them
            // Resistance/Reactance.
            bool bPolar = (m_oDisplayParams.Coordinates == EVectorMode.Polar);
            
            string sCol1 = bPolar ? SharedSR.PSM_Magnitude : SharedSR.PSM_Resistance;
            string sCol2 = bPolar ? SharedSR.PSM_Angle : SharedSR.PSM_Reactance;

            gridImpedance[HD3, PSL].Text = sCol1;
            gridImpedance[HD3, PSR].Text = sCol2;
            gridImpedance[HD3, ZSL].Text = sCol1;
            gridImpedance[HD3, ZSR].Text = sCol2;
        }

        #endregion

        #region manage panel state

        private void SetWidgetsEnabled()
        {
            // Nothing right now
        }

        private void HandleFaultLocationChanged(ETgfFaultElement eOld, ETgfFaultElement eNew)
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            
            // Non-bus elements keep whatever percentage they had.
            if (IsBusFault(eNew))
            {
                // Update the fault location so that it sits on a valid bus
                if (IsZeroPercentLocation(eNew))
                    oModel.FaultLocation_Percent.CurrentValue = 0.0;
                else
                    oModel.FaultLocation_Percent.CurrentValue = 100.0;
            }
        }

        private bool IsBusFault(ETgfFaultElement eElement)
        { return (eElement == ETgfFaultElement.NorthBusBarWithCapacitorBank || eElement == ETgfFaultElement.NorthBusBarWithoutCapacitorBank || eElement == ETgfFaultElement.SouthBusBarWithCapacitorBank || eElement == ETgfFaultElement.SouthBusBarWithoutCapacitorBank); }

        private bool IsZeroPercentLocation(ETgfFaultElement eElement)
        { return (eElement == ETgfFaultElement.NorthBusBarWithCapacitorBank || eElement == ETgfFaultElement.NorthBusBarWithoutCapacitorBank); }

        #endregion

        /// <summary>
        /// Reruns the calculation and redraws the plot. Any failure leaves an empty plot instead of
        /// stale traces.
        /// </summary>
        private void RecalculateTGFResults()
        {
            lblExceptions.Text = string.Empty;

            bool bCalcResultsValid = false;
            try
            {
                bCalcResultsValid = TransientPowerModelTest.RecalculateEtaResults();
            }
            catch (Exception e)
            {
                // Only these two exact exception types are reported in the red label, with their
                // message taken from the enum value stored under "Error". Subclasses and all other
                // exceptions go to a message box.
                if (e.GetType() == typeof(GALLEDOREngineException) || e.GetType() == typeof(GALLEDORArgumentOutOfRangeException))
                {
                    lblExceptions.Text = ETA.Localizer.EnumString(typeof(EPRDCErr), e.Data["Error"]);
                }
                else
                {
                    MessageBox.Show(e.ToString(), "PS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (bCalcResultsValid)
            {
                m_oPowerModelResults = TransientPowerModelTest.PowerModelResults;
                ResyncPlot(true);
            }
            else
            {
                ResyncPlot(false);
            }
        }

        /// <summary>
        /// Example with the designer sizes and a width of 1108: the selector group is 262 + 153 +
        /// 20 = 435 wide and the TGF column is max(457, 237 + 252 + 10) = 499. The diagram column
        /// is max(525, 435) = 525, for a total of 20 + 499 + 525 = 1044. That leaves a padding of
        /// 32, so the diagram column starts at 551.
        /// </summary>
        private void LayoutThisPanel()
        {
            if (m_bIgnoreLayoutEvent)
                return;

            SuspendLayout();
            int iGrpW = gridDisplay.Width + gridLocations.Width + 20;
            int iTGFW = Math.Max(gridImpedance.Width, gridTransformer.Width + gridFault.Width + 10);
            int iDiaW = Math.Max(m_oPnlDiagram.Width, iGrpW);
            int iTotal = 20 + iTGFW + iDiaW;

            // When the panel is narrower than the total, the padding goes negative. The Math.Max
            // calls below then keep the impedance grid on screen and stop the diagram from
            // overlapping it.
            int iPad = (ClientRectangle.Width - iTotal) / 2;
            int iDiaL = 20 + iPad + iTGFW;

            // TGF and Diagram grids are top left justified
            gridImpedance.Left = Math.Max(1, iPad + (iTGFW - gridImpedance.Width) / 2);
            gridTransformer.Left = gridImpedance.Left;
            gridTransformer.Top = 15 + gridImpedance.Bottom;
            gridFault.Left = 5 + gridTransformer.Right;
            gridFault.Top = gridTransformer.Top;

            grpSelectors.Left = iDiaL;
            grpSelectors.Top = -3;
            lblSelectPSMConfig.Left = grpSelectors.Left;

            m_oPnlDiagram.Left = Math.Max(gridImpedance.Right + 5, iDiaL + (iDiaW - m_oPnlDiagram.Width) / 2);
            m_oPnlDiagram.Top = 5 + grpSelectors.Bottom;

            // Display and Locations grids are centered
            gridDisplay.Left = grpSelectors.Left + (m_oPnlDiagram.Width - iGrpW) / 2;
            gridDisplay.Top = 10 + m_oPnlDiagram.Bottom;

            gridLocations.Left = 10 + gridDisplay.Right;
            gridLocations.Top = gridDisplay.Top;
            ResumeLayout(false);
        }

        #region ITgfDiagramListener Members

        /// <summary>
        /// Called by the diagram when the user moves the fault. It writes straight into the model,
        /// so the two location cells must be refreshed by hand to show the new values.
        /// </summary>
        public void FaultLocationChanged(ETgfFaultElement eElement, double dfPositionPercent, bool bRedrawPlot)
        {
            PSSimpleTGFModel oModel = (PSSimpleTGFModel)m_oPowerModelInput;
            oModel.FaultElement = eElement;
            oModel.FaultLocation_Percent.CurrentValue = dfPositionPercent;
            gridLocations.RefreshBinding(FLOC, LOC);
            gridLocations.RefreshBinding(FPC, LOC);

            // Whenever the fault location changes, we get to this function
            NotifyModelChanged(bRedrawPlot);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls and the fixed cell layout of each grid: covered ranges, labels,
        /// hidden rows and column widths. The row and column constants near the top of the class
        /// depend on this layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.grpSelectors = new System.Windows.Forms.GroupBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cmbModel = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.gridFault = new Obsaro.UI.Grid.BoundGrid();
            this.lblSelectPSMConfig = new System.Windows.Forms.Label();
            this.gridDisplay = new Obsaro.UI.Grid.BoundGrid();
            this.gridLocations = new Obsaro.UI.Grid.BoundGrid();
            this.gridTransformer = new Obsaro.UI.Grid.BoundGrid();
            this.gridImpedance = new Obsaro.UI.Grid.BoundGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.ctrlAnalogTimePlot = new Obsaro.Plotting.UI.StackedAnalogTimePlot();
            this.lblExceptions = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.grpSelectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransformer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImpedance)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayout1.ContainerControl = this.grpSelectors;
            this.flowLayout1.HorzFarMargin = 20;
            this.flowLayout1.TopMargin = 15;
            // 
            // grpSelectors
            // 
            this.grpSelectors.Controls.Add(this.lblModel);
            this.grpSelectors.Controls.Add(this.cmbModel);
            this.grpSelectors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSelectors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.grpSelectors.Location = new System.Drawing.Point(516, -4);
            this.grpSelectors.Name = "grpSelectors";
            this.grpSelectors.Size = new System.Drawing.Size(526, 49);
            this.grpSelectors.TabIndex = 18;
            this.grpSelectors.TabStop = false;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(131, 19);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(141, 14);
            this.lblModel.TabIndex = 3;
            this.lblModel.Text = "$Model Configuration";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.DropDownWidth = 200;
            this.cmbModel.FlatStyle = Syncfusion.Windows.Forms.Tools.ComboFlatStyle.Standard;
            this.cmbModel.Location = new System.Drawing.Point(277, 15);
            this.cmbModel.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(229, 22);
            this.cmbModel.TabIndex = 1;
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridFault);
            this.splitContainerAdv1.Panel1.Controls.Add(this.lblSelectPSMConfig);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridDisplay);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridLocations);
            this.splitContainerAdv1.Panel1.Controls.Add(this.grpSelectors);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridTransformer);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridImpedance);
            this.splitContainerAdv1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel2.Controls.Add(this.lblExceptions);
            this.splitContainerAdv1.Panel2.Controls.Add(this.ctrlAnalogTimePlot);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1108, 736);
            this.splitContainerAdv1.SplitterDistance = 462;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Metro;
            this.splitContainerAdv1.TabIndex = 15;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // gridFault
            // 
            this.gridFault.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridFault.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DontChangeCurrentCell;
            this.gridFault.ColCount = 2;
            this.gridFault.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 146),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 73)});
            this.gridFault.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
            this.gridFault.DefaultColWidth = 75;
            this.gridFault.DefaultRowHeight = 23;
            this.gridFault.ForceGridToExactSize = false;
            this.gridFault.ForceVerticalFitToParent = false;
            this.gridFault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridFault.HighlightFrozenLine = false;
            this.gridFault.HMargin = 10;
            this.gridFault.HorizontalThumbTrack = true;
            this.gridFault.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridFault.HScrollPixel = true;
            this.gridFault.Location = new System.Drawing.Point(246, 181);
            this.gridFault.MaxRows = -1;
            this.gridFault.Name = "gridFault";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Fault Model";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Fault Type";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle3.StyleInfo.Text = "Resistance";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Behavior";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Duration";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Fault MVA at Primary";
            this.gridFault.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6});
            this.gridFault.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridFault.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridFault.RowCount = 6;
            this.gridFault.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5)});
            this.gridFault.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridFault.Size = new System.Drawing.Size(252, 164);
            this.gridFault.SizingParent = this;
            this.gridFault.SmartSizeBox = false;
            this.gridFault.TabIndex = 22;
            this.gridFault.ThemesEnabled = true;
            this.gridFault.UseNewLayoutApproach = false;
            this.gridFault.UseRightToLeftCompatibleTextBox = true;
            this.gridFault.VerticalThumbTrack = true;
            this.gridFault.VMargin = 10;
            this.gridFault.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridFault.VScrollPixel = true;
            this.gridFault.WatermarkString = null;
            this.gridFault.WrapByColumns = false;
            // 
            // lblSelectPSMConfig
            // 
            this.lblSelectPSMConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectPSMConfig.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectPSMConfig.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblSelectPSMConfig.Location = new System.Drawing.Point(516, 58);
            this.lblSelectPSMConfig.Name = "lblSelectPSMConfig";
            this.lblSelectPSMConfig.Size = new System.Drawing.Size(526, 19);
            this.lblSelectPSMConfig.TabIndex = 21;
            this.lblSelectPSMConfig.Text = "$Select a Power System Configuration, above";
            this.lblSelectPSMConfig.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridDisplay
            // 
            this.gridDisplay.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridDisplay.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DontChangeCurrentCell;
            this.gridDisplay.ColCount = 4;
            this.gridDisplay.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 131),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 51),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 34)});
            this.gridDisplay.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 4)});
            this.gridDisplay.DefaultColWidth = 75;
            this.gridDisplay.DefaultRowHeight = 23;
            this.gridDisplay.ForceGridToExactSize = false;
            this.gridDisplay.ForceVerticalFitToParent = false;
            this.gridDisplay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDisplay.HighlightFrozenLine = false;
            this.gridDisplay.HMargin = 10;
            this.gridDisplay.HorizontalThumbTrack = true;
            this.gridDisplay.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDisplay.HScrollPixel = true;
            this.gridDisplay.Location = new System.Drawing.Point(678, 274);
            this.gridDisplay.MaxRows = -1;
            this.gridDisplay.Name = "gridDisplay";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle7.StyleInfo.Text = "$Display";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Coordinates";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Display";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$PT Ratio";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle12.StyleInfo.Text = "20000";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 6, 3);
            gridRangeStyle13.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle13.StyleInfo.Font.Bold = true;
            gridRangeStyle13.StyleInfo.Font.Size = 8F;
            gridRangeStyle13.StyleInfo.Text = ":";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle14.StyleInfo.Text = "1";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.Text = "$CT Ratio";
            this.gridDisplay.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15});
            this.gridDisplay.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridDisplay.RowCount = 6;
            this.gridDisplay.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5)});
            this.gridDisplay.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridDisplay.Size = new System.Drawing.Size(262, 147);
            this.gridDisplay.SizingParent = this;
            this.gridDisplay.SmartSizeBox = false;
            this.gridDisplay.TabIndex = 20;
            this.gridDisplay.ThemesEnabled = true;
            this.gridDisplay.UseNewLayoutApproach = false;
            this.gridDisplay.UseRightToLeftCompatibleTextBox = true;
            this.gridDisplay.VerticalThumbTrack = true;
            this.gridDisplay.VMargin = 10;
            this.gridDisplay.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDisplay.VScrollPixel = true;
            this.gridDisplay.WatermarkString = null;
            this.gridDisplay.WrapByColumns = false;
            // 
            // gridLocations
            // 
            this.gridLocations.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridLocations.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DontChangeCurrentCell;
            this.gridLocations.ColCount = 1;
            this.gridLocations.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 121)});
            this.gridLocations.DefaultColWidth = 75;
            this.gridLocations.DefaultRowHeight = 23;
            this.gridLocations.ForceGridToExactSize = false;
            this.gridLocations.ForceVerticalFitToParent = false;
            this.gridLocations.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridLocations.HighlightFrozenLine = false;
            this.gridLocations.HMargin = 10;
            this.gridLocations.HorizontalThumbTrack = true;
            this.gridLocations.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridLocations.HScrollPixel = true;
            this.gridLocations.Location = new System.Drawing.Point(946, 274);
            this.gridLocations.MaxRows = -1;
            this.gridLocations.Name = "gridLocations";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle16.StyleInfo.Text = "$Fault Position";
            this.gridLocations.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle16});
            this.gridLocations.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridLocations.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridLocations.RowCount = 3;
            this.gridLocations.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
            this.gridLocations.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridLocations.Size = new System.Drawing.Size(153, 100);
            this.gridLocations.SizingParent = this;
            this.gridLocations.SmartSizeBox = false;
            this.gridLocations.TabIndex = 19;
            this.gridLocations.ThemesEnabled = true;
            this.gridLocations.UseNewLayoutApproach = false;
            this.gridLocations.UseRightToLeftCompatibleTextBox = true;
            this.gridLocations.VerticalThumbTrack = true;
            this.gridLocations.VMargin = 10;
            this.gridLocations.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridLocations.VScrollPixel = true;
            this.gridLocations.WatermarkString = null;
            this.gridLocations.WrapByColumns = false;
            // 
            // gridTransformer
            // 
            this.gridTransformer.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridTransformer.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DontChangeCurrentCell;
            this.gridTransformer.ColCount = 2;
            this.gridTransformer.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 136),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 63)});
            this.gridTransformer.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 2)});
            this.gridTransformer.DefaultColWidth = 75;
            this.gridTransformer.DefaultRowHeight = 23;
            this.gridTransformer.ForceGridToExactSize = false;
            this.gridTransformer.ForceVerticalFitToParent = false;
            this.gridTransformer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTransformer.HighlightFrozenLine = false;
            this.gridTransformer.HMargin = 10;
            this.gridTransformer.HorizontalThumbTrack = true;
            this.gridTransformer.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTransformer.HScrollPixel = true;
            this.gridTransformer.Location = new System.Drawing.Point(3, 181);
            this.gridTransformer.MaxRows = -1;
            this.gridTransformer.Name = "gridTransformer";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle17.StyleInfo.Text = "$Transformer Model";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Primary Voltage";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Secondary Voltage";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle20.StyleInfo.Text = "$MVA Rating";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Impedance %";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
            gridRangeStyle22.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle23.StyleInfo.Text = "$Simulation";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle24.StyleInfo.Text = "$Prefault Duration";
            this.gridTransformer.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24});
            this.gridTransformer.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridTransformer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTransformer.RowCount = 8;
            this.gridTransformer.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5)});
            this.gridTransformer.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridTransformer.Size = new System.Drawing.Size(237, 193);
            this.gridTransformer.SizingParent = this;
            this.gridTransformer.SmartSizeBox = false;
            this.gridTransformer.TabIndex = 17;
            this.gridTransformer.ThemesEnabled = true;
            this.gridTransformer.UseNewLayoutApproach = false;
            this.gridTransformer.UseRightToLeftCompatibleTextBox = true;
            this.gridTransformer.VerticalThumbTrack = true;
            this.gridTransformer.VMargin = 10;
            this.gridTransformer.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTransformer.VScrollPixel = true;
            this.gridTransformer.WatermarkString = null;
            this.gridTransformer.WrapByColumns = false;
            // 
            // gridImpedance
            // 
            this.gridImpedance.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.gridImpedance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DontChangeCurrentCell;
            this.gridImpedance.ColCount = 5;
            this.gridImpedance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 135),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 65)});
            this.gridImpedance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 5)});
            this.gridImpedance.DefaultColWidth = 75;
            this.gridImpedance.DefaultRowHeight = 23;
            this.gridImpedance.ForceGridToExactSize = false;
            this.gridImpedance.ForceVerticalFitToParent = false;
            this.gridImpedance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridImpedance.HighlightFrozenLine = false;
            this.gridImpedance.HMargin = 10;
            this.gridImpedance.HorizontalThumbTrack = true;
            this.gridImpedance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridImpedance.HScrollPixel = true;
            this.gridImpedance.Location = new System.Drawing.Point(3, 4);
            this.gridImpedance.MaxRows = -1;
            this.gridImpedance.Name = "gridImpedance";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle25.StyleInfo.Text = "$Power System Impedance Model";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle26.StyleInfo.Text = "$Element";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "$Positive Sequence";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "$Zero Sequence";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle29.StyleInfo.Text = "$Magnitude";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle30.StyleInfo.Text = "$Angle";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle31.StyleInfo.Text = "$Magnitude";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader4";
            gridRangeStyle32.StyleInfo.Text = "$Angle";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle33.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle33.StyleInfo.Text = "$Feeder A";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Capacitive Currents";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 7, 3);
            gridRangeStyle37.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
            gridRangeStyle38.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle38.StyleInfo.Text = "";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 5);
            gridRangeStyle39.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle40.StyleInfo.Text = "$Feeder A";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
            gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle41.StyleInfo.Text = "$Feeder B";
            this.gridImpedance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41});
            this.gridImpedance.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridImpedance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridImpedance.RowCount = 7;
            this.gridImpedance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
            this.gridImpedance.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridImpedance.Size = new System.Drawing.Size(457, 171);
            this.gridImpedance.SizingParent = this;
            this.gridImpedance.SmartSizeBox = false;
            this.gridImpedance.TabIndex = 15;
            this.gridImpedance.ThemesEnabled = true;
            this.gridImpedance.UseNewLayoutApproach = false;
            this.gridImpedance.UseRightToLeftCompatibleTextBox = true;
            this.gridImpedance.VerticalThumbTrack = true;
            this.gridImpedance.VMargin = 10;
            this.gridImpedance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridImpedance.VScrollPixel = true;
            this.gridImpedance.WatermarkString = null;
            this.gridImpedance.WrapByColumns = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(583, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(410, 28);
            this.label1.TabIndex = 16;
            this.label1.Text = "<PSMDiagramPanel gets placed here at runtime>";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // ctrlAnalogTimePlot
            // 
            this.ctrlAnalogTimePlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlAnalogTimePlot.Location = new System.Drawing.Point(0, 0);
            this.ctrlAnalogTimePlot.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ctrlAnalogTimePlot.Name = "ctrlAnalogTimePlot";
            this.ctrlAnalogTimePlot.PlotTitle = "Label";
            this.ctrlAnalogTimePlot.PretriggerCount = 0;
            this.ctrlAnalogTimePlot.SamplePeriod_µs = 100D;
            this.ctrlAnalogTimePlot.Size = new System.Drawing.Size(1108, 267);
            this.ctrlAnalogTimePlot.TabIndex = 0;
            // 
            // lblExceptions
            // 
            this.lblExceptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExceptions.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExceptions.ForeColor = System.Drawing.Color.Red;
            this.lblExceptions.Location = new System.Drawing.Point(652, 0);
            this.lblExceptions.Name = "lblExceptions";
            this.lblExceptions.Size = new System.Drawing.Size(456, 24);
            this.lblExceptions.TabIndex = 1;
            this.lblExceptions.Text = "label2";
            this.lblExceptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TgfOverviewPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerAdv1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TgfOverviewPanel";
            this.Size = new System.Drawing.Size(1108, 736);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.grpSelectors.ResumeLayout(false);
            this.grpSelectors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbModel)).EndInit();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransformer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImpedance)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
