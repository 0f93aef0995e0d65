/*
 * Hosts the transformer overview editor: a diagram of the selected power-system configuration,
 * editor controls for its parts, and a time plot of the calculated instrument-transformer outputs.
 * Choosing a configuration in the model combo builds a new model for the current test and loads
 * the matching diagram. ResyncToModel runs the other way: it reads the test from the dispatcher,
 * picks the combo entry and diagram from the model's type, shows or hides editors by what the
 * model contains, then recalculates and replots. The diagram reports fault and tap edits back
 * through the IPsmDiagramListener methods, which write them into the model and notify the base
 * panel.
 */
using Obsaro.ETAModel;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.Plotting.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI.psm
{
    public partial class TransformerOverviewPanel : F6LeafPanelBase, IPsmDiagramListener
    {
        #region Consts
        private const int BNR = 1;
        private const int HD2 = 2;
        private const int HD3 = 3;
        private const int FDRA = 4;
        private const int CAPC = 7;

        private const int PSL = 2;
        private const int PSR = 3;
        private const int ZSL = 4;
        private const int ZSR = 5;

        private const int CCA = 2;
        private const int CCB = 5;

        private const int FBN = 1;
        private const int FTY = 2;
        private const int FRES = 3;
        private const int FFN = 4;
        private const int FDUR = 5;
        private const int FMVA = 6;

        private const int FHD = 1;
        private const int FDA = 2;
        private const int LOCH = 1;
        private const int FLOC = 2;

        private const int FPC = 3;

        private const int LOC = 1;
        private const int COR = 2;
        private const int PRS = 3;

        private const int PTR = 5;
        private const int CTR = 6;
        private const int DRH = 1;
        private const int SEL = 2;
        private const int CTP = 2;
        private const int CTS = 4;
        private const int PRIV = 2;
        private const int SECV = 3;
        private const int MVA = 4;
        private const int IMP = 5;
        private const int PREF = 8;
        private const int TRNM = 1;
        private const int TRNV = 2;
        #endregion

        #region Members
        /// <summary>
        /// Results of the last successful recalculation; ResyncPlot reads their CT, VT and CVT
        /// arrays, and a failed run leaves the previous value here.
        /// </summary>
        private TransientAnalysisResults m_oPowerModelResults;
        /// <summary>
        /// Returns null until InitializeDiagram has run in the constructor.
        /// </summary>
        public PsmDiagramControl DiagramControl { get { return m_oPnlDiagram; } }

        private PsmDiagramControl m_oPnlDiagram;

        bool m_bAllowFormulas = false;

        private enum EGridAction
        {
            NA = 0,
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
        };

        /// <summary>
        /// Set only while InitializeSelectedModelType changes the combo in code, so the change
        /// handler neither builds a new model nor notifies the base panel.
        /// </summary>
        private bool m_bIgnoreConfigEvent = false;

        /// <summary>
        /// The test seen at the previous resync, compared by reference to tell when a different
        /// test has been loaded.
        /// </summary>
        protected F6.Model.TestBase m_oLastTest;
        /// <summary>
        /// A direct cast: if the current test is not a playback test, this throws
        /// InvalidCastException.
        /// </summary>
        protected F6.Model.PowerModelPlaybackTest TransientPowerModelTest { get { return (F6.Model.PowerModelPlaybackTest)m_oTest; } }
        #endregion

        // Constructor for insertion into Fault Analysis
        public TransformerOverviewPanel(bool bAllowFormulas)
            : this()
        {
            m_bAllowFormulas = bAllowFormulas;
        }

        #region ctor
        /// <summary>
        /// The grid display settings are kept in Cartesian coordinates, set in the constructor
        /// below.
        /// </summary>
        Obsaro.UI.Grid.ComplexDisplayParams m_oDisplayParams = new Obsaro.UI.Grid.ComplexDisplayParams();
        public TransformerOverviewPanel()
            : base()
        {
            // The diagram is created after the designer controls because it is placed relative to
            // pnlWest and grpSelectors. It must exist before the editors get ParentDiagramControl,
            // or they would receive null.
            InitializeComponent();
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(this.BackColor);
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(this.BackColor);

            // We are going to always want to have the grid in complex mode
            m_oDisplayParams.Coordinates = Infrastructure.EVectorMode.Cartesian;

            // Add the diagram control
            InitializeDiagram();
            ctrlSources.ParentDiagramControl = this.DiagramControl;
            ctrlLines.ParentDiagramControl = this.DiagramControl;
            ctrlTestPoints.ParentDiagramControl = this.DiagramControl;
            ctrlCtVTs.ParentDiagramControl = this.DiagramControl;
            ctrlBus.ParentDiagramControl = this.DiagramControl;
            ctrlBreaker.ParentDiagramControl = this.DiagramControl;
            ctrlTransformer.ParentDiagramControl = this.DiagramControl;
            ctrlMagnetizingComp.ParentDiagramControl = this.DiagramControl;

            // These start hidden; ResyncToModel shows them again when the model has magnetizing
            // branches or a usable breaker test point.
            ctrlBreaker.Hide();  // Default
            ctrlSwitch.Hide();
            ctrlMagnetizingComp.Hide();

            ctrlAnalogTimePlot.TimebaseControlVisible = false;

            ctrlLines.Hide();

            InitializeGrid();

            // Get language translations loaded
            InitializeLiterals();

            // Config Selection
            F6.F6Shared.Localizer.FillFromEnum(cmbModel, typeof(EPsmDiagramType),
                    EPsmDiagramType.SingleLine,
                    EPsmDiagramType.ParallelLine,
                    EPsmDiagramType.SingleLineTap,
                    EPsmDiagramType.ParallelLineTap,
                    EPsmDiagramType.SingleLineRemote,
                    EPsmDiagramType.CoupledLineRemote,
                    EPsmDiagramType.SingleLineRemoteTap,
                    EPsmDiagramType.ParallelLineRemoteTap,
                    EPsmDiagramType.BusDifferential,
                    EPsmDiagramType.GeneratorSingleLine);

            // The handlers are attached only after the combo is filled, so filling it cannot run
            // the model-building handler.
            this.cmbModel.SelectedValueChanged += new System.EventHandler(this.cmbModel_SelectedValueChanged);
            this.splitContainerAdv1.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(this.splitContainerAdv1_SplitterMoved);

            // Hook window layout to this window size
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The panel is laid out again on every layout pass, so the side panels follow the size of
        /// the control.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutThisPanel();
        }
        private void splitContainerAdv1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        {
            LayoutThisPanel();
        }
        /// <summary>
        /// Rebuilds the model when the user picks a configuration. Labels are taken from the
        /// freshly loaded diagram, so LoadDiagram must run before they are collected.
        /// </summary>
        private void cmbModel_SelectedValueChanged(object sender, EventArgs e)
        {
            // Just in case.
            if (this.cmbModel.SelectedIndex < 1)
            {
                this.TransientPowerModelTest.PowerModelInput = null;
                m_oPnlDiagram.Clear();
            }
            else if (!m_bIgnoreConfigEvent)
            {
                EPsmDiagramType eType = (EPsmDiagramType)cmbModel.SelectedValue;
                m_oPnlDiagram.LoadDiagram(eType, false);

                // Pick up the elements referenced in the new diagram
                List<string> oFaultLocations = m_oPnlDiagram.CurrentLineElements
                        .Select(x => m_oPnlDiagram.GetFaultLocationLabel(x)).ToList();

                // Bus labels use the default bus label built from each bus element's
                // fault-location label, not its plain location label.
                List<string> oBusLabels = m_oPnlDiagram.CurrentBusElements
                        .Select(x => Obsaro.ETAModel.LocalizedStrings.SR.DefaultBusLabel(m_oPnlDiagram.GetFaultLocationLabel(x))).ToList();

                List<string> oNonBusLocationLabels = m_oPnlDiagram.CurrentNonBusLocationElements
                        .Select(x => m_oPnlDiagram.GetLocationLabel(x)).ToList();

                // Only four diagram types build a model here. The two-winding and three-winding
                // models take no fault-location labels.
                switch (eType)
                {
                    case EPsmDiagramType.FourBusTransformer:
                        this.TransientPowerModelTest.PowerModelInput = new FourBus2xTransformerModel(oBusLabels, oFaultLocations, oNonBusLocationLabels);
                        break;
                    case EPsmDiagramType.TwoWindingTransformer:
                        this.TransientPowerModelTest.PowerModelInput = new TwoWindingTransformerModel(oBusLabels, oNonBusLocationLabels);
                        break;
                    case EPsmDiagramType.ThreeWindingTransformer:
                        this.TransientPowerModelTest.PowerModelInput = new ThreeWindingTransformerModel(oBusLabels, oNonBusLocationLabels);
                        break;
                    case EPsmDiagramType.MagneticInrush:
                        this.TransientPowerModelTest.PowerModelInput = new TwoBusMagneticInrushModel(oBusLabels, oFaultLocations, oNonBusLocationLabels);
                        break;
                    default:
                        MessageBox.Show("Not yet implemented");
                        // Clear everything out
                        this.TransientPowerModelTest.PowerModelInput = null;
                        m_oPnlDiagram.Clear();
                        // Resets the combo after a rejected type, so the visible selection matches
                        // the cleared model.
                        this.cmbModel.SelectedValue = EPsmDiagramType.Undefined;  // Clear current selection.
                        break;
                }
            }
            // These steps run even during a programmatic change, but the model-changed
            // notification below runs only for user changes.
            SetWidgetsEnabled();
            m_oPnlDiagram.Refresh();    // Force a redraw because we are modal.
            if (!m_bIgnoreConfigEvent)
            {
                this.NotifyModelChanged(true);
            }
        }
        #endregion

        #region Resync
        /// <summary>
        /// Brings the panel in line with the dispatcher's current test. The combo and diagram are
        /// rebuilt only when the test object has changed, while editor visibility, the plot and the
        /// fault and tap state are refreshed on every call.
        /// </summary>
        protected override void ResyncToModel()
        {
            m_oTest = ((F6Dispatcher)this.Dispatcher).Test;
            bool bNewConfig = false;
            if (this.m_oLastTest != this.TransientPowerModelTest)
            {
                // If we're switching between two transient tests, make sure the config is up to date.
                bNewConfig = true;
            }
            m_oLastTest = m_oTest;

            SetWidgetsEnabled();

            this.SuspendLayout();
            if (bNewConfig)
            {
                // OK, this is a new diagram.  We need to get everything lined up.
                InitializeSelectedModelType();

                EPsmDiagramType type = (EPsmDiagramType)cmbModel.SelectedValue;
                m_oPnlDiagram.LoadDiagram(type, false);
            }
            // May be null when no configuration has been chosen; each model-dependent step below
            // checks for this.
            PowerSystemModelBase oModel = (PowerSystemModelBase)this.TransientPowerModelTest.PowerModelInput;
            if (oModel != null)
            {
                // Hide the lines control if no lines are connected to this model.
                if (oModel.SingleLines.Count > 0 || oModel.DoubleLines.Count > 0 || oModel.ThreeTermLines.Count > 0)
                {
                    ctrlLines.Show();
                }
                else
                {
                    ctrlLines.Hide();
                }

                if (oModel.Faults.Count > 0)
                {
                    ctrlFaults.Show();
                }
                else
                {
                    ctrlFaults.Hide();
                }

                if (oModel.MagBranches.Count > 0)
                {
                    ctrlMagnetizingComp.Show();
                }
                else
                {
                    ctrlMagnetizingComp.Hide();
                }

                // Special Cases
                //If circuit breaker is selected as test point, 
                //is enabled and Mes place is any except None, 
                //then breaker open or close and switch show, otherwise they are hidden.
                ctrlBreaker.Hide();
                ctrlSwitch.Hide();
                // The breaker and switch editors appear only when a test point is selected (index
                // above -1), that point is enabled, and its breaker position is not Undefined.
                if (oModel.TestPoints.Count > 0 && oModel.CurrentTestPointIndex > -1)
                {
                    TransmissionLineTestPoint tp =
                        oModel.TestPoints[oModel.CurrentTestPointIndex];
                    if (tp.Enabled.CurrentValue
                        && tp.BreakerPosition != EMeasurementPoint.Undefined)
                    {
                        ctrlBreaker.Show();
                        ctrlSwitch.Show();
                    }
                }
            }
            // Set up the multi-channel exporter first.
            this.ctrlAnalogTimePlot.InitializeSignalControl(this.Dispatcher.MainForm);

            // This must follow the signal-control setup above, because it clears the plot and adds
            // traces to it.
            RecalculateETAResults();

            // The diagram is shown only when a model exists. The configuration prompt is hidden in
            // either case.
            m_oPnlDiagram.Visible = oModel != null;
            lblSelectPSMConfig.Visible = false;

            this.ResumeLayout(true);

            // Populate the Fault UI
            EFaultLocation eFaultLocation = default(EFaultLocation);
            // The fault and tap text both go to the same diagnostic box, so when a model has both,
            // the tap text is the one left there.
            double fFaultPosition = 0;
            if (oModel != null && oModel.Faults.Count > 0)
            {
                oModel.CopyFaultFromModel(out eFaultLocation, out fFaultPosition);
                m_oPnlDiagram.FaultElement = eFaultLocation;
                m_oPnlDiagram.FaultPosition = fFaultPosition;
                textBoxDiag.Text = string.Format("Fault {0} at {1}", eFaultLocation, fFaultPosition);
            }
            // Populate the Tap UI
            if (oModel != null && oModel.HasTap())
            {

                m_oPnlDiagram.TapPosition = oModel.GetTapLocation();
                textBoxDiag.Text = string.Format("Tap Position is {0}", m_oPnlDiagram.TapPosition);
            }

        }
        #endregion

        /// <summary>
        /// After the child editors finish their own resync, their sizes may have changed, so the
        /// side panels are laid out again and the diagram is repainted.
        /// </summary>
        protected override void ResyncChildControlsCompleted()
        {
            LayoutThisPanel();
            m_oPnlDiagram.Refresh();
        }

        #region Transient
        protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths) { }
        #region Transformations
        /// <summary>
        /// Maps a fraction onto 0.001 to 1.00098: for example 0 gives 0.001, and 0.5 gives 0.001 +
        /// 0.49999 = 0.50099.
        /// </summary>
        private double FaultFractionToValue(double dFraction)
        {
            return 0.001 + dFraction * 0.99998;
        }
        /// <summary>
        /// Inverse of FaultFractionToValue: for example 0.50099 gives 0.49999 / 0.99998 = 0.5.
        /// </summary>
        private double FaultValueToFraction(double dValue)
        {
            return (dValue - 0.001) / 0.99998;
        }
        #endregion
        /// <summary>
        /// Runs the calculation for the current test and replots. Any exception counts as failure,
        /// so the plot is left cleared.
        /// </summary>
        private void RecalculateETAResults()
        {
            lblExceptions.Text = string.Empty;

            bool bSuccess = false;
            try
            {
                bSuccess = TransientPowerModelTest.RecalculateEtaResults();
            }
            catch (Exception ex)
            {
                // The type check is exact, so subclasses of these two engine exceptions fall
                // through to the message box. For the two matched types, the localized text of the
                // error code in ex.Data["Error"] is shown in the red label instead.
                if (ex.GetType() == typeof(GALLEDORArgumentOutOfRangeException) || ex.GetType() == typeof(GALLEDOREngineException))
                {
                    lblExceptions.Text = ((Obsaro.Util.EnumLocalizer)ETA.Localizer).EnumString(typeof(EPRDCErr), ex.Data["Error"]);
                }
                else
                {
                    MessageBox.Show(ex.ToString(), "PS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (bSuccess)
            {
                m_oPowerModelResults = TransientPowerModelTest.PowerModelResults;
                this.ResyncPlot(true);
            }
            else
            {
                this.ResyncPlot(false);
            }
        }

        /// <summary>
        /// The plot is always cleared first. Traces are added and the plot rebuilt only when the
        /// results are valid.
        /// </summary>
        private void ResyncPlot(bool bCalcResultsValid)
        {
            this.ctrlAnalogTimePlot.Clear();
            if (bCalcResultsValid)
            {
                this.ctrlAnalogTimePlot.SamplePeriod_µs = 100D;

                PowerSystemModelBase oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
                // Results exist, grab all the CT reference points to use as labels
                if (oModel.EnabledCTs > 0)
                {
                    // Each result is matched to its model instrument by TransformerNum. Three
                    // phase traces are added only when that instrument is found and its Preview
                    // flag is set, so two previewed CTs give two traces each named IA, IB and IC.
                    foreach (InstrumentTransformerResults oResults in this.m_oPowerModelResults.m_aoCTResults)
                    {
                        PowerModelCT oCT = oModel.FindCTbyId(oResults.TransformerNum);
                        if (oCT != null && oCT.Preview.CurrentValue)
                        {
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IA", oResults.A, "I", "A"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IB", oResults.B, "I", "A"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IC", oResults.C, "I", "A"));
                        }
                    }
                }
                if (oModel.EnabledVTs > 0)
                {
                    foreach (InstrumentTransformerResults oResults in this.m_oPowerModelResults.m_aoVTResults)
                    {
                        PowerModelVT oVT = oModel.FindVTbyId(oResults.TransformerNum);
                        if (oVT != null && oVT.Preview.CurrentValue)
                        {
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VA", oResults.A, "V", "V"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VB", oResults.B, "V", "V"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VC", oResults.C, "V", "V"));
                        }
                    }
                }
                if (oModel.EnabledCVTs > 0)
                {
                    foreach (InstrumentTransformerResults oResults in this.m_oPowerModelResults.m_aoCVTResults)
                    {
                        PowerModelCVT oCVT = oModel.FindCVTbyId(oResults.TransformerNum);
                        if (oCVT != null && oCVT.Preview.CurrentValue)
                        {
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VA", oResults.A, "V", "V"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VB", oResults.B, "V", "V"));
                            this.ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VC", oResults.C, "V", "V"));
                        }
                    }
                }

                this.ctrlAnalogTimePlot.RebuildPlot();
            }
        }
        #endregion
        #region UI Primitives
        #region Init
        private void InitializeGrid()
        {
        }

        /// <summary>
        /// The diagram gets this panel as its listener, so its fault and tap edits arrive in
        /// FaultLocationChanged and TapPositionChanged. It starts hidden and is brought to the
        /// front over the designer placeholders; LayoutThisPanel later moves its left edge.
        /// </summary>
        private void InitializeDiagram()
        {
            this.m_oPnlDiagram = new PsmDiagramControl(this);
            splitContainerAdv1.Panel1.Controls.Add(m_oPnlDiagram);
            m_oPnlDiagram.Size = new System.Drawing.Size(525, 165);
            m_oPnlDiagram.Location = new Point(pnlWest.Right + 5, grpSelectors.Bottom + 1);
            m_oPnlDiagram.Visible = false;
            m_oPnlDiagram.BringToFront();
        }

        private void InitializeLiterals()
        {
        }

        /// <summary>
        /// Selects the combo entry that matches the runtime type of the current model, and
        /// Undefined when there is no model or an unmatched type. The flag around the assignment
        /// keeps the change handler from replacing the model it was read from.
        /// </summary>
        private void InitializeSelectedModelType()
        {
            PowerSystemModelBase oModel = (PowerSystemModelBase)this.TransientPowerModelTest.PowerModelInput;
            var nType = EPsmDiagramType.Undefined;
            // FourBus2xTransformerModel is tested before the other types, so if it derives from
            // any of them it is still matched to its own diagram type.
            if (oModel is FourBus2xTransformerModel)
            {
                nType = EPsmDiagramType.FourBusTransformer;
            }
            else if (oModel is TwoBusMagneticInrushModel)
            {
                nType = EPsmDiagramType.MagneticInrush;
            }
            else if (oModel is TwoWindingTransformerModel)
            {
                nType = EPsmDiagramType.TwoWindingTransformer;
            }
            else if (oModel is ThreeWindingTransformerModel)
            {
                nType = EPsmDiagramType.ThreeWindingTransformer;
            }
            m_bIgnoreConfigEvent = true;
            this.cmbModel.SelectedValue = nType;
            m_bIgnoreConfigEvent = false;
        }
        #endregion
        #region Widgets
        private void SetWidgetsEnabled()
        {
        }
        #endregion
        #endregion
        #region IPsmDiagramListener
        /// <summary>
        /// Called by the diagram when the fault moves. If there is no model, the call is ignored.
        /// Otherwise the location and position are written into the model, and bRedrawPlot is
        /// passed on to the base notification.
        /// </summary>
        public void FaultLocationChanged(EFaultLocation eLocation, double fPosition, bool bRedrawPlot)
        {
            PowerSystemModelBase oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            if (oModel == null) return;
            textBoxDiag.Text = string.Format("Fault {0} at {1}", eLocation.ToString(), fPosition);
            oModel.CopyFaultToModel(eLocation, fPosition);
            this.NotifyModelChanged(bRedrawPlot);
        }
        /// <summary>
        /// Writes the tap position into every transmission line of type CoupledLine1; lines of
        /// other types keep their tap location.
        /// </summary>
        public void TapPositionChanged(double fPosition, bool bRedrawPlot)
        {
            PowerSystemModelBase oModel = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            if (oModel == null) return;
            // Currently written for four bus only
            foreach (TransmissionLine tline in oModel.TransLines)
            {
                if (tline.LineType == eTransLineType.CoupledLine1)
                {
                    tline.TapLocation.CurrentValue = fPosition;
                }
            }
            textBoxDiag.Text = string.Format("Tap Position is {0}", fPosition);
            this.NotifyModelChanged(bRedrawPlot);
        }
        #endregion

        /// <summary>
        /// Sizes each side panel to the right edge of its furthest child plus 23 pixels for the
        /// scroll bar; hidden children still count. For example, the designer's west children end
        /// at 940 at most, which gives a width of 963. The selector group, east panel and diagram
        /// are then placed 10 pixels right of the west panel.
        /// </summary>
        private void LayoutThisPanel()
        {
            splitContainerAdv1.Panel1.AutoScroll = true;

            // The diagnostic text box is hidden on every layout pass, so the fault and tap text
            // written to it stays out of view.
            textBoxDiag.Visible = false;
            this.SuspendLayout();
            // Adjust Panels' widths        
            int iMaxWidth = 0;

            foreach (Control oControl in pnlWest.Controls) { iMaxWidth = Math.Max(oControl.Right, iMaxWidth); }
            pnlWest.Width = iMaxWidth + 23; // Add another 23 pixels  for the slider
            iMaxWidth = 0;
            foreach (Control oControl in pnlEast.Controls) { iMaxWidth = Math.Max(oControl.Right, iMaxWidth); }
            pnlEast.Width = iMaxWidth + 23;
            grpSelectors.Left = pnlEast.Left = m_oPnlDiagram.Left = pnlWest.Right + 10;
            // pnlEast.Top depends on the diagram's bottom edge, and pnlEast.Height below depends
            // on this top, so this order must be kept.
            pnlEast.Top = m_oPnlDiagram.Bottom + 10;

            // Adjust Panel' heights to account for title and label overhead
            pnlWest.Height = this.splitContainerAdv1.Panel1.ClientRectangle.Height - pnlWest.Top * 2;

            pnlEast.Height =
                        this.splitContainerAdv1.Panel1.ClientRectangle.Height - pnlEast.Top - pnlWest.Top;
            // ResumeLayout(false) does not force the pending layout here, so this method does not
            // start another OnLayout pass and run itself again.
            this.ResumeLayout(false);
        }
    }
}
