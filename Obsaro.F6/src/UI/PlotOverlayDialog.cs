/*
 * A dialog that shows one expanded plot, either for a test step or for a relay function, depending
 * on which constructor is used. The test constructor stores the step type, run and test object,
 * casting the test to the concrete class for that type. The function constructor sets
 * m_bIsFunction and stores the function and its fault type. Each time the form becomes visible,
 * ResyncToModel picks one of the four plot controls and the matching Build method fills and docks
 * it. Closing is cancelled, so the same instance can be reopened, and the property setters only
 * take effect at the next rebuild.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>This dialog is the expanded plot viewer</summary>
    public partial class PlotOverlayDialog : ResyncFormBase
    {
        #region private fields
        private const int s_ixRow1stZone = 4;
        /// <summary>
        /// Fault type handed to every plot control; it can be replaced after construction through
        /// SetSelectedFaultType and is read again on each resync.
        /// </summary>
        private EFaultType m_eSelectedFaultType;
        /// <summary>
        /// Set only by the test constructor; in the function constructor it keeps the enum's
        /// default value, yet ResetPlot still switches on it.
        /// </summary>
        private EPSTestStepType m_eTestType;
        /// <summary>
        /// Set only by the function constructor; it chooses the plot in ResyncToModel when
        /// m_bIsFunction is true.
        /// </summary>
        private EFunctionType m_eFunctionType;
        /// <summary>
        /// Passed through to the plot controls, and for ImpedanceChar it also decides between
        /// Characteristic and Detail usage.
        /// </summary>
        private bool m_bIsOverViewUsage;
        /// <summary>
        /// True only after the function constructor; it switches the Build methods from test-point
        /// resyncs to function-driven updates.
        /// </summary>
        private bool m_bIsFunction;
        /// <summary>
        /// Only the directional plot in test mode reads this index.
        /// </summary>
        private int m_ixCurrentPoint;
        private TestRun m_oRun;
        /// <summary>
        /// Holds the test after the constructor's cast; for step types missing from that switch it
        /// stays null.
        /// </summary>
        private InstrumentTestBase m_oTest;
        /// <summary>
        /// Cast to RelayFunctionDifferential or RelayFunctionDirectional at build time, so its
        /// class must match m_eFunctionType.
        /// </summary>
        private RelayFunctionBase m_oSelectedFunction;
        /// <summary>
        /// Only read by BuildDifferentialPlot in function mode, where it is cast to
        /// DifferentialCharacteristic.
        /// </summary>
        private Characteristic m_oCharacteristic;
        #endregion

        #region ZChar

        private const int BNR = 1;
        private const int HD2 = 2;
        private const int HD3 = 3;
        /// <summary>
        /// Designer container released by Dispose(bool) in the designer partial when it is not
        /// null.
        /// </summary>
        private IContainer components;

        #endregion

        #region private UI fields

        /// <summary>
        /// The four plot controls are created by InitializeComponent; a resync makes only one of
        /// them visible and docked.
        /// </summary>
        private ImpedPointsPlot pltImpedancePlot;
        private DiffPointsPlot pltDifferentialPlot;
        private DirectionalPlot pltDirectionalPlot;
        private IVFPointsPlot pltIVFPlot;

        #endregion
        #region Faults Grid Column Numbers
        private const int RHD = 1; //ReplayHD
        private const int DAT = 2; //ReplayDate
        private const int Z1L = 3;  //Z1Line
        private const int Z0L = 4;  //Z0Line
        private const int KNL = 5;  //KNLine
        private const int INH = 7;  //Inhibit
        #endregion

        #region ZMain Data Grid cols
        //Z Main Data Grid Column Numbers
        private const int VL = 2;       //Color
        private const int VR = 3;       //Visible
        private const int ATO = 1; //AutoName
        private const int DLY = 2; //Details
        private const int EXP = 3; //AssocFault
        private const int COR = 4; //ReturnDifFault
        private const int DEFT = 6; //Definite Time Delay
        private const int ABSM = 8; //AbsMax
        #endregion

        #region ZAdvanced Data Grid cols
        private const int NUM = 1;	//Point Index
        private const int LBL = 2;	//Label
        private const int TYP = 3;	//Fault Type
        private const int USE = 4;	//enumPointUsage
        private const int ZMIN = 5;	//Z_Tap_Min
        private const int ZPLU = 6;	//Z_Tap_Plus
        private const int TMIN = 7;	//T_Min
        private const int TPLU = 8;	//T_Plus
        private const int TIM = 4;	//RequiredDelay,
        private const int IMP = 6;	//PreFaultImpedance
        private const int ANG = 8;	//PreFaultAngle
        #endregion
        #region Import Fields
        private const int OPRM = 2;//Load Fwd/Rev Port Name
        private const int NOMT = 3;//TestResult.NominalSlope
        private const int MNOC = 4;//TestResult.MinOperate
        private const int KZS = 5;//klS
        private const int VMEM = 6;//UseAmperage  
        private const int RCBN = 8;//RC_BaseName
        private const int RCHD = 9;//ReplyHD!Z2 
        private const int RCDT = 10;//ReplyTime
        #endregion

        #region RefsImportFields
        private const int RCOM = 1;
        private const int MODE = 1;
        private const int RCM = 2;
        private const int RCA = 3;
        #endregion

        #region consructors

        /// <summary>non default constructor</summary>
        /// <param name="oDispatcher">can have a dispatcher</param>
        /// <param name="eSelectedFaultType">the selected fault</param>
        public PlotOverlayDialog(
                                                DispatcherBase oDispatcher,
                                                EPSTestStepType eTestType,
                                                object oTest,
                                                TestRun oRun,
                                                EFaultType eSelectedFaultType,
                                                bool bIsOverViewUsage)
            : base(oDispatcher)
        {
            // InitializeComponent has to run before IntializePlot, because IntializePlot touches
            // the plot controls it creates.
            InitializeComponent();
            InitializeLiterals();

            m_oDispatcher = oDispatcher;
            m_oRun = oRun;
            m_eSelectedFaultType = eSelectedFaultType;
            m_eTestType = eTestType;
            m_bIsOverViewUsage = bIsOverViewUsage;

            // Hides every plot so that only the one chosen in ResyncToModel appears.
            IntializePlot();

            // Each cast checks that oTest really is the class for eTestType; a mismatch throws
            // InvalidCastException here rather than later during plotting.
            switch (eTestType)
            {
                case EPSTestStepType.DifferentialChar:
                    m_oTest = (F6tDifferentialCharTest)oTest;
                    break;
                case EPSTestStepType.DifferentialTime:
                    m_oTest = (F6tDifferentialTimeTest)oTest;
                    break;
                case EPSTestStepType.Directional:
                    m_oTest = (F6tDirectionalTest)oTest;
                    break;
                case EPSTestStepType.ImpedanceTime:
                    m_oTest = (F6tImpedanceTimeTest)oTest;
                    break;
                case EPSTestStepType.ImpedanceMTA:
                    m_oTest = (F6tImpedanceMTATest)oTest;
                    break;
                case EPSTestStepType.CurrentChar:
                case EPSTestStepType.VoltageChar:
                case EPSTestStepType.FrequencyChar:
                case EPSTestStepType.VoltsPerHzChar:
                    // All four current, voltage, frequency and volts-per-hertz step types share
                    // one test class and, later, the IVF plot.
                    m_oTest = (F6tIVFTest)oTest;
                    break;
                case EPSTestStepType.ClassicSwing:
                    m_oTest = (F6tClassicSwingTest)oTest;
                    break;
                case EPSTestStepType.UserSwing:
                    m_oTest = (F6tUserSwingTest)oTest;
                    break;
                case EPSTestStepType.ImpedanceChar:
                    m_oTest = (F6tImpedanceCharTest)oTest;
                    break;
                default:
                    break;
            }
        }

        /// <summary>Constructor when opening a function</summary>
        public PlotOverlayDialog(              
            DispatcherBase oDispatcher,
            EFunctionType eFuntionType,
            object oFunction,
            EFaultType EElementFaultType)
            : base(oDispatcher)
        {
            // The dispatcher is stored before the controls are built here, but InitializeComponent
            // still precedes IntializePlot as in the test constructor.
            m_oDispatcher = oDispatcher;
            InitializeComponent();
            InitializeLiterals();
            IntializePlot();
            m_bIsFunction = true;
            // Throws if oFunction is not a RelayFunctionBase.
            m_oSelectedFunction = (RelayFunctionBase)oFunction;
            m_eSelectedFaultType = EElementFaultType;
            m_eFunctionType = eFuntionType;
        }

        /// <summary>just to make the designer happy</summary>
        public PlotOverlayDialog()
        {
            // Designer-only path: plots are not hidden, no model is stored and m_bIsFunction stays
            // false.
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; the value is used only by the directional test plot on the next
        /// ResyncToModel.
        /// </summary>
        public int SetSelectedPointIndex
        {
            set { m_ixCurrentPoint = value; }
        }

        /// <summary>
        /// Write-only; it overrides the fault type given to the constructor from the next rebuild
        /// on.
        /// </summary>
        public EFaultType SetSelectedFaultType
        {
            set { m_eSelectedFaultType = value; }
        }

        /// <summary>
        /// Forwarded only to the differential plot, and only in function mode.
        /// </summary>
        public LocalPlotSettings LocalPlotSettings
        {
            get;
            set;
        }

        /// <summary>
        /// For a differential function this must hold a DifferentialCharacteristic, or the cast in
        /// BuildDifferentialPlot throws.
        /// </summary>
        public Characteristic Characteristic
        {
            set { m_oCharacteristic = value; }
            get { return m_oCharacteristic; }
        }

        /// <summary>
        /// Forwarded to the differential plot in function mode only.
        /// </summary>
        public bool PlotComposite 
        {
            get;
            set;
        }

        #endregion

        #region public Methods

        /// <summary>On Load the form</summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>Resyncs the plot when the form becomes visible</summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebuilding on every show picks up model changes made while the dialog was hidden.
            if (Visible)
            {
                ResyncToModel();
            }
        }

        /// <summary>
        /// Hides without calling ResetPlot, unlike OnFormClosing, so the plot keeps IsExpandPlot
        /// set.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>Resync the GUI from the model</summary>
        private void BuildImpedancePlot()
        {
            // Stays null for both swing types, which makes the plot's Fault null below.
            ElementFaultInfoImpedanceBase oFaultPlotInfo = null;
            bool bIsClassicSwing = (m_eTestType == EPSTestStepType.ClassicSwing || m_eTestType == EPSTestStepType.UserSwing);
            bool bIsImpedanceChar = (m_eTestType == EPSTestStepType.ImpedanceChar);

            if (!bIsClassicSwing)
            {
                // Maps the selected fault type to the test point's fault type before the
                // type-specific fault info lookup.
                EFaultType eFaultType = ((F6tTestBase)m_oTest).GetTestPointFaultType(m_eSelectedFaultType);
                switch (m_eTestType)
                {
                    case EPSTestStepType.ImpedanceChar:
                        oFaultPlotInfo = ((F6tImpedanceCharTest)m_oTest).GetFaultInfoImpedanceChar(eFaultType);
                        break;
                    case EPSTestStepType.ImpedanceTime:
                        oFaultPlotInfo = ((F6tImpedanceTimeTest)m_oTest).GetFaultInfoImpedanceTime(eFaultType);
                        break;
                    case EPSTestStepType.ImpedanceMTA:
                        oFaultPlotInfo = ((F6tImpedanceMTATest)m_oTest).GetFaultInfoImpedanceMTA(eFaultType);
                        break;
                        default:
                        break;
                }
            }

            pltImpedancePlot.Visible = true;
            // Fill docking makes the plot cover the client area, replacing the designer location
            // and size.
            pltImpedancePlot.Dock = DockStyle.Fill;
            pltImpedancePlot.Fault = (oFaultPlotInfo != null) ? oFaultPlotInfo.SelectedFault : null;
            pltImpedancePlot.PlotLabel.Visible = false;
            pltImpedancePlot.IsExpandPlot = true;
            // Example: ImpedanceChar with overview usage false gives Characteristic; ImpedanceChar
            // in overview usage, or ImpedanceTime either way, gives Detail.
            pltImpedancePlot.PlotUsage = (!m_bIsOverViewUsage && bIsImpedanceChar) 
                ? F6tPlotControlBase.EPlotUsage.Characteristic 
                : F6tPlotControlBase.EPlotUsage.Detail;

            // The run argument is null here, while the differential and IVF resyncs receive
            // m_oRun.
            pltImpedancePlot.ResyncTestPointsPlot(m_oTest, null, m_eTestType, m_bIsOverViewUsage, m_eSelectedFaultType);
        }

        /// <summary>Resync the GUI from the model</summary>
        private void BuildDifferentialPlot()
        {
            pltDifferentialPlot.Visible = true;
            pltDifferentialPlot.IsExpandPlot = true;
            pltDifferentialPlot.Dock = DockStyle.Fill;
            // Function mode draws the overview; test mode draws the detail view.
            pltDifferentialPlot.PlotUsage = m_bIsFunction 
                ? F6tPlotControlBase.EPlotUsage.Overview 
                : F6tPlotControlBase.EPlotUsage.Detail;
           
            if (m_bIsFunction)
            {
                // The four properties are assigned before UpdateAll so the redraw sees all of
                // them; each cast throws if the stored object has another class.
                pltDifferentialPlot.DifferentialFunction = (RelayFunctionDifferential)m_oSelectedFunction;
                 pltDifferentialPlot.DiffCharacteristic = (DifferentialCharacteristic)m_oCharacteristic;
                 pltDifferentialPlot.LocalPlotSettings = LocalPlotSettings;
                 pltDifferentialPlot.PlotComposite = PlotComposite;
                 pltDifferentialPlot.UpdateAll();
            }
            else
            {
                // Here the fault type comes before the overview flag, the reverse of the impedance
                // plot's argument order.
                pltDifferentialPlot.ResyncTestPointsPlot(
                   m_oTest,
                   m_oRun,
                   m_oTest.TestType,
                   m_eSelectedFaultType,
                   m_bIsOverViewUsage
               );
            }
        }

        /// <summary>Resync the GUI from the model</summary>
        private void BuildIVFPlot()
        {
            pltIVFPlot.Visible = true;
            pltIVFPlot.IsExpandPlot = true;
            pltIVFPlot.Dock = DockStyle.Fill;
            // No PlotUsage is set for this plot, so it keeps whatever value it already has.
            pltIVFPlot.ResyncTestPointsPlot(
                   m_oTest,
                   m_oRun,
                   m_oTest.TestType,
                   m_eSelectedFaultType,
                   m_bIsOverViewUsage
               );
        }

        /// <summary>Builds the Directional plot</summary>
        private void BuilDirectionalPlot()
        {
            pltDirectionalPlot.Visible = true;
            pltDirectionalPlot.IsExpandPlot = true;
            pltDirectionalPlot.Dock = DockStyle.Fill;
            // Uses the DirectionalPlot usage enum rather than the F6tPlotControlBase one used by
            // the other plots.
            pltDirectionalPlot.PlotUsage = m_bIsFunction
                ? DirectionalPlot.EPlotUsage.Overview
                : DirectionalPlot.EPlotUsage.Detail;

            if (m_bIsFunction)
            {
                // Fault type and function are set before UpdateAll(false) redraws the plot.
                pltDirectionalPlot.ElementFaultType = m_eSelectedFaultType;                
                pltDirectionalPlot.Function = (RelayFunctionDirectional)m_oSelectedFunction;
                pltDirectionalPlot.UpdateAll(false);
            }
            else
            {
                // Passes m_ixCurrentPoint, so SetSelectedPointIndex must be set before the form is
                // shown.
                pltDirectionalPlot.ResyncTestPointsPlot(
                    (F6tDirectionalTest)m_oTest,
                    m_oRun,
                    m_eSelectedFaultType,
                    m_ixCurrentPoint);
            }
        }

        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Cancelling keeps the form alive for reuse; Hide then raises VisibleChanged, and
            // ResyncToModel returns early because the form is no longer visible.
            e.Cancel = true;
            ResetPlot();
            Hide();
        }

        /// <summary>Resync the GUI from the model</summary>
        protected override void ResyncToModel()
        {
            // A hidden form does no work; the rebuild runs from OnVisibleChanged once the form is
            // shown.
            if (!Visible)
            {
                return;
            }

            if (m_bIsFunction)
            {
                // Impedance, current, voltage and frequency functions build nothing, so all plots
                // stay hidden as IntializePlot left them.
                switch (m_eFunctionType)
                {
                    case EFunctionType.Differential:
                        BuildDifferentialPlot();
                        break;
                    case EFunctionType.Directional:
                        BuilDirectionalPlot();
                        break;
                    case EFunctionType.Impedance:
                    case EFunctionType.Current:
                    case EFunctionType.Voltage:
                    case EFunctionType.Frequency:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Each step type goes to the same plot control that ResetPlot later collapses for
                // that type.
                switch (m_eTestType)
                {
                    // DifferentialTime is plotted here and collapsed in ResetPlot.
                    case EPSTestStepType.DifferentialChar:
                    case EPSTestStepType.DifferentialTime:
                        BuildDifferentialPlot();
                        break;

                    case EPSTestStepType.ImpedanceChar:
                    case EPSTestStepType.ImpedanceTime:
                    case EPSTestStepType.ImpedanceMTA:
                    case EPSTestStepType.ClassicSwing:
                    case EPSTestStepType.UserSwing:
                        BuildImpedancePlot();
                        break;
                    case EPSTestStepType.CurrentChar:
                    case EPSTestStepType.VoltageChar:
                    case EPSTestStepType.FrequencyChar:
                    case EPSTestStepType.VoltsPerHzChar:
                        BuildIVFPlot();
                        break;
                    case EPSTestStepType.Directional:
                        BuilDirectionalPlot();
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region private Methods

        private void InitializeLiterals()
        {
        }

        /// <summary>Hides all the plots and their labels</summary>
        private void IntializePlot()
        {
            // BringToFront is called in this order, so the IVF plot ends on top of the z-order.
            pltDifferentialPlot.Visible = false;
            pltDifferentialPlot.PlotLabel.Visible = false;
            pltDifferentialPlot.BringToFront();

            pltDirectionalPlot.Visible = false;
            pltDirectionalPlot.PlotLabel.Visible = false;
            pltDirectionalPlot.BringToFront();

            pltImpedancePlot.Visible = false;
            pltImpedancePlot.PlotLabel.Visible = false;
            pltImpedancePlot.BringToFront();

            pltIVFPlot.Visible = false;
            pltIVFPlot.PlotLabel.Visible = false;
            pltIVFPlot.BringToFront();
        }

        /// <summary>Collapses the expanded plot</summary>
        private void ResetPlot()
        {
            // Only IsExpandPlot is cleared for the plot of the current step type; Visible and Dock
            // stay as the last build left them.
            switch (m_eTestType)
            {
                case EPSTestStepType.DifferentialChar:
                case EPSTestStepType.DifferentialTime:
                    pltDifferentialPlot.IsExpandPlot = false;
                    break;

                case EPSTestStepType.ImpedanceChar:
                case EPSTestStepType.ImpedanceTime:
                case EPSTestStepType.ImpedanceMTA:
                case EPSTestStepType.ClassicSwing:
                case EPSTestStepType.UserSwing:
                    pltImpedancePlot.IsExpandPlot = false;
                    break;
                case EPSTestStepType.Directional:
                    pltDirectionalPlot.IsExpandPlot = false;
                    break;
                case EPSTestStepType.CurrentChar:
                case EPSTestStepType.VoltageChar:
                case EPSTestStepType.FrequencyChar:
                case EPSTestStepType.VoltsPerHzChar:
                    pltIVFPlot.IsExpandPlot = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
