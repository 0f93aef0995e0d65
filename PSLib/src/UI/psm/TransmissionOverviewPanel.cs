/*
 * Edits a transient power-system test on one tab: a combo picks a diagram configuration, the
 * diagram control draws it, and child editors in a west and an east panel edit the model. Choosing
 * a configuration loads the diagram and, for the types handled, builds the test's model input from
 * the labels of the diagram's busses, test points and lines. ResyncToModel runs when the tab is
 * shown. It reloads the diagram only for a test it has not shown before, and it syncs the combo
 * through InitializeSelectedModelType under m_bIgnoreConfigEvent, so the loaded model is kept. It
 * then recalculates results and plots instrument-transformer traces. The diagram calls back
 * FaultLocationChanged and TapPositionChanged, which write edits into the model and notify
 * listeners, while LayoutThisPanel sizes both panels from their children's right edges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Syncfusion.Drawing;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Obsaro.ETAModel;
using Obsaro.Plotting.UI;
using Obsaro.Plotting;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.psm
{
   /// <summary>
   /// The diagram control receives this panel in its constructor, and its fault and tap edits
   /// arrive through the IPsmDiagramListener methods further down.
   /// </summary>
   public class TransmissionOverviewPanel : F6LeafPanelBase, ICellChangeListener, IPsmDiagramListener
   {
      const int BNR = 1;
      const int HD2 = 2;
      const int HD3 = 3;
      const int FDRA = 4;
      const int CAPC = 7;
      const int PSL = 2;
      const int PSR = 3;
      const int ZSL = 4;
      const int ZSR = 5;
      const int CCA = 2;
      const int CCB = 5;
      const int FBN = 1;
      const int FTY = 2;
      const int FRES = 3;
      const int FFN = 4;
      const int FDUR = 5;
      const int FMVA = 6;
      const int FHD = 1;
      const int FDA = 2;
      const int LOCH = 1;
      const int FLOC = 2;
      const int FPC = 3;
      const int LOC = 1;
      const int COR = 2;
      const int PRS = 3;
      const int PTR = 5;
      const int CTR = 6;
      const int DRH = 1;
      const int SEL = 2;
      const int CTP = 2;
      const int CTS = 4;
      const int PRIV = 2;
      const int SECV = 3;
      const int MVA = 4;
      const int IMP = 5;
      const int PREF = 8;
      const int TRNM = 1;
      const int TRNV = 2;

      enum EGridAction
      {
         NA, Config, Polar, SourceType, Primary, FaultType, FaultElement, FaultPosition, PT, CT , HSymmetrics, HPrePost, Impedance, FaultImpedance, SrcVoltage
      }

      /// <summary>
      /// Holds the results of the last successful calculation. Only RecalculateETAResults writes
      /// it, and only when the test reports valid results. ResyncPlot reads its CT, VT and CVT
      /// result arrays.
      /// </summary>
      ETAModel.TransientAnalysisResults m_oPowerModelResults;

      /// <summary>
      /// The cast runs on every access, so an m_oTest of any other type throws InvalidCastException
      /// here. Every read and write of the model input in this panel goes through this property.
      /// </summary>
      protected PowerModelPlaybackTest TransientPowerModelTest => (PowerModelPlaybackTest)m_oTest;

      PsmDiagramControl m_oPnlDiagram = null;
      /// <summary>
      /// Set once by InitializeDiagram during construction, so it is not null once the constructor
      /// has finished, and each child editor receives it.
      /// </summary>
      public PsmDiagramControl DiagramControl
      {
         get { return m_oPnlDiagram; }
      }

      /// <summary>
      /// Set only by the one-argument constructor. The parameterless constructor leaves it false.
      /// </summary>
      bool m_bAllowFormulas;

      private IContainer components;
      private FlowLayout flowLayout1;
      private SplitContainerAdv splitContainerAdv1;
      private ComboBoxAdv cmbModel;
      private Label lblModel;
      private Label label1;
      private Label lblSelectPSMConfig;
      private GroupBox grpSelectors;
      private StackedAnalogTimePlot ctrlAnalogTimePlot;
      private TextBox textBoxDiag;
      private Label lblExceptions;
      private Panel pnlWest;
      private SwitchControl ctrlSwitch;
      private SourcesControl ctrlSources;
      private LinesControl ctrlLines;
      private InstrumentTransformerControl ctrlCtVTs;
      private Panel pnlEast;
      private SystemControl ctrlSystem;
      private BussesControl ctrlBus;
      private TestPointsControl ctrlTestPoints;
      private FlowLayout flowLayoutEast;
      private FlowLayout flowLayoutWest;
      private FaultsControl ctrlFaults;
      private CircuitBreakerControl ctrlBreaker;

      /// <summary>
      /// this() runs first, so all controls and the diagram exist before the flag is stored.
      /// </summary>
      public TransmissionOverviewPanel(bool bAllowFormulas) : this()
      {
         m_bAllowFormulas = bAllowFormulas;
      }

      /// <summary>
      /// Field initializers run before either constructor body, so the Cartesian mode set in the
      /// constructor finds this object already created.
      /// </summary>
      ComplexDisplayParams m_oDisplayParams = new ComplexDisplayParams();

      public TransmissionOverviewPanel()
      {
         InitializeComponent();

         splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
         splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);
         m_oDisplayParams.Coordinates = EVectorMode.Cartesian;
         // Must come before the ParentDiagramControl assignments below, because DiagramControl
         // returns the field this call fills and would hand each editor null otherwise.
         InitializeDiagram();

         ctrlSources.ParentDiagramControl = DiagramControl;
         ctrlLines.ParentDiagramControl = DiagramControl;
         ctrlTestPoints.ParentDiagramControl = DiagramControl;
         ctrlCtVTs.ParentDiagramControl = DiagramControl;
         ctrlBus.ParentDiagramControl = DiagramControl;
         ctrlBreaker.ParentDiagramControl = DiagramControl;
         // These two stay hidden until ResyncToModel finds an enabled test point with a breaker
         // position.
         ctrlBreaker.Hide();
         ctrlSwitch.Hide();
         ctrlAnalogTimePlot.TimebaseControlVisible = false;

         InitializeGrid();
         InitializeLiterals();

         //Fill the PSM config dropdown with only the ones that are supported by Transmission
         Obsaro.F6.F6Shared.Localizer.FillFromEnum(cmbModel, typeof(EPsmDiagramType), new object[] { EPsmDiagramType.MagneticInrush, EPsmDiagramType.TwoWindingTransformer,
            EPsmDiagramType.ThreeWindingTransformer, EPsmDiagramType.FourBusTransformer, EPsmDiagramType.GeneratorSingleLine });

         // Subscribed only after the combo is filled, so populating it does not run the handler
         // and touch the test's model input.
         cmbModel.SelectedValueChanged += cmbModel_SelectedValueChanged;
         splitContainerAdv1.SplitterMoved += splitContainerAdv1_SplitterMoved;

         this.Dock = DockStyle.Fill;
      }

      /// <summary>
      /// Reruns the custom sizing after each base layout pass, so resizes and child changes keep
      /// the west and east panels fitted.
      /// </summary>
      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);

         LayoutThisPanel();
      }

      /// <summary>
      /// Moving the splitter changes Panel1's height, and LayoutThisPanel derives both panel
      /// heights from it.
      /// </summary>
      void splitContainerAdv1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
      {
         LayoutThisPanel();
      }

      void cmbModel_SelectedValueChanged(object sender, EventArgs e)
      {
         // An index below 1 (the first entry, or no selection) means no configuration: the test
         // loses its model input and the diagram is emptied.
         if (cmbModel.SelectedIndex < 1)
         {
            TransientPowerModelTest.PowerModelInput = null;
            m_oPnlDiagram.Clear();
         }
         else if (!m_bIgnoreConfigEvent)
         {
            // Reached only when the flag is clear. InitializeSelectedModelType sets the flag while
            // it syncs the combo to a loaded test, so that test's model input is kept instead of
            // being replaced by a fresh one.
            EPsmDiagramType newModelType = (EPsmDiagramType)cmbModel.SelectedValue;
            m_oPnlDiagram.LoadDiagram(newModelType, false);

            // These label lists come from the diagram just loaded, so LoadDiagram must run first.
            // They name the busses, test points and lines the new model is built with.
            List<string> lstLines = new List<string>(
               m_oPnlDiagram.CurrentLineElements.Select(x => m_oPnlDiagram.GetFaultLocationLabel(x)));
            List<string> lstBusses = new List<string>(
               m_oPnlDiagram.CurrentBusElements.Select(x => Obsaro.ETAModel.LocalizedStrings.SR.DefaultBusLabel(m_oPnlDiagram.GetFaultLocationLabel(x))));
            List<string> lstTestPoints = new List<string>(
               m_oPnlDiagram.CurrentNonBusLocationElements.Select(x => m_oPnlDiagram.GetLocationLabel(x)));
            List<string> lstCoupledLines = new List<string>(
               m_oPnlDiagram.CurrentCoupledLineElements.Select(x => m_oPnlDiagram.GetFaultLocationLabel(x)));

            // Each handled type gets its own model class built from the label lists. Only
            // CoupledLineRemote also receives the coupled-line labels.
            switch (newModelType)
            {
               case EPsmDiagramType.SingleLine:
                  TransientPowerModelTest.PowerModelInput = new TwoBusSingleLineModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.ParallelLine:
                  TransientPowerModelTest.PowerModelInput = new TwoBusParallelLineModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.SingleLineTap:
                  TransientPowerModelTest.PowerModelInput = new TwoBusSingleLineWithTapModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.ParallelLineTap:
                  TransientPowerModelTest.PowerModelInput = new TwoBusParallelLineWithTapModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.SingleLineRemote:
                  TransientPowerModelTest.PowerModelInput = new FourBusSingleLineModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.CoupledLineRemote:
                  TransientPowerModelTest.PowerModelInput = new FourBusCoupledLineModel(lstBusses, lstTestPoints, lstLines, lstCoupledLines);
                  break;
               case EPsmDiagramType.SingleLineRemoteTap:
                  TransientPowerModelTest.PowerModelInput = new FourBusSingleLineWithTapModel(lstBusses, lstTestPoints, lstLines);
                  break;
               case EPsmDiagramType.ParallelLineRemoteTap:
                  TransientPowerModelTest.PowerModelInput = new FourBusParallelLineWithTapModel(lstBusses, lstLines, lstTestPoints);
                  break;
               case EPsmDiagramType.BusDifferential:
                  TransientPowerModelTest.PowerModelInput = new BusDifferentialModel(lstBusses, lstTestPoints, lstLines);
                  break;
               // Unsupported types leave the test with no model input and an empty diagram.
               // Resetting the combo can raise this handler again.
               default:
                  MessageBox.Show("Not yet implemented");
                  TransientPowerModelTest.PowerModelInput = null;
                  m_oPnlDiagram.Clear();
                  cmbModel.SelectedValue = EPsmDiagramType.Undefined;
                  break;
            }
         }

         SetWidgetsEnabled();
         // Runs on every path, including the cleared case and programmatic syncs, so the diagram
         // always shows the state just set.
         m_oPnlDiagram.Refresh();

         // Only user-driven selections notify listeners; programmatic syncs stay silent.
         if (!m_bIgnoreConfigEvent)
            NotifyModelChanged(true);
      }

      /// <summary>
      /// Runs each time the tab is shown. It re-reads the test from the dispatcher, reloads the
      /// diagram only for a new test object, updates the breaker and switch editors, recalculates
      /// results, and copies the model's fault and tap into the diagram.
      /// </summary>
      protected override void ResyncToModel()
      {
         //how about if this is a re-visit of the tab
         m_oTest = ((F6Dispatcher)Dispatcher).Test;
         bool bForceRelayout = false;

         // Reference comparison: the diagram is rebuilt only when the test object differs from the
         // one shown last time.
         if (m_oLastTest != TransientPowerModelTest)
            bForceRelayout = true;

         // Remembering the test means a later visit with the same object skips the combo sync and
         // diagram reload.
         m_oLastTest = m_oTest;

         SetWidgetsEnabled();

         // Paired with ResumeLayout(true) below, which forces a single layout pass once the
         // diagram, editors and visibility have all changed.
         SuspendLayout();

         EPsmDiagramType newModelType;

         PowerSystemModelBase oPsm = null;

         if (bForceRelayout) //first time turning to this page or after loading a new test.
         {
            // This must run before SelectedValue is read, so the combo reflects the test's model
            // type without rebuilding the model.
            InitializeSelectedModelType();

            newModelType = (EPsmDiagramType)cmbModel.SelectedValue;
            
            m_oPnlDiagram.LoadDiagram(newModelType, false);
         }

         // Null when no configuration is set. Each later use below is guarded.
         oPsm = ((PowerSystemModelBase)TransientPowerModelTest.PowerModelInput);

         if (oPsm != null)
         {
            ctrlBreaker.Hide();
            ctrlSwitch.Hide();
            // A CurrentTestPointIndex of -1 means no test point is selected, and the guard keeps
            // it from being used as an index. Breaker and switch editors appear only for an
            // enabled test point that has a breaker position.
            if (oPsm.TestPoints.Count > 0 && oPsm.CurrentTestPointIndex > -1)
            {
               TransmissionLineTestPoint tp = oPsm.TestPoints[oPsm.CurrentTestPointIndex];

               if (tp.Enabled.CurrentValue && tp.BreakerPosition != EMeasurementPoint.Undefined)
               {
                  ctrlBreaker.Show();
                  ctrlSwitch.Show();
               }
            }
         }

         // Runs on every visit, with or without a model.
         this.ctrlAnalogTimePlot.InitializeSignalControl(this.Dispatcher.MainForm);

         RecalculateETAResults(); //technically we don't have to, but we need the outputs this calculates for the grid.
         // With no model input the diagram stays hidden.
         m_oPnlDiagram.Visible = (oPsm != null);
         lblSelectPSMConfig.Visible = false;

         ResumeLayout(true);

         EFaultLocation eLocation = default;
         double fFPos = default;

         if (oPsm != null && oPsm.Faults.Count > 0)
         {
            // The ref arguments receive the model's fault location and position. They keep their
            // defaults when the model has no faults, since the call is skipped then.
            oPsm.CopyFaultFromModel(out eLocation, out fFPos);

            m_oPnlDiagram.FaultElement = eLocation;
            m_oPnlDiagram.FaultPosition = fFPos;
            textBoxDiag.Text = string.Format("Fault {0} at {1}", eLocation, fFPos);

         }

         // When the model has a tap, its message overwrites the fault text written just above.
         if (oPsm != null && oPsm.HasTap())
         {
            m_oPnlDiagram.TapPosition = oPsm.GetTapLocation();
            textBoxDiag.Text = string.Format("Tap Position is {0}", m_oPnlDiagram.TapPosition);
         }

      }

      /// <summary>
      /// Child editors may have changed size while resyncing, and LayoutThisPanel sizes the panels
      /// from their right edges, so it runs again before the diagram is redrawn.
      /// </summary>
      protected override void ResyncChildControlsCompleted()
      {
         LayoutThisPanel();
         m_oPnlDiagram.Refresh();
      }

      protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
      {
      }

      #region ICellChangeListener
      public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
      {

      }
      #endregion ICellChangeListener

      /// <summary>
      /// Maps a 0..1 fraction into 0.001..1.00098, so a fault never sits exactly on the line end.
      /// For example, 0 gives 0.001, 0.5 gives 0.50099 and 1 gives 1.00098. FaultValueToFraction is
      /// its exact inverse.
      /// </summary>
      private double FaultFractionToValue(double dFraction)
      {
         return 0.001 + dFraction * 0.99998;
      }

      private double FaultValueToFraction(double dValue)
      {
         // Inverse of FaultFractionToValue. For example, 0.50099 gives (0.50099 - 0.001) / 0.99998
         // = 0.5, and 0.001 gives 0.
         return (dValue - 0.001) / 0.99998;
      }

      /// <summary>
      /// Asks the test to recalculate its transient results. Known engine errors are shown in the
      /// red label, and any other exception goes to a message box. The outcome decides whether the
      /// plot is filled or left empty.
      /// </summary>
      void RecalculateETAResults()
      {
         // The error label is cleared first so an earlier engine error does not outlive a
         // successful run.
         lblExceptions.Text = string.Empty;
         bool bCalcResultsValid = false;

         try
         {
            // A false return without an exception also leaves the results invalid, so the plot is
            // cleared.
            bCalcResultsValid = TransientPowerModelTest.RecalculateEtaResults();
         }
         catch (Exception ex)
         {
            // The exact type is compared, so subclasses of these two exceptions fall through to
            // the message box. Engine errors carry their code in Data["Error"], which is shown
            // localized.
            if (ex.GetType() == typeof(GALLEDORArgumentOutOfRangeException) || ex.GetType() == typeof(GALLEDOREngineException))
               lblExceptions.Text = ETA.Localizer.EnumString(typeof(EPRDCErr), ex.Data["Error"]);
            else
               MessageBox.Show(ex.ToString(), "PS", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }

         // On failure m_oPowerModelResults keeps the previous results, but the plot is cleared.
         if (bCalcResultsValid)
         {
            m_oPowerModelResults = TransientPowerModelTest.PowerModelResults;
            ResyncPlot(true);
         }
         else
            ResyncPlot(false);
      }

      /// <summary>
      /// The caller passes in whether the calculation succeeded. Traces come from
      /// m_oPowerModelResults, so this must run only after that field has been set from a valid
      /// run.
      /// </summary>
      void ResyncPlot(bool bCalcResultsValid)
      {
         // The plot is always cleared, so an invalid calculation leaves it empty.
         ctrlAnalogTimePlot.Clear();

         if (bCalcResultsValid)
         {
            // 100 µs per sample, i.e. 10,000 samples per second.
            ctrlAnalogTimePlot.SamplePeriod_µs = 100;
            // Read fresh from the test, so the preview flags checked below are the current ones.
            ETAModel.PowerSystemModelBase oMod = ((PowerSystemModelBase)TransientPowerModelTest.PowerModelInput);

            // The enabled counts gate each loop. A zero count skips that result array entirely,
            // whatever it holds.
            if (oMod.EnabledCTs > 0)
            {
               // Results are matched to transformers by TransformerNum. Results with no matching
               // transformer, or whose preview is off, add no traces. Each shown transformer adds
               // three phase traces.
               foreach (ETAModel.InstrumentTransformerResults oRes in m_oPowerModelResults.m_aoCTResults)
               {
                  var oCT = oMod.FindCTbyId(oRes.TransformerNum);
                  if (oCT != null && oCT.Preview.CurrentValue)
                  {
                     // Each trace pairs a label with one phase array of the result. Current traces
                     // use the unit "A".
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IA", oRes.A, "I", "A"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IB", oRes.B, "I", "A"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("IC", oRes.C, "I", "A"));
                  }
               }
            }

            // VT and CVT results use the same VA, VB and VC labels. If both kinds are previewed,
            // the plot gets two traces under each of those names.
            if (oMod.EnabledVTs > 0)
            {
               foreach (ETAModel.InstrumentTransformerResults oRes in m_oPowerModelResults.m_aoVTResults)
               {
                  var oVT = oMod.FindVTbyId(oRes.TransformerNum);
                  if (oVT != null && oVT.Preview.CurrentValue)
                  {
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VA", oRes.A, "V", "V"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VB", oRes.B, "V", "V"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VC", oRes.C, "V", "V"));
                  }
               }
            }
            if (oMod.EnabledCVTs > 0)
            {
               foreach (ETAModel.InstrumentTransformerResults oRes in m_oPowerModelResults.m_aoCVTResults)
               {
                  var oCVT = oMod.FindCVTbyId(oRes.TransformerNum);
                  if (oCVT != null && oCVT.Preview.CurrentValue)
                  {
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VA", oRes.A, "V", "V"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VB", oRes.B, "V", "V"));
                     ctrlAnalogTimePlot.AddTrace(new TimeTraceInfo("VC", oRes.C, "V", "V"));
                  }
               }
            }

            // Called once after all traces have been added. If nothing was previewed, the plot is
            // rebuilt empty.
            ctrlAnalogTimePlot.RebuildPlot();
         }
      }




      void InitializeGrid()
      {
      }

      /// <summary>
      /// The diagram is created here because the child editors take it as their
      /// ParentDiagramControl in the constructor. It sits at the right edge of Panel1, one pixel
      /// below the selector group, and stays hidden until a model exists.
      /// </summary>
      void InitializeDiagram()
      {
         // Passing this panel gives the diagram its listener for fault and tap edits.
         m_oPnlDiagram = new PsmDiagramControl(this);
         m_oPnlDiagram.Size = new Size(525, 165);
         // The offset repeats the width of 525, so the two must change together. LayoutThisPanel
         // later moves Left to 10 px past the west panel.
         m_oPnlDiagram.Location = new Point(splitContainerAdv1.Panel1.ClientRectangle.Width - 525, grpSelectors.Bottom + 1);
         m_oPnlDiagram.Visible = false;
         splitContainerAdv1.Panel1.Controls.Add(m_oPnlDiagram);
         // Keeps the diagram above the placeholder label occupying the same area.
         m_oPnlDiagram.BringToFront();

      }

      void InitializeLiterals()
      {
      }


      /// <summary>
      /// Maps the concrete model class of the test's input to its diagram type. Because is also
      /// matches subclasses and the first matching branch wins, a model deriving from an earlier
      /// class in the chain maps to that earlier type.
      /// </summary>
      void InitializeSelectedModelType()
      {
         PowerSystemModelBase oMod;

         oMod = ((PowerSystemModelBase)TransientPowerModelTest.PowerModelInput);

         // Undefined remains when there is no model input or its type is not listed below.
         EPsmDiagramType modeType = EPsmDiagramType.Undefined;

         if (oMod is TwoBusSingleLineModel)
         {
            modeType = EPsmDiagramType.SingleLine;
         }
         else if (oMod is TwoBusParallelLineModel)
         {
            modeType = EPsmDiagramType.ParallelLine;
         }
         else if (oMod is TwoBusSingleLineWithTapModel)
         {
            modeType = EPsmDiagramType.SingleLineTap;
         }
         else if (oMod is TwoBusParallelLineWithTapModel)
         {
            modeType = EPsmDiagramType.ParallelLineTap;
         }
         else if (oMod is FourBusSingleLineModel)
         {
            modeType = EPsmDiagramType.SingleLineRemote;
         }
         else if (oMod is FourBusCoupledLineModel)
         {
            modeType = EPsmDiagramType.CoupledLineRemote;
         }
         else if (oMod is FourBusSingleLineWithTapModel)
         {
            modeType = EPsmDiagramType.SingleLineRemoteTap;
         }
         else if (oMod is FourBusParallelLineWithTapModel)
         {
            modeType = EPsmDiagramType.ParallelLineRemoteTap;
         }
         else if (oMod is BusDifferentialModel)
         {
            modeType = EPsmDiagramType.BusDifferential;
         }

         // The flag stops SelectedValueChanged from rebuilding the model input or notifying
         // listeners for this programmatic change.
         m_bIgnoreConfigEvent = true;
         cmbModel.SelectedValue = modeType;
         // Cleared right away, so later user selections rebuild the model and notify listeners as
         // usual.
         m_bIgnoreConfigEvent = false;
      }

      /// <summary>
      /// True only while InitializeSelectedModelType assigns the combo value.
      /// </summary>
      bool m_bIgnoreConfigEvent;
      /// <summary>
      /// Starts null, so the first ResyncToModel with any test forces the combo sync and diagram
      /// reload.
      /// </summary>
      protected TestBase m_oLastTest;

      void SetWidgetsEnabled()
      {
      }


      #region PsmDiagram Listeners

      /// <summary>
      /// Stores a fault placed on the diagram into the model and passes bRedrawPlot on to
      /// listeners. ResyncToModel reads the fault back through CopyFaultFromModel whenever the
      /// model has faults, so a fault set here reappears on the next visit.
      /// </summary>
      public void FaultLocationChanged(EFaultLocation eLocation, double fPosition, bool bRedrawPlot)
      {
         PowerSystemModelBase oPsm = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
         // Diagram edits are ignored while no model input exists.
         if (oPsm == null)
            return;

         textBoxDiag.Text = string.Format("Fault {0} at {1}", eLocation.ToString(), fPosition);

         oPsm.CopyFaultToModel(eLocation, fPosition);
         NotifyModelChanged(bRedrawPlot);
      }



      /// <summary>
      /// Writes a tap position dragged on the diagram into the model, then notifies listeners with
      /// bRedrawPlot.
      /// </summary>
      public void TapPositionChanged(double fPosition, bool bRedrawPlot)
      {
         PowerSystemModelBase oPsm = (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
         if (oPsm == null)
            return;

         // Every tap line receives the same position.
         foreach (TransmissionLine oLine in oPsm.TransLines)
         {
            // Lines of other types are left alone. If the model has no tap line, nothing changes,
            // but listeners are still notified.
            if (oLine.LineType == eTransLineType.LineWithTap)
               oLine.TapLocation.CurrentValue = fPosition;
         }

         textBoxDiag.Text = string.Format("Tap Position is {0}", fPosition);

         NotifyModelChanged(bRedrawPlot);
      }

      #endregion

      /// <summary>
      /// Widens the west and east panels to fit their children plus 23 px, lines the selector
      /// group, east panel and diagram up to the right of the west panel, and stretches both panels
      /// toward the bottom of Panel1.
      /// </summary>
      private void LayoutThisPanel()
      {
         // Lets Panel1 scroll when the panels together are wider or taller than the split area.
         splitContainerAdv1.Panel1.AutoScroll = true;
         // The diagnostic text box is hidden on every layout pass, so the text written to it is
         // never shown.
         textBoxDiag.Visible = false;

         SuspendLayout();

         int intMax = 0;

         // Controls enumeration includes hidden children, so the hidden switch and breaker editors
         // still count toward the width. For example, ctrlSources at x 5 with width 713 has Right
         // 718, which makes the panel 741 wide.
         foreach (var item in pnlWest.Controls)
         {
            intMax = Math.Max(((Control)item).Right, intMax);
         }

         pnlWest.Width = intMax + 23;


         intMax = 0;

         foreach (var item in pnlEast.Controls)
         {
            intMax = Math.Max(((Control)item).Right, intMax);
         }

         // With the bounds set in InitializeComponent, ctrlTestPoints ends at 5 + 576 = 581, the
         // largest Right in pnlEast, which makes the panel 604 wide.
         pnlEast.Width = intMax + 23;

         // The selector group, east panel and diagram share one left edge, 10 px right of the west
         // panel.
         grpSelectors.Left = pnlEast.Left = m_oPnlDiagram.Left = pnlWest.Right + 10;

         // This depends on the diagram's current bottom, so the diagram must already be
         // positioned.
         pnlEast.Top = m_oPnlDiagram.Bottom + 10;

         // The bottom gap is kept equal to the top gap.
         pnlWest.Height = splitContainerAdv1.Panel1.ClientRectangle.Height - (2 * pnlWest.Top);
         // The east panel likewise ends pnlWest.Top above the bottom of Panel1.
         pnlEast.Height = splitContainerAdv1.Panel1.ClientRectangle.Height - pnlEast.Top - pnlWest.Top;

         // Passing false avoids an immediate layout pass. ResumeLayout(true) would run OnLayout,
         // which calls this method again.
         ResumeLayout(false);
      }

      /// <summary>
      /// The components container holds the three FlowLayout instances built with it. Child
      /// controls, including the diagram added to Panel1, are disposed by the base control through
      /// its Controls collection.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds and places every control. The three FlowLayout instances arrange the children of
      /// grpSelectors, pnlEast and pnlWest. The label1 placeholder marks where the diagram goes and
      /// starts invisible.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         this.flowLayout1 = new FlowLayout(this.components);
         this.grpSelectors = new GroupBox();
         this.lblModel = new Label();
         this.cmbModel = new ComboBoxAdv();
         this.splitContainerAdv1 = new SplitContainerAdv();
         this.pnlWest = new Panel();
         this.ctrlSources = new SourcesControl();
         this.ctrlLines = new LinesControl();
         this.ctrlCtVTs = new InstrumentTransformerControl();
         this.ctrlFaults = new FaultsControl();
         this.ctrlSwitch = new SwitchControl();
         this.pnlEast = new Panel();
         this.ctrlTestPoints = new TestPointsControl();
         this.ctrlSystem = new SystemControl();
         this.ctrlBus = new BussesControl();
         this.textBoxDiag = new TextBox();
         this.lblSelectPSMConfig = new Label();
         this.label1 = new Label();
         this.lblExceptions = new Label();
         this.ctrlAnalogTimePlot = new StackedAnalogTimePlot();
         this.flowLayoutEast = new FlowLayout(this.components);
         this.flowLayoutWest = new FlowLayout(this.components);
         this.ctrlBreaker = new CircuitBreakerControl();
         ((ISupportInitialize)(this.flowLayout1)).BeginInit();
         this.grpSelectors.SuspendLayout();
         ((ISupportInitialize)(this.cmbModel)).BeginInit();
         ((ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
         this.splitContainerAdv1.Panel1.SuspendLayout();
         this.splitContainerAdv1.Panel2.SuspendLayout();
         this.splitContainerAdv1.SuspendLayout();
         this.pnlWest.SuspendLayout();
         this.pnlEast.SuspendLayout();
         ((ISupportInitialize)(this.flowLayoutEast)).BeginInit();
         ((ISupportInitialize)(this.flowLayoutWest)).BeginInit();
         this.SuspendLayout();
         // 
         // flowLayout1
         // 
         this.flowLayout1.Alignment = FlowAlignment.Far;
         this.flowLayout1.ContainerControl = this.grpSelectors;
         this.flowLayout1.HorzFarMargin = 5;
         this.flowLayout1.TopMargin = 15;
         // 
         // grpSelectors
         // 
         this.grpSelectors.Controls.Add(this.lblModel);
         this.grpSelectors.Controls.Add(this.cmbModel);
         this.grpSelectors.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.grpSelectors.ForeColor = Color.FromArgb(0, 0, 192);
         this.grpSelectors.Location = new Point(712, -4);
         this.grpSelectors.Name = "grpSelectors";
         this.grpSelectors.Size = new Size(487, 49);
         this.grpSelectors.TabIndex = 18;
         this.grpSelectors.TabStop = false;
         // 
         // lblModel
         // 
         this.lblModel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.lblModel.AutoSize = true;
         this.lblModel.Location = new Point(51, 19);
         this.lblModel.Name = "lblModel";
         this.lblModel.Size = new Size(141, 14);
         this.lblModel.TabIndex = 3;
         this.lblModel.Text = "$Model Configuration";
         // 
         // cmbModel
         // 
         this.cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbModel.DropDownWidth = 200;
         this.cmbModel.FlatStyle = ComboFlatStyle.Standard;
         this.cmbModel.Location = new Point(197, 15);
         this.cmbModel.MaxDropDownItems = 16;
         this.cmbModel.MetroColor = Color.FromArgb(17, 158, 218);
         this.cmbModel.Name = "cmbModel";
         this.cmbModel.Size = new Size(285, 22);
         this.cmbModel.TabIndex = 1;
         // 
         // splitContainerAdv1
         // 
         this.splitContainerAdv1.BackgroundColor = new BrushInfo(Color.LightSteelBlue);
         this.splitContainerAdv1.Dock = DockStyle.Fill;
         this.splitContainerAdv1.HotBackgroundColor = new BrushInfo(Color.FromArgb(255, 192, 128));
         this.splitContainerAdv1.HotExpandLine = Color.FromArgb(100, 100, 220);
         this.splitContainerAdv1.Location = new Point(0, 0);
         this.splitContainerAdv1.Name = "splitContainerAdv1";
         this.splitContainerAdv1.Orientation = Orientation.Vertical;
         // 
         // splitContainerAdv1.Panel1
         // 
         this.splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(GradientStyle.BackwardDiagonal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233));
         this.splitContainerAdv1.Panel1.Controls.Add(this.pnlWest);
         this.splitContainerAdv1.Panel1.Controls.Add(this.pnlEast);
         this.splitContainerAdv1.Panel1.Controls.Add(this.textBoxDiag);
         this.splitContainerAdv1.Panel1.Controls.Add(this.lblSelectPSMConfig);
         this.splitContainerAdv1.Panel1.Controls.Add(this.grpSelectors);
         this.splitContainerAdv1.Panel1.Controls.Add(this.label1);
         // 
         // splitContainerAdv1.Panel2
         // 
         this.splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(GradientStyle.BackwardDiagonal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233));
         this.splitContainerAdv1.Panel2.Controls.Add(this.lblExceptions);
         this.splitContainerAdv1.Panel2.Controls.Add(this.ctrlAnalogTimePlot);
         this.splitContainerAdv1.Size = new Size(1465, 985);
         this.splitContainerAdv1.SplitterDistance = 802;
         this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Metro;
         this.splitContainerAdv1.TabIndex = 15;
         this.splitContainerAdv1.Text = "splitContainerAdv1";
         // 
         // pnlWest
         // 
         this.pnlWest.AutoScroll = true;
         this.pnlWest.Controls.Add(this.ctrlSources);
         this.pnlWest.Controls.Add(this.ctrlLines);
         this.pnlWest.Controls.Add(this.ctrlCtVTs);
         this.pnlWest.Controls.Add(this.ctrlFaults);
         this.pnlWest.Controls.Add(this.ctrlSwitch);
         this.pnlWest.Location = new Point(3, 3);
         this.pnlWest.Name = "pnlWest";
         this.pnlWest.Size = new Size(629, 705);
         this.pnlWest.TabIndex = 33;
         // 
         // ctrlSources
         // 
         this.ctrlSources.Location = new Point(5, 5);
         this.ctrlSources.Margin = new Padding(3, 4, 3, 4);
         this.ctrlSources.Name = "ctrlSources";
         this.ctrlSources.ParentDiagramControl = null;
         this.ctrlSources.Size = new Size(713, 135);
         this.ctrlSources.TabIndex = 33;
         // 
         // ctrlLines
         // 
         this.ctrlLines.Location = new Point(5, 145);
         this.ctrlLines.Margin = new Padding(3, 4, 3, 4);
         this.ctrlLines.Name = "ctrlLines";
         this.ctrlLines.ParentDiagramControl = null;
         this.ctrlLines.Size = new Size(853, 135);
         this.ctrlLines.TabIndex = 34;
         // 
         // ctrlCtVTs
         // 
         this.ctrlCtVTs.Location = new Point(5, 285);
         this.ctrlCtVTs.Margin = new Padding(3, 4, 3, 4);
         this.ctrlCtVTs.Name = "ctrlCtVTs";
         this.ctrlCtVTs.ParentDiagramControl = null;
         this.ctrlCtVTs.Size = new Size(616, 135);
         this.ctrlCtVTs.TabIndex = 32;
         // 
         // ctrlFaults
         // 
         this.ctrlFaults.Location = new Point(5, 425);
         this.ctrlFaults.Name = "ctrlFaults";
         this.ctrlFaults.Size = new Size(647, 112);
         this.ctrlFaults.TabIndex = 38;
         // 
         // ctrlSwitch
         // 
         this.ctrlSwitch.Location = new Point(5, 542);
         this.ctrlSwitch.Name = "ctrlSwitch";
         this.ctrlSwitch.Size = new Size(661, 135);
         this.ctrlSwitch.TabIndex = 37;
         // 
         // pnlEast
         // 
         this.pnlEast.AutoScroll = true;
         this.pnlEast.Controls.Add(this.ctrlTestPoints);
         this.pnlEast.Controls.Add(this.ctrlSystem);
         this.pnlEast.Controls.Add(this.ctrlBus);
         this.pnlEast.Controls.Add(this.ctrlBreaker);
         this.pnlEast.Location = new Point(738, 364);
         this.pnlEast.Name = "pnlEast";
         this.pnlEast.Size = new Size(517, 322);
         this.pnlEast.TabIndex = 32;
         // 
         // ctrlTestPoints
         // 
         this.ctrlTestPoints.Location = new Point(5, 5);
         this.ctrlTestPoints.Margin = new Padding(3, 4, 3, 4);
         this.ctrlTestPoints.Name = "ctrlTestPoints";
         this.ctrlTestPoints.ParentDiagramControl = null;
         this.ctrlTestPoints.Size = new Size(576, 135);
         this.ctrlTestPoints.TabIndex = 30;
         // 
         // ctrlSystem
         // 
         this.ctrlSystem.AutoSize = true;
         this.ctrlSystem.Location = new Point(5, 156);
         this.ctrlSystem.Name = "ctrlSystem";
         this.ctrlSystem.Size = new Size(246, 112);
         this.ctrlSystem.TabIndex = 32;
         // 
         // ctrlBus
         // 
         this.ctrlBus.AutoSize = true;
         this.ctrlBus.Location = new Point(256, 145);
         this.ctrlBus.Name = "ctrlBus";
         this.ctrlBus.ParentDiagramControl = null;
         this.ctrlBus.Size = new Size(238, 135);
         this.ctrlBus.TabIndex = 31;
         // 
         // textBoxDiag
         // 
         this.textBoxDiag.Location = new Point(1038, 110);
         this.textBoxDiag.Multiline = true;
         this.textBoxDiag.Name = "textBoxDiag";
         this.textBoxDiag.Size = new Size(241, 78);
         this.textBoxDiag.TabIndex = 23;
         this.textBoxDiag.Text = "This is to display diagnostic info from the diagram control and can be deleted";
         // 
         // lblSelectPSMConfig
         // 
         this.lblSelectPSMConfig.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.lblSelectPSMConfig.BackColor = Color.Transparent;
         this.lblSelectPSMConfig.Font = new Font("Tahoma", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.lblSelectPSMConfig.ForeColor = Color.FromArgb(255, 128, 0);
         this.lblSelectPSMConfig.Location = new Point(638, 58);
         this.lblSelectPSMConfig.Name = "lblSelectPSMConfig";
         this.lblSelectPSMConfig.Size = new Size(791, 19);
         this.lblSelectPSMConfig.TabIndex = 21;
         this.lblSelectPSMConfig.Text = "$Select a Power System Configuration, above";
         this.lblSelectPSMConfig.TextAlign = ContentAlignment.MiddleCenter;
         // 
         // label1
         // 
         this.label1.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.label1.ForeColor = Color.FromArgb(0, 192, 0);
         this.label1.Location = new Point(622, 105);
         this.label1.Name = "label1";
         this.label1.Size = new Size(410, 28);
         this.label1.TabIndex = 16;
         this.label1.Text = "<PSMDiagramPanel gets placed here at runtime>";
         this.label1.TextAlign = ContentAlignment.MiddleCenter;
         this.label1.Visible = false;
         // 
         // lblExceptions
         // 
         this.lblExceptions.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         this.lblExceptions.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
         this.lblExceptions.ForeColor = Color.Red;
         this.lblExceptions.Location = new Point(1009, 0);
         this.lblExceptions.Name = "lblExceptions";
         this.lblExceptions.Size = new Size(456, 24);
         this.lblExceptions.TabIndex = 1;
         this.lblExceptions.Text = "label2";
         this.lblExceptions.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ctrlAnalogTimePlot
         // 
         this.ctrlAnalogTimePlot.Dock = DockStyle.Fill;
         this.ctrlAnalogTimePlot.Location = new Point(0, 0);
         this.ctrlAnalogTimePlot.Margin = new Padding(3, 40, 3, 40);
         this.ctrlAnalogTimePlot.Name = "ctrlAnalogTimePlot";
         this.ctrlAnalogTimePlot.PlotTitle = "Label";
         this.ctrlAnalogTimePlot.PretriggerCount = 0;
         this.ctrlAnalogTimePlot.SamplePeriod_µs = 100D;
         this.ctrlAnalogTimePlot.Size = new Size(1465, 176);
         this.ctrlAnalogTimePlot.TabIndex = 0;
         // 
         // flowLayoutEast
         // 
         this.flowLayoutEast.Alignment = FlowAlignment.Near;
         this.flowLayoutEast.ContainerControl = this.pnlEast;
         this.flowLayoutEast.HorzNearMargin = 5;
         this.flowLayoutEast.TopMargin = 5;
         // 
         // flowLayoutWest
         // 
         this.flowLayoutWest.Alignment = FlowAlignment.Near;
         this.flowLayoutWest.ContainerControl = this.pnlWest;
         this.flowLayoutWest.HorzNearMargin = 5;
         this.flowLayoutWest.TopMargin = 5;
         // 
         // ctrlBreaker
         // 
         this.ctrlBreaker.AutoSize = true;
         this.ctrlBreaker.Location = new Point(5, 285);
         this.ctrlBreaker.Name = "ctrlBreaker";
         this.ctrlBreaker.ParentDiagramControl = null;
         this.ctrlBreaker.Size = new Size(446, 135);
         this.ctrlBreaker.TabIndex = 37;
         // 
         // TransmissionOverviewPanel
         // 
         this.AutoScaleMode = AutoScaleMode.None;
         this.Controls.Add(this.splitContainerAdv1);
         this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.Name = "TransmissionOverviewPanel";
         this.Size = new Size(1465, 985);
         ((ISupportInitialize)(this.flowLayout1)).EndInit();
         this.grpSelectors.ResumeLayout(false);
         this.grpSelectors.PerformLayout();
         ((ISupportInitialize)(this.cmbModel)).EndInit();
         this.splitContainerAdv1.Panel1.ResumeLayout(false);
         this.splitContainerAdv1.Panel1.PerformLayout();
         this.splitContainerAdv1.Panel2.ResumeLayout(false);
         ((ISupportInitialize)(this.splitContainerAdv1)).EndInit();
         this.splitContainerAdv1.ResumeLayout(false);
         this.pnlWest.ResumeLayout(false);
         this.pnlEast.ResumeLayout(false);
         this.pnlEast.PerformLayout();
         ((ISupportInitialize)(this.flowLayoutEast)).EndInit();
         ((ISupportInitialize)(this.flowLayoutWest)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
