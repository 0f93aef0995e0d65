/*
 * Hosts a user control for editing power-system model parameters across primary, fault, relay and
 * load-flow tabs, with spreadsheet grids, coordinate-form radio pairs and per-letter A to E relay
 * and breaker pages declared as fields. Either constructor builds the helper objects (resources,
 * conversion, calculation, validation and a PSMSource), then calls InitializeComponent, UpdateUI
 * and FormatSpreads, reorders the top-level tabs, and finally sets up tooltips and context help.
 * The two constructors differ in where PSMSource gets its data path and in whether a database
 * path, test plan id and relay function id are recorded. Dispose releases the components container
 * and then defers to the base control.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;

namespace Obsaro.Forms
{
    public partial class PsmParameters : System.Windows.Forms.UserControl
    {
        #region Declare Constant Variables

        /// <summary>
        /// Bounds come in min/max pairs: general values from -10000 to 10000, strictly positive
        /// values from 1 to 10000, angles from -360 to 360 and locations from 1 to 99.
        /// </summary>
        private const int _MAXVALUE = 10000;
        private const int _MINVALUE = -10000;
        private const int _MAXIMUMVALUE = 10000;
        private const int _MINIMUMVALUE = 1;
        private const int _MINANGLE = -360;
        private const int _MAXANGLE = 360;
        private const int _LOCATION_MIN = 1;
        private const int _LOCATION_MAX = 99;
        /// <summary>
        /// Two named booleans for whether negative values are permitted, so a call reads as a name
        /// rather than a bare true or false.
        /// </summary>
        private const bool _NEG_NOT_ALLOWED = false;
        private const bool _NEG_ALLOWED = true;
        /// <summary>
        /// The relay letters A to E line up with the A to E suffixes on the relay load-flow tabs,
        /// relay grids, breaker tabs and breaker grids declared below.
        /// </summary>
        private const string _RELAY_A = "A";
        private const string _RELAY_B = "B";
        private const string _RELAY_C = "C";
        private const string _RELAY_D = "D";
        private const string _RELAY_E = "E";

        #endregion Declare Constant Variables

        #region Declaration Section

        /// <summary>
        /// These three strings start empty rather than null, so string operations on them before
        /// assignment do not throw.
        /// </summary>
        string configName = "";
        string headerText = "";
        string fileName = "";
        /// <summary>
        /// Created by the field initializer, so this drawing object exists before either
        /// constructor body runs and before InitializeComponent is called.
        /// </summary>
        private Obsaro.FControl.PowerSystemModelControls.DrawPowerSystemModel drawPsm = new Obsaro.FControl.PowerSystemModelControls.DrawPowerSystemModel();
        private int xPointMouse;
        private int yPointMouse;
        /// <summary>
        /// isDefault, allowSave, fireEvent and first all start true, while the other bool fields
        /// here (valueChanged, isTextEdit, fireCheckedChangedEvent) start false by language
        /// default.
        /// </summary>
        bool isDefault = true;
        /// <summary>
        /// Built first in both constructors from the selected language, ahead of the conversion,
        /// calculation and validation helpers.
        /// </summary>
        private ResourceClass resClass;
        /// <summary>
        /// Neither constructor assigns this, so it stays null until something sets it.
        /// </summary>
        private PSMDataObject _psmDataObject;
        private Validation validator;
        bool allowSave = true;
        /// <summary>
        /// Receives the language plus a data path: the common application-data folder in the first
        /// constructor, the caller's XML database path in the second.
        /// </summary>
        private PSMSource objPSMsrc;
        private Calculation calculation;
        private Conversion conversion;
        Configuration systemConfiguration;
        private int oldValueInt;
        private float oldValueFloat;
        private double oldValueDouble;
        /// <summary>
        /// Defaults to a single comma-separated string of six names; selectedSourceIndex beside it
        /// starts at 0.
        /// </summary>
        string selectedSourceName = "VA,VB,VC,IA,IB,IC";
        int selectedSourceIndex;
        private bool valueChanged;
        private bool isTextEdit;
        bool fireEvent = true;
        bool first = true;
        /// <summary>
        /// dbPath is set only by the second constructor and commonAppDataPath only by the first, so
        /// each stays null when the other constructor is used.
        /// </summary>
        string dbPath;
        string commonAppDataPath;
        /// <summary>
        /// A fixed absolute path to an executable; neither constructor derives or checks it, so it
        /// holds this literal whatever the install location.
        /// </summary>
        string f6cpPath = "D:\\Program Files\\Obsaro\\F6CP\\F6ControlPanel.exe";
        /// <summary>
        /// testPlanId and relayFuncId stay 0 when the first constructor is used.
        /// </summary>
        int testPlanId;
        int relayFuncId;
        private bool fireCheckedChangedEvent;
        /// <summary>
        /// Both number formats are left null by the constructors.
        /// </summary>
        private System.Globalization.NumberFormatInfo numFormatImpedance;
        private System.Globalization.NumberFormatInfo numFormatAngle;
        /// <summary>
        /// Created at field initialization, so this list and the five cell type objects below
        /// already exist when FormatSpreads is called; each field holds one instance that any cells
        /// given it share.
        /// </summary>
        private ArrayList faultElements = new System.Collections.ArrayList();
        private ComboBoxCellType cboRelaySource = new ComboBoxCellType();
        private ComboBoxCellType cboRelayQuantity = new ComboBoxCellType();
        private NumberCellType numThree = new NumberCellType();
        private NumberCellType numTwo = new NumberCellType();
        private NumberCellType numOne = new NumberCellType();
        #endregion Declaration Section

        #region Constructors

        /// <summary>
        /// Used when no database context is given: PSMSource reads from the common application-data
        /// folder, and dbPath, testPlanId and relayFuncId keep their defaults.
        /// </summary>
        public PsmParameters(string selectedLanguage)
        {
            resClass = new ResourceClass(selectedLanguage);
            // The log message field is already set here because instance field initializers run
            // before the constructor body.
            Logger.Info(LOG_BEGIN_CONSTRUCTOR);
            conversion = new Conversion();
            calculation = new Calculation();
            validator = new Validation();
            this.selectedLanguage = selectedLanguage;
            // Taken from the Windows Forms application object, which builds a per-application
            // folder path under the shared application-data location.
            commonAppDataPath = System.Windows.Forms.Application.CommonAppDataPath;
            objPSMsrc = new PSMSource(selectedLanguage, commonAppDataPath);
            // Must run before the tab reordering below, because the tab page and tab control
            // fields have no initializer here and would be null until it sets them.
            InitializeComponent();
            UpdateUI();
            FormatSpreads();
            // Removing all five pages and re-adding four fixes the display order as primary,
            // fault, relay, load flow; the secondary page is removed but not added back, so it is
            // not a top-level tab after construction.
            tabPsmParameters.Controls.Remove(tabPrimary);
            tabPsmParameters.Controls.Remove(tabSecondary);
            tabPsmParameters.Controls.Remove(tabRelay);
            tabPsmParameters.Controls.Remove(tabLoadFlow);
            tabPsmParameters.Controls.Remove(tabFault);
            tabPsmParameters.Controls.Add(tabPrimary);
            tabPsmParameters.Controls.Add(tabFault);
            tabPsmParameters.Controls.Add(tabRelay);
            tabPsmParameters.Controls.Add(tabLoadFlow);
            // Tooltips and context help are set up last, once the tab collection has its final
            // order.
            ToolTip();
            ContexHelper();
            Logger.Info(LOG_END_CONSTRUCTOR);
        }

        /// <summary>
        /// Records a database path, test plan id and relay function id, and passes xmlDbPath to
        /// PSMSource in place of the common application-data folder, which this overload never
        /// reads.
        /// </summary>
        public PsmParameters(string dbPath, int testPlanId, int relayFuncId, string selectedLanguage, string xmlDbPath)
        {
            this.dbPath = dbPath;
            this.testPlanId = testPlanId;
            this.relayFuncId = relayFuncId;
            resClass = new ResourceClass(selectedLanguage);
            // Here selectedLanguage is stored before the first log call; otherwise the steps match
            // the first constructor one for one.
            this.selectedLanguage = selectedLanguage;
            Logger.Info(LOG_BEGIN_CONSTRUCTOR);
            conversion = new Conversion();
            calculation = new Calculation();
            validator = new Validation();
            objPSMsrc = new PSMSource(selectedLanguage, xmlDbPath);
            InitializeComponent();
            UpdateUI();
            FormatSpreads();
            // Same reordering as the first constructor, so the secondary page ends up detached
            // here as well.
            tabPsmParameters.Controls.Remove(tabPrimary);
            tabPsmParameters.Controls.Remove(tabSecondary);
            tabPsmParameters.Controls.Remove(tabRelay);
            tabPsmParameters.Controls.Remove(tabLoadFlow);
            tabPsmParameters.Controls.Remove(tabFault);
            tabPsmParameters.Controls.Add(tabPrimary);
            tabPsmParameters.Controls.Add(tabFault);
            tabPsmParameters.Controls.Add(tabRelay);
            tabPsmParameters.Controls.Add(tabLoadFlow);
            ToolTip();
            ContexHelper();
            Logger.Info(LOG_END_CONSTRUCTOR);
        }
        #endregion Constructors

        #region Clean up Any Resources being used

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose and only when it exists; on
            // the finalizer path (disposing false) it is skipped, and the base class runs in every
            // case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Five top-level pages whose order within tabPsmParameters is set by the constructors.
        /// </summary>
        private System.Windows.Forms.TabPage tabPrimary;
        private System.Windows.Forms.TabPage tabSecondary;
        private System.Windows.Forms.TabPage tabFault;
        private System.Windows.Forms.TabPage tabRelay;
        private System.Windows.Forms.TabPage tabLoadFlow;

        /// <summary>
        /// Each spreadsheet grid field here and below is paired with a SheetView field for its
        /// sheet.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpsPrimary;
        private FarPoint.Win.Spread.SheetView fpsPrimary_Sheet1;

        /// <summary>
        /// Polar and Cartesian radio pairs recur for primary, secondary, fault, parameters, relay
        /// location and load-flow values, each pair inside its own group box.
        /// </summary>
        private System.Windows.Forms.GroupBox grpPrimaryCoOrdinate;
        private System.Windows.Forms.RadioButton optPrimaryPolar;
        private System.Windows.Forms.RadioButton optPrimaryCartesian;

        #region Tab Fault

        private System.Windows.Forms.Label lblFaultElement;
        private System.Windows.Forms.ComboBox cboFaultElement;
        private System.Windows.Forms.Label lblLocationPercentage;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblDegree;
        private System.Windows.Forms.Label lblOhm;
        private System.Windows.Forms.TextBox txtDegree;
        private System.Windows.Forms.TextBox txtZfg;
        private System.Windows.Forms.Label lblZfg;
        private System.Windows.Forms.ComboBox cboFaultType;
        private System.Windows.Forms.Label lblFaultType;
        private System.Windows.Forms.GroupBox grpFaultCoOrdinate;
        private System.Windows.Forms.RadioButton optFaultPolar;
        private System.Windows.Forms.RadioButton optFaultCartesian;
        private System.Windows.Forms.GroupBox grpZValues;
        /// <summary>
        /// Its counterpart optFaultSecondary is declared further down among the variables.
        /// </summary>
        private System.Windows.Forms.RadioButton optFaultPrimary;
        #endregion


        private FarPoint.Win.Spread.FpSpread fpsRelay;
        private FarPoint.Win.Spread.SheetView fpsRelay_Sheet1;
        private System.Windows.Forms.GroupBox grpPTCT;
        private System.Windows.Forms.Label lblPT;
        private System.Windows.Forms.TextBox txtCT2;
        private System.Windows.Forms.TextBox txtCT1;
        private System.Windows.Forms.TextBox txtPT2;
        private System.Windows.Forms.TextBox txtPT1;
        private System.Windows.Forms.Label lblCT;
        private System.Windows.Forms.GroupBox grpSystemVoltage;
        private System.Windows.Forms.TextBox txtSystemVoltageX;
        private System.Windows.Forms.TextBox txtSystemVoltageR;

        private System.Windows.Forms.GroupBox grpTtapPostion;
        private System.Windows.Forms.Label lblTtapPostion;
        private System.Windows.Forms.TextBox txtTtapPostion;

        #region Variables

        private System.Windows.Forms.GroupBox grpFaultType;
        private System.Windows.Forms.GroupBox grpFaultElement;
        private System.Windows.Forms.Label lblSystemVoltagej;
        private System.Windows.Forms.Label lblFaultStatus;
        private System.Windows.Forms.Label lblCTRatio;
        private System.Windows.Forms.Label lblPTRatio;

        /// <summary>
        /// Held so Dispose can release it; Dispose skips it when null.
        /// </summary>
        private System.ComponentModel.Container components;

        private System.Windows.Forms.TextBox txtFaultLocation;
        private FarPoint.Win.Spread.CellType.NumberCellType numDouble;
        private FarPoint.Win.Spread.SheetView sheetView2;
        private System.Windows.Forms.TabControl tabLoadFlowParameters;
        private System.Windows.Forms.TabPage tabPower;
        private System.Windows.Forms.RadioButton optFaultSecondary;
        private System.Windows.Forms.ComboBox cboSIRS2;
        private System.Windows.Forms.ComboBox cboSIRS1;
        private System.Windows.Forms.ComboBox cboSIRS3;
        /// <summary>
        /// Four doubles starting at 0, named as the polar pair (magnitude, angle) and the Cartesian
        /// pair (resistance, reactance) of a value.
        /// </summary>
        double magnitude;
        double angle;
        double resistance;
        double reactance;

        private System.Windows.Forms.Button cmdBF6CP;
        private System.Windows.Forms.Button cmdCF6CP;
        private System.Windows.Forms.Button cmdDF6CP;
        private System.Windows.Forms.Button cmdAF6CP;
        private System.Windows.Forms.PictureBox picFigure;
        private System.Windows.Forms.ComboBox cboSourceNames;
        private System.Windows.Forms.Label lblSourceNames;
        private FarPoint.Win.Spread.FpSpread fpsLoadFlowParameter;
        private FarPoint.Win.Spread.SheetView fpsLoadFlowParameter_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsPower;
        private FarPoint.Win.Spread.SheetView fpsPower_Sheet1;
        private System.Windows.Forms.TabControl tabPsmParameters;
        private System.Windows.Forms.TabPage tabLoadFlowRelay;
        private System.Windows.Forms.TabControl tabMainLoadFlowRelay;
        private System.Windows.Forms.TabPage tabLoadFlowRelayC;
        private System.Windows.Forms.TabPage tabLoadFlowRelayD;
        private System.Windows.Forms.TabPage tabLoadFlowRelayA;
        private System.Windows.Forms.TabPage tabLoadFlowRelayB;
        private System.Windows.Forms.TabPage tabLoadFlowRelayE;
        /// <summary>
        /// One grid and sheet per relay letter A to E, matching the five relay load-flow tab pages
        /// above.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpsRelayC;
        private FarPoint.Win.Spread.SheetView fpsRelayC_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsRelayD;
        private FarPoint.Win.Spread.SheetView fpsRelayD_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsRelayA;
        private FarPoint.Win.Spread.SheetView fpsRelayA_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsRelayB;
        private FarPoint.Win.Spread.SheetView fpsRelayB_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsRelayE;
        private FarPoint.Win.Spread.SheetView fpsRelayE_Sheet1;
        private System.Windows.Forms.GroupBox grpParametersCoOrdinate;
        private System.Windows.Forms.RadioButton optParametersPolar;
        private System.Windows.Forms.RadioButton optParametersCartesian;

        /// <summary>
        /// Assigned in both constructors from their argument, which is also what ResourceClass and
        /// PSMSource receive.
        /// </summary>
        string selectedLanguage;
        #endregion

        private System.Windows.Forms.TabControl tabBreaker;
        private System.Windows.Forms.TabPage tabRelayBreakerA;
        private System.Windows.Forms.TabPage tabRelayBreakerC;
        private System.Windows.Forms.TabPage tabRelayBreakerB;
        private System.Windows.Forms.TabPage tabRelayBreakerD;
        private System.Windows.Forms.TabPage tabRelayBreakerE;
        private System.Windows.Forms.TabControl tabRelayLocResult;
        private System.Windows.Forms.TabPage tabLocation;
        private System.Windows.Forms.TabPage tabResult;
        /// <summary>
        /// Each breaker letter has two grids, a Source grid and a SymlComp grid, and each SymlComp
        /// grid has a matching group box below.
        /// </summary>
        private FarPoint.Win.Spread.FpSpread fpsSourceBreakerA;
        private FarPoint.Win.Spread.SheetView fpsSourceBreakerA_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSymlCompBreakerA;
        private FarPoint.Win.Spread.SheetView fpsSymlCompBreakerA_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSourceBreakerC;
        private FarPoint.Win.Spread.SheetView fpsSourceBreakerC_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSymlCompBreakerC;
        private FarPoint.Win.Spread.SheetView fpsSymlCompBreakerC_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSourceBreakerB;
        private FarPoint.Win.Spread.SheetView fpsSourceBreakerB_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSymlCompBreakerB;
        private FarPoint.Win.Spread.SheetView fpsSymlCompBreakerB_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSourceBreakerD;
        private FarPoint.Win.Spread.SheetView fpsSourceBreakerD_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSymlCompBreakerD;
        private FarPoint.Win.Spread.SheetView fpsSymlCompBreakerD_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSourceBreakerE;
        private FarPoint.Win.Spread.SheetView fpsSourceBreakerE_Sheet1;
        private FarPoint.Win.Spread.FpSpread fpsSymlCompBreakerE;
        private FarPoint.Win.Spread.SheetView fpsSymlCompBreakerE_Sheet1;
        private System.Windows.Forms.GroupBox grpSymlCompBreakerA;
        private System.Windows.Forms.GroupBox grpSymlCompBreakerC;
        private System.Windows.Forms.GroupBox grpSymlCompBreakerB;
        private System.Windows.Forms.GroupBox grpSymlCompBreakerD;
        private System.Windows.Forms.GroupBox grpSymlCompBreakerE;
        private System.Windows.Forms.Button cmdEF6CP;
        private System.Windows.Forms.ComboBox cboMutualImpedence;
        private System.Windows.Forms.CheckBox chkRelayLoadFlow;
        private System.Windows.Forms.CheckBox chkFaultLoadFlow;
        private System.Windows.Forms.Label lblSystemVoltage;

        private System.Windows.Forms.TextBox txtZFDeg;
        private System.Windows.Forms.TextBox txtZFOhm;
        private System.Windows.Forms.Label lblZfFaultStatus;
        private System.Windows.Forms.Label lblZf;

        private System.Windows.Forms.GroupBox grpSecondaryCoOrdinate;
        private System.Windows.Forms.RadioButton optSecondaryPolar;
        private System.Windows.Forms.RadioButton optSecondaryCartesian;
        private FarPoint.Win.Spread.FpSpread fpsSecondary;
        private FarPoint.Win.Spread.SheetView fpsSecondary_Sheet1;
        private System.Windows.Forms.TabControl tabImpedence;
        private System.Windows.Forms.TabPage tabImpPrimary;
        private System.Windows.Forms.TabPage tabImpSecondary;
        private System.Windows.Forms.Label lblValuePrimary;
        private System.Windows.Forms.Button cmdSS1File;
        private System.Windows.Forms.Button cmdMakeState;
        private System.Windows.Forms.GroupBox grpSystemFrequency;
        private System.Windows.Forms.ComboBox cboSystemFrequency;
        private System.Windows.Forms.GroupBox grpFaultImage;
        private System.Windows.Forms.PictureBox picFaultPh_G;
        private System.Windows.Forms.PictureBox picFaultPh_Ph;
        private System.Windows.Forms.PictureBox picFaultPh_Ph_G;
        private System.Windows.Forms.PictureBox picFault3Ph;
        private System.Windows.Forms.Panel panelPh_G;
        private System.Windows.Forms.Panel panel3Ph;
        private System.Windows.Forms.Panel panelPh_Ph_G;
        private System.Windows.Forms.Panel panelPh_Ph;
        private System.Windows.Forms.GroupBox grpBreakerCoordinate;
        private System.Windows.Forms.RadioButton optRelayLocationPolar;
        private System.Windows.Forms.RadioButton optRelayLocationCartesian;
        private System.Windows.Forms.GroupBox grpLoadFlowCoordinate;
        private System.Windows.Forms.RadioButton optLoadFlowPolar;
        private System.Windows.Forms.RadioButton optLoadFlowCartesian;
        private System.Windows.Forms.GroupBox grpBreakerDSource;
        private System.Windows.Forms.GroupBox grpBreakerCSource;
        private System.Windows.Forms.GroupBox grpBreakerBSource;
        private System.Windows.Forms.GroupBox grpBreakerASource;
        private System.Windows.Forms.GroupBox grpBreakerESource;
        private System.Windows.Forms.GroupBox grpZfg;
        private System.Windows.Forms.TabPage tabLoadParameters;
        /// <summary>
        /// Unlike faultElements, this list has no initializer, so it is null until assigned.
        /// </summary>
        ArrayList srcNamesList;
        private System.Windows.Forms.GroupBox grpSrcValues;
        private System.Windows.Forms.RadioButton optSrcSecondary;
        private System.Windows.Forms.RadioButton optSrcPrimary;
        private Button cmdExport;

        private System.Windows.Forms.PictureBox picStretch;

        #region Declare Constant For Logging

        /// <summary>
        /// Kept as readonly instance strings rather than constants; both constructors log the first
        /// near entry and the second as their final step.
        /// </summary>
        private readonly string LOG_BEGIN_CONSTRUCTOR = "PsmParameters class Constructor initiated";
        private readonly string LOG_END_CONSTRUCTOR = "The application flow leaves the PsmParameters class constructor ";

        #endregion Declare Constant For Logging

    }
}
