namespace Obsaro.PSLib.UI
{
    partial class TestPlanWizardDialog
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctrlWizard = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.pnlNorth = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlNorthLogo = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wpIntro = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpDefaults = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.wpElements = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.wpCurrent = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.wpTime = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.wpVoltage = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.wpFrequency = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel6 = new System.Windows.Forms.Panel();
            this.wpDistance = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pnlDistance = new System.Windows.Forms.Panel();
            this.wpSynch = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel7 = new System.Windows.Forms.Panel();
            this.wpDifferential = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel10 = new System.Windows.Forms.Panel();
            this.wpFinish = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel17 = new System.Windows.Forms.Panel();
            this.lblMarketBlurb = new System.Windows.Forms.Label();
            this.lblSystemDefaults = new System.Windows.Forms.Label();
            this.lblNomVoltage = new System.Windows.Forms.Label();
            this.txtNomVoltage = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.cmbNomVoltage = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblNomCurrent = new System.Windows.Forms.Label();
            this.txtNomCurrent = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDefaultPhases = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.rbDefault3Ph = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbDefault1Ph = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblTestPhases = new System.Windows.Forms.Label();
            this.pnlDefaultABCAB = new System.Windows.Forms.Panel();
            this.chkDefaultA = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultB = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultC = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultABC = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultAB = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultBC = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDefaultCA = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblRelayTolerance = new System.Windows.Forms.Label();
            this.txtDefaultTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTestElements = new System.Windows.Forms.Label();
            this.chkEnblCurrent = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblTime = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblVoltage = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblFreq = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblDistance = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblSync = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEnblDifferential = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblCurrentDetails = new System.Windows.Forms.Label();
            this.lblCurrPickup = new System.Windows.Forms.Label();
            this.txtCurrPickup = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblCurrSense = new System.Windows.Forms.Label();
            this.cmbCurrSense = new System.Windows.Forms.ComboBox();
            this.lblCurrDefTime = new System.Windows.Forms.Label();
            this.txtCurrDefTime = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.cmbCurrTimeUnits = new System.Windows.Forms.ComboBox();
            this.lblCurrSense2 = new System.Windows.Forms.Label();
            this.cmbCurrSense2 = new System.Windows.Forms.ComboBox();
            this.lblCurrTolerance = new System.Windows.Forms.Label();
            this.txtCurrTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTimeDetails = new System.Windows.Forms.Label();
            this.lblTapValue = new System.Windows.Forms.Label();
            this.txtTimeTapValue = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTimeDial = new System.Windows.Forms.Label();
            this.txtTimeTimeDial = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblCharacteristic = new System.Windows.Forms.Label();
            this.cmbCharacteristic = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            this.lblTimePoints = new System.Windows.Forms.Label();
            this.txtTimePoints = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.lblTimeFirstPt = new System.Windows.Forms.Label();
            this.txtTimeFirstPt = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTimeStep = new System.Windows.Forms.Label();
            this.txtTimeStep = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTimeTolerance = new System.Windows.Forms.Label();
            this.txtTimeTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblTimeSense = new System.Windows.Forms.Label();
            this.cmbTimeSense = new System.Windows.Forms.ComboBox();
            this.lblTimeSense2 = new System.Windows.Forms.Label();
            this.cmbTimeSense2 = new System.Windows.Forms.ComboBox();
            this.chkTimeEmulateReset = new System.Windows.Forms.CheckBox();
            this.lblVoltageDetails = new System.Windows.Forms.Label();
            this.chkVoltageOver = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblVoltageOver = new System.Windows.Forms.Label();
            this.txtVoltageOver = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblOverVoltageSense = new System.Windows.Forms.Label();
            this.cmbOverVoltageSense = new System.Windows.Forms.ComboBox();
            this.chkVoltageUnder = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblVoltageUnder = new System.Windows.Forms.Label();
            this.txtVoltageUnder = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblUnderVoltageSense = new System.Windows.Forms.Label();
            this.cmbUnderVoltageSense = new System.Windows.Forms.ComboBox();
            this.lblVoltageTolerance = new System.Windows.Forms.Label();
            this.txtVoltageTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblFrequencyDetails = new System.Windows.Forms.Label();
            this.chkFreqOver = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblFreqOver = new System.Windows.Forms.Label();
            this.txtFreqOver = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblOverFreqSense = new System.Windows.Forms.Label();
            this.cmbOverFreqSense = new System.Windows.Forms.ComboBox();
            this.chkFreqUnder = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblFreqUnder = new System.Windows.Forms.Label();
            this.txtFreqUnder = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblUnderFreqSense = new System.Windows.Forms.Label();
            this.cmbUnderFreqSense = new System.Windows.Forms.ComboBox();
            this.lblFreqTolerance = new System.Windows.Forms.Label();
            this.txtFreqTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDistanceDetails = new System.Windows.Forms.Label();
            this.lblDistanceCharac = new System.Windows.Forms.Label();
            this.cmbDistanceZone = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblDistanceZones = new System.Windows.Forms.Label();
            this.txtDistanceZones = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.lblDistanceVary = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbDistanceCurrent = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbDistanceVoltage = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblDistanceFaults = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.chkDistancePG = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDistancePP = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkDistance3P = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblDistanceTolerance = new System.Windows.Forms.Label();
            this.txtDistanceTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDistanceSense = new System.Windows.Forms.Label();
            this.cmbDistanceSense = new System.Windows.Forms.ComboBox();
            this.gridDistance = new Obsaro.UI.Grid.BoundGrid();
            this.lblSyncDetails = new System.Windows.Forms.Label();
            this.lblSyncFunction = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rbSyncCheck = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbSyncAuto = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblSyncPhase = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.rbSyncSinge = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbSync3Ph = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblSyncSingle = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.rbSyncA = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbSyncB = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbSyncC = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblSyncSense = new System.Windows.Forms.Label();
            this.cmbSyncSense = new System.Windows.Forms.ComboBox();
            this.lblSyncTolerance = new System.Windows.Forms.Label();
            this.txtSyncTolerance = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblSyncParms = new System.Windows.Forms.Label();
            this.pnlSyncCheck = new System.Windows.Forms.Panel();
            this.lblSyncCloseAngle = new System.Windows.Forms.Label();
            this.txtSyncCloseAngle = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.pnlSyncAuto = new System.Windows.Forms.Panel();
            this.lblSyncSlipF = new System.Windows.Forms.Label();
            this.txtSyncSlipF = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblSyncBkrClose = new System.Windows.Forms.Label();
            this.txtSyncBkrClose = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblSyncOperate = new System.Windows.Forms.Label();
            this.txtSyncOperate = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDiffDetail = new System.Windows.Forms.Label();
            this.lblDiffWindings = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.rbDiff2 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rbDiff3 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblDiffTapValue = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.lblDiffWinding1 = new System.Windows.Forms.Label();
            this.txtDiffWinding1 = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDiffWinding2 = new System.Windows.Forms.Label();
            this.txtDiffWinding2 = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDiffWinding3 = new System.Windows.Forms.Label();
            this.txtDiffWinding3 = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblDiffInst = new System.Windows.Forms.Label();
            this.txtDiffInst = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.chkDiff2nd = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblDiff2nd = new System.Windows.Forms.Label();
            this.txtDiff2nd = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.chkDiff5th = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblDiff5th = new System.Windows.Forms.Label();
            this.txtDiff5th = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.chkDiffF6300 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblDiffSense = new System.Windows.Forms.Label();
            this.cmbDiffSense = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpElements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpSynch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDifferential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNomVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDefault3Ph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDefault1Ph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultABC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultBC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblDifferential)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrPickup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrDefTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTapValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTimeDial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCharacteristic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimePoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeFirstPt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoltageOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoltageUnder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageUnder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreqOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqOver)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreqUnder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqUnder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceZone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistanceZones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistanceCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistanceVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistancePG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistancePP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistance3P)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistanceTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncAuto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncSinge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSync3Ph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncCloseAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncSlipF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncBkrClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncOperate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDiff2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDiff3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffInst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiff2nd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiff2nd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiff5th)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiff5th)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiffF6300)).BeginInit();
            this.ctrlWizard.SuspendLayout();
            this.pnlNorth.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            this.wpIntro.SuspendLayout();
            this.wpDefaults.SuspendLayout();
            this.panel2.SuspendLayout();
            this.wpElements.SuspendLayout();
            this.panel1.SuspendLayout();
            this.wpCurrent.SuspendLayout();
            this.panel3.SuspendLayout();
            this.wpTime.SuspendLayout();
            this.panel4.SuspendLayout();
            this.wpVoltage.SuspendLayout();
            this.panel5.SuspendLayout();
            this.wpFrequency.SuspendLayout();
            this.panel6.SuspendLayout();
            this.wpDistance.SuspendLayout();
            this.pnlDistance.SuspendLayout();
            this.wpSynch.SuspendLayout();
            this.panel7.SuspendLayout();
            this.wpDifferential.SuspendLayout();
            this.panel10.SuspendLayout();
            this.wpFinish.SuspendLayout();
            this.panel17.SuspendLayout();
            this.panel15.SuspendLayout();
            this.pnlDefaultABCAB.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.pnlSyncCheck.SuspendLayout();
            this.pnlSyncAuto.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel16.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlWizard
            // 
            this.ctrlWizard.Controls.Add(this.pnlNorth);
            this.ctrlWizard.Controls.Add(this.wizardContainer1);
            this.ctrlWizard.AutoLayoutBanner = false;
            this.ctrlWizard.AutoLayoutDescription = false;
            this.ctrlWizard.AutoLayoutTitle = false;
            this.ctrlWizard.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            this.ctrlWizard.Banner = this.pnlNorthLogo;
            this.ctrlWizard.BannerPanel = this.pnlNorth;
            this.ctrlWizard.Title = this.lblTitle;
            this.ctrlWizard.Description = this.lblDescription;
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.HelpButton.Visible = false;
            this.ctrlWizard.GridBagLayout.ContainerControl = this.ctrlWizard;
            this.ctrlWizard.WizardPageContainer = this.wizardContainer1;
            this.ctrlWizard.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.wpIntro,
            this.wpDefaults,
            this.wpElements,
            this.wpCurrent,
            this.wpTime,
            this.wpVoltage,
            this.wpFrequency,
            this.wpDistance,
            this.wpSynch,
            this.wpDifferential,
            this.wpFinish};
            this.ctrlWizard.SelectedWizardPage = this.wpIntro;
            this.ctrlWizard.Location = new System.Drawing.Point(0, 0);
            this.ctrlWizard.Size = new System.Drawing.Size(700, 560);
            this.ctrlWizard.Name = "ctrlWizard";
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.lblTitle);
            this.pnlNorth.Controls.Add(this.lblDescription);
            this.pnlNorth.Controls.Add(this.pnlNorthLogo);
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.pnlNorth.Size = new System.Drawing.Size(700, 70);
            this.pnlNorth.Name = "pnlNorth";
            this.pnlNorth.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            this.pnlNorth.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(10, 6);
            this.lblTitle.Size = new System.Drawing.Size(520, 22);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Test Plan Builder";
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(24, 30);
            this.lblDescription.Size = new System.Drawing.Size(520, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "";
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            // 
            // pnlNorthLogo
            // 
            this.pnlNorthLogo.Size = new System.Drawing.Size(155, 66);
            this.pnlNorthLogo.Name = "pnlNorthLogo";
            this.pnlNorthLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNorthLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.Controls.Add(this.wpIntro);
            this.wizardContainer1.Controls.Add(this.wpDefaults);
            this.wizardContainer1.Controls.Add(this.wpElements);
            this.wizardContainer1.Controls.Add(this.wpCurrent);
            this.wizardContainer1.Controls.Add(this.wpTime);
            this.wizardContainer1.Controls.Add(this.wpVoltage);
            this.wizardContainer1.Controls.Add(this.wpFrequency);
            this.wizardContainer1.Controls.Add(this.wpDistance);
            this.wizardContainer1.Controls.Add(this.wpSynch);
            this.wizardContainer1.Controls.Add(this.wpDifferential);
            this.wizardContainer1.Controls.Add(this.wpFinish);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
            this.wizardContainer1.Size = new System.Drawing.Size(700, 446);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpIntro
            // 
            this.wpIntro.Controls.Add(this.pictureBox1);
            this.wpIntro.Controls.Add(this.panel17);
            this.wpIntro.Location = new System.Drawing.Point(0, 0);
            this.wpIntro.Size = new System.Drawing.Size(680, 420);
            this.wpIntro.Name = "wpIntro";
            this.wpIntro.BackVisible = false;
            this.wpIntro.FinishVisible = false;
            this.wpIntro.NextVisible = true;
            this.wpIntro.HelpVisible = false;
            this.wpIntro.NextPage = this.wpDefaults;
            this.wpIntro.PreviousPage = null;
            this.wpIntro.Title = "Test Plan Builder";
            this.wpIntro.Description = "";
            this.wpIntro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpIntro.FullPage = false;
            this.wpIntro.LayoutName = "wpIntro";
            // 
            // wpDefaults
            // 
            this.wpDefaults.Controls.Add(this.panel2);
            this.wpDefaults.Location = new System.Drawing.Point(0, 0);
            this.wpDefaults.Size = new System.Drawing.Size(680, 420);
            this.wpDefaults.Name = "wpDefaults";
            this.wpDefaults.BackVisible = true;
            this.wpDefaults.FinishVisible = false;
            this.wpDefaults.NextVisible = true;
            this.wpDefaults.HelpVisible = false;
            this.wpDefaults.NextPage = this.wpElements;
            this.wpDefaults.PreviousPage = this.wpIntro;
            this.wpDefaults.Title = "Relay";
            this.wpDefaults.Description = "";
            this.wpDefaults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpDefaults.FullPage = false;
            this.wpDefaults.LayoutName = "wpDefaults";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSystemDefaults);
            this.panel2.Controls.Add(this.lblNomVoltage);
            this.panel2.Controls.Add(this.txtNomVoltage);
            this.panel2.Controls.Add(this.cmbNomVoltage);
            this.panel2.Controls.Add(this.lblNomCurrent);
            this.panel2.Controls.Add(this.txtNomCurrent);
            this.panel2.Controls.Add(this.lblDefaultPhases);
            this.panel2.Controls.Add(this.panel15);
            this.panel2.Controls.Add(this.lblTestPhases);
            this.panel2.Controls.Add(this.pnlDefaultABCAB);
            this.panel2.Controls.Add(this.lblRelayTolerance);
            this.panel2.Controls.Add(this.txtDefaultTolerance);
            this.panel2.Name = "panel2";
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpElements
            // 
            this.wpElements.Controls.Add(this.panel1);
            this.wpElements.Location = new System.Drawing.Point(0, 0);
            this.wpElements.Size = new System.Drawing.Size(680, 420);
            this.wpElements.Name = "wpElements";
            this.wpElements.BackVisible = true;
            this.wpElements.FinishVisible = false;
            this.wpElements.NextVisible = true;
            this.wpElements.HelpVisible = false;
            this.wpElements.NextPage = this.wpCurrent;
            this.wpElements.PreviousPage = this.wpDefaults;
            this.wpElements.Title = "Protection elements";
            this.wpElements.Description = "";
            this.wpElements.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpElements.FullPage = false;
            this.wpElements.LayoutName = "wpElements";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTestElements);
            this.panel1.Controls.Add(this.chkEnblCurrent);
            this.panel1.Controls.Add(this.chkEnblTime);
            this.panel1.Controls.Add(this.chkEnblVoltage);
            this.panel1.Controls.Add(this.chkEnblFreq);
            this.panel1.Controls.Add(this.chkEnblDistance);
            this.panel1.Controls.Add(this.chkEnblSync);
            this.panel1.Controls.Add(this.chkEnblDifferential);
            this.panel1.Name = "panel1";
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpCurrent
            // 
            this.wpCurrent.Controls.Add(this.panel3);
            this.wpCurrent.Location = new System.Drawing.Point(0, 0);
            this.wpCurrent.Size = new System.Drawing.Size(680, 420);
            this.wpCurrent.Name = "wpCurrent";
            this.wpCurrent.BackVisible = true;
            this.wpCurrent.FinishVisible = false;
            this.wpCurrent.NextVisible = true;
            this.wpCurrent.HelpVisible = false;
            this.wpCurrent.NextPage = this.wpTime;
            this.wpCurrent.PreviousPage = this.wpElements;
            this.wpCurrent.Title = "Definite time overcurrent (50)";
            this.wpCurrent.Description = "";
            this.wpCurrent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpCurrent.FullPage = false;
            this.wpCurrent.LayoutName = "wpCurrent";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblCurrentDetails);
            this.panel3.Controls.Add(this.lblCurrPickup);
            this.panel3.Controls.Add(this.txtCurrPickup);
            this.panel3.Controls.Add(this.lblCurrSense);
            this.panel3.Controls.Add(this.cmbCurrSense);
            this.panel3.Controls.Add(this.lblCurrDefTime);
            this.panel3.Controls.Add(this.txtCurrDefTime);
            this.panel3.Controls.Add(this.cmbCurrTimeUnits);
            this.panel3.Controls.Add(this.lblCurrSense2);
            this.panel3.Controls.Add(this.cmbCurrSense2);
            this.panel3.Controls.Add(this.lblCurrTolerance);
            this.panel3.Controls.Add(this.txtCurrTolerance);
            this.panel3.Name = "panel3";
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpTime
            // 
            this.wpTime.Controls.Add(this.panel4);
            this.wpTime.Location = new System.Drawing.Point(0, 0);
            this.wpTime.Size = new System.Drawing.Size(680, 420);
            this.wpTime.Name = "wpTime";
            this.wpTime.BackVisible = true;
            this.wpTime.FinishVisible = false;
            this.wpTime.NextVisible = true;
            this.wpTime.HelpVisible = false;
            this.wpTime.NextPage = this.wpVoltage;
            this.wpTime.PreviousPage = this.wpCurrent;
            this.wpTime.Title = "Time overcurrent (51)";
            this.wpTime.Description = "";
            this.wpTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpTime.FullPage = false;
            this.wpTime.LayoutName = "wpTime";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblTimeDetails);
            this.panel4.Controls.Add(this.lblTapValue);
            this.panel4.Controls.Add(this.txtTimeTapValue);
            this.panel4.Controls.Add(this.lblTimeDial);
            this.panel4.Controls.Add(this.txtTimeTimeDial);
            this.panel4.Controls.Add(this.lblCharacteristic);
            this.panel4.Controls.Add(this.cmbCharacteristic);
            this.panel4.Controls.Add(this.lblTimePoints);
            this.panel4.Controls.Add(this.txtTimePoints);
            this.panel4.Controls.Add(this.lblTimeFirstPt);
            this.panel4.Controls.Add(this.txtTimeFirstPt);
            this.panel4.Controls.Add(this.lblTimeStep);
            this.panel4.Controls.Add(this.txtTimeStep);
            this.panel4.Controls.Add(this.lblTimeTolerance);
            this.panel4.Controls.Add(this.txtTimeTolerance);
            this.panel4.Controls.Add(this.lblTimeSense);
            this.panel4.Controls.Add(this.cmbTimeSense);
            this.panel4.Controls.Add(this.lblTimeSense2);
            this.panel4.Controls.Add(this.cmbTimeSense2);
            this.panel4.Controls.Add(this.chkTimeEmulateReset);
            this.panel4.Name = "panel4";
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpVoltage
            // 
            this.wpVoltage.Controls.Add(this.panel5);
            this.wpVoltage.Location = new System.Drawing.Point(0, 0);
            this.wpVoltage.Size = new System.Drawing.Size(680, 420);
            this.wpVoltage.Name = "wpVoltage";
            this.wpVoltage.BackVisible = true;
            this.wpVoltage.FinishVisible = false;
            this.wpVoltage.NextVisible = true;
            this.wpVoltage.HelpVisible = false;
            this.wpVoltage.NextPage = this.wpFrequency;
            this.wpVoltage.PreviousPage = this.wpTime;
            this.wpVoltage.Title = "Voltage (59/27)";
            this.wpVoltage.Description = "";
            this.wpVoltage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpVoltage.FullPage = false;
            this.wpVoltage.LayoutName = "wpVoltage";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblVoltageDetails);
            this.panel5.Controls.Add(this.chkVoltageOver);
            this.panel5.Controls.Add(this.lblVoltageOver);
            this.panel5.Controls.Add(this.txtVoltageOver);
            this.panel5.Controls.Add(this.lblOverVoltageSense);
            this.panel5.Controls.Add(this.cmbOverVoltageSense);
            this.panel5.Controls.Add(this.chkVoltageUnder);
            this.panel5.Controls.Add(this.lblVoltageUnder);
            this.panel5.Controls.Add(this.txtVoltageUnder);
            this.panel5.Controls.Add(this.lblUnderVoltageSense);
            this.panel5.Controls.Add(this.cmbUnderVoltageSense);
            this.panel5.Controls.Add(this.lblVoltageTolerance);
            this.panel5.Controls.Add(this.txtVoltageTolerance);
            this.panel5.Name = "panel5";
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpFrequency
            // 
            this.wpFrequency.Controls.Add(this.panel6);
            this.wpFrequency.Location = new System.Drawing.Point(0, 0);
            this.wpFrequency.Size = new System.Drawing.Size(680, 420);
            this.wpFrequency.Name = "wpFrequency";
            this.wpFrequency.BackVisible = true;
            this.wpFrequency.FinishVisible = false;
            this.wpFrequency.NextVisible = true;
            this.wpFrequency.HelpVisible = false;
            this.wpFrequency.NextPage = this.wpDistance;
            this.wpFrequency.PreviousPage = this.wpVoltage;
            this.wpFrequency.Title = "Frequency (81)";
            this.wpFrequency.Description = "";
            this.wpFrequency.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpFrequency.FullPage = false;
            this.wpFrequency.LayoutName = "wpFrequency";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblFrequencyDetails);
            this.panel6.Controls.Add(this.chkFreqOver);
            this.panel6.Controls.Add(this.lblFreqOver);
            this.panel6.Controls.Add(this.txtFreqOver);
            this.panel6.Controls.Add(this.lblOverFreqSense);
            this.panel6.Controls.Add(this.cmbOverFreqSense);
            this.panel6.Controls.Add(this.chkFreqUnder);
            this.panel6.Controls.Add(this.lblFreqUnder);
            this.panel6.Controls.Add(this.txtFreqUnder);
            this.panel6.Controls.Add(this.lblUnderFreqSense);
            this.panel6.Controls.Add(this.cmbUnderFreqSense);
            this.panel6.Controls.Add(this.lblFreqTolerance);
            this.panel6.Controls.Add(this.txtFreqTolerance);
            this.panel6.Name = "panel6";
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpDistance
            // 
            this.wpDistance.Controls.Add(this.pnlDistance);
            this.wpDistance.Location = new System.Drawing.Point(0, 0);
            this.wpDistance.Size = new System.Drawing.Size(680, 420);
            this.wpDistance.Name = "wpDistance";
            this.wpDistance.BackVisible = true;
            this.wpDistance.FinishVisible = false;
            this.wpDistance.NextVisible = true;
            this.wpDistance.HelpVisible = false;
            this.wpDistance.NextPage = this.wpSynch;
            this.wpDistance.PreviousPage = this.wpFrequency;
            this.wpDistance.Title = "Distance (21)";
            this.wpDistance.Description = "";
            this.wpDistance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpDistance.FullPage = false;
            this.wpDistance.LayoutName = "wpDistance";
            // 
            // pnlDistance
            // 
            this.pnlDistance.Controls.Add(this.lblDistanceDetails);
            this.pnlDistance.Controls.Add(this.lblDistanceCharac);
            this.pnlDistance.Controls.Add(this.cmbDistanceZone);
            this.pnlDistance.Controls.Add(this.lblDistanceZones);
            this.pnlDistance.Controls.Add(this.txtDistanceZones);
            this.pnlDistance.Controls.Add(this.lblDistanceVary);
            this.pnlDistance.Controls.Add(this.panel8);
            this.pnlDistance.Controls.Add(this.lblDistanceFaults);
            this.pnlDistance.Controls.Add(this.panel9);
            this.pnlDistance.Controls.Add(this.lblDistanceTolerance);
            this.pnlDistance.Controls.Add(this.txtDistanceTolerance);
            this.pnlDistance.Controls.Add(this.lblDistanceSense);
            this.pnlDistance.Controls.Add(this.cmbDistanceSense);
            this.pnlDistance.Controls.Add(this.gridDistance);
            this.pnlDistance.Name = "pnlDistance";
            this.pnlDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDistance.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpSynch
            // 
            this.wpSynch.Controls.Add(this.panel7);
            this.wpSynch.Location = new System.Drawing.Point(0, 0);
            this.wpSynch.Size = new System.Drawing.Size(680, 420);
            this.wpSynch.Name = "wpSynch";
            this.wpSynch.BackVisible = true;
            this.wpSynch.FinishVisible = false;
            this.wpSynch.NextVisible = true;
            this.wpSynch.HelpVisible = false;
            this.wpSynch.NextPage = this.wpDifferential;
            this.wpSynch.PreviousPage = this.wpDistance;
            this.wpSynch.Title = "Synchronizing (25)";
            this.wpSynch.Description = "";
            this.wpSynch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpSynch.FullPage = false;
            this.wpSynch.LayoutName = "wpSynch";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.lblSyncDetails);
            this.panel7.Controls.Add(this.lblSyncFunction);
            this.panel7.Controls.Add(this.panel11);
            this.panel7.Controls.Add(this.lblSyncPhase);
            this.panel7.Controls.Add(this.panel13);
            this.panel7.Controls.Add(this.lblSyncSingle);
            this.panel7.Controls.Add(this.panel14);
            this.panel7.Controls.Add(this.lblSyncSense);
            this.panel7.Controls.Add(this.cmbSyncSense);
            this.panel7.Controls.Add(this.lblSyncTolerance);
            this.panel7.Controls.Add(this.txtSyncTolerance);
            this.panel7.Controls.Add(this.lblSyncParms);
            this.panel7.Controls.Add(this.pnlSyncCheck);
            this.panel7.Controls.Add(this.pnlSyncAuto);
            this.panel7.Name = "panel7";
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpDifferential
            // 
            this.wpDifferential.Controls.Add(this.panel10);
            this.wpDifferential.Location = new System.Drawing.Point(0, 0);
            this.wpDifferential.Size = new System.Drawing.Size(680, 420);
            this.wpDifferential.Name = "wpDifferential";
            this.wpDifferential.BackVisible = true;
            this.wpDifferential.FinishVisible = false;
            this.wpDifferential.NextVisible = true;
            this.wpDifferential.HelpVisible = false;
            this.wpDifferential.NextPage = this.wpFinish;
            this.wpDifferential.PreviousPage = this.wpSynch;
            this.wpDifferential.Title = "Differential (87)";
            this.wpDifferential.Description = "";
            this.wpDifferential.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpDifferential.FullPage = false;
            this.wpDifferential.LayoutName = "wpDifferential";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.lblDiffDetail);
            this.panel10.Controls.Add(this.lblDiffWindings);
            this.panel10.Controls.Add(this.panel12);
            this.panel10.Controls.Add(this.lblDiffTapValue);
            this.panel10.Controls.Add(this.panel16);
            this.panel10.Controls.Add(this.lblDiffInst);
            this.panel10.Controls.Add(this.txtDiffInst);
            this.panel10.Controls.Add(this.chkDiff2nd);
            this.panel10.Controls.Add(this.lblDiff2nd);
            this.panel10.Controls.Add(this.txtDiff2nd);
            this.panel10.Controls.Add(this.chkDiff5th);
            this.panel10.Controls.Add(this.lblDiff5th);
            this.panel10.Controls.Add(this.txtDiff5th);
            this.panel10.Controls.Add(this.chkDiffF6300);
            this.panel10.Controls.Add(this.lblDiffSense);
            this.panel10.Controls.Add(this.cmbDiffSense);
            this.panel10.Name = "panel10";
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpFinish
            // 
            this.wpFinish.Controls.Add(this.label1);
            this.wpFinish.Controls.Add(this.label3);
            this.wpFinish.Location = new System.Drawing.Point(0, 0);
            this.wpFinish.Size = new System.Drawing.Size(680, 420);
            this.wpFinish.Name = "wpFinish";
            this.wpFinish.BackVisible = true;
            this.wpFinish.FinishVisible = true;
            this.wpFinish.NextVisible = false;
            this.wpFinish.HelpVisible = false;
            this.wpFinish.NextPage = null;
            this.wpFinish.PreviousPage = this.wpDifferential;
            this.wpFinish.Title = "Build the test plan";
            this.wpFinish.Description = "";
            this.wpFinish.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpFinish.FullPage = false;
            this.wpFinish.LayoutName = "wpFinish";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(20, 20);
            this.pictureBox1.Size = new System.Drawing.Size(160, 300);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.lblMarketBlurb);
            this.panel17.Location = new System.Drawing.Point(200, 20);
            this.panel17.Size = new System.Drawing.Size(460, 300);
            this.panel17.Name = "panel17";
            this.panel17.BackColor = System.Drawing.Color.White;
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // lblMarketBlurb
            // 
            this.lblMarketBlurb.Location = new System.Drawing.Point(10, 10);
            this.lblMarketBlurb.Size = new System.Drawing.Size(438, 278);
            this.lblMarketBlurb.Name = "lblMarketBlurb";
            this.lblMarketBlurb.Text = "Builds a test plan for the relay from a few settings of each protection element.";
            // 
            // lblSystemDefaults
            // 
            this.lblSystemDefaults.Location = new System.Drawing.Point(20, 15);
            this.lblSystemDefaults.Size = new System.Drawing.Size(400, 20);
            this.lblSystemDefaults.Name = "lblSystemDefaults";
            this.lblSystemDefaults.Text = "System defaults";
            this.lblSystemDefaults.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblNomVoltage
            // 
            this.lblNomVoltage.Location = new System.Drawing.Point(20, 48);
            this.lblNomVoltage.Size = new System.Drawing.Size(215, 20);
            this.lblNomVoltage.Name = "lblNomVoltage";
            this.lblNomVoltage.Text = "Nominal voltage";
            this.lblNomVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNomVoltage
            // 
            this.txtNomVoltage.Location = new System.Drawing.Point(240, 45);
            this.txtNomVoltage.Size = new System.Drawing.Size(100, 22);
            this.txtNomVoltage.Name = "txtNomVoltage";
            this.txtNomVoltage.DoubleValue = 120D;
            this.txtNomVoltage.NumberDecimalDigits = 3;
            this.txtNomVoltage.MinValue = 0D;
            this.txtNomVoltage.MaxValue = 1000000D;
            this.txtNomVoltage.TabIndex = 1;
            // 
            // cmbNomVoltage
            // 
            this.cmbNomVoltage.Location = new System.Drawing.Point(345, 45);
            this.cmbNomVoltage.Size = new System.Drawing.Size(70, 22);
            this.cmbNomVoltage.Name = "cmbNomVoltage";
            this.cmbNomVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNomVoltage.Items.AddRange(new object[] { "L-N", "L-L" });
            this.cmbNomVoltage.TabIndex = 2;
            // 
            // lblNomCurrent
            // 
            this.lblNomCurrent.Location = new System.Drawing.Point(20, 78);
            this.lblNomCurrent.Size = new System.Drawing.Size(215, 20);
            this.lblNomCurrent.Name = "lblNomCurrent";
            this.lblNomCurrent.Text = "Nominal current";
            this.lblNomCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNomCurrent
            // 
            this.txtNomCurrent.Location = new System.Drawing.Point(240, 75);
            this.txtNomCurrent.Size = new System.Drawing.Size(100, 22);
            this.txtNomCurrent.Name = "txtNomCurrent";
            this.txtNomCurrent.DoubleValue = 5D;
            this.txtNomCurrent.NumberDecimalDigits = 3;
            this.txtNomCurrent.MinValue = 0D;
            this.txtNomCurrent.MaxValue = 1000000D;
            this.txtNomCurrent.TabIndex = 3;
            // 
            // lblDefaultPhases
            // 
            this.lblDefaultPhases.Location = new System.Drawing.Point(20, 108);
            this.lblDefaultPhases.Size = new System.Drawing.Size(215, 20);
            this.lblDefaultPhases.Name = "lblDefaultPhases";
            this.lblDefaultPhases.Text = "Relay phases";
            this.lblDefaultPhases.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.rbDefault3Ph);
            this.panel15.Controls.Add(this.rbDefault1Ph);
            this.panel15.Location = new System.Drawing.Point(240, 103);
            this.panel15.Size = new System.Drawing.Size(220, 26);
            this.panel15.Name = "panel15";
            // 
            // rbDefault3Ph
            // 
            this.rbDefault3Ph.Location = new System.Drawing.Point(0, 2);
            this.rbDefault3Ph.Size = new System.Drawing.Size(100, 22);
            this.rbDefault3Ph.Name = "rbDefault3Ph";
            this.rbDefault3Ph.Text = "3 phase";
            this.rbDefault3Ph.Checked = true;
            this.rbDefault3Ph.TabIndex = 4;
            // 
            // rbDefault1Ph
            // 
            this.rbDefault1Ph.Location = new System.Drawing.Point(110, 2);
            this.rbDefault1Ph.Size = new System.Drawing.Size(100, 22);
            this.rbDefault1Ph.Name = "rbDefault1Ph";
            this.rbDefault1Ph.Text = "1 phase";
            this.rbDefault1Ph.CheckChanged += new System.EventHandler(this.rbRelay1Ph_CheckChanged);
            this.rbDefault1Ph.TabIndex = 5;
            // 
            // lblTestPhases
            // 
            this.lblTestPhases.Location = new System.Drawing.Point(20, 140);
            this.lblTestPhases.Size = new System.Drawing.Size(215, 20);
            this.lblTestPhases.Name = "lblTestPhases";
            this.lblTestPhases.Text = "Test phases";
            this.lblTestPhases.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlDefaultABCAB
            // 
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultA);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultB);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultC);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultABC);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultAB);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultBC);
            this.pnlDefaultABCAB.Controls.Add(this.chkDefaultCA);
            this.pnlDefaultABCAB.Location = new System.Drawing.Point(240, 135);
            this.pnlDefaultABCAB.Size = new System.Drawing.Size(300, 56);
            this.pnlDefaultABCAB.Name = "pnlDefaultABCAB";
            // 
            // chkDefaultA
            // 
            this.chkDefaultA.Location = new System.Drawing.Point(0, 0);
            this.chkDefaultA.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultA.Name = "chkDefaultA";
            this.chkDefaultA.Text = "A";
            this.chkDefaultA.Checked = true;
            this.chkDefaultA.TabIndex = 6;
            // 
            // chkDefaultB
            // 
            this.chkDefaultB.Location = new System.Drawing.Point(70, 0);
            this.chkDefaultB.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultB.Name = "chkDefaultB";
            this.chkDefaultB.Text = "B";
            this.chkDefaultB.Checked = true;
            this.chkDefaultB.TabIndex = 7;
            // 
            // chkDefaultC
            // 
            this.chkDefaultC.Location = new System.Drawing.Point(140, 0);
            this.chkDefaultC.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultC.Name = "chkDefaultC";
            this.chkDefaultC.Text = "C";
            this.chkDefaultC.Checked = true;
            this.chkDefaultC.TabIndex = 8;
            // 
            // chkDefaultABC
            // 
            this.chkDefaultABC.Location = new System.Drawing.Point(210, 0);
            this.chkDefaultABC.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultABC.Name = "chkDefaultABC";
            this.chkDefaultABC.Text = "ABC";
            this.chkDefaultABC.TabIndex = 9;
            // 
            // chkDefaultAB
            // 
            this.chkDefaultAB.Location = new System.Drawing.Point(0, 28);
            this.chkDefaultAB.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultAB.Name = "chkDefaultAB";
            this.chkDefaultAB.Text = "AB";
            this.chkDefaultAB.TabIndex = 10;
            // 
            // chkDefaultBC
            // 
            this.chkDefaultBC.Location = new System.Drawing.Point(70, 28);
            this.chkDefaultBC.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultBC.Name = "chkDefaultBC";
            this.chkDefaultBC.Text = "BC";
            this.chkDefaultBC.TabIndex = 11;
            // 
            // chkDefaultCA
            // 
            this.chkDefaultCA.Location = new System.Drawing.Point(140, 28);
            this.chkDefaultCA.Size = new System.Drawing.Size(65, 22);
            this.chkDefaultCA.Name = "chkDefaultCA";
            this.chkDefaultCA.Text = "CA";
            this.chkDefaultCA.TabIndex = 12;
            // 
            // lblRelayTolerance
            // 
            this.lblRelayTolerance.Location = new System.Drawing.Point(20, 203);
            this.lblRelayTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblRelayTolerance.Name = "lblRelayTolerance";
            this.lblRelayTolerance.Text = "Tolerance (%)";
            this.lblRelayTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDefaultTolerance
            // 
            this.txtDefaultTolerance.Location = new System.Drawing.Point(240, 200);
            this.txtDefaultTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtDefaultTolerance.Name = "txtDefaultTolerance";
            this.txtDefaultTolerance.DoubleValue = 5D;
            this.txtDefaultTolerance.NumberDecimalDigits = 2;
            this.txtDefaultTolerance.MinValue = 0D;
            this.txtDefaultTolerance.MaxValue = 1000000D;
            this.txtDefaultTolerance.TabIndex = 13;
            // 
            // lblTestElements
            // 
            this.lblTestElements.Location = new System.Drawing.Point(20, 15);
            this.lblTestElements.Size = new System.Drawing.Size(400, 20);
            this.lblTestElements.Name = "lblTestElements";
            this.lblTestElements.Text = "Protection elements to test";
            this.lblTestElements.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // chkEnblCurrent
            // 
            this.chkEnblCurrent.Location = new System.Drawing.Point(40, 45);
            this.chkEnblCurrent.Size = new System.Drawing.Size(400, 22);
            this.chkEnblCurrent.Name = "chkEnblCurrent";
            this.chkEnblCurrent.Text = "50";
            this.chkEnblCurrent.TabIndex = 14;
            // 
            // chkEnblTime
            // 
            this.chkEnblTime.Location = new System.Drawing.Point(40, 73);
            this.chkEnblTime.Size = new System.Drawing.Size(400, 22);
            this.chkEnblTime.Name = "chkEnblTime";
            this.chkEnblTime.Text = "51";
            this.chkEnblTime.TabIndex = 15;
            // 
            // chkEnblVoltage
            // 
            this.chkEnblVoltage.Location = new System.Drawing.Point(40, 101);
            this.chkEnblVoltage.Size = new System.Drawing.Size(400, 22);
            this.chkEnblVoltage.Name = "chkEnblVoltage";
            this.chkEnblVoltage.Text = "59/27";
            this.chkEnblVoltage.TabIndex = 16;
            // 
            // chkEnblFreq
            // 
            this.chkEnblFreq.Location = new System.Drawing.Point(40, 129);
            this.chkEnblFreq.Size = new System.Drawing.Size(400, 22);
            this.chkEnblFreq.Name = "chkEnblFreq";
            this.chkEnblFreq.Text = "81";
            this.chkEnblFreq.TabIndex = 17;
            // 
            // chkEnblDistance
            // 
            this.chkEnblDistance.Location = new System.Drawing.Point(40, 157);
            this.chkEnblDistance.Size = new System.Drawing.Size(400, 22);
            this.chkEnblDistance.Name = "chkEnblDistance";
            this.chkEnblDistance.Text = "21";
            this.chkEnblDistance.TabIndex = 18;
            // 
            // chkEnblSync
            // 
            this.chkEnblSync.Location = new System.Drawing.Point(40, 185);
            this.chkEnblSync.Size = new System.Drawing.Size(400, 22);
            this.chkEnblSync.Name = "chkEnblSync";
            this.chkEnblSync.Text = "25";
            this.chkEnblSync.TabIndex = 19;
            // 
            // chkEnblDifferential
            // 
            this.chkEnblDifferential.Location = new System.Drawing.Point(40, 213);
            this.chkEnblDifferential.Size = new System.Drawing.Size(400, 22);
            this.chkEnblDifferential.Name = "chkEnblDifferential";
            this.chkEnblDifferential.Text = "87";
            this.chkEnblDifferential.TabIndex = 20;
            // 
            // lblCurrentDetails
            // 
            this.lblCurrentDetails.Location = new System.Drawing.Point(20, 15);
            this.lblCurrentDetails.Size = new System.Drawing.Size(500, 20);
            this.lblCurrentDetails.Name = "lblCurrentDetails";
            this.lblCurrentDetails.Text = "Definite time overcurrent details";
            this.lblCurrentDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblCurrPickup
            // 
            this.lblCurrPickup.Location = new System.Drawing.Point(20, 48);
            this.lblCurrPickup.Size = new System.Drawing.Size(215, 20);
            this.lblCurrPickup.Name = "lblCurrPickup";
            this.lblCurrPickup.Text = "Pickup";
            this.lblCurrPickup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurrPickup
            // 
            this.txtCurrPickup.Location = new System.Drawing.Point(240, 45);
            this.txtCurrPickup.Size = new System.Drawing.Size(100, 22);
            this.txtCurrPickup.Name = "txtCurrPickup";
            this.txtCurrPickup.DoubleValue = 5D;
            this.txtCurrPickup.NumberDecimalDigits = 3;
            this.txtCurrPickup.MinValue = 0D;
            this.txtCurrPickup.MaxValue = 1000000D;
            this.txtCurrPickup.TabIndex = 21;
            // 
            // lblCurrSense
            // 
            this.lblCurrSense.Location = new System.Drawing.Point(20, 78);
            this.lblCurrSense.Size = new System.Drawing.Size(215, 20);
            this.lblCurrSense.Name = "lblCurrSense";
            this.lblCurrSense.Text = "Sense input";
            this.lblCurrSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrSense
            // 
            this.cmbCurrSense.Location = new System.Drawing.Point(240, 75);
            this.cmbCurrSense.Size = new System.Drawing.Size(100, 22);
            this.cmbCurrSense.Name = "cmbCurrSense";
            this.cmbCurrSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrSense.TabIndex = 22;
            // 
            // lblCurrDefTime
            // 
            this.lblCurrDefTime.Location = new System.Drawing.Point(20, 108);
            this.lblCurrDefTime.Size = new System.Drawing.Size(215, 20);
            this.lblCurrDefTime.Name = "lblCurrDefTime";
            this.lblCurrDefTime.Text = "Definite time delay";
            this.lblCurrDefTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurrDefTime
            // 
            this.txtCurrDefTime.Location = new System.Drawing.Point(240, 105);
            this.txtCurrDefTime.Size = new System.Drawing.Size(100, 22);
            this.txtCurrDefTime.Name = "txtCurrDefTime";
            this.txtCurrDefTime.DoubleValue = 0D;
            this.txtCurrDefTime.NumberDecimalDigits = 3;
            this.txtCurrDefTime.MinValue = 0D;
            this.txtCurrDefTime.MaxValue = 1000000D;
            this.txtCurrDefTime.TabIndex = 23;
            // 
            // cmbCurrTimeUnits
            // 
            this.cmbCurrTimeUnits.Location = new System.Drawing.Point(345, 105);
            this.cmbCurrTimeUnits.Size = new System.Drawing.Size(60, 22);
            this.cmbCurrTimeUnits.Name = "cmbCurrTimeUnits";
            this.cmbCurrTimeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrTimeUnits.Items.AddRange(new object[] { "cy", "s", "ms" });
            this.cmbCurrTimeUnits.TabIndex = 24;
            // 
            // lblCurrSense2
            // 
            this.lblCurrSense2.Location = new System.Drawing.Point(20, 138);
            this.lblCurrSense2.Size = new System.Drawing.Size(215, 20);
            this.lblCurrSense2.Name = "lblCurrSense2";
            this.lblCurrSense2.Text = "Definite time sense input";
            this.lblCurrSense2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrSense2
            // 
            this.cmbCurrSense2.Location = new System.Drawing.Point(240, 135);
            this.cmbCurrSense2.Size = new System.Drawing.Size(100, 22);
            this.cmbCurrSense2.Name = "cmbCurrSense2";
            this.cmbCurrSense2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrSense2.TabIndex = 25;
            // 
            // lblCurrTolerance
            // 
            this.lblCurrTolerance.Location = new System.Drawing.Point(20, 168);
            this.lblCurrTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblCurrTolerance.Name = "lblCurrTolerance";
            this.lblCurrTolerance.Text = "Tolerance (%)";
            this.lblCurrTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurrTolerance
            // 
            this.txtCurrTolerance.Location = new System.Drawing.Point(240, 165);
            this.txtCurrTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtCurrTolerance.Name = "txtCurrTolerance";
            this.txtCurrTolerance.DoubleValue = 5D;
            this.txtCurrTolerance.NumberDecimalDigits = 2;
            this.txtCurrTolerance.MinValue = 0D;
            this.txtCurrTolerance.MaxValue = 1000000D;
            this.txtCurrTolerance.TabIndex = 26;
            // 
            // lblTimeDetails
            // 
            this.lblTimeDetails.Location = new System.Drawing.Point(20, 15);
            this.lblTimeDetails.Size = new System.Drawing.Size(500, 20);
            this.lblTimeDetails.Name = "lblTimeDetails";
            this.lblTimeDetails.Text = "Time overcurrent details";
            this.lblTimeDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblTapValue
            // 
            this.lblTapValue.Location = new System.Drawing.Point(20, 48);
            this.lblTapValue.Size = new System.Drawing.Size(215, 20);
            this.lblTapValue.Name = "lblTapValue";
            this.lblTapValue.Text = "Tap value";
            this.lblTapValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeTapValue
            // 
            this.txtTimeTapValue.Location = new System.Drawing.Point(240, 45);
            this.txtTimeTapValue.Size = new System.Drawing.Size(100, 22);
            this.txtTimeTapValue.Name = "txtTimeTapValue";
            this.txtTimeTapValue.DoubleValue = 5D;
            this.txtTimeTapValue.NumberDecimalDigits = 3;
            this.txtTimeTapValue.MinValue = 0D;
            this.txtTimeTapValue.MaxValue = 1000000D;
            this.txtTimeTapValue.TabIndex = 27;
            // 
            // lblTimeDial
            // 
            this.lblTimeDial.Location = new System.Drawing.Point(20, 78);
            this.lblTimeDial.Size = new System.Drawing.Size(215, 20);
            this.lblTimeDial.Name = "lblTimeDial";
            this.lblTimeDial.Text = "Time dial";
            this.lblTimeDial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeTimeDial
            // 
            this.txtTimeTimeDial.Location = new System.Drawing.Point(240, 75);
            this.txtTimeTimeDial.Size = new System.Drawing.Size(100, 22);
            this.txtTimeTimeDial.Name = "txtTimeTimeDial";
            this.txtTimeTimeDial.DoubleValue = 1D;
            this.txtTimeTimeDial.NumberDecimalDigits = 3;
            this.txtTimeTimeDial.MinValue = 0D;
            this.txtTimeTimeDial.MaxValue = 1000000D;
            this.txtTimeTimeDial.TabIndex = 28;
            // 
            // lblCharacteristic
            // 
            this.lblCharacteristic.Location = new System.Drawing.Point(20, 108);
            this.lblCharacteristic.Size = new System.Drawing.Size(215, 20);
            this.lblCharacteristic.Name = "lblCharacteristic";
            this.lblCharacteristic.Text = "Characteristic";
            this.lblCharacteristic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCharacteristic
            // 
            this.cmbCharacteristic.Location = new System.Drawing.Point(240, 105);
            this.cmbCharacteristic.Size = new System.Drawing.Size(250, 22);
            this.cmbCharacteristic.Name = "cmbCharacteristic";
            this.cmbCharacteristic.TabIndex = 29;
            // 
            // lblTimePoints
            // 
            this.lblTimePoints.Location = new System.Drawing.Point(20, 138);
            this.lblTimePoints.Size = new System.Drawing.Size(215, 20);
            this.lblTimePoints.Name = "lblTimePoints";
            this.lblTimePoints.Text = "Test points";
            this.lblTimePoints.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimePoints
            // 
            this.txtTimePoints.Location = new System.Drawing.Point(240, 135);
            this.txtTimePoints.Size = new System.Drawing.Size(100, 22);
            this.txtTimePoints.Name = "txtTimePoints";
            this.txtTimePoints.IntegerValue = ((long)(5));
            this.txtTimePoints.MinValue = ((long)(0));
            this.txtTimePoints.MaxValue = ((long)(100));
            this.txtTimePoints.TabIndex = 30;
            // 
            // lblTimeFirstPt
            // 
            this.lblTimeFirstPt.Location = new System.Drawing.Point(20, 168);
            this.lblTimeFirstPt.Size = new System.Drawing.Size(215, 20);
            this.lblTimeFirstPt.Name = "lblTimeFirstPt";
            this.lblTimeFirstPt.Text = "First point (x tap)";
            this.lblTimeFirstPt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeFirstPt
            // 
            this.txtTimeFirstPt.Location = new System.Drawing.Point(240, 165);
            this.txtTimeFirstPt.Size = new System.Drawing.Size(100, 22);
            this.txtTimeFirstPt.Name = "txtTimeFirstPt";
            this.txtTimeFirstPt.DoubleValue = 2D;
            this.txtTimeFirstPt.NumberDecimalDigits = 2;
            this.txtTimeFirstPt.MinValue = 0D;
            this.txtTimeFirstPt.MaxValue = 1000000D;
            this.txtTimeFirstPt.TabIndex = 31;
            // 
            // lblTimeStep
            // 
            this.lblTimeStep.Location = new System.Drawing.Point(20, 198);
            this.lblTimeStep.Size = new System.Drawing.Size(215, 20);
            this.lblTimeStep.Name = "lblTimeStep";
            this.lblTimeStep.Text = "Step (x tap)";
            this.lblTimeStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeStep
            // 
            this.txtTimeStep.Location = new System.Drawing.Point(240, 195);
            this.txtTimeStep.Size = new System.Drawing.Size(100, 22);
            this.txtTimeStep.Name = "txtTimeStep";
            this.txtTimeStep.DoubleValue = 1D;
            this.txtTimeStep.NumberDecimalDigits = 2;
            this.txtTimeStep.MinValue = 0D;
            this.txtTimeStep.MaxValue = 1000000D;
            this.txtTimeStep.TabIndex = 32;
            // 
            // lblTimeTolerance
            // 
            this.lblTimeTolerance.Location = new System.Drawing.Point(20, 228);
            this.lblTimeTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblTimeTolerance.Name = "lblTimeTolerance";
            this.lblTimeTolerance.Text = "Tolerance (%)";
            this.lblTimeTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTimeTolerance
            // 
            this.txtTimeTolerance.Location = new System.Drawing.Point(240, 225);
            this.txtTimeTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtTimeTolerance.Name = "txtTimeTolerance";
            this.txtTimeTolerance.DoubleValue = 5D;
            this.txtTimeTolerance.NumberDecimalDigits = 2;
            this.txtTimeTolerance.MinValue = 0D;
            this.txtTimeTolerance.MaxValue = 1000000D;
            this.txtTimeTolerance.TabIndex = 33;
            // 
            // lblTimeSense
            // 
            this.lblTimeSense.Location = new System.Drawing.Point(20, 258);
            this.lblTimeSense.Size = new System.Drawing.Size(215, 20);
            this.lblTimeSense.Name = "lblTimeSense";
            this.lblTimeSense.Text = "Pickup sense input";
            this.lblTimeSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTimeSense
            // 
            this.cmbTimeSense.Location = new System.Drawing.Point(240, 255);
            this.cmbTimeSense.Size = new System.Drawing.Size(100, 22);
            this.cmbTimeSense.Name = "cmbTimeSense";
            this.cmbTimeSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeSense.TabIndex = 34;
            // 
            // lblTimeSense2
            // 
            this.lblTimeSense2.Location = new System.Drawing.Point(20, 288);
            this.lblTimeSense2.Size = new System.Drawing.Size(215, 20);
            this.lblTimeSense2.Name = "lblTimeSense2";
            this.lblTimeSense2.Text = "Timing sense input";
            this.lblTimeSense2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTimeSense2
            // 
            this.cmbTimeSense2.Location = new System.Drawing.Point(240, 285);
            this.cmbTimeSense2.Size = new System.Drawing.Size(100, 22);
            this.cmbTimeSense2.Name = "cmbTimeSense2";
            this.cmbTimeSense2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeSense2.TabIndex = 35;
            // 
            // chkTimeEmulateReset
            // 
            this.chkTimeEmulateReset.Location = new System.Drawing.Point(240, 315);
            this.chkTimeEmulateReset.Size = new System.Drawing.Size(300, 22);
            this.chkTimeEmulateReset.Name = "chkTimeEmulateReset";
            this.chkTimeEmulateReset.Text = "Emulate reset";
            this.chkTimeEmulateReset.TabIndex = 36;
            // 
            // lblVoltageDetails
            // 
            this.lblVoltageDetails.Location = new System.Drawing.Point(20, 15);
            this.lblVoltageDetails.Size = new System.Drawing.Size(500, 20);
            this.lblVoltageDetails.Name = "lblVoltageDetails";
            this.lblVoltageDetails.Text = "Voltage details";
            this.lblVoltageDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // chkVoltageOver
            // 
            this.chkVoltageOver.Location = new System.Drawing.Point(40, 45);
            this.chkVoltageOver.Size = new System.Drawing.Size(300, 22);
            this.chkVoltageOver.Name = "chkVoltageOver";
            this.chkVoltageOver.Text = "Test overvoltage";
            this.chkVoltageOver.Checked = true;
            this.chkVoltageOver.TabIndex = 37;
            // 
            // lblVoltageOver
            // 
            this.lblVoltageOver.Location = new System.Drawing.Point(20, 78);
            this.lblVoltageOver.Size = new System.Drawing.Size(215, 20);
            this.lblVoltageOver.Name = "lblVoltageOver";
            this.lblVoltageOver.Text = "Overvoltage setting";
            this.lblVoltageOver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVoltageOver
            // 
            this.txtVoltageOver.Location = new System.Drawing.Point(240, 75);
            this.txtVoltageOver.Size = new System.Drawing.Size(100, 22);
            this.txtVoltageOver.Name = "txtVoltageOver";
            this.txtVoltageOver.DoubleValue = 0D;
            this.txtVoltageOver.NumberDecimalDigits = 3;
            this.txtVoltageOver.MinValue = 0D;
            this.txtVoltageOver.MaxValue = 1000000D;
            this.txtVoltageOver.TabIndex = 38;
            // 
            // lblOverVoltageSense
            // 
            this.lblOverVoltageSense.Location = new System.Drawing.Point(20, 108);
            this.lblOverVoltageSense.Size = new System.Drawing.Size(215, 20);
            this.lblOverVoltageSense.Name = "lblOverVoltageSense";
            this.lblOverVoltageSense.Text = "Sense input";
            this.lblOverVoltageSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOverVoltageSense
            // 
            this.cmbOverVoltageSense.Location = new System.Drawing.Point(240, 105);
            this.cmbOverVoltageSense.Size = new System.Drawing.Size(100, 22);
            this.cmbOverVoltageSense.Name = "cmbOverVoltageSense";
            this.cmbOverVoltageSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOverVoltageSense.TabIndex = 39;
            // 
            // chkVoltageUnder
            // 
            this.chkVoltageUnder.Location = new System.Drawing.Point(40, 140);
            this.chkVoltageUnder.Size = new System.Drawing.Size(300, 22);
            this.chkVoltageUnder.Name = "chkVoltageUnder";
            this.chkVoltageUnder.Text = "Test undervoltage";
            this.chkVoltageUnder.Checked = true;
            this.chkVoltageUnder.TabIndex = 40;
            // 
            // lblVoltageUnder
            // 
            this.lblVoltageUnder.Location = new System.Drawing.Point(20, 173);
            this.lblVoltageUnder.Size = new System.Drawing.Size(215, 20);
            this.lblVoltageUnder.Name = "lblVoltageUnder";
            this.lblVoltageUnder.Text = "Undervoltage setting";
            this.lblVoltageUnder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVoltageUnder
            // 
            this.txtVoltageUnder.Location = new System.Drawing.Point(240, 170);
            this.txtVoltageUnder.Size = new System.Drawing.Size(100, 22);
            this.txtVoltageUnder.Name = "txtVoltageUnder";
            this.txtVoltageUnder.DoubleValue = 0D;
            this.txtVoltageUnder.NumberDecimalDigits = 3;
            this.txtVoltageUnder.MinValue = 0D;
            this.txtVoltageUnder.MaxValue = 1000000D;
            this.txtVoltageUnder.TabIndex = 41;
            // 
            // lblUnderVoltageSense
            // 
            this.lblUnderVoltageSense.Location = new System.Drawing.Point(20, 203);
            this.lblUnderVoltageSense.Size = new System.Drawing.Size(215, 20);
            this.lblUnderVoltageSense.Name = "lblUnderVoltageSense";
            this.lblUnderVoltageSense.Text = "Sense input";
            this.lblUnderVoltageSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUnderVoltageSense
            // 
            this.cmbUnderVoltageSense.Location = new System.Drawing.Point(240, 200);
            this.cmbUnderVoltageSense.Size = new System.Drawing.Size(100, 22);
            this.cmbUnderVoltageSense.Name = "cmbUnderVoltageSense";
            this.cmbUnderVoltageSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderVoltageSense.TabIndex = 42;
            // 
            // lblVoltageTolerance
            // 
            this.lblVoltageTolerance.Location = new System.Drawing.Point(20, 238);
            this.lblVoltageTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblVoltageTolerance.Name = "lblVoltageTolerance";
            this.lblVoltageTolerance.Text = "Tolerance (%)";
            this.lblVoltageTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVoltageTolerance
            // 
            this.txtVoltageTolerance.Location = new System.Drawing.Point(240, 235);
            this.txtVoltageTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtVoltageTolerance.Name = "txtVoltageTolerance";
            this.txtVoltageTolerance.DoubleValue = 5D;
            this.txtVoltageTolerance.NumberDecimalDigits = 2;
            this.txtVoltageTolerance.MinValue = 0D;
            this.txtVoltageTolerance.MaxValue = 1000000D;
            this.txtVoltageTolerance.TabIndex = 43;
            // 
            // lblFrequencyDetails
            // 
            this.lblFrequencyDetails.Location = new System.Drawing.Point(20, 15);
            this.lblFrequencyDetails.Size = new System.Drawing.Size(500, 20);
            this.lblFrequencyDetails.Name = "lblFrequencyDetails";
            this.lblFrequencyDetails.Text = "Frequency details";
            this.lblFrequencyDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // chkFreqOver
            // 
            this.chkFreqOver.Location = new System.Drawing.Point(40, 45);
            this.chkFreqOver.Size = new System.Drawing.Size(300, 22);
            this.chkFreqOver.Name = "chkFreqOver";
            this.chkFreqOver.Text = "Test overfrequency";
            this.chkFreqOver.Checked = true;
            this.chkFreqOver.TabIndex = 44;
            // 
            // lblFreqOver
            // 
            this.lblFreqOver.Location = new System.Drawing.Point(20, 78);
            this.lblFreqOver.Size = new System.Drawing.Size(215, 20);
            this.lblFreqOver.Name = "lblFreqOver";
            this.lblFreqOver.Text = "Overfrequency setting";
            this.lblFreqOver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFreqOver
            // 
            this.txtFreqOver.Location = new System.Drawing.Point(240, 75);
            this.txtFreqOver.Size = new System.Drawing.Size(100, 22);
            this.txtFreqOver.Name = "txtFreqOver";
            this.txtFreqOver.DoubleValue = 60D;
            this.txtFreqOver.NumberDecimalDigits = 3;
            this.txtFreqOver.MinValue = 0D;
            this.txtFreqOver.MaxValue = 1000000D;
            this.txtFreqOver.TabIndex = 45;
            // 
            // lblOverFreqSense
            // 
            this.lblOverFreqSense.Location = new System.Drawing.Point(20, 108);
            this.lblOverFreqSense.Size = new System.Drawing.Size(215, 20);
            this.lblOverFreqSense.Name = "lblOverFreqSense";
            this.lblOverFreqSense.Text = "Sense input";
            this.lblOverFreqSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOverFreqSense
            // 
            this.cmbOverFreqSense.Location = new System.Drawing.Point(240, 105);
            this.cmbOverFreqSense.Size = new System.Drawing.Size(100, 22);
            this.cmbOverFreqSense.Name = "cmbOverFreqSense";
            this.cmbOverFreqSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOverFreqSense.TabIndex = 46;
            // 
            // chkFreqUnder
            // 
            this.chkFreqUnder.Location = new System.Drawing.Point(40, 140);
            this.chkFreqUnder.Size = new System.Drawing.Size(300, 22);
            this.chkFreqUnder.Name = "chkFreqUnder";
            this.chkFreqUnder.Text = "Test underfrequency";
            this.chkFreqUnder.Checked = true;
            this.chkFreqUnder.TabIndex = 47;
            // 
            // lblFreqUnder
            // 
            this.lblFreqUnder.Location = new System.Drawing.Point(20, 173);
            this.lblFreqUnder.Size = new System.Drawing.Size(215, 20);
            this.lblFreqUnder.Name = "lblFreqUnder";
            this.lblFreqUnder.Text = "Underfrequency setting";
            this.lblFreqUnder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFreqUnder
            // 
            this.txtFreqUnder.Location = new System.Drawing.Point(240, 170);
            this.txtFreqUnder.Size = new System.Drawing.Size(100, 22);
            this.txtFreqUnder.Name = "txtFreqUnder";
            this.txtFreqUnder.DoubleValue = 60D;
            this.txtFreqUnder.NumberDecimalDigits = 3;
            this.txtFreqUnder.MinValue = 0D;
            this.txtFreqUnder.MaxValue = 1000000D;
            this.txtFreqUnder.TabIndex = 48;
            // 
            // lblUnderFreqSense
            // 
            this.lblUnderFreqSense.Location = new System.Drawing.Point(20, 203);
            this.lblUnderFreqSense.Size = new System.Drawing.Size(215, 20);
            this.lblUnderFreqSense.Name = "lblUnderFreqSense";
            this.lblUnderFreqSense.Text = "Sense input";
            this.lblUnderFreqSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbUnderFreqSense
            // 
            this.cmbUnderFreqSense.Location = new System.Drawing.Point(240, 200);
            this.cmbUnderFreqSense.Size = new System.Drawing.Size(100, 22);
            this.cmbUnderFreqSense.Name = "cmbUnderFreqSense";
            this.cmbUnderFreqSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnderFreqSense.TabIndex = 49;
            // 
            // lblFreqTolerance
            // 
            this.lblFreqTolerance.Location = new System.Drawing.Point(20, 238);
            this.lblFreqTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblFreqTolerance.Name = "lblFreqTolerance";
            this.lblFreqTolerance.Text = "Tolerance (%)";
            this.lblFreqTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFreqTolerance
            // 
            this.txtFreqTolerance.Location = new System.Drawing.Point(240, 235);
            this.txtFreqTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtFreqTolerance.Name = "txtFreqTolerance";
            this.txtFreqTolerance.DoubleValue = 1D;
            this.txtFreqTolerance.NumberDecimalDigits = 2;
            this.txtFreqTolerance.MinValue = 0D;
            this.txtFreqTolerance.MaxValue = 1000000D;
            this.txtFreqTolerance.TabIndex = 50;
            // 
            // lblDistanceDetails
            // 
            this.lblDistanceDetails.Location = new System.Drawing.Point(20, 10);
            this.lblDistanceDetails.Size = new System.Drawing.Size(500, 20);
            this.lblDistanceDetails.Name = "lblDistanceDetails";
            this.lblDistanceDetails.Text = "Distance details";
            this.lblDistanceDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblDistanceCharac
            // 
            this.lblDistanceCharac.Location = new System.Drawing.Point(10, 38);
            this.lblDistanceCharac.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceCharac.Name = "lblDistanceCharac";
            this.lblDistanceCharac.Text = "Characteristic";
            this.lblDistanceCharac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDistanceZone
            // 
            this.cmbDistanceZone.Location = new System.Drawing.Point(180, 35);
            this.cmbDistanceZone.Size = new System.Drawing.Size(120, 22);
            this.cmbDistanceZone.Name = "cmbDistanceZone";
            this.cmbDistanceZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistanceZone.Items.AddRange(new object[] { "Mho" });
            this.cmbDistanceZone.SelectedIndex = 0;
            this.cmbDistanceZone.TabIndex = 51;
            // 
            // lblDistanceZones
            // 
            this.lblDistanceZones.Location = new System.Drawing.Point(10, 65);
            this.lblDistanceZones.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceZones.Name = "lblDistanceZones";
            this.lblDistanceZones.Text = "Zones";
            this.lblDistanceZones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDistanceZones
            // 
            this.txtDistanceZones.Location = new System.Drawing.Point(180, 62);
            this.txtDistanceZones.Size = new System.Drawing.Size(60, 22);
            this.txtDistanceZones.Name = "txtDistanceZones";
            this.txtDistanceZones.IntegerValue = ((long)(2));
            this.txtDistanceZones.MinValue = ((long)(1));
            this.txtDistanceZones.MaxValue = ((long)(5));
            this.txtDistanceZones.IntegerValueChanged += new System.EventHandler(this.fault_or_zonesChanged);
            this.txtDistanceZones.TabIndex = 52;
            // 
            // lblDistanceVary
            // 
            this.lblDistanceVary.Location = new System.Drawing.Point(10, 92);
            this.lblDistanceVary.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceVary.Name = "lblDistanceVary";
            this.lblDistanceVary.Text = "Vary";
            this.lblDistanceVary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rbDistanceCurrent);
            this.panel8.Controls.Add(this.rbDistanceVoltage);
            this.panel8.Location = new System.Drawing.Point(180, 87);
            this.panel8.Size = new System.Drawing.Size(200, 24);
            this.panel8.Name = "panel8";
            // 
            // rbDistanceCurrent
            // 
            this.rbDistanceCurrent.Location = new System.Drawing.Point(0, 1);
            this.rbDistanceCurrent.Size = new System.Drawing.Size(95, 22);
            this.rbDistanceCurrent.Name = "rbDistanceCurrent";
            this.rbDistanceCurrent.Text = "Current";
            this.rbDistanceCurrent.Checked = true;
            this.rbDistanceCurrent.TabIndex = 53;
            // 
            // rbDistanceVoltage
            // 
            this.rbDistanceVoltage.Location = new System.Drawing.Point(100, 1);
            this.rbDistanceVoltage.Size = new System.Drawing.Size(95, 22);
            this.rbDistanceVoltage.Name = "rbDistanceVoltage";
            this.rbDistanceVoltage.Text = "Voltage";
            this.rbDistanceVoltage.TabIndex = 54;
            // 
            // lblDistanceFaults
            // 
            this.lblDistanceFaults.Location = new System.Drawing.Point(10, 119);
            this.lblDistanceFaults.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceFaults.Name = "lblDistanceFaults";
            this.lblDistanceFaults.Text = "Faults";
            this.lblDistanceFaults.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.chkDistancePG);
            this.panel9.Controls.Add(this.chkDistancePP);
            this.panel9.Controls.Add(this.chkDistance3P);
            this.panel9.Location = new System.Drawing.Point(180, 114);
            this.panel9.Size = new System.Drawing.Size(260, 24);
            this.panel9.Name = "panel9";
            // 
            // chkDistancePG
            // 
            this.chkDistancePG.Location = new System.Drawing.Point(0, 1);
            this.chkDistancePG.Size = new System.Drawing.Size(80, 22);
            this.chkDistancePG.Name = "chkDistancePG";
            this.chkDistancePG.Text = "Ph-G";
            this.chkDistancePG.Checked = true;
            this.chkDistancePG.CheckedChanged += new System.EventHandler(this.fault_or_zonesChanged);
            this.chkDistancePG.TabIndex = 55;
            // 
            // chkDistancePP
            // 
            this.chkDistancePP.Location = new System.Drawing.Point(85, 1);
            this.chkDistancePP.Size = new System.Drawing.Size(80, 22);
            this.chkDistancePP.Name = "chkDistancePP";
            this.chkDistancePP.Text = "Ph-Ph";
            this.chkDistancePP.Checked = true;
            this.chkDistancePP.CheckedChanged += new System.EventHandler(this.fault_or_zonesChanged);
            this.chkDistancePP.TabIndex = 56;
            // 
            // chkDistance3P
            // 
            this.chkDistance3P.Location = new System.Drawing.Point(170, 1);
            this.chkDistance3P.Size = new System.Drawing.Size(80, 22);
            this.chkDistance3P.Name = "chkDistance3P";
            this.chkDistance3P.Text = "3Ph";
            this.chkDistance3P.Checked = true;
            this.chkDistance3P.CheckedChanged += new System.EventHandler(this.fault_or_zonesChanged);
            this.chkDistance3P.TabIndex = 57;
            // 
            // lblDistanceTolerance
            // 
            this.lblDistanceTolerance.Location = new System.Drawing.Point(10, 146);
            this.lblDistanceTolerance.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceTolerance.Name = "lblDistanceTolerance";
            this.lblDistanceTolerance.Text = "Tolerance (%)";
            this.lblDistanceTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDistanceTolerance
            // 
            this.txtDistanceTolerance.Location = new System.Drawing.Point(180, 143);
            this.txtDistanceTolerance.Size = new System.Drawing.Size(80, 22);
            this.txtDistanceTolerance.Name = "txtDistanceTolerance";
            this.txtDistanceTolerance.DoubleValue = 5D;
            this.txtDistanceTolerance.NumberDecimalDigits = 2;
            this.txtDistanceTolerance.MinValue = 0D;
            this.txtDistanceTolerance.MaxValue = 1000000D;
            this.txtDistanceTolerance.TabIndex = 58;
            // 
            // lblDistanceSense
            // 
            this.lblDistanceSense.Location = new System.Drawing.Point(10, 173);
            this.lblDistanceSense.Size = new System.Drawing.Size(165, 20);
            this.lblDistanceSense.Name = "lblDistanceSense";
            this.lblDistanceSense.Text = "Sense input";
            this.lblDistanceSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDistanceSense
            // 
            this.cmbDistanceSense.Location = new System.Drawing.Point(180, 170);
            this.cmbDistanceSense.Size = new System.Drawing.Size(80, 22);
            this.cmbDistanceSense.Name = "cmbDistanceSense";
            this.cmbDistanceSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistanceSense.TabIndex = 59;
            // 
            // gridDistance
            // 
            this.gridDistance.Location = new System.Drawing.Point(10, 200);
            this.gridDistance.Size = new System.Drawing.Size(480, 210);
            this.gridDistance.Name = "gridDistance";
            this.gridDistance.ColCount = 5;
            this.gridDistance.RowCount = 2;
            this.gridDistance.DefaultRowHeight = 20;
            this.gridDistance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] { new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10), new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 150), new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 75), new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75), new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75), new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75) });
            this.gridDistance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] { Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5) });
            this.gridDistance.TabIndex = 60;
            // 
            // lblSyncDetails
            // 
            this.lblSyncDetails.Location = new System.Drawing.Point(20, 10);
            this.lblSyncDetails.Size = new System.Drawing.Size(500, 20);
            this.lblSyncDetails.Name = "lblSyncDetails";
            this.lblSyncDetails.Text = "Synchronizing details";
            this.lblSyncDetails.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblSyncFunction
            // 
            this.lblSyncFunction.Location = new System.Drawing.Point(20, 43);
            this.lblSyncFunction.Size = new System.Drawing.Size(215, 20);
            this.lblSyncFunction.Name = "lblSyncFunction";
            this.lblSyncFunction.Text = "Function";
            this.lblSyncFunction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.rbSyncCheck);
            this.panel11.Controls.Add(this.rbSyncAuto);
            this.panel11.Location = new System.Drawing.Point(240, 38);
            this.panel11.Size = new System.Drawing.Size(300, 24);
            this.panel11.Name = "panel11";
            // 
            // rbSyncCheck
            // 
            this.rbSyncCheck.Location = new System.Drawing.Point(0, 1);
            this.rbSyncCheck.Size = new System.Drawing.Size(140, 22);
            this.rbSyncCheck.Name = "rbSyncCheck";
            this.rbSyncCheck.Text = "Sync check";
            this.rbSyncCheck.Checked = true;
            this.rbSyncCheck.TabIndex = 61;
            // 
            // rbSyncAuto
            // 
            this.rbSyncAuto.Location = new System.Drawing.Point(150, 1);
            this.rbSyncAuto.Size = new System.Drawing.Size(140, 22);
            this.rbSyncAuto.Name = "rbSyncAuto";
            this.rbSyncAuto.Text = "Auto synchronizer";
            this.rbSyncAuto.TabIndex = 62;
            // 
            // lblSyncPhase
            // 
            this.lblSyncPhase.Location = new System.Drawing.Point(20, 73);
            this.lblSyncPhase.Size = new System.Drawing.Size(215, 20);
            this.lblSyncPhase.Name = "lblSyncPhase";
            this.lblSyncPhase.Text = "Phases";
            this.lblSyncPhase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.rbSyncSinge);
            this.panel13.Controls.Add(this.rbSync3Ph);
            this.panel13.Location = new System.Drawing.Point(240, 68);
            this.panel13.Size = new System.Drawing.Size(300, 24);
            this.panel13.Name = "panel13";
            // 
            // rbSyncSinge
            // 
            this.rbSyncSinge.Location = new System.Drawing.Point(0, 1);
            this.rbSyncSinge.Size = new System.Drawing.Size(140, 22);
            this.rbSyncSinge.Name = "rbSyncSinge";
            this.rbSyncSinge.Text = "Single phase";
            this.rbSyncSinge.Checked = true;
            this.rbSyncSinge.TabIndex = 63;
            // 
            // rbSync3Ph
            // 
            this.rbSync3Ph.Location = new System.Drawing.Point(150, 1);
            this.rbSync3Ph.Size = new System.Drawing.Size(140, 22);
            this.rbSync3Ph.Name = "rbSync3Ph";
            this.rbSync3Ph.Text = "3 phase";
            this.rbSync3Ph.TabIndex = 64;
            // 
            // lblSyncSingle
            // 
            this.lblSyncSingle.Location = new System.Drawing.Point(20, 103);
            this.lblSyncSingle.Size = new System.Drawing.Size(215, 20);
            this.lblSyncSingle.Name = "lblSyncSingle";
            this.lblSyncSingle.Text = "Single phase";
            this.lblSyncSingle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.rbSyncA);
            this.panel14.Controls.Add(this.rbSyncB);
            this.panel14.Controls.Add(this.rbSyncC);
            this.panel14.Location = new System.Drawing.Point(240, 98);
            this.panel14.Size = new System.Drawing.Size(300, 24);
            this.panel14.Name = "panel14";
            // 
            // rbSyncA
            // 
            this.rbSyncA.Location = new System.Drawing.Point(0, 1);
            this.rbSyncA.Size = new System.Drawing.Size(65, 22);
            this.rbSyncA.Name = "rbSyncA";
            this.rbSyncA.Text = "A";
            this.rbSyncA.Checked = true;
            this.rbSyncA.TabIndex = 65;
            // 
            // rbSyncB
            // 
            this.rbSyncB.Location = new System.Drawing.Point(70, 1);
            this.rbSyncB.Size = new System.Drawing.Size(65, 22);
            this.rbSyncB.Name = "rbSyncB";
            this.rbSyncB.Text = "B";
            this.rbSyncB.TabIndex = 66;
            // 
            // rbSyncC
            // 
            this.rbSyncC.Location = new System.Drawing.Point(140, 1);
            this.rbSyncC.Size = new System.Drawing.Size(65, 22);
            this.rbSyncC.Name = "rbSyncC";
            this.rbSyncC.Text = "C";
            this.rbSyncC.TabIndex = 67;
            // 
            // lblSyncSense
            // 
            this.lblSyncSense.Location = new System.Drawing.Point(20, 133);
            this.lblSyncSense.Size = new System.Drawing.Size(215, 20);
            this.lblSyncSense.Name = "lblSyncSense";
            this.lblSyncSense.Text = "Sense input";
            this.lblSyncSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSyncSense
            // 
            this.cmbSyncSense.Location = new System.Drawing.Point(240, 130);
            this.cmbSyncSense.Size = new System.Drawing.Size(100, 22);
            this.cmbSyncSense.Name = "cmbSyncSense";
            this.cmbSyncSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSyncSense.TabIndex = 68;
            // 
            // lblSyncTolerance
            // 
            this.lblSyncTolerance.Location = new System.Drawing.Point(20, 163);
            this.lblSyncTolerance.Size = new System.Drawing.Size(215, 20);
            this.lblSyncTolerance.Name = "lblSyncTolerance";
            this.lblSyncTolerance.Text = "Tolerance (%)";
            this.lblSyncTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSyncTolerance
            // 
            this.txtSyncTolerance.Location = new System.Drawing.Point(240, 160);
            this.txtSyncTolerance.Size = new System.Drawing.Size(100, 22);
            this.txtSyncTolerance.Name = "txtSyncTolerance";
            this.txtSyncTolerance.DoubleValue = 5D;
            this.txtSyncTolerance.NumberDecimalDigits = 2;
            this.txtSyncTolerance.MinValue = 0D;
            this.txtSyncTolerance.MaxValue = 1000000D;
            this.txtSyncTolerance.TabIndex = 69;
            // 
            // lblSyncParms
            // 
            this.lblSyncParms.Location = new System.Drawing.Point(20, 195);
            this.lblSyncParms.Size = new System.Drawing.Size(500, 20);
            this.lblSyncParms.Name = "lblSyncParms";
            this.lblSyncParms.Text = "Parameters";
            this.lblSyncParms.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // pnlSyncCheck
            // 
            this.pnlSyncCheck.Controls.Add(this.lblSyncCloseAngle);
            this.pnlSyncCheck.Controls.Add(this.txtSyncCloseAngle);
            this.pnlSyncCheck.Location = new System.Drawing.Point(0, 220);
            this.pnlSyncCheck.Size = new System.Drawing.Size(560, 40);
            this.pnlSyncCheck.Name = "pnlSyncCheck";
            // 
            // lblSyncCloseAngle
            // 
            this.lblSyncCloseAngle.Location = new System.Drawing.Point(20, 8);
            this.lblSyncCloseAngle.Size = new System.Drawing.Size(215, 20);
            this.lblSyncCloseAngle.Name = "lblSyncCloseAngle";
            this.lblSyncCloseAngle.Text = "Close angle (deg)";
            this.lblSyncCloseAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSyncCloseAngle
            // 
            this.txtSyncCloseAngle.Location = new System.Drawing.Point(240, 5);
            this.txtSyncCloseAngle.Size = new System.Drawing.Size(100, 22);
            this.txtSyncCloseAngle.Name = "txtSyncCloseAngle";
            this.txtSyncCloseAngle.DoubleValue = 20D;
            this.txtSyncCloseAngle.NumberDecimalDigits = 2;
            this.txtSyncCloseAngle.MinValue = 0D;
            this.txtSyncCloseAngle.MaxValue = 1000000D;
            this.txtSyncCloseAngle.TabIndex = 70;
            // 
            // pnlSyncAuto
            // 
            this.pnlSyncAuto.Controls.Add(this.lblSyncSlipF);
            this.pnlSyncAuto.Controls.Add(this.txtSyncSlipF);
            this.pnlSyncAuto.Controls.Add(this.lblSyncBkrClose);
            this.pnlSyncAuto.Controls.Add(this.txtSyncBkrClose);
            this.pnlSyncAuto.Controls.Add(this.lblSyncOperate);
            this.pnlSyncAuto.Controls.Add(this.txtSyncOperate);
            this.pnlSyncAuto.Location = new System.Drawing.Point(0, 220);
            this.pnlSyncAuto.Size = new System.Drawing.Size(560, 120);
            this.pnlSyncAuto.Name = "pnlSyncAuto";
            // 
            // lblSyncSlipF
            // 
            this.lblSyncSlipF.Location = new System.Drawing.Point(20, 8);
            this.lblSyncSlipF.Size = new System.Drawing.Size(215, 20);
            this.lblSyncSlipF.Name = "lblSyncSlipF";
            this.lblSyncSlipF.Text = "Slip frequency (Hz)";
            this.lblSyncSlipF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSyncSlipF
            // 
            this.txtSyncSlipF.Location = new System.Drawing.Point(240, 5);
            this.txtSyncSlipF.Size = new System.Drawing.Size(100, 22);
            this.txtSyncSlipF.Name = "txtSyncSlipF";
            this.txtSyncSlipF.DoubleValue = 0.1D;
            this.txtSyncSlipF.NumberDecimalDigits = 3;
            this.txtSyncSlipF.MinValue = 0D;
            this.txtSyncSlipF.MaxValue = 1000000D;
            this.txtSyncSlipF.TabIndex = 71;
            // 
            // lblSyncBkrClose
            // 
            this.lblSyncBkrClose.Location = new System.Drawing.Point(20, 38);
            this.lblSyncBkrClose.Size = new System.Drawing.Size(215, 20);
            this.lblSyncBkrClose.Name = "lblSyncBkrClose";
            this.lblSyncBkrClose.Text = "Breaker closing time (s)";
            this.lblSyncBkrClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSyncBkrClose
            // 
            this.txtSyncBkrClose.Location = new System.Drawing.Point(240, 35);
            this.txtSyncBkrClose.Size = new System.Drawing.Size(100, 22);
            this.txtSyncBkrClose.Name = "txtSyncBkrClose";
            this.txtSyncBkrClose.DoubleValue = 0.1D;
            this.txtSyncBkrClose.NumberDecimalDigits = 3;
            this.txtSyncBkrClose.MinValue = 0D;
            this.txtSyncBkrClose.MaxValue = 1000000D;
            this.txtSyncBkrClose.TabIndex = 72;
            // 
            // lblSyncOperate
            // 
            this.lblSyncOperate.Location = new System.Drawing.Point(20, 68);
            this.lblSyncOperate.Size = new System.Drawing.Size(215, 20);
            this.lblSyncOperate.Name = "lblSyncOperate";
            this.lblSyncOperate.Text = "Output operate time (s)";
            this.lblSyncOperate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSyncOperate
            // 
            this.txtSyncOperate.Location = new System.Drawing.Point(240, 65);
            this.txtSyncOperate.Size = new System.Drawing.Size(100, 22);
            this.txtSyncOperate.Name = "txtSyncOperate";
            this.txtSyncOperate.DoubleValue = 0.01D;
            this.txtSyncOperate.NumberDecimalDigits = 3;
            this.txtSyncOperate.MinValue = 0D;
            this.txtSyncOperate.MaxValue = 1000000D;
            this.txtSyncOperate.TabIndex = 73;
            // 
            // lblDiffDetail
            // 
            this.lblDiffDetail.Location = new System.Drawing.Point(20, 10);
            this.lblDiffDetail.Size = new System.Drawing.Size(500, 20);
            this.lblDiffDetail.Name = "lblDiffDetail";
            this.lblDiffDetail.Text = "Differential details";
            this.lblDiffDetail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // lblDiffWindings
            // 
            this.lblDiffWindings.Location = new System.Drawing.Point(20, 43);
            this.lblDiffWindings.Size = new System.Drawing.Size(215, 20);
            this.lblDiffWindings.Name = "lblDiffWindings";
            this.lblDiffWindings.Text = "Windings";
            this.lblDiffWindings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.rbDiff2);
            this.panel12.Controls.Add(this.rbDiff3);
            this.panel12.Location = new System.Drawing.Point(240, 38);
            this.panel12.Size = new System.Drawing.Size(300, 24);
            this.panel12.Name = "panel12";
            // 
            // rbDiff2
            // 
            this.rbDiff2.Location = new System.Drawing.Point(0, 1);
            this.rbDiff2.Size = new System.Drawing.Size(100, 22);
            this.rbDiff2.Name = "rbDiff2";
            this.rbDiff2.Text = "2 windings";
            this.rbDiff2.Checked = true;
            this.rbDiff2.TabIndex = 74;
            // 
            // rbDiff3
            // 
            this.rbDiff3.Location = new System.Drawing.Point(110, 1);
            this.rbDiff3.Size = new System.Drawing.Size(100, 22);
            this.rbDiff3.Name = "rbDiff3";
            this.rbDiff3.Text = "3 windings";
            this.rbDiff3.TabIndex = 75;
            // 
            // lblDiffTapValue
            // 
            this.lblDiffTapValue.Location = new System.Drawing.Point(20, 72);
            this.lblDiffTapValue.Size = new System.Drawing.Size(500, 20);
            this.lblDiffTapValue.Name = "lblDiffTapValue";
            this.lblDiffTapValue.Text = "Tap values";
            this.lblDiffTapValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.lblDiffWinding1);
            this.panel16.Controls.Add(this.txtDiffWinding1);
            this.panel16.Controls.Add(this.lblDiffWinding2);
            this.panel16.Controls.Add(this.txtDiffWinding2);
            this.panel16.Controls.Add(this.lblDiffWinding3);
            this.panel16.Controls.Add(this.txtDiffWinding3);
            this.panel16.Location = new System.Drawing.Point(0, 95);
            this.panel16.Size = new System.Drawing.Size(560, 90);
            this.panel16.Name = "panel16";
            // 
            // lblDiffWinding1
            // 
            this.lblDiffWinding1.Location = new System.Drawing.Point(20, 3);
            this.lblDiffWinding1.Size = new System.Drawing.Size(215, 20);
            this.lblDiffWinding1.Name = "lblDiffWinding1";
            this.lblDiffWinding1.Text = "Winding 1";
            this.lblDiffWinding1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiffWinding1
            // 
            this.txtDiffWinding1.Location = new System.Drawing.Point(240, 0);
            this.txtDiffWinding1.Size = new System.Drawing.Size(100, 22);
            this.txtDiffWinding1.Name = "txtDiffWinding1";
            this.txtDiffWinding1.DoubleValue = 5D;
            this.txtDiffWinding1.NumberDecimalDigits = 3;
            this.txtDiffWinding1.MinValue = 0D;
            this.txtDiffWinding1.MaxValue = 1000000D;
            this.txtDiffWinding1.TabIndex = 76;
            // 
            // lblDiffWinding2
            // 
            this.lblDiffWinding2.Location = new System.Drawing.Point(20, 33);
            this.lblDiffWinding2.Size = new System.Drawing.Size(215, 20);
            this.lblDiffWinding2.Name = "lblDiffWinding2";
            this.lblDiffWinding2.Text = "Winding 2";
            this.lblDiffWinding2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiffWinding2
            // 
            this.txtDiffWinding2.Location = new System.Drawing.Point(240, 30);
            this.txtDiffWinding2.Size = new System.Drawing.Size(100, 22);
            this.txtDiffWinding2.Name = "txtDiffWinding2";
            this.txtDiffWinding2.DoubleValue = 5D;
            this.txtDiffWinding2.NumberDecimalDigits = 3;
            this.txtDiffWinding2.MinValue = 0D;
            this.txtDiffWinding2.MaxValue = 1000000D;
            this.txtDiffWinding2.TabIndex = 77;
            // 
            // lblDiffWinding3
            // 
            this.lblDiffWinding3.Location = new System.Drawing.Point(20, 63);
            this.lblDiffWinding3.Size = new System.Drawing.Size(215, 20);
            this.lblDiffWinding3.Name = "lblDiffWinding3";
            this.lblDiffWinding3.Text = "Winding 3";
            this.lblDiffWinding3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiffWinding3
            // 
            this.txtDiffWinding3.Location = new System.Drawing.Point(240, 60);
            this.txtDiffWinding3.Size = new System.Drawing.Size(100, 22);
            this.txtDiffWinding3.Name = "txtDiffWinding3";
            this.txtDiffWinding3.DoubleValue = 5D;
            this.txtDiffWinding3.NumberDecimalDigits = 3;
            this.txtDiffWinding3.MinValue = 0D;
            this.txtDiffWinding3.MaxValue = 1000000D;
            this.txtDiffWinding3.TabIndex = 78;
            // 
            // lblDiffInst
            // 
            this.lblDiffInst.Location = new System.Drawing.Point(20, 193);
            this.lblDiffInst.Size = new System.Drawing.Size(215, 20);
            this.lblDiffInst.Name = "lblDiffInst";
            this.lblDiffInst.Text = "Instantaneous (x tap)";
            this.lblDiffInst.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiffInst
            // 
            this.txtDiffInst.Location = new System.Drawing.Point(240, 190);
            this.txtDiffInst.Size = new System.Drawing.Size(100, 22);
            this.txtDiffInst.Name = "txtDiffInst";
            this.txtDiffInst.DoubleValue = 8D;
            this.txtDiffInst.NumberDecimalDigits = 2;
            this.txtDiffInst.MinValue = 0D;
            this.txtDiffInst.MaxValue = 1000000D;
            this.txtDiffInst.TabIndex = 79;
            // 
            // chkDiff2nd
            // 
            this.chkDiff2nd.Location = new System.Drawing.Point(40, 220);
            this.chkDiff2nd.Size = new System.Drawing.Size(180, 22);
            this.chkDiff2nd.Name = "chkDiff2nd";
            this.chkDiff2nd.Text = "2nd harmonic restraint";
            this.chkDiff2nd.TabIndex = 80;
            // 
            // lblDiff2nd
            // 
            this.lblDiff2nd.Location = new System.Drawing.Point(220, 223);
            this.lblDiff2nd.Size = new System.Drawing.Size(215, 20);
            this.lblDiff2nd.Name = "lblDiff2nd";
            this.lblDiff2nd.Text = "Restraint (%)";
            this.lblDiff2nd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiff2nd
            // 
            this.txtDiff2nd.Location = new System.Drawing.Point(440, 220);
            this.txtDiff2nd.Size = new System.Drawing.Size(80, 22);
            this.txtDiff2nd.Name = "txtDiff2nd";
            this.txtDiff2nd.DoubleValue = 15D;
            this.txtDiff2nd.NumberDecimalDigits = 2;
            this.txtDiff2nd.MinValue = 0D;
            this.txtDiff2nd.MaxValue = 1000000D;
            this.txtDiff2nd.TabIndex = 81;
            // 
            // chkDiff5th
            // 
            this.chkDiff5th.Location = new System.Drawing.Point(40, 250);
            this.chkDiff5th.Size = new System.Drawing.Size(180, 22);
            this.chkDiff5th.Name = "chkDiff5th";
            this.chkDiff5th.Text = "5th harmonic restraint";
            this.chkDiff5th.TabIndex = 82;
            // 
            // lblDiff5th
            // 
            this.lblDiff5th.Location = new System.Drawing.Point(220, 253);
            this.lblDiff5th.Size = new System.Drawing.Size(215, 20);
            this.lblDiff5th.Name = "lblDiff5th";
            this.lblDiff5th.Text = "Restraint (%)";
            this.lblDiff5th.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDiff5th
            // 
            this.txtDiff5th.Location = new System.Drawing.Point(440, 250);
            this.txtDiff5th.Size = new System.Drawing.Size(80, 22);
            this.txtDiff5th.Name = "txtDiff5th";
            this.txtDiff5th.DoubleValue = 35D;
            this.txtDiff5th.NumberDecimalDigits = 2;
            this.txtDiff5th.MinValue = 0D;
            this.txtDiff5th.MaxValue = 1000000D;
            this.txtDiff5th.TabIndex = 83;
            // 
            // chkDiffF6300
            // 
            this.chkDiffF6300.Location = new System.Drawing.Point(40, 280);
            this.chkDiffF6300.Size = new System.Drawing.Size(400, 22);
            this.chkDiffF6300.Name = "chkDiffF6300";
            this.chkDiffF6300.Text = "Use the instrument's differential test";
            this.chkDiffF6300.TabIndex = 84;
            // 
            // lblDiffSense
            // 
            this.lblDiffSense.Location = new System.Drawing.Point(20, 313);
            this.lblDiffSense.Size = new System.Drawing.Size(215, 20);
            this.lblDiffSense.Name = "lblDiffSense";
            this.lblDiffSense.Text = "Sense input";
            this.lblDiffSense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDiffSense
            // 
            this.cmbDiffSense.Location = new System.Drawing.Point(240, 310);
            this.cmbDiffSense.Size = new System.Drawing.Size(100, 22);
            this.cmbDiffSense.Name = "cmbDiffSense";
            this.cmbDiffSense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiffSense.TabIndex = 85;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Size = new System.Drawing.Size(600, 22);
            this.label1.Name = "label1";
            this.label1.Text = "The test plan is ready to build.";
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 55);
            this.label3.Size = new System.Drawing.Size(600, 44);
            this.label3.Name = "label3";
            this.label3.Text = "Click Finish to add the tests to the plan, or Back to change the settings.";
            // 
            // TestPlanWizardDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(700, 560);
            this.Controls.Add(this.ctrlWizard);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestPlanWizardDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Plan Builder";
            this.Load += new System.EventHandler(this.ctrlWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpElements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpSynch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDifferential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNomVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDefault3Ph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDefault1Ph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultABC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultBC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnblDifferential)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrPickup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrDefTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTapValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTimeDial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCharacteristic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimePoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeFirstPt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoltageOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVoltageUnder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageUnder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVoltageTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreqOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqOver)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreqUnder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqUnder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceZone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistanceZones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistanceCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistanceVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistancePG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistancePP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDistance3P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDistanceTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncAuto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncSinge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSync3Ph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSyncC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncCloseAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncSlipF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncBkrClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncOperate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDiff2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDiff3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffWinding3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiffInst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiff2nd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiff2nd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiff5th)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiff5th)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDiffF6300)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.pnlSyncAuto.ResumeLayout(false);
            this.pnlSyncCheck.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.pnlDefaultABCAB.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.wpFinish.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.wpDifferential.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.wpSynch.ResumeLayout(false);
            this.pnlDistance.ResumeLayout(false);
            this.wpDistance.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.wpFrequency.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.wpVoltage.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.wpTime.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.wpCurrent.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.wpElements.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.wpDefaults.ResumeLayout(false);
            this.wpIntro.ResumeLayout(false);
            this.wizardContainer1.ResumeLayout(false);
            this.pnlNorth.ResumeLayout(false);
            this.ctrlWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
