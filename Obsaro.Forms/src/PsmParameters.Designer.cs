namespace Obsaro.Forms
{
    partial class PsmParameters
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picFigure = new System.Windows.Forms.PictureBox();
            this.cboSIRS1 = new System.Windows.Forms.ComboBox();
            this.cboSIRS2 = new System.Windows.Forms.ComboBox();
            this.cboSIRS3 = new System.Windows.Forms.ComboBox();
            this.cmdAF6CP = new System.Windows.Forms.Button();
            this.cmdBF6CP = new System.Windows.Forms.Button();
            this.cmdCF6CP = new System.Windows.Forms.Button();
            this.cmdDF6CP = new System.Windows.Forms.Button();
            this.cmdEF6CP = new System.Windows.Forms.Button();
            this.picStretch = new System.Windows.Forms.PictureBox();
            this.tabPsmParameters = new System.Windows.Forms.TabControl();
            this.tabPrimary = new System.Windows.Forms.TabPage();
            this.tabSecondary = new System.Windows.Forms.TabPage();
            this.tabFault = new System.Windows.Forms.TabPage();
            this.tabRelay = new System.Windows.Forms.TabPage();
            this.tabLoadFlow = new System.Windows.Forms.TabPage();
            this.tabImpedence = new System.Windows.Forms.TabControl();
            this.tabImpPrimary = new System.Windows.Forms.TabPage();
            this.tabImpSecondary = new System.Windows.Forms.TabPage();
            this.fpsPrimary = new FarPoint.Win.Spread.FpSpread();
            this.fpsPrimary_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpPrimaryCoOrdinate = new System.Windows.Forms.GroupBox();
            this.optPrimaryPolar = new System.Windows.Forms.RadioButton();
            this.optPrimaryCartesian = new System.Windows.Forms.RadioButton();
            this.fpsSecondary = new FarPoint.Win.Spread.FpSpread();
            this.fpsSecondary_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSecondaryCoOrdinate = new System.Windows.Forms.GroupBox();
            this.optSecondaryPolar = new System.Windows.Forms.RadioButton();
            this.optSecondaryCartesian = new System.Windows.Forms.RadioButton();
            this.grpPTCT = new System.Windows.Forms.GroupBox();
            this.lblPT = new System.Windows.Forms.Label();
            this.txtPT1 = new System.Windows.Forms.TextBox();
            this.lblPTRatio = new System.Windows.Forms.Label();
            this.txtPT2 = new System.Windows.Forms.TextBox();
            this.lblCT = new System.Windows.Forms.Label();
            this.txtCT1 = new System.Windows.Forms.TextBox();
            this.lblCTRatio = new System.Windows.Forms.Label();
            this.txtCT2 = new System.Windows.Forms.TextBox();
            this.grpSystemVoltage = new System.Windows.Forms.GroupBox();
            this.txtSystemVoltageR = new System.Windows.Forms.TextBox();
            this.lblSystemVoltagej = new System.Windows.Forms.Label();
            this.txtSystemVoltageX = new System.Windows.Forms.TextBox();
            this.lblSystemVoltage = new System.Windows.Forms.Label();
            this.grpSystemFrequency = new System.Windows.Forms.GroupBox();
            this.cboSystemFrequency = new System.Windows.Forms.ComboBox();
            this.grpTtapPostion = new System.Windows.Forms.GroupBox();
            this.txtTtapPostion = new System.Windows.Forms.TextBox();
            this.lblTtapPostion = new System.Windows.Forms.Label();
            this.cboMutualImpedence = new System.Windows.Forms.ComboBox();
            this.grpFaultElement = new System.Windows.Forms.GroupBox();
            this.lblFaultElement = new System.Windows.Forms.Label();
            this.cboFaultElement = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtFaultLocation = new System.Windows.Forms.TextBox();
            this.lblLocationPercentage = new System.Windows.Forms.Label();
            this.grpFaultType = new System.Windows.Forms.GroupBox();
            this.lblFaultType = new System.Windows.Forms.Label();
            this.cboFaultType = new System.Windows.Forms.ComboBox();
            this.grpFaultImage = new System.Windows.Forms.GroupBox();
            this.panelPh_G = new System.Windows.Forms.Panel();
            this.picFaultPh_G = new System.Windows.Forms.PictureBox();
            this.panelPh_Ph = new System.Windows.Forms.Panel();
            this.picFaultPh_Ph = new System.Windows.Forms.PictureBox();
            this.panelPh_Ph_G = new System.Windows.Forms.Panel();
            this.picFaultPh_Ph_G = new System.Windows.Forms.PictureBox();
            this.panel3Ph = new System.Windows.Forms.Panel();
            this.picFault3Ph = new System.Windows.Forms.PictureBox();
            this.grpFaultCoOrdinate = new System.Windows.Forms.GroupBox();
            this.optFaultPolar = new System.Windows.Forms.RadioButton();
            this.optFaultCartesian = new System.Windows.Forms.RadioButton();
            this.grpZValues = new System.Windows.Forms.GroupBox();
            this.optFaultPrimary = new System.Windows.Forms.RadioButton();
            this.optFaultSecondary = new System.Windows.Forms.RadioButton();
            this.grpZfg = new System.Windows.Forms.GroupBox();
            this.lblOhm = new System.Windows.Forms.Label();
            this.lblDegree = new System.Windows.Forms.Label();
            this.lblZfg = new System.Windows.Forms.Label();
            this.txtZfg = new System.Windows.Forms.TextBox();
            this.txtDegree = new System.Windows.Forms.TextBox();
            this.lblFaultStatus = new System.Windows.Forms.Label();
            this.lblZf = new System.Windows.Forms.Label();
            this.txtZFOhm = new System.Windows.Forms.TextBox();
            this.txtZFDeg = new System.Windows.Forms.TextBox();
            this.lblZfFaultStatus = new System.Windows.Forms.Label();
            this.chkFaultLoadFlow = new System.Windows.Forms.CheckBox();
            this.tabRelayLocResult = new System.Windows.Forms.TabControl();
            this.tabLocation = new System.Windows.Forms.TabPage();
            this.tabResult = new System.Windows.Forms.TabPage();
            this.fpsRelay = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelay_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpBreakerCoordinate = new System.Windows.Forms.GroupBox();
            this.optRelayLocationPolar = new System.Windows.Forms.RadioButton();
            this.optRelayLocationCartesian = new System.Windows.Forms.RadioButton();
            this.lblSourceNames = new System.Windows.Forms.Label();
            this.cboSourceNames = new System.Windows.Forms.ComboBox();
            this.chkRelayLoadFlow = new System.Windows.Forms.CheckBox();
            this.tabBreaker = new System.Windows.Forms.TabControl();
            this.tabRelayBreakerA = new System.Windows.Forms.TabPage();
            this.grpBreakerASource = new System.Windows.Forms.GroupBox();
            this.fpsSourceBreakerA = new FarPoint.Win.Spread.FpSpread();
            this.fpsSourceBreakerA_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSymlCompBreakerA = new System.Windows.Forms.GroupBox();
            this.fpsSymlCompBreakerA = new FarPoint.Win.Spread.FpSpread();
            this.fpsSymlCompBreakerA_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabRelayBreakerB = new System.Windows.Forms.TabPage();
            this.grpBreakerBSource = new System.Windows.Forms.GroupBox();
            this.fpsSourceBreakerB = new FarPoint.Win.Spread.FpSpread();
            this.fpsSourceBreakerB_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSymlCompBreakerB = new System.Windows.Forms.GroupBox();
            this.fpsSymlCompBreakerB = new FarPoint.Win.Spread.FpSpread();
            this.fpsSymlCompBreakerB_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabRelayBreakerC = new System.Windows.Forms.TabPage();
            this.grpBreakerCSource = new System.Windows.Forms.GroupBox();
            this.fpsSourceBreakerC = new FarPoint.Win.Spread.FpSpread();
            this.fpsSourceBreakerC_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSymlCompBreakerC = new System.Windows.Forms.GroupBox();
            this.fpsSymlCompBreakerC = new FarPoint.Win.Spread.FpSpread();
            this.fpsSymlCompBreakerC_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabRelayBreakerD = new System.Windows.Forms.TabPage();
            this.grpBreakerDSource = new System.Windows.Forms.GroupBox();
            this.fpsSourceBreakerD = new FarPoint.Win.Spread.FpSpread();
            this.fpsSourceBreakerD_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSymlCompBreakerD = new System.Windows.Forms.GroupBox();
            this.fpsSymlCompBreakerD = new FarPoint.Win.Spread.FpSpread();
            this.fpsSymlCompBreakerD_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabRelayBreakerE = new System.Windows.Forms.TabPage();
            this.grpBreakerESource = new System.Windows.Forms.GroupBox();
            this.fpsSourceBreakerE = new FarPoint.Win.Spread.FpSpread();
            this.fpsSourceBreakerE_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpSymlCompBreakerE = new System.Windows.Forms.GroupBox();
            this.fpsSymlCompBreakerE = new FarPoint.Win.Spread.FpSpread();
            this.fpsSymlCompBreakerE_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.cmdMakeState = new System.Windows.Forms.Button();
            this.cmdSS1File = new System.Windows.Forms.Button();
            this.cmdExport = new System.Windows.Forms.Button();
            this.tabLoadFlowParameters = new System.Windows.Forms.TabControl();
            this.tabLoadParameters = new System.Windows.Forms.TabPage();
            this.tabPower = new System.Windows.Forms.TabPage();
            this.tabLoadFlowRelay = new System.Windows.Forms.TabPage();
            this.fpsLoadFlowParameter = new FarPoint.Win.Spread.FpSpread();
            this.fpsLoadFlowParameter_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpParametersCoOrdinate = new System.Windows.Forms.GroupBox();
            this.optParametersPolar = new System.Windows.Forms.RadioButton();
            this.optParametersCartesian = new System.Windows.Forms.RadioButton();
            this.grpSrcValues = new System.Windows.Forms.GroupBox();
            this.optSrcPrimary = new System.Windows.Forms.RadioButton();
            this.optSrcSecondary = new System.Windows.Forms.RadioButton();
            this.lblValuePrimary = new System.Windows.Forms.Label();
            this.fpsPower = new FarPoint.Win.Spread.FpSpread();
            this.fpsPower_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabMainLoadFlowRelay = new System.Windows.Forms.TabControl();
            this.tabLoadFlowRelayA = new System.Windows.Forms.TabPage();
            this.fpsRelayA = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelayA_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabLoadFlowRelayB = new System.Windows.Forms.TabPage();
            this.fpsRelayB = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelayB_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabLoadFlowRelayC = new System.Windows.Forms.TabPage();
            this.fpsRelayC = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelayC_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabLoadFlowRelayD = new System.Windows.Forms.TabPage();
            this.fpsRelayD = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelayD_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.tabLoadFlowRelayE = new System.Windows.Forms.TabPage();
            this.fpsRelayE = new FarPoint.Win.Spread.FpSpread();
            this.fpsRelayE_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.grpLoadFlowCoordinate = new System.Windows.Forms.GroupBox();
            this.optLoadFlowPolar = new System.Windows.Forms.RadioButton();
            this.optLoadFlowCartesian = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPrimary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPrimary_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSecondary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSecondary_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelay_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerA_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerA_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerB_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerB_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerC_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerC_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerD_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerD_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerE_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerE_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsLoadFlowParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsLoadFlowParameter_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPower_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayA_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayB_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayC_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayD_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayE_Sheet1)).BeginInit();
            this.picFigure.SuspendLayout();
            this.tabPsmParameters.SuspendLayout();
            this.tabPrimary.SuspendLayout();
            this.tabFault.SuspendLayout();
            this.tabRelay.SuspendLayout();
            this.tabLoadFlow.SuspendLayout();
            this.tabImpedence.SuspendLayout();
            this.tabImpPrimary.SuspendLayout();
            this.tabImpSecondary.SuspendLayout();
            this.grpPrimaryCoOrdinate.SuspendLayout();
            this.grpSecondaryCoOrdinate.SuspendLayout();
            this.grpPTCT.SuspendLayout();
            this.grpSystemVoltage.SuspendLayout();
            this.grpSystemFrequency.SuspendLayout();
            this.grpTtapPostion.SuspendLayout();
            this.grpFaultElement.SuspendLayout();
            this.grpFaultType.SuspendLayout();
            this.grpFaultImage.SuspendLayout();
            this.panelPh_G.SuspendLayout();
            this.panelPh_Ph.SuspendLayout();
            this.panelPh_Ph_G.SuspendLayout();
            this.panel3Ph.SuspendLayout();
            this.grpFaultCoOrdinate.SuspendLayout();
            this.grpZValues.SuspendLayout();
            this.grpZfg.SuspendLayout();
            this.tabRelayLocResult.SuspendLayout();
            this.tabLocation.SuspendLayout();
            this.tabResult.SuspendLayout();
            this.grpBreakerCoordinate.SuspendLayout();
            this.tabBreaker.SuspendLayout();
            this.tabRelayBreakerA.SuspendLayout();
            this.grpBreakerASource.SuspendLayout();
            this.grpSymlCompBreakerA.SuspendLayout();
            this.tabRelayBreakerB.SuspendLayout();
            this.grpBreakerBSource.SuspendLayout();
            this.grpSymlCompBreakerB.SuspendLayout();
            this.tabRelayBreakerC.SuspendLayout();
            this.grpBreakerCSource.SuspendLayout();
            this.grpSymlCompBreakerC.SuspendLayout();
            this.tabRelayBreakerD.SuspendLayout();
            this.grpBreakerDSource.SuspendLayout();
            this.grpSymlCompBreakerD.SuspendLayout();
            this.tabRelayBreakerE.SuspendLayout();
            this.grpBreakerESource.SuspendLayout();
            this.grpSymlCompBreakerE.SuspendLayout();
            this.tabLoadFlowParameters.SuspendLayout();
            this.tabLoadParameters.SuspendLayout();
            this.tabPower.SuspendLayout();
            this.tabLoadFlowRelay.SuspendLayout();
            this.grpParametersCoOrdinate.SuspendLayout();
            this.grpSrcValues.SuspendLayout();
            this.tabMainLoadFlowRelay.SuspendLayout();
            this.tabLoadFlowRelayA.SuspendLayout();
            this.tabLoadFlowRelayB.SuspendLayout();
            this.tabLoadFlowRelayC.SuspendLayout();
            this.tabLoadFlowRelayD.SuspendLayout();
            this.tabLoadFlowRelayE.SuspendLayout();
            this.grpLoadFlowCoordinate.SuspendLayout();
            this.SuspendLayout();
            // 
            // picFigure
            // 
            this.picFigure.Controls.Add(this.cmdEF6CP);
            this.picFigure.Controls.Add(this.cmdDF6CP);
            this.picFigure.Controls.Add(this.cmdCF6CP);
            this.picFigure.Controls.Add(this.cmdBF6CP);
            this.picFigure.Controls.Add(this.cmdAF6CP);
            this.picFigure.Controls.Add(this.cboSIRS3);
            this.picFigure.Controls.Add(this.cboSIRS2);
            this.picFigure.Controls.Add(this.cboSIRS1);
            this.picFigure.BackColor = System.Drawing.Color.White;
            this.picFigure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFigure.TabStop = false;
            this.picFigure.Location = new System.Drawing.Point(0, 0);
            this.picFigure.Name = "picFigure";
            this.picFigure.Size = new System.Drawing.Size(693, 232);
            this.picFigure.TabIndex = 0;
            this.picFigure.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picFigure_MouseDown);
            this.picFigure.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picFigure_MouseMove);
            this.picFigure.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picFigure_MouseUp);
            this.picFigure.Paint += new System.Windows.Forms.PaintEventHandler(this.picFigure_Paint);
            // 
            // cboSIRS1
            // 
            this.cboSIRS1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSIRS1.Location = new System.Drawing.Point(50, 38);
            this.cboSIRS1.Name = "cboSIRS1";
            this.cboSIRS1.Size = new System.Drawing.Size(110, 21);
            this.cboSIRS1.TabIndex = 0;
            this.cboSIRS1.SelectedIndexChanged += new System.EventHandler(this.cboSIRS1_SelectedIndexChanged);
            // 
            // cboSIRS2
            // 
            this.cboSIRS2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSIRS2.Location = new System.Drawing.Point(550, 38);
            this.cboSIRS2.Name = "cboSIRS2";
            this.cboSIRS2.Size = new System.Drawing.Size(110, 21);
            this.cboSIRS2.TabIndex = 1;
            this.cboSIRS2.SelectedIndexChanged += new System.EventHandler(this.cboSIRS2_SelectedIndexChanged);
            // 
            // cboSIRS3
            // 
            this.cboSIRS3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSIRS3.Location = new System.Drawing.Point(50, 130);
            this.cboSIRS3.Name = "cboSIRS3";
            this.cboSIRS3.Size = new System.Drawing.Size(110, 21);
            this.cboSIRS3.TabIndex = 2;
            this.cboSIRS3.SelectedIndexChanged += new System.EventHandler(this.cboSIRS3_SelectedIndexChanged);
            // 
            // cmdAF6CP
            // 
            this.cmdAF6CP.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAF6CP.Location = new System.Drawing.Point(205, 27);
            this.cmdAF6CP.Name = "cmdAF6CP";
            this.cmdAF6CP.Size = new System.Drawing.Size(44, 20);
            this.cmdAF6CP.Text = "F6CP";
            this.cmdAF6CP.TabIndex = 3;
            this.cmdAF6CP.Click += new System.EventHandler(this.cmdAF6CP_Click);
            // 
            // cmdBF6CP
            // 
            this.cmdBF6CP.BackColor = System.Drawing.SystemColors.Control;
            this.cmdBF6CP.Location = new System.Drawing.Point(430, 27);
            this.cmdBF6CP.Name = "cmdBF6CP";
            this.cmdBF6CP.Size = new System.Drawing.Size(44, 20);
            this.cmdBF6CP.Text = "F6CP";
            this.cmdBF6CP.TabIndex = 4;
            this.cmdBF6CP.Click += new System.EventHandler(this.cmdBF6CP_Click);
            // 
            // cmdCF6CP
            // 
            this.cmdCF6CP.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCF6CP.Location = new System.Drawing.Point(205, 127);
            this.cmdCF6CP.Name = "cmdCF6CP";
            this.cmdCF6CP.Size = new System.Drawing.Size(44, 20);
            this.cmdCF6CP.Text = "F6CP";
            this.cmdCF6CP.TabIndex = 5;
            this.cmdCF6CP.Click += new System.EventHandler(this.cmdCF6CP_Click);
            // 
            // cmdDF6CP
            // 
            this.cmdDF6CP.BackColor = System.Drawing.SystemColors.Control;
            this.cmdDF6CP.Location = new System.Drawing.Point(430, 127);
            this.cmdDF6CP.Name = "cmdDF6CP";
            this.cmdDF6CP.Size = new System.Drawing.Size(44, 20);
            this.cmdDF6CP.Text = "F6CP";
            this.cmdDF6CP.TabIndex = 6;
            this.cmdDF6CP.Click += new System.EventHandler(this.cmdDF6CP_Click);
            // 
            // cmdEF6CP
            // 
            this.cmdEF6CP.BackColor = System.Drawing.SystemColors.Control;
            this.cmdEF6CP.Location = new System.Drawing.Point(205, 192);
            this.cmdEF6CP.Name = "cmdEF6CP";
            this.cmdEF6CP.Size = new System.Drawing.Size(44, 20);
            this.cmdEF6CP.Text = "F6CP";
            this.cmdEF6CP.TabIndex = 7;
            this.cmdEF6CP.Click += new System.EventHandler(this.cmdEF6CP_Click);
            // 
            // picStretch
            // 
            this.picStretch.BackColor = System.Drawing.Color.White;
            this.picStretch.Visible = false;
            this.picStretch.TabStop = false;
            this.picStretch.Location = new System.Drawing.Point(0, 0);
            this.picStretch.Name = "picStretch";
            this.picStretch.Size = new System.Drawing.Size(693, 232);
            this.picStretch.TabIndex = 1;
            // 
            // tabPsmParameters
            // 
            this.tabPsmParameters.Controls.Add(this.tabPrimary);
            this.tabPsmParameters.Controls.Add(this.tabSecondary);
            this.tabPsmParameters.Controls.Add(this.tabFault);
            this.tabPsmParameters.Controls.Add(this.tabRelay);
            this.tabPsmParameters.Controls.Add(this.tabLoadFlow);
            this.tabPsmParameters.SelectedIndex = 0;
            this.tabPsmParameters.Location = new System.Drawing.Point(0, 234);
            this.tabPsmParameters.Name = "tabPsmParameters";
            this.tabPsmParameters.Size = new System.Drawing.Size(693, 302);
            this.tabPsmParameters.TabIndex = 2;
            this.tabPsmParameters.SelectedIndexChanged += new System.EventHandler(this.tabPsmParameters_SelectedIndexChanged);
            // 
            // tabPrimary
            // 
            this.tabPrimary.Controls.Add(this.cboMutualImpedence);
            this.tabPrimary.Controls.Add(this.grpTtapPostion);
            this.tabPrimary.Controls.Add(this.grpSystemFrequency);
            this.tabPrimary.Controls.Add(this.grpSystemVoltage);
            this.tabPrimary.Controls.Add(this.grpPTCT);
            this.tabPrimary.Controls.Add(this.tabImpedence);
            this.tabPrimary.UseVisualStyleBackColor = true;
            this.tabPrimary.Location = new System.Drawing.Point(4, 22);
            this.tabPrimary.Name = "tabPrimary";
            this.tabPrimary.Size = new System.Drawing.Size(677, 250);
            this.tabPrimary.Text = "Impedance";
            // 
            // tabSecondary
            // 
            this.tabSecondary.UseVisualStyleBackColor = true;
            this.tabSecondary.Location = new System.Drawing.Point(4, 22);
            this.tabSecondary.Name = "tabSecondary";
            this.tabSecondary.Size = new System.Drawing.Size(677, 250);
            this.tabSecondary.Text = "Secondary";
            // 
            // tabFault
            // 
            this.tabFault.Controls.Add(this.chkFaultLoadFlow);
            this.tabFault.Controls.Add(this.grpZfg);
            this.tabFault.Controls.Add(this.grpZValues);
            this.tabFault.Controls.Add(this.grpFaultCoOrdinate);
            this.tabFault.Controls.Add(this.grpFaultImage);
            this.tabFault.Controls.Add(this.grpFaultType);
            this.tabFault.Controls.Add(this.grpFaultElement);
            this.tabFault.UseVisualStyleBackColor = true;
            this.tabFault.Location = new System.Drawing.Point(4, 22);
            this.tabFault.Name = "tabFault";
            this.tabFault.Size = new System.Drawing.Size(677, 250);
            this.tabFault.Text = "Fault";
            // 
            // tabRelay
            // 
            this.tabRelay.Controls.Add(this.cmdExport);
            this.tabRelay.Controls.Add(this.cmdSS1File);
            this.tabRelay.Controls.Add(this.cmdMakeState);
            this.tabRelay.Controls.Add(this.tabRelayLocResult);
            this.tabRelay.UseVisualStyleBackColor = true;
            this.tabRelay.Location = new System.Drawing.Point(4, 22);
            this.tabRelay.Name = "tabRelay";
            this.tabRelay.Size = new System.Drawing.Size(677, 250);
            this.tabRelay.Text = "Relay";
            // 
            // tabLoadFlow
            // 
            this.tabLoadFlow.Controls.Add(this.tabLoadFlowParameters);
            this.tabLoadFlow.UseVisualStyleBackColor = true;
            this.tabLoadFlow.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlow.Name = "tabLoadFlow";
            this.tabLoadFlow.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlow.Text = "Load Flow";
            // 
            // tabImpedence
            // 
            this.tabImpedence.Controls.Add(this.tabImpPrimary);
            this.tabImpedence.Controls.Add(this.tabImpSecondary);
            this.tabImpedence.SelectedIndex = 0;
            this.tabImpedence.Location = new System.Drawing.Point(0, 0);
            this.tabImpedence.Name = "tabImpedence";
            this.tabImpedence.Size = new System.Drawing.Size(432, 250);
            this.tabImpedence.TabIndex = 0;
            // 
            // tabImpPrimary
            // 
            this.tabImpPrimary.Controls.Add(this.grpPrimaryCoOrdinate);
            this.tabImpPrimary.Controls.Add(this.fpsPrimary);
            this.tabImpPrimary.UseVisualStyleBackColor = true;
            this.tabImpPrimary.Location = new System.Drawing.Point(4, 22);
            this.tabImpPrimary.Name = "tabImpPrimary";
            this.tabImpPrimary.Size = new System.Drawing.Size(677, 250);
            this.tabImpPrimary.Text = "Primary";
            // 
            // tabImpSecondary
            // 
            this.tabImpSecondary.Controls.Add(this.grpSecondaryCoOrdinate);
            this.tabImpSecondary.Controls.Add(this.fpsSecondary);
            this.tabImpSecondary.UseVisualStyleBackColor = true;
            this.tabImpSecondary.Location = new System.Drawing.Point(4, 22);
            this.tabImpSecondary.Name = "tabImpSecondary";
            this.tabImpSecondary.Size = new System.Drawing.Size(677, 250);
            this.tabImpSecondary.Text = "Secondary";
            // 
            // fpsPrimary
            // 
            this.fpsPrimary.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsPrimary.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsPrimary.Location = new System.Drawing.Point(3, 3);
            this.fpsPrimary.Name = "fpsPrimary";
            this.fpsPrimary.Size = new System.Drawing.Size(416, 170);
            this.fpsPrimary.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsPrimary_Sheet1});
            this.fpsPrimary.TabIndex = 0;
            this.fpsPrimary.EditModeOn += new System.EventHandler(this.fpsPrimary_EditModeOn);
            this.fpsPrimary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fpsPrimary_KeyDown);
            this.fpsPrimary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fpsPrimary_KeyPress);
            this.fpsPrimary.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpsPrimary_LeaveCell);
            // 
            // fpsPrimary_Sheet1
            // 
            this.fpsPrimary_Sheet1.Reset();
            this.fpsPrimary_Sheet1.ColumnCount = 5;
            this.fpsPrimary_Sheet1.ColumnHeader.RowCount = 2;
            this.fpsPrimary_Sheet1.RowCount = 0;
            this.fpsPrimary_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 0).RowSpan = 2;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Impedance";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 1).ColumnSpan = 2;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Positive Sequence";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 3).ColumnSpan = 2;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 3).Text = "Zero Sequence";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 1).Text = "Magnitude";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 2).Text = "Angle";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 3).Text = "Magnitude";
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 4).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 4).Text = "Angle";
            this.fpsPrimary_Sheet1.Columns.Get(0).Locked = true;
            this.fpsPrimary_Sheet1.Columns.Get(0).Width = 96F;
            this.fpsPrimary_Sheet1.Columns.Get(1).Width = 78F;
            this.fpsPrimary_Sheet1.Columns.Get(2).Width = 78F;
            this.fpsPrimary_Sheet1.Columns.Get(3).Width = 78F;
            this.fpsPrimary_Sheet1.Columns.Get(4).Width = 78F;
            this.fpsPrimary_Sheet1.Rows.Default.Height = 20F;
            this.fpsPrimary_Sheet1.SheetName = "Sheet1";
            // 
            // grpPrimaryCoOrdinate
            // 
            this.grpPrimaryCoOrdinate.Controls.Add(this.optPrimaryCartesian);
            this.grpPrimaryCoOrdinate.Controls.Add(this.optPrimaryPolar);
            this.grpPrimaryCoOrdinate.TabStop = false;
            this.grpPrimaryCoOrdinate.Location = new System.Drawing.Point(3, 176);
            this.grpPrimaryCoOrdinate.Name = "grpPrimaryCoOrdinate";
            this.grpPrimaryCoOrdinate.Size = new System.Drawing.Size(200, 44);
            this.grpPrimaryCoOrdinate.Text = "Coordinate";
            this.grpPrimaryCoOrdinate.TabIndex = 1;
            // 
            // optPrimaryPolar
            // 
            this.optPrimaryPolar.Location = new System.Drawing.Point(10, 18);
            this.optPrimaryPolar.Name = "optPrimaryPolar";
            this.optPrimaryPolar.Size = new System.Drawing.Size(80, 18);
            this.optPrimaryPolar.Text = "Polar";
            this.optPrimaryPolar.TabIndex = 0;
            this.optPrimaryPolar.CheckedChanged += new System.EventHandler(this.optPrimaryPolar_CheckedChanged);
            // 
            // optPrimaryCartesian
            // 
            this.optPrimaryCartesian.Location = new System.Drawing.Point(100, 18);
            this.optPrimaryCartesian.Name = "optPrimaryCartesian";
            this.optPrimaryCartesian.Size = new System.Drawing.Size(80, 18);
            this.optPrimaryCartesian.Text = "Cartesian";
            this.optPrimaryCartesian.TabIndex = 1;
            this.optPrimaryCartesian.CheckedChanged += new System.EventHandler(this.optPrimaryCartesian_CheckedChanged);
            // 
            // fpsSecondary
            // 
            this.fpsSecondary.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSecondary.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSecondary.Location = new System.Drawing.Point(3, 3);
            this.fpsSecondary.Name = "fpsSecondary";
            this.fpsSecondary.Size = new System.Drawing.Size(416, 170);
            this.fpsSecondary.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSecondary_Sheet1});
            this.fpsSecondary.TabIndex = 0;
            this.fpsSecondary.EditModeOn += new System.EventHandler(this.fpsSecondary_EditModeOn);
            this.fpsSecondary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fpsSecondary_KeyDown);
            this.fpsSecondary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fpsSecondary_KeyPress);
            this.fpsSecondary.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpsSecondary_LeaveCell);
            // 
            // fpsSecondary_Sheet1
            // 
            this.fpsSecondary_Sheet1.Reset();
            this.fpsSecondary_Sheet1.ColumnCount = 5;
            this.fpsSecondary_Sheet1.ColumnHeader.RowCount = 2;
            this.fpsSecondary_Sheet1.RowCount = 0;
            this.fpsSecondary_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 0).RowSpan = 2;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Impedance";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 1).ColumnSpan = 2;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Positive Sequence";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 3).ColumnSpan = 2;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 3).Text = "Zero Sequence";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 1).Text = "Magnitude";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 2).Text = "Angle";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 3).Text = "Magnitude";
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 4).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 4).Text = "Angle";
            this.fpsSecondary_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSecondary_Sheet1.Columns.Get(0).Width = 96F;
            this.fpsSecondary_Sheet1.Columns.Get(1).Width = 78F;
            this.fpsSecondary_Sheet1.Columns.Get(2).Width = 78F;
            this.fpsSecondary_Sheet1.Columns.Get(3).Width = 78F;
            this.fpsSecondary_Sheet1.Columns.Get(4).Width = 78F;
            this.fpsSecondary_Sheet1.Rows.Default.Height = 20F;
            this.fpsSecondary_Sheet1.SheetName = "Sheet1";
            // 
            // grpSecondaryCoOrdinate
            // 
            this.grpSecondaryCoOrdinate.Controls.Add(this.optSecondaryCartesian);
            this.grpSecondaryCoOrdinate.Controls.Add(this.optSecondaryPolar);
            this.grpSecondaryCoOrdinate.TabStop = false;
            this.grpSecondaryCoOrdinate.Location = new System.Drawing.Point(3, 176);
            this.grpSecondaryCoOrdinate.Name = "grpSecondaryCoOrdinate";
            this.grpSecondaryCoOrdinate.Size = new System.Drawing.Size(200, 44);
            this.grpSecondaryCoOrdinate.Text = "Coordinate";
            this.grpSecondaryCoOrdinate.TabIndex = 1;
            // 
            // optSecondaryPolar
            // 
            this.optSecondaryPolar.Location = new System.Drawing.Point(10, 18);
            this.optSecondaryPolar.Name = "optSecondaryPolar";
            this.optSecondaryPolar.Size = new System.Drawing.Size(80, 18);
            this.optSecondaryPolar.Text = "Polar";
            this.optSecondaryPolar.TabIndex = 0;
            this.optSecondaryPolar.CheckedChanged += new System.EventHandler(this.optSecondaryPolar_CheckedChanged);
            // 
            // optSecondaryCartesian
            // 
            this.optSecondaryCartesian.Location = new System.Drawing.Point(100, 18);
            this.optSecondaryCartesian.Name = "optSecondaryCartesian";
            this.optSecondaryCartesian.Size = new System.Drawing.Size(80, 18);
            this.optSecondaryCartesian.Text = "Cartesian";
            this.optSecondaryCartesian.TabIndex = 1;
            this.optSecondaryCartesian.CheckedChanged += new System.EventHandler(this.optSecondaryCartesian_CheckedChanged);
            // 
            // grpPTCT
            // 
            this.grpPTCT.Controls.Add(this.txtCT2);
            this.grpPTCT.Controls.Add(this.lblCTRatio);
            this.grpPTCT.Controls.Add(this.txtCT1);
            this.grpPTCT.Controls.Add(this.lblCT);
            this.grpPTCT.Controls.Add(this.txtPT2);
            this.grpPTCT.Controls.Add(this.lblPTRatio);
            this.grpPTCT.Controls.Add(this.txtPT1);
            this.grpPTCT.Controls.Add(this.lblPT);
            this.grpPTCT.TabStop = false;
            this.grpPTCT.Location = new System.Drawing.Point(436, 0);
            this.grpPTCT.Name = "grpPTCT";
            this.grpPTCT.Size = new System.Drawing.Size(240, 70);
            this.grpPTCT.Text = "PT / CT";
            this.grpPTCT.TabIndex = 1;
            // 
            // lblPT
            // 
            this.lblPT.Location = new System.Drawing.Point(8, 20);
            this.lblPT.Name = "lblPT";
            this.lblPT.Size = new System.Drawing.Size(28, 16);
            this.lblPT.Text = "PT";
            this.lblPT.TabIndex = 0;
            // 
            // txtPT1
            // 
            this.txtPT1.Location = new System.Drawing.Point(40, 17);
            this.txtPT1.Name = "txtPT1";
            this.txtPT1.Size = new System.Drawing.Size(80, 20);
            this.txtPT1.TabIndex = 1;
            this.txtPT1.Enter += new System.EventHandler(this.txtPT1_Enter);
            this.txtPT1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPT1_KeyPress);
            this.txtPT1.Validating += new System.ComponentModel.CancelEventHandler(this.txtPT1_Validating);
            // 
            // lblPTRatio
            // 
            this.lblPTRatio.Location = new System.Drawing.Point(124, 20);
            this.lblPTRatio.Name = "lblPTRatio";
            this.lblPTRatio.Size = new System.Drawing.Size(12, 16);
            this.lblPTRatio.Text = "/";
            this.lblPTRatio.TabIndex = 2;
            // 
            // txtPT2
            // 
            this.txtPT2.Location = new System.Drawing.Point(140, 17);
            this.txtPT2.Name = "txtPT2";
            this.txtPT2.Size = new System.Drawing.Size(80, 20);
            this.txtPT2.TabIndex = 3;
            this.txtPT2.Enter += new System.EventHandler(this.txtPT2_Enter);
            this.txtPT2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPT2_KeyPress);
            this.txtPT2.Validating += new System.ComponentModel.CancelEventHandler(this.txtPT2_Validating);
            // 
            // lblCT
            // 
            this.lblCT.Location = new System.Drawing.Point(8, 46);
            this.lblCT.Name = "lblCT";
            this.lblCT.Size = new System.Drawing.Size(28, 16);
            this.lblCT.Text = "CT";
            this.lblCT.TabIndex = 4;
            // 
            // txtCT1
            // 
            this.txtCT1.Location = new System.Drawing.Point(40, 43);
            this.txtCT1.Name = "txtCT1";
            this.txtCT1.Size = new System.Drawing.Size(80, 20);
            this.txtCT1.TabIndex = 5;
            this.txtCT1.Enter += new System.EventHandler(this.txtCT1_Enter);
            this.txtCT1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCT1_KeyPress);
            this.txtCT1.Validating += new System.ComponentModel.CancelEventHandler(this.txtCT1_Validating);
            // 
            // lblCTRatio
            // 
            this.lblCTRatio.Location = new System.Drawing.Point(124, 46);
            this.lblCTRatio.Name = "lblCTRatio";
            this.lblCTRatio.Size = new System.Drawing.Size(12, 16);
            this.lblCTRatio.Text = "/";
            this.lblCTRatio.TabIndex = 6;
            // 
            // txtCT2
            // 
            this.txtCT2.Location = new System.Drawing.Point(140, 43);
            this.txtCT2.Name = "txtCT2";
            this.txtCT2.Size = new System.Drawing.Size(80, 20);
            this.txtCT2.TabIndex = 7;
            this.txtCT2.Enter += new System.EventHandler(this.txtCT2_Enter);
            this.txtCT2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCT2_KeyPress);
            this.txtCT2.Validating += new System.ComponentModel.CancelEventHandler(this.txtCT2_Validating);
            // 
            // grpSystemVoltage
            // 
            this.grpSystemVoltage.Controls.Add(this.lblSystemVoltage);
            this.grpSystemVoltage.Controls.Add(this.txtSystemVoltageX);
            this.grpSystemVoltage.Controls.Add(this.lblSystemVoltagej);
            this.grpSystemVoltage.Controls.Add(this.txtSystemVoltageR);
            this.grpSystemVoltage.TabStop = false;
            this.grpSystemVoltage.Location = new System.Drawing.Point(436, 72);
            this.grpSystemVoltage.Name = "grpSystemVoltage";
            this.grpSystemVoltage.Size = new System.Drawing.Size(240, 46);
            this.grpSystemVoltage.Text = "System Voltage";
            this.grpSystemVoltage.TabIndex = 2;
            // 
            // txtSystemVoltageR
            // 
            this.txtSystemVoltageR.Location = new System.Drawing.Point(8, 17);
            this.txtSystemVoltageR.Name = "txtSystemVoltageR";
            this.txtSystemVoltageR.Size = new System.Drawing.Size(80, 20);
            this.txtSystemVoltageR.TabIndex = 0;
            this.txtSystemVoltageR.Enter += new System.EventHandler(this.txtSystemVoltageR_Enter);
            this.txtSystemVoltageR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSystemVoltageR_KeyPress);
            this.txtSystemVoltageR.Validating += new System.ComponentModel.CancelEventHandler(this.txtSystemVoltageR_Validating);
            // 
            // lblSystemVoltagej
            // 
            this.lblSystemVoltagej.Location = new System.Drawing.Point(92, 20);
            this.lblSystemVoltagej.Name = "lblSystemVoltagej";
            this.lblSystemVoltagej.Size = new System.Drawing.Size(20, 16);
            this.lblSystemVoltagej.Text = "+j";
            this.lblSystemVoltagej.TabIndex = 1;
            // 
            // txtSystemVoltageX
            // 
            this.txtSystemVoltageX.Location = new System.Drawing.Point(114, 17);
            this.txtSystemVoltageX.Name = "txtSystemVoltageX";
            this.txtSystemVoltageX.Size = new System.Drawing.Size(80, 20);
            this.txtSystemVoltageX.TabIndex = 2;
            this.txtSystemVoltageX.Enter += new System.EventHandler(this.txtSystemVoltageX_Enter);
            this.txtSystemVoltageX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSystemVoltageX_KeyPress);
            this.txtSystemVoltageX.Validating += new System.ComponentModel.CancelEventHandler(this.txtSystemVoltageX_Validating);
            // 
            // lblSystemVoltage
            // 
            this.lblSystemVoltage.Location = new System.Drawing.Point(198, 20);
            this.lblSystemVoltage.Name = "lblSystemVoltage";
            this.lblSystemVoltage.Size = new System.Drawing.Size(30, 16);
            this.lblSystemVoltage.Text = "V";
            this.lblSystemVoltage.TabIndex = 3;
            // 
            // grpSystemFrequency
            // 
            this.grpSystemFrequency.Controls.Add(this.cboSystemFrequency);
            this.grpSystemFrequency.TabStop = false;
            this.grpSystemFrequency.Location = new System.Drawing.Point(436, 120);
            this.grpSystemFrequency.Name = "grpSystemFrequency";
            this.grpSystemFrequency.Size = new System.Drawing.Size(118, 46);
            this.grpSystemFrequency.Text = "System Frequency";
            this.grpSystemFrequency.TabIndex = 3;
            // 
            // cboSystemFrequency
            // 
            this.cboSystemFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSystemFrequency.Location = new System.Drawing.Point(8, 17);
            this.cboSystemFrequency.Name = "cboSystemFrequency";
            this.cboSystemFrequency.Size = new System.Drawing.Size(100, 21);
            this.cboSystemFrequency.Items.AddRange(new object[] {
            "60 Hz",
            "50 Hz"});
            this.cboSystemFrequency.TabIndex = 0;
            this.cboSystemFrequency.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSystemFrequency_KeyPress);
            this.cboSystemFrequency.SelectedIndexChanged += new System.EventHandler(this.cboSystemFrequency_SelectedIndexChanged);
            // 
            // grpTtapPostion
            // 
            this.grpTtapPostion.Controls.Add(this.lblTtapPostion);
            this.grpTtapPostion.Controls.Add(this.txtTtapPostion);
            this.grpTtapPostion.TabStop = false;
            this.grpTtapPostion.Location = new System.Drawing.Point(558, 120);
            this.grpTtapPostion.Name = "grpTtapPostion";
            this.grpTtapPostion.Size = new System.Drawing.Size(118, 46);
            this.grpTtapPostion.Text = "Tap Position";
            this.grpTtapPostion.TabIndex = 4;
            // 
            // txtTtapPostion
            // 
            this.txtTtapPostion.Location = new System.Drawing.Point(8, 17);
            this.txtTtapPostion.Name = "txtTtapPostion";
            this.txtTtapPostion.Size = new System.Drawing.Size(70, 20);
            this.txtTtapPostion.TabIndex = 0;
            this.txtTtapPostion.Enter += new System.EventHandler(this.txtTtapPostion_Enter);
            this.txtTtapPostion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTtapPostion_KeyPress);
            this.txtTtapPostion.Validating += new System.ComponentModel.CancelEventHandler(this.txtTtapPostion_Validating);
            // 
            // lblTtapPostion
            // 
            this.lblTtapPostion.Location = new System.Drawing.Point(82, 20);
            this.lblTtapPostion.Name = "lblTtapPostion";
            this.lblTtapPostion.Size = new System.Drawing.Size(20, 16);
            this.lblTtapPostion.Text = "%";
            this.lblTtapPostion.TabIndex = 1;
            // 
            // cboMutualImpedence
            // 
            this.cboMutualImpedence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMutualImpedence.Location = new System.Drawing.Point(436, 176);
            this.cboMutualImpedence.Name = "cboMutualImpedence";
            this.cboMutualImpedence.Size = new System.Drawing.Size(160, 21);
            this.cboMutualImpedence.Items.AddRange(new object[] {
            "Mutual",
            "No Mutual"});
            this.cboMutualImpedence.TabIndex = 5;
            this.cboMutualImpedence.SelectedIndexChanged += new System.EventHandler(this.cboMutualImpedence_SelectedIndexChanged);
            // 
            // grpFaultElement
            // 
            this.grpFaultElement.Controls.Add(this.lblLocationPercentage);
            this.grpFaultElement.Controls.Add(this.txtFaultLocation);
            this.grpFaultElement.Controls.Add(this.lblLocation);
            this.grpFaultElement.Controls.Add(this.cboFaultElement);
            this.grpFaultElement.Controls.Add(this.lblFaultElement);
            this.grpFaultElement.TabStop = false;
            this.grpFaultElement.Location = new System.Drawing.Point(3, 0);
            this.grpFaultElement.Name = "grpFaultElement";
            this.grpFaultElement.Size = new System.Drawing.Size(330, 75);
            this.grpFaultElement.Text = "Fault Element";
            this.grpFaultElement.TabIndex = 0;
            // 
            // lblFaultElement
            // 
            this.lblFaultElement.Location = new System.Drawing.Point(8, 20);
            this.lblFaultElement.Name = "lblFaultElement";
            this.lblFaultElement.Size = new System.Drawing.Size(90, 16);
            this.lblFaultElement.Text = "Fault Element";
            this.lblFaultElement.TabIndex = 0;
            // 
            // cboFaultElement
            // 
            this.cboFaultElement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFaultElement.Location = new System.Drawing.Point(100, 17);
            this.cboFaultElement.Name = "cboFaultElement";
            this.cboFaultElement.Size = new System.Drawing.Size(220, 21);
            this.cboFaultElement.TabIndex = 1;
            this.cboFaultElement.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFaultElement_KeyPress);
            this.cboFaultElement.SelectedIndexChanged += new System.EventHandler(this.cboFaultElement_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(8, 48);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(90, 16);
            this.lblLocation.Text = "Location";
            this.lblLocation.TabIndex = 2;
            // 
            // txtFaultLocation
            // 
            this.txtFaultLocation.Location = new System.Drawing.Point(100, 45);
            this.txtFaultLocation.Name = "txtFaultLocation";
            this.txtFaultLocation.Size = new System.Drawing.Size(60, 20);
            this.txtFaultLocation.TabIndex = 3;
            this.txtFaultLocation.Enter += new System.EventHandler(this.txtFaultLocation_Enter);
            this.txtFaultLocation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFaultLocation_KeyPress);
            this.txtFaultLocation.Validating += new System.ComponentModel.CancelEventHandler(this.txtFaultLocation_Validating);
            // 
            // lblLocationPercentage
            // 
            this.lblLocationPercentage.Location = new System.Drawing.Point(164, 48);
            this.lblLocationPercentage.Name = "lblLocationPercentage";
            this.lblLocationPercentage.Size = new System.Drawing.Size(160, 16);
            this.lblLocationPercentage.Text = "%";
            this.lblLocationPercentage.TabIndex = 4;
            // 
            // grpFaultType
            // 
            this.grpFaultType.Controls.Add(this.cboFaultType);
            this.grpFaultType.Controls.Add(this.lblFaultType);
            this.grpFaultType.TabStop = false;
            this.grpFaultType.Location = new System.Drawing.Point(3, 78);
            this.grpFaultType.Name = "grpFaultType";
            this.grpFaultType.Size = new System.Drawing.Size(330, 48);
            this.grpFaultType.Text = "Fault Type";
            this.grpFaultType.TabIndex = 1;
            // 
            // lblFaultType
            // 
            this.lblFaultType.Location = new System.Drawing.Point(8, 20);
            this.lblFaultType.Name = "lblFaultType";
            this.lblFaultType.Size = new System.Drawing.Size(90, 16);
            this.lblFaultType.Text = "Fault Type";
            this.lblFaultType.TabIndex = 0;
            // 
            // cboFaultType
            // 
            this.cboFaultType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFaultType.Location = new System.Drawing.Point(100, 17);
            this.cboFaultType.Name = "cboFaultType";
            this.cboFaultType.Size = new System.Drawing.Size(120, 21);
            this.cboFaultType.TabIndex = 1;
            this.cboFaultType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboFaultType_KeyPress);
            this.cboFaultType.SelectedIndexChanged += new System.EventHandler(this.cboFaultType_SelectedIndexChanged);
            // 
            // grpFaultImage
            // 
            this.grpFaultImage.Controls.Add(this.panel3Ph);
            this.grpFaultImage.Controls.Add(this.panelPh_Ph_G);
            this.grpFaultImage.Controls.Add(this.panelPh_Ph);
            this.grpFaultImage.Controls.Add(this.panelPh_G);
            this.grpFaultImage.TabStop = false;
            this.grpFaultImage.Location = new System.Drawing.Point(3, 128);
            this.grpFaultImage.Name = "grpFaultImage";
            this.grpFaultImage.Size = new System.Drawing.Size(330, 96);
            this.grpFaultImage.Text = "";
            this.grpFaultImage.TabIndex = 2;
            // 
            // panelPh_G
            // 
            this.panelPh_G.Controls.Add(this.picFaultPh_G);
            this.panelPh_G.Location = new System.Drawing.Point(8, 14);
            this.panelPh_G.Name = "panelPh_G";
            this.panelPh_G.Size = new System.Drawing.Size(72, 74);
            this.panelPh_G.TabIndex = 0;
            // 
            // picFaultPh_G
            // 
            this.picFaultPh_G.BackColor = System.Drawing.Color.White;
            this.picFaultPh_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFaultPh_G.TabStop = false;
            this.picFaultPh_G.Location = new System.Drawing.Point(3, 3);
            this.picFaultPh_G.Name = "picFaultPh_G";
            this.picFaultPh_G.Size = new System.Drawing.Size(66, 68);
            this.picFaultPh_G.TabIndex = 0;
            // 
            // panelPh_Ph
            // 
            this.panelPh_Ph.Controls.Add(this.picFaultPh_Ph);
            this.panelPh_Ph.Location = new System.Drawing.Point(88, 14);
            this.panelPh_Ph.Name = "panelPh_Ph";
            this.panelPh_Ph.Size = new System.Drawing.Size(72, 74);
            this.panelPh_Ph.TabIndex = 1;
            // 
            // picFaultPh_Ph
            // 
            this.picFaultPh_Ph.BackColor = System.Drawing.Color.White;
            this.picFaultPh_Ph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFaultPh_Ph.TabStop = false;
            this.picFaultPh_Ph.Location = new System.Drawing.Point(3, 3);
            this.picFaultPh_Ph.Name = "picFaultPh_Ph";
            this.picFaultPh_Ph.Size = new System.Drawing.Size(66, 68);
            this.picFaultPh_Ph.TabIndex = 0;
            // 
            // panelPh_Ph_G
            // 
            this.panelPh_Ph_G.Controls.Add(this.picFaultPh_Ph_G);
            this.panelPh_Ph_G.Location = new System.Drawing.Point(168, 14);
            this.panelPh_Ph_G.Name = "panelPh_Ph_G";
            this.panelPh_Ph_G.Size = new System.Drawing.Size(72, 74);
            this.panelPh_Ph_G.TabIndex = 2;
            // 
            // picFaultPh_Ph_G
            // 
            this.picFaultPh_Ph_G.BackColor = System.Drawing.Color.White;
            this.picFaultPh_Ph_G.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFaultPh_Ph_G.TabStop = false;
            this.picFaultPh_Ph_G.Location = new System.Drawing.Point(3, 3);
            this.picFaultPh_Ph_G.Name = "picFaultPh_Ph_G";
            this.picFaultPh_Ph_G.Size = new System.Drawing.Size(66, 68);
            this.picFaultPh_Ph_G.TabIndex = 0;
            // 
            // panel3Ph
            // 
            this.panel3Ph.Controls.Add(this.picFault3Ph);
            this.panel3Ph.Location = new System.Drawing.Point(248, 14);
            this.panel3Ph.Name = "panel3Ph";
            this.panel3Ph.Size = new System.Drawing.Size(72, 74);
            this.panel3Ph.TabIndex = 3;
            // 
            // picFault3Ph
            // 
            this.picFault3Ph.BackColor = System.Drawing.Color.White;
            this.picFault3Ph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFault3Ph.TabStop = false;
            this.picFault3Ph.Location = new System.Drawing.Point(3, 3);
            this.picFault3Ph.Name = "picFault3Ph";
            this.picFault3Ph.Size = new System.Drawing.Size(66, 68);
            this.picFault3Ph.TabIndex = 0;
            // 
            // grpFaultCoOrdinate
            // 
            this.grpFaultCoOrdinate.Controls.Add(this.optFaultCartesian);
            this.grpFaultCoOrdinate.Controls.Add(this.optFaultPolar);
            this.grpFaultCoOrdinate.TabStop = false;
            this.grpFaultCoOrdinate.Location = new System.Drawing.Point(340, 0);
            this.grpFaultCoOrdinate.Name = "grpFaultCoOrdinate";
            this.grpFaultCoOrdinate.Size = new System.Drawing.Size(166, 44);
            this.grpFaultCoOrdinate.Text = "Coordinate";
            this.grpFaultCoOrdinate.TabIndex = 3;
            // 
            // optFaultPolar
            // 
            this.optFaultPolar.Location = new System.Drawing.Point(8, 18);
            this.optFaultPolar.Name = "optFaultPolar";
            this.optFaultPolar.Size = new System.Drawing.Size(80, 18);
            this.optFaultPolar.Text = "Polar";
            this.optFaultPolar.TabIndex = 0;
            this.optFaultPolar.CheckedChanged += new System.EventHandler(this.optFaultPolar_CheckedChanged);
            this.optFaultPolar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optFaultPolar_KeyPress);
            // 
            // optFaultCartesian
            // 
            this.optFaultCartesian.Location = new System.Drawing.Point(84, 18);
            this.optFaultCartesian.Name = "optFaultCartesian";
            this.optFaultCartesian.Size = new System.Drawing.Size(80, 18);
            this.optFaultCartesian.Text = "Cartesian";
            this.optFaultCartesian.TabIndex = 1;
            this.optFaultCartesian.CheckedChanged += new System.EventHandler(this.optFaultCartesian_CheckedChanged);
            this.optFaultCartesian.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optFaultCartesian_KeyPress);
            // 
            // grpZValues
            // 
            this.grpZValues.Controls.Add(this.optFaultSecondary);
            this.grpZValues.Controls.Add(this.optFaultPrimary);
            this.grpZValues.TabStop = false;
            this.grpZValues.Location = new System.Drawing.Point(510, 0);
            this.grpZValues.Name = "grpZValues";
            this.grpZValues.Size = new System.Drawing.Size(166, 44);
            this.grpZValues.Text = "Z Values";
            this.grpZValues.TabIndex = 4;
            // 
            // optFaultPrimary
            // 
            this.optFaultPrimary.Location = new System.Drawing.Point(8, 18);
            this.optFaultPrimary.Name = "optFaultPrimary";
            this.optFaultPrimary.Size = new System.Drawing.Size(80, 18);
            this.optFaultPrimary.Text = "Primary";
            this.optFaultPrimary.TabIndex = 0;
            this.optFaultPrimary.CheckedChanged += new System.EventHandler(this.optFaultPrimary_CheckedChanged);
            this.optFaultPrimary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optFaultPrimary_KeyPress);
            // 
            // optFaultSecondary
            // 
            this.optFaultSecondary.Location = new System.Drawing.Point(84, 18);
            this.optFaultSecondary.Name = "optFaultSecondary";
            this.optFaultSecondary.Size = new System.Drawing.Size(80, 18);
            this.optFaultSecondary.Text = "Secondary";
            this.optFaultSecondary.TabIndex = 1;
            this.optFaultSecondary.CheckedChanged += new System.EventHandler(this.optFaultSecondary_CheckedChanged);
            this.optFaultSecondary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.optFaultSecondary_KeyPress);
            // 
            // grpZfg
            // 
            this.grpZfg.Controls.Add(this.lblZfFaultStatus);
            this.grpZfg.Controls.Add(this.txtZFDeg);
            this.grpZfg.Controls.Add(this.txtZFOhm);
            this.grpZfg.Controls.Add(this.lblZf);
            this.grpZfg.Controls.Add(this.lblFaultStatus);
            this.grpZfg.Controls.Add(this.txtDegree);
            this.grpZfg.Controls.Add(this.txtZfg);
            this.grpZfg.Controls.Add(this.lblZfg);
            this.grpZfg.Controls.Add(this.lblDegree);
            this.grpZfg.Controls.Add(this.lblOhm);
            this.grpZfg.TabStop = false;
            this.grpZfg.Location = new System.Drawing.Point(340, 48);
            this.grpZfg.Name = "grpZfg";
            this.grpZfg.Size = new System.Drawing.Size(336, 96);
            this.grpZfg.Text = "Fault Impedance";
            this.grpZfg.TabIndex = 5;
            // 
            // lblOhm
            // 
            this.lblOhm.Location = new System.Drawing.Point(44, 16);
            this.lblOhm.Name = "lblOhm";
            this.lblOhm.Size = new System.Drawing.Size(80, 16);
            this.lblOhm.Text = "Magnitude";
            this.lblOhm.TabIndex = 0;
            // 
            // lblDegree
            // 
            this.lblDegree.Location = new System.Drawing.Point(134, 16);
            this.lblDegree.Name = "lblDegree";
            this.lblDegree.Size = new System.Drawing.Size(80, 16);
            this.lblDegree.Text = "Angle";
            this.lblDegree.TabIndex = 1;
            // 
            // lblZfg
            // 
            this.lblZfg.Location = new System.Drawing.Point(8, 38);
            this.lblZfg.Name = "lblZfg";
            this.lblZfg.Size = new System.Drawing.Size(34, 16);
            this.lblZfg.Text = "Zfg";
            this.lblZfg.TabIndex = 2;
            // 
            // txtZfg
            // 
            this.txtZfg.Location = new System.Drawing.Point(44, 35);
            this.txtZfg.Name = "txtZfg";
            this.txtZfg.Size = new System.Drawing.Size(80, 20);
            this.txtZfg.TabIndex = 3;
            this.txtZfg.Enter += new System.EventHandler(this.txtZfg_Enter);
            this.txtZfg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZfg_KeyPress);
            this.txtZfg.Validating += new System.ComponentModel.CancelEventHandler(this.txtZfg_Validating);
            // 
            // txtDegree
            // 
            this.txtDegree.Location = new System.Drawing.Point(134, 35);
            this.txtDegree.Name = "txtDegree";
            this.txtDegree.Size = new System.Drawing.Size(80, 20);
            this.txtDegree.TabIndex = 4;
            this.txtDegree.Enter += new System.EventHandler(this.txtDegree_Enter);
            this.txtDegree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDegree_KeyPress);
            this.txtDegree.Validating += new System.ComponentModel.CancelEventHandler(this.txtDegree_Validating);
            // 
            // lblFaultStatus
            // 
            this.lblFaultStatus.Location = new System.Drawing.Point(222, 38);
            this.lblFaultStatus.Name = "lblFaultStatus";
            this.lblFaultStatus.Size = new System.Drawing.Size(100, 16);
            this.lblFaultStatus.Text = "(Secondary)";
            this.lblFaultStatus.TabIndex = 5;
            // 
            // lblZf
            // 
            this.lblZf.Location = new System.Drawing.Point(8, 66);
            this.lblZf.Name = "lblZf";
            this.lblZf.Size = new System.Drawing.Size(34, 16);
            this.lblZf.Text = "Zf";
            this.lblZf.TabIndex = 6;
            // 
            // txtZFOhm
            // 
            this.txtZFOhm.Location = new System.Drawing.Point(44, 63);
            this.txtZFOhm.Name = "txtZFOhm";
            this.txtZFOhm.Size = new System.Drawing.Size(80, 20);
            this.txtZFOhm.TabIndex = 7;
            this.txtZFOhm.Enter += new System.EventHandler(this.txtZFOhm_Enter);
            this.txtZFOhm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZFOhm_KeyPress);
            this.txtZFOhm.Validating += new System.ComponentModel.CancelEventHandler(this.txtZFOhm_Validating);
            // 
            // txtZFDeg
            // 
            this.txtZFDeg.Location = new System.Drawing.Point(134, 63);
            this.txtZFDeg.Name = "txtZFDeg";
            this.txtZFDeg.Size = new System.Drawing.Size(80, 20);
            this.txtZFDeg.TabIndex = 8;
            this.txtZFDeg.Enter += new System.EventHandler(this.txtZFDeg_Enter);
            this.txtZFDeg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtZFDeg_KeyPress);
            this.txtZFDeg.Validating += new System.ComponentModel.CancelEventHandler(this.txtZFDeg_Validating);
            // 
            // lblZfFaultStatus
            // 
            this.lblZfFaultStatus.Location = new System.Drawing.Point(222, 66);
            this.lblZfFaultStatus.Name = "lblZfFaultStatus";
            this.lblZfFaultStatus.Size = new System.Drawing.Size(100, 16);
            this.lblZfFaultStatus.Text = "(Secondary)";
            this.lblZfFaultStatus.TabIndex = 9;
            // 
            // chkFaultLoadFlow
            // 
            this.chkFaultLoadFlow.Location = new System.Drawing.Point(340, 150);
            this.chkFaultLoadFlow.Name = "chkFaultLoadFlow";
            this.chkFaultLoadFlow.Size = new System.Drawing.Size(200, 20);
            this.chkFaultLoadFlow.Text = "Include Load Flow";
            this.chkFaultLoadFlow.TabIndex = 6;
            this.chkFaultLoadFlow.CheckedChanged += new System.EventHandler(this.chkFaultLoadFlow_CheckedChanged);
            this.chkFaultLoadFlow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.chkFaultLoadFlow_KeyPress);
            // 
            // tabRelayLocResult
            // 
            this.tabRelayLocResult.Controls.Add(this.tabLocation);
            this.tabRelayLocResult.Controls.Add(this.tabResult);
            this.tabRelayLocResult.SelectedIndex = 0;
            this.tabRelayLocResult.Location = new System.Drawing.Point(0, 0);
            this.tabRelayLocResult.Name = "tabRelayLocResult";
            this.tabRelayLocResult.Size = new System.Drawing.Size(586, 250);
            this.tabRelayLocResult.TabIndex = 0;
            // 
            // tabLocation
            // 
            this.tabLocation.Controls.Add(this.chkRelayLoadFlow);
            this.tabLocation.Controls.Add(this.cboSourceNames);
            this.tabLocation.Controls.Add(this.lblSourceNames);
            this.tabLocation.Controls.Add(this.grpBreakerCoordinate);
            this.tabLocation.Controls.Add(this.fpsRelay);
            this.tabLocation.UseVisualStyleBackColor = true;
            this.tabLocation.Location = new System.Drawing.Point(4, 22);
            this.tabLocation.Name = "tabLocation";
            this.tabLocation.Size = new System.Drawing.Size(677, 250);
            this.tabLocation.Text = "Polarizing";
            // 
            // tabResult
            // 
            this.tabResult.Controls.Add(this.tabBreaker);
            this.tabResult.UseVisualStyleBackColor = true;
            this.tabResult.Location = new System.Drawing.Point(4, 22);
            this.tabResult.Name = "tabResult";
            this.tabResult.Size = new System.Drawing.Size(677, 250);
            this.tabResult.Text = "Result";
            // 
            // fpsRelay
            // 
            this.fpsRelay.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelay.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelay.Location = new System.Drawing.Point(3, 3);
            this.fpsRelay.Name = "fpsRelay";
            this.fpsRelay.Size = new System.Drawing.Size(330, 200);
            this.fpsRelay.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelay_Sheet1});
            this.fpsRelay.TabIndex = 0;
            this.fpsRelay.ComboCloseUp += new FarPoint.Win.Spread.EditorNotifyEventHandler(this.fpsRelay_ComboCloseUp);
            // 
            // fpsRelay_Sheet1
            // 
            this.fpsRelay_Sheet1.Reset();
            this.fpsRelay_Sheet1.ColumnCount = 3;
            this.fpsRelay_Sheet1.ColumnHeader.RowCount = 2;
            this.fpsRelay_Sheet1.RowCount = 0;
            this.fpsRelay_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 0).RowSpan = 2;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Relay Location";
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 1).ColumnSpan = 2;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Polarizing";
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(1, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(1, 1).Text = "Source";
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(1, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelay_Sheet1.ColumnHeader.Cells.Get(1, 2).Text = "Qty";
            this.fpsRelay_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelay_Sheet1.Columns.Get(0).Width = 100F;
            this.fpsRelay_Sheet1.Columns.Get(1).Width = 100F;
            this.fpsRelay_Sheet1.Columns.Get(2).Width = 110F;
            this.fpsRelay_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelay_Sheet1.SheetName = "Sheet1";
            // 
            // grpBreakerCoordinate
            // 
            this.grpBreakerCoordinate.Controls.Add(this.optRelayLocationCartesian);
            this.grpBreakerCoordinate.Controls.Add(this.optRelayLocationPolar);
            this.grpBreakerCoordinate.TabStop = false;
            this.grpBreakerCoordinate.Location = new System.Drawing.Point(340, 3);
            this.grpBreakerCoordinate.Name = "grpBreakerCoordinate";
            this.grpBreakerCoordinate.Size = new System.Drawing.Size(166, 44);
            this.grpBreakerCoordinate.Text = "Coordinate";
            this.grpBreakerCoordinate.TabIndex = 1;
            // 
            // optRelayLocationPolar
            // 
            this.optRelayLocationPolar.Location = new System.Drawing.Point(8, 18);
            this.optRelayLocationPolar.Name = "optRelayLocationPolar";
            this.optRelayLocationPolar.Size = new System.Drawing.Size(80, 18);
            this.optRelayLocationPolar.Text = "Polar";
            this.optRelayLocationPolar.TabIndex = 0;
            this.optRelayLocationPolar.CheckedChanged += new System.EventHandler(this.optRelayLocationPolar_CheckedChanged);
            // 
            // optRelayLocationCartesian
            // 
            this.optRelayLocationCartesian.Location = new System.Drawing.Point(84, 18);
            this.optRelayLocationCartesian.Name = "optRelayLocationCartesian";
            this.optRelayLocationCartesian.Size = new System.Drawing.Size(80, 18);
            this.optRelayLocationCartesian.Text = "Cartesian";
            this.optRelayLocationCartesian.TabIndex = 1;
            // 
            // lblSourceNames
            // 
            this.lblSourceNames.Location = new System.Drawing.Point(340, 56);
            this.lblSourceNames.Name = "lblSourceNames";
            this.lblSourceNames.Size = new System.Drawing.Size(160, 16);
            this.lblSourceNames.Text = "Source Names";
            this.lblSourceNames.TabIndex = 2;
            // 
            // cboSourceNames
            // 
            this.cboSourceNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSourceNames.Location = new System.Drawing.Point(340, 74);
            this.cboSourceNames.Name = "cboSourceNames";
            this.cboSourceNames.Size = new System.Drawing.Size(170, 21);
            this.cboSourceNames.Items.AddRange(new object[] {
            "VA,VB,VC,IA,IB,IC",
            "VA,VB,VC,I1,I2,I3",
            "V1,V2,V3,I1,I2,I3"});
            this.cboSourceNames.TabIndex = 3;
            this.cboSourceNames.SelectedIndexChanged += new System.EventHandler(this.cboSourceNames_SelectedIndexChanged);
            // 
            // chkRelayLoadFlow
            // 
            this.chkRelayLoadFlow.Location = new System.Drawing.Point(340, 104);
            this.chkRelayLoadFlow.Name = "chkRelayLoadFlow";
            this.chkRelayLoadFlow.Size = new System.Drawing.Size(200, 20);
            this.chkRelayLoadFlow.Text = "Include Load Flow";
            this.chkRelayLoadFlow.TabIndex = 4;
            this.chkRelayLoadFlow.CheckedChanged += new System.EventHandler(this.chkRelayLoadFlow_CheckedChanged);
            // 
            // tabBreaker
            // 
            this.tabBreaker.Controls.Add(this.tabRelayBreakerA);
            this.tabBreaker.Controls.Add(this.tabRelayBreakerB);
            this.tabBreaker.Controls.Add(this.tabRelayBreakerC);
            this.tabBreaker.Controls.Add(this.tabRelayBreakerD);
            this.tabBreaker.Controls.Add(this.tabRelayBreakerE);
            this.tabBreaker.SelectedIndex = 0;
            this.tabBreaker.Location = new System.Drawing.Point(0, 0);
            this.tabBreaker.Name = "tabBreaker";
            this.tabBreaker.Size = new System.Drawing.Size(574, 224);
            this.tabBreaker.TabIndex = 0;
            // 
            // tabRelayBreakerA
            // 
            this.tabRelayBreakerA.Controls.Add(this.grpSymlCompBreakerA);
            this.tabRelayBreakerA.Controls.Add(this.grpBreakerASource);
            this.tabRelayBreakerA.UseVisualStyleBackColor = true;
            this.tabRelayBreakerA.Location = new System.Drawing.Point(4, 22);
            this.tabRelayBreakerA.Name = "tabRelayBreakerA";
            this.tabRelayBreakerA.Size = new System.Drawing.Size(677, 250);
            this.tabRelayBreakerA.Text = "Relay A";
            // 
            // grpBreakerASource
            // 
            this.grpBreakerASource.Controls.Add(this.fpsSourceBreakerA);
            this.grpBreakerASource.TabStop = false;
            this.grpBreakerASource.Location = new System.Drawing.Point(3, 0);
            this.grpBreakerASource.Name = "grpBreakerASource";
            this.grpBreakerASource.Size = new System.Drawing.Size(280, 194);
            this.grpBreakerASource.Text = "Sources";
            this.grpBreakerASource.TabIndex = 0;
            // 
            // fpsSourceBreakerA
            // 
            this.fpsSourceBreakerA.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerA.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerA.Location = new System.Drawing.Point(6, 16);
            this.fpsSourceBreakerA.Name = "fpsSourceBreakerA";
            this.fpsSourceBreakerA.Size = new System.Drawing.Size(268, 172);
            this.fpsSourceBreakerA.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSourceBreakerA_Sheet1});
            this.fpsSourceBreakerA.TabIndex = 0;
            // 
            // fpsSourceBreakerA_Sheet1
            // 
            this.fpsSourceBreakerA_Sheet1.Reset();
            this.fpsSourceBreakerA_Sheet1.ColumnCount = 3;
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSourceBreakerA_Sheet1.RowCount = 6;
            this.fpsSourceBreakerA_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSourceBreakerA_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSourceBreakerA_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSourceBreakerA_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSourceBreakerA_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSourceBreakerA_Sheet1.Rows.Default.Height = 20F;
            this.fpsSourceBreakerA_Sheet1.SheetName = "Sheet1";
            // 
            // grpSymlCompBreakerA
            // 
            this.grpSymlCompBreakerA.Controls.Add(this.fpsSymlCompBreakerA);
            this.grpSymlCompBreakerA.TabStop = false;
            this.grpSymlCompBreakerA.Location = new System.Drawing.Point(286, 0);
            this.grpSymlCompBreakerA.Name = "grpSymlCompBreakerA";
            this.grpSymlCompBreakerA.Size = new System.Drawing.Size(280, 194);
            this.grpSymlCompBreakerA.Text = "Symmetrical Components";
            this.grpSymlCompBreakerA.TabIndex = 1;
            // 
            // fpsSymlCompBreakerA
            // 
            this.fpsSymlCompBreakerA.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerA.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerA.Location = new System.Drawing.Point(6, 16);
            this.fpsSymlCompBreakerA.Name = "fpsSymlCompBreakerA";
            this.fpsSymlCompBreakerA.Size = new System.Drawing.Size(268, 172);
            this.fpsSymlCompBreakerA.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSymlCompBreakerA_Sheet1});
            this.fpsSymlCompBreakerA.TabIndex = 0;
            // 
            // fpsSymlCompBreakerA_Sheet1
            // 
            this.fpsSymlCompBreakerA_Sheet1.Reset();
            this.fpsSymlCompBreakerA_Sheet1.ColumnCount = 3;
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSymlCompBreakerA_Sheet1.RowCount = 6;
            this.fpsSymlCompBreakerA_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(0, 0).Text = "V0";
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(1, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(1, 0).Text = "V1";
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(2, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(2, 0).Text = "V2";
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(3, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(3, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(3, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(3, 0).Text = "I0";
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(4, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(4, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(4, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(4, 0).Text = "I1";
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(5, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(5, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(5, 0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Cells.Get(5, 0).Text = "I2";
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerA_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSymlCompBreakerA_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSymlCompBreakerA_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSymlCompBreakerA_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSymlCompBreakerA_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSymlCompBreakerA_Sheet1.Rows.Default.Height = 20F;
            this.fpsSymlCompBreakerA_Sheet1.SheetName = "Sheet1";
            // 
            // tabRelayBreakerB
            // 
            this.tabRelayBreakerB.Controls.Add(this.grpSymlCompBreakerB);
            this.tabRelayBreakerB.Controls.Add(this.grpBreakerBSource);
            this.tabRelayBreakerB.UseVisualStyleBackColor = true;
            this.tabRelayBreakerB.Location = new System.Drawing.Point(4, 22);
            this.tabRelayBreakerB.Name = "tabRelayBreakerB";
            this.tabRelayBreakerB.Size = new System.Drawing.Size(677, 250);
            this.tabRelayBreakerB.Text = "Relay B";
            // 
            // grpBreakerBSource
            // 
            this.grpBreakerBSource.Controls.Add(this.fpsSourceBreakerB);
            this.grpBreakerBSource.TabStop = false;
            this.grpBreakerBSource.Location = new System.Drawing.Point(3, 0);
            this.grpBreakerBSource.Name = "grpBreakerBSource";
            this.grpBreakerBSource.Size = new System.Drawing.Size(280, 194);
            this.grpBreakerBSource.Text = "Sources";
            this.grpBreakerBSource.TabIndex = 0;
            // 
            // fpsSourceBreakerB
            // 
            this.fpsSourceBreakerB.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerB.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerB.Location = new System.Drawing.Point(6, 16);
            this.fpsSourceBreakerB.Name = "fpsSourceBreakerB";
            this.fpsSourceBreakerB.Size = new System.Drawing.Size(268, 172);
            this.fpsSourceBreakerB.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSourceBreakerB_Sheet1});
            this.fpsSourceBreakerB.TabIndex = 0;
            // 
            // fpsSourceBreakerB_Sheet1
            // 
            this.fpsSourceBreakerB_Sheet1.Reset();
            this.fpsSourceBreakerB_Sheet1.ColumnCount = 3;
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSourceBreakerB_Sheet1.RowCount = 6;
            this.fpsSourceBreakerB_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSourceBreakerB_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSourceBreakerB_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSourceBreakerB_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSourceBreakerB_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSourceBreakerB_Sheet1.Rows.Default.Height = 20F;
            this.fpsSourceBreakerB_Sheet1.SheetName = "Sheet1";
            // 
            // grpSymlCompBreakerB
            // 
            this.grpSymlCompBreakerB.Controls.Add(this.fpsSymlCompBreakerB);
            this.grpSymlCompBreakerB.TabStop = false;
            this.grpSymlCompBreakerB.Location = new System.Drawing.Point(286, 0);
            this.grpSymlCompBreakerB.Name = "grpSymlCompBreakerB";
            this.grpSymlCompBreakerB.Size = new System.Drawing.Size(280, 194);
            this.grpSymlCompBreakerB.Text = "Symmetrical Components";
            this.grpSymlCompBreakerB.TabIndex = 1;
            // 
            // fpsSymlCompBreakerB
            // 
            this.fpsSymlCompBreakerB.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerB.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerB.Location = new System.Drawing.Point(6, 16);
            this.fpsSymlCompBreakerB.Name = "fpsSymlCompBreakerB";
            this.fpsSymlCompBreakerB.Size = new System.Drawing.Size(268, 172);
            this.fpsSymlCompBreakerB.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSymlCompBreakerB_Sheet1});
            this.fpsSymlCompBreakerB.TabIndex = 0;
            // 
            // fpsSymlCompBreakerB_Sheet1
            // 
            this.fpsSymlCompBreakerB_Sheet1.Reset();
            this.fpsSymlCompBreakerB_Sheet1.ColumnCount = 3;
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSymlCompBreakerB_Sheet1.RowCount = 6;
            this.fpsSymlCompBreakerB_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(0, 0).Text = "V0";
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(1, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(1, 0).Text = "V1";
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(2, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(2, 0).Text = "V2";
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(3, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(3, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(3, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(3, 0).Text = "I0";
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(4, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(4, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(4, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(4, 0).Text = "I1";
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(5, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(5, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(5, 0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Cells.Get(5, 0).Text = "I2";
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerB_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSymlCompBreakerB_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSymlCompBreakerB_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSymlCompBreakerB_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSymlCompBreakerB_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSymlCompBreakerB_Sheet1.Rows.Default.Height = 20F;
            this.fpsSymlCompBreakerB_Sheet1.SheetName = "Sheet1";
            // 
            // tabRelayBreakerC
            // 
            this.tabRelayBreakerC.Controls.Add(this.grpSymlCompBreakerC);
            this.tabRelayBreakerC.Controls.Add(this.grpBreakerCSource);
            this.tabRelayBreakerC.UseVisualStyleBackColor = true;
            this.tabRelayBreakerC.Location = new System.Drawing.Point(4, 22);
            this.tabRelayBreakerC.Name = "tabRelayBreakerC";
            this.tabRelayBreakerC.Size = new System.Drawing.Size(677, 250);
            this.tabRelayBreakerC.Text = "Relay C";
            // 
            // grpBreakerCSource
            // 
            this.grpBreakerCSource.Controls.Add(this.fpsSourceBreakerC);
            this.grpBreakerCSource.TabStop = false;
            this.grpBreakerCSource.Location = new System.Drawing.Point(3, 0);
            this.grpBreakerCSource.Name = "grpBreakerCSource";
            this.grpBreakerCSource.Size = new System.Drawing.Size(280, 194);
            this.grpBreakerCSource.Text = "Sources";
            this.grpBreakerCSource.TabIndex = 0;
            // 
            // fpsSourceBreakerC
            // 
            this.fpsSourceBreakerC.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerC.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerC.Location = new System.Drawing.Point(6, 16);
            this.fpsSourceBreakerC.Name = "fpsSourceBreakerC";
            this.fpsSourceBreakerC.Size = new System.Drawing.Size(268, 172);
            this.fpsSourceBreakerC.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSourceBreakerC_Sheet1});
            this.fpsSourceBreakerC.TabIndex = 0;
            // 
            // fpsSourceBreakerC_Sheet1
            // 
            this.fpsSourceBreakerC_Sheet1.Reset();
            this.fpsSourceBreakerC_Sheet1.ColumnCount = 3;
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSourceBreakerC_Sheet1.RowCount = 6;
            this.fpsSourceBreakerC_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSourceBreakerC_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSourceBreakerC_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSourceBreakerC_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSourceBreakerC_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSourceBreakerC_Sheet1.Rows.Default.Height = 20F;
            this.fpsSourceBreakerC_Sheet1.SheetName = "Sheet1";
            // 
            // grpSymlCompBreakerC
            // 
            this.grpSymlCompBreakerC.Controls.Add(this.fpsSymlCompBreakerC);
            this.grpSymlCompBreakerC.TabStop = false;
            this.grpSymlCompBreakerC.Location = new System.Drawing.Point(286, 0);
            this.grpSymlCompBreakerC.Name = "grpSymlCompBreakerC";
            this.grpSymlCompBreakerC.Size = new System.Drawing.Size(280, 194);
            this.grpSymlCompBreakerC.Text = "Symmetrical Components";
            this.grpSymlCompBreakerC.TabIndex = 1;
            // 
            // fpsSymlCompBreakerC
            // 
            this.fpsSymlCompBreakerC.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerC.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerC.Location = new System.Drawing.Point(6, 16);
            this.fpsSymlCompBreakerC.Name = "fpsSymlCompBreakerC";
            this.fpsSymlCompBreakerC.Size = new System.Drawing.Size(268, 172);
            this.fpsSymlCompBreakerC.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSymlCompBreakerC_Sheet1});
            this.fpsSymlCompBreakerC.TabIndex = 0;
            // 
            // fpsSymlCompBreakerC_Sheet1
            // 
            this.fpsSymlCompBreakerC_Sheet1.Reset();
            this.fpsSymlCompBreakerC_Sheet1.ColumnCount = 3;
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSymlCompBreakerC_Sheet1.RowCount = 6;
            this.fpsSymlCompBreakerC_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(0, 0).Text = "V0";
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(1, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(1, 0).Text = "V1";
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(2, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(2, 0).Text = "V2";
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(3, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(3, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(3, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(3, 0).Text = "I0";
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(4, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(4, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(4, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(4, 0).Text = "I1";
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(5, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(5, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(5, 0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Cells.Get(5, 0).Text = "I2";
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerC_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSymlCompBreakerC_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSymlCompBreakerC_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSymlCompBreakerC_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSymlCompBreakerC_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSymlCompBreakerC_Sheet1.Rows.Default.Height = 20F;
            this.fpsSymlCompBreakerC_Sheet1.SheetName = "Sheet1";
            // 
            // tabRelayBreakerD
            // 
            this.tabRelayBreakerD.Controls.Add(this.grpSymlCompBreakerD);
            this.tabRelayBreakerD.Controls.Add(this.grpBreakerDSource);
            this.tabRelayBreakerD.UseVisualStyleBackColor = true;
            this.tabRelayBreakerD.Location = new System.Drawing.Point(4, 22);
            this.tabRelayBreakerD.Name = "tabRelayBreakerD";
            this.tabRelayBreakerD.Size = new System.Drawing.Size(677, 250);
            this.tabRelayBreakerD.Text = "Relay D";
            // 
            // grpBreakerDSource
            // 
            this.grpBreakerDSource.Controls.Add(this.fpsSourceBreakerD);
            this.grpBreakerDSource.TabStop = false;
            this.grpBreakerDSource.Location = new System.Drawing.Point(3, 0);
            this.grpBreakerDSource.Name = "grpBreakerDSource";
            this.grpBreakerDSource.Size = new System.Drawing.Size(280, 194);
            this.grpBreakerDSource.Text = "Sources";
            this.grpBreakerDSource.TabIndex = 0;
            // 
            // fpsSourceBreakerD
            // 
            this.fpsSourceBreakerD.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerD.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerD.Location = new System.Drawing.Point(6, 16);
            this.fpsSourceBreakerD.Name = "fpsSourceBreakerD";
            this.fpsSourceBreakerD.Size = new System.Drawing.Size(268, 172);
            this.fpsSourceBreakerD.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSourceBreakerD_Sheet1});
            this.fpsSourceBreakerD.TabIndex = 0;
            // 
            // fpsSourceBreakerD_Sheet1
            // 
            this.fpsSourceBreakerD_Sheet1.Reset();
            this.fpsSourceBreakerD_Sheet1.ColumnCount = 3;
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSourceBreakerD_Sheet1.RowCount = 6;
            this.fpsSourceBreakerD_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSourceBreakerD_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSourceBreakerD_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSourceBreakerD_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSourceBreakerD_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSourceBreakerD_Sheet1.Rows.Default.Height = 20F;
            this.fpsSourceBreakerD_Sheet1.SheetName = "Sheet1";
            // 
            // grpSymlCompBreakerD
            // 
            this.grpSymlCompBreakerD.Controls.Add(this.fpsSymlCompBreakerD);
            this.grpSymlCompBreakerD.TabStop = false;
            this.grpSymlCompBreakerD.Location = new System.Drawing.Point(286, 0);
            this.grpSymlCompBreakerD.Name = "grpSymlCompBreakerD";
            this.grpSymlCompBreakerD.Size = new System.Drawing.Size(280, 194);
            this.grpSymlCompBreakerD.Text = "Symmetrical Components";
            this.grpSymlCompBreakerD.TabIndex = 1;
            // 
            // fpsSymlCompBreakerD
            // 
            this.fpsSymlCompBreakerD.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerD.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerD.Location = new System.Drawing.Point(6, 16);
            this.fpsSymlCompBreakerD.Name = "fpsSymlCompBreakerD";
            this.fpsSymlCompBreakerD.Size = new System.Drawing.Size(268, 172);
            this.fpsSymlCompBreakerD.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSymlCompBreakerD_Sheet1});
            this.fpsSymlCompBreakerD.TabIndex = 0;
            // 
            // fpsSymlCompBreakerD_Sheet1
            // 
            this.fpsSymlCompBreakerD_Sheet1.Reset();
            this.fpsSymlCompBreakerD_Sheet1.ColumnCount = 3;
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSymlCompBreakerD_Sheet1.RowCount = 6;
            this.fpsSymlCompBreakerD_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(0, 0).Text = "V0";
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(1, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(1, 0).Text = "V1";
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(2, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(2, 0).Text = "V2";
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(3, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(3, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(3, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(3, 0).Text = "I0";
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(4, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(4, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(4, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(4, 0).Text = "I1";
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(5, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(5, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(5, 0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Cells.Get(5, 0).Text = "I2";
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerD_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSymlCompBreakerD_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSymlCompBreakerD_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSymlCompBreakerD_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSymlCompBreakerD_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSymlCompBreakerD_Sheet1.Rows.Default.Height = 20F;
            this.fpsSymlCompBreakerD_Sheet1.SheetName = "Sheet1";
            // 
            // tabRelayBreakerE
            // 
            this.tabRelayBreakerE.Controls.Add(this.grpSymlCompBreakerE);
            this.tabRelayBreakerE.Controls.Add(this.grpBreakerESource);
            this.tabRelayBreakerE.UseVisualStyleBackColor = true;
            this.tabRelayBreakerE.Location = new System.Drawing.Point(4, 22);
            this.tabRelayBreakerE.Name = "tabRelayBreakerE";
            this.tabRelayBreakerE.Size = new System.Drawing.Size(677, 250);
            this.tabRelayBreakerE.Text = "Relay E";
            // 
            // grpBreakerESource
            // 
            this.grpBreakerESource.Controls.Add(this.fpsSourceBreakerE);
            this.grpBreakerESource.TabStop = false;
            this.grpBreakerESource.Location = new System.Drawing.Point(3, 0);
            this.grpBreakerESource.Name = "grpBreakerESource";
            this.grpBreakerESource.Size = new System.Drawing.Size(280, 194);
            this.grpBreakerESource.Text = "Sources";
            this.grpBreakerESource.TabIndex = 0;
            // 
            // fpsSourceBreakerE
            // 
            this.fpsSourceBreakerE.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerE.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSourceBreakerE.Location = new System.Drawing.Point(6, 16);
            this.fpsSourceBreakerE.Name = "fpsSourceBreakerE";
            this.fpsSourceBreakerE.Size = new System.Drawing.Size(268, 172);
            this.fpsSourceBreakerE.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSourceBreakerE_Sheet1});
            this.fpsSourceBreakerE.TabIndex = 0;
            // 
            // fpsSourceBreakerE_Sheet1
            // 
            this.fpsSourceBreakerE_Sheet1.Reset();
            this.fpsSourceBreakerE_Sheet1.ColumnCount = 3;
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSourceBreakerE_Sheet1.RowCount = 6;
            this.fpsSourceBreakerE_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSourceBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSourceBreakerE_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSourceBreakerE_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSourceBreakerE_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSourceBreakerE_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSourceBreakerE_Sheet1.Rows.Default.Height = 20F;
            this.fpsSourceBreakerE_Sheet1.SheetName = "Sheet1";
            // 
            // grpSymlCompBreakerE
            // 
            this.grpSymlCompBreakerE.Controls.Add(this.fpsSymlCompBreakerE);
            this.grpSymlCompBreakerE.TabStop = false;
            this.grpSymlCompBreakerE.Location = new System.Drawing.Point(286, 0);
            this.grpSymlCompBreakerE.Name = "grpSymlCompBreakerE";
            this.grpSymlCompBreakerE.Size = new System.Drawing.Size(280, 194);
            this.grpSymlCompBreakerE.Text = "Symmetrical Components";
            this.grpSymlCompBreakerE.TabIndex = 1;
            // 
            // fpsSymlCompBreakerE
            // 
            this.fpsSymlCompBreakerE.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerE.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsSymlCompBreakerE.Location = new System.Drawing.Point(6, 16);
            this.fpsSymlCompBreakerE.Name = "fpsSymlCompBreakerE";
            this.fpsSymlCompBreakerE.Size = new System.Drawing.Size(268, 172);
            this.fpsSymlCompBreakerE.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsSymlCompBreakerE_Sheet1});
            this.fpsSymlCompBreakerE.TabIndex = 0;
            // 
            // fpsSymlCompBreakerE_Sheet1
            // 
            this.fpsSymlCompBreakerE_Sheet1.Reset();
            this.fpsSymlCompBreakerE_Sheet1.ColumnCount = 3;
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsSymlCompBreakerE_Sheet1.RowCount = 6;
            this.fpsSymlCompBreakerE_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(0, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(0, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(0, 0).Text = "V0";
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(1, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(1, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(1, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(1, 0).Text = "V1";
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(2, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(2, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(2, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(2, 0).Text = "V2";
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(3, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(3, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(3, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(3, 0).Text = "I0";
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(4, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(4, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(4, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(4, 0).Text = "I1";
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(5, 0).BackColor = System.Drawing.SystemColors.Control;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(5, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(5, 0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Cells.Get(5, 0).Text = "I2";
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsSymlCompBreakerE_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsSymlCompBreakerE_Sheet1.Columns.Get(0).Locked = true;
            this.fpsSymlCompBreakerE_Sheet1.Columns.Get(0).Width = 60F;
            this.fpsSymlCompBreakerE_Sheet1.Columns.Get(1).Width = 95F;
            this.fpsSymlCompBreakerE_Sheet1.Columns.Get(2).Width = 95F;
            this.fpsSymlCompBreakerE_Sheet1.Rows.Default.Height = 20F;
            this.fpsSymlCompBreakerE_Sheet1.SheetName = "Sheet1";
            // 
            // cmdMakeState
            // 
            this.cmdMakeState.BackColor = System.Drawing.SystemColors.Control;
            this.cmdMakeState.Location = new System.Drawing.Point(592, 24);
            this.cmdMakeState.Name = "cmdMakeState";
            this.cmdMakeState.Size = new System.Drawing.Size(86, 26);
            this.cmdMakeState.Text = "Make State";
            this.cmdMakeState.TabIndex = 1;
            this.cmdMakeState.Click += new System.EventHandler(this.cmdMakeState_Click);
            // 
            // cmdSS1File
            // 
            this.cmdSS1File.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSS1File.Location = new System.Drawing.Point(592, 56);
            this.cmdSS1File.Name = "cmdSS1File";
            this.cmdSS1File.Size = new System.Drawing.Size(86, 26);
            this.cmdSS1File.Text = "SS1 File";
            this.cmdSS1File.TabIndex = 2;
            this.cmdSS1File.Click += new System.EventHandler(this.cmdSS1File_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.BackColor = System.Drawing.SystemColors.Control;
            this.cmdExport.Location = new System.Drawing.Point(592, 88);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(86, 26);
            this.cmdExport.Text = "Export";
            this.cmdExport.TabIndex = 3;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // tabLoadFlowParameters
            // 
            this.tabLoadFlowParameters.Controls.Add(this.tabLoadParameters);
            this.tabLoadFlowParameters.Controls.Add(this.tabPower);
            this.tabLoadFlowParameters.Controls.Add(this.tabLoadFlowRelay);
            this.tabLoadFlowParameters.SelectedIndex = 0;
            this.tabLoadFlowParameters.Location = new System.Drawing.Point(0, 0);
            this.tabLoadFlowParameters.Name = "tabLoadFlowParameters";
            this.tabLoadFlowParameters.Size = new System.Drawing.Size(685, 250);
            this.tabLoadFlowParameters.TabIndex = 0;
            // 
            // tabLoadParameters
            // 
            this.tabLoadParameters.Controls.Add(this.lblValuePrimary);
            this.tabLoadParameters.Controls.Add(this.grpSrcValues);
            this.tabLoadParameters.Controls.Add(this.grpParametersCoOrdinate);
            this.tabLoadParameters.Controls.Add(this.fpsLoadFlowParameter);
            this.tabLoadParameters.UseVisualStyleBackColor = true;
            this.tabLoadParameters.Location = new System.Drawing.Point(4, 22);
            this.tabLoadParameters.Name = "tabLoadParameters";
            this.tabLoadParameters.Size = new System.Drawing.Size(677, 250);
            this.tabLoadParameters.Text = "Parameters";
            // 
            // tabPower
            // 
            this.tabPower.Controls.Add(this.fpsPower);
            this.tabPower.UseVisualStyleBackColor = true;
            this.tabPower.Location = new System.Drawing.Point(4, 22);
            this.tabPower.Name = "tabPower";
            this.tabPower.Size = new System.Drawing.Size(677, 250);
            this.tabPower.Text = "Power";
            // 
            // tabLoadFlowRelay
            // 
            this.tabLoadFlowRelay.Controls.Add(this.grpLoadFlowCoordinate);
            this.tabLoadFlowRelay.Controls.Add(this.tabMainLoadFlowRelay);
            this.tabLoadFlowRelay.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelay.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelay.Name = "tabLoadFlowRelay";
            this.tabLoadFlowRelay.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelay.Text = "Relay";
            // 
            // fpsLoadFlowParameter
            // 
            this.fpsLoadFlowParameter.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsLoadFlowParameter.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsLoadFlowParameter.Location = new System.Drawing.Point(3, 3);
            this.fpsLoadFlowParameter.Name = "fpsLoadFlowParameter";
            this.fpsLoadFlowParameter.Size = new System.Drawing.Size(420, 218);
            this.fpsLoadFlowParameter.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsLoadFlowParameter_Sheet1});
            this.fpsLoadFlowParameter.TabIndex = 0;
            this.fpsLoadFlowParameter.EditModeOn += new System.EventHandler(this.fpsLoadFlowParameter_EditModeOn);
            this.fpsLoadFlowParameter.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpsLoadFlowParameter_LeaveCell);
            // 
            // fpsLoadFlowParameter_Sheet1
            // 
            this.fpsLoadFlowParameter_Sheet1.Reset();
            this.fpsLoadFlowParameter_Sheet1.ColumnCount = 3;
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsLoadFlowParameter_Sheet1.RowCount = 0;
            this.fpsLoadFlowParameter_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Elements";
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsLoadFlowParameter_Sheet1.Columns.Get(0).Locked = true;
            this.fpsLoadFlowParameter_Sheet1.Columns.Get(0).Width = 180F;
            this.fpsLoadFlowParameter_Sheet1.Columns.Get(1).Width = 105F;
            this.fpsLoadFlowParameter_Sheet1.Columns.Get(2).Width = 105F;
            this.fpsLoadFlowParameter_Sheet1.Rows.Default.Height = 20F;
            this.fpsLoadFlowParameter_Sheet1.SheetName = "Sheet1";
            // 
            // grpParametersCoOrdinate
            // 
            this.grpParametersCoOrdinate.Controls.Add(this.optParametersCartesian);
            this.grpParametersCoOrdinate.Controls.Add(this.optParametersPolar);
            this.grpParametersCoOrdinate.TabStop = false;
            this.grpParametersCoOrdinate.Location = new System.Drawing.Point(430, 3);
            this.grpParametersCoOrdinate.Name = "grpParametersCoOrdinate";
            this.grpParametersCoOrdinate.Size = new System.Drawing.Size(166, 44);
            this.grpParametersCoOrdinate.Text = "Coordinate";
            this.grpParametersCoOrdinate.TabIndex = 1;
            // 
            // optParametersPolar
            // 
            this.optParametersPolar.Location = new System.Drawing.Point(8, 18);
            this.optParametersPolar.Name = "optParametersPolar";
            this.optParametersPolar.Size = new System.Drawing.Size(80, 18);
            this.optParametersPolar.Text = "Polar";
            this.optParametersPolar.TabIndex = 0;
            this.optParametersPolar.CheckedChanged += new System.EventHandler(this.optParametersPolar_CheckedChanged);
            // 
            // optParametersCartesian
            // 
            this.optParametersCartesian.Location = new System.Drawing.Point(84, 18);
            this.optParametersCartesian.Name = "optParametersCartesian";
            this.optParametersCartesian.Size = new System.Drawing.Size(80, 18);
            this.optParametersCartesian.Text = "Cartesian";
            this.optParametersCartesian.TabIndex = 1;
            this.optParametersCartesian.CheckedChanged += new System.EventHandler(this.optParametersCartesian_CheckedChanged);
            // 
            // grpSrcValues
            // 
            this.grpSrcValues.Controls.Add(this.optSrcSecondary);
            this.grpSrcValues.Controls.Add(this.optSrcPrimary);
            this.grpSrcValues.TabStop = false;
            this.grpSrcValues.Location = new System.Drawing.Point(430, 52);
            this.grpSrcValues.Name = "grpSrcValues";
            this.grpSrcValues.Size = new System.Drawing.Size(166, 44);
            this.grpSrcValues.Text = "Source Values";
            this.grpSrcValues.TabIndex = 2;
            // 
            // optSrcPrimary
            // 
            this.optSrcPrimary.Location = new System.Drawing.Point(8, 18);
            this.optSrcPrimary.Name = "optSrcPrimary";
            this.optSrcPrimary.Size = new System.Drawing.Size(80, 18);
            this.optSrcPrimary.Text = "Primary";
            this.optSrcPrimary.TabIndex = 0;
            this.optSrcPrimary.CheckedChanged += new System.EventHandler(this.optSrcPrimary_CheckedChanged);
            // 
            // optSrcSecondary
            // 
            this.optSrcSecondary.Location = new System.Drawing.Point(84, 18);
            this.optSrcSecondary.Name = "optSrcSecondary";
            this.optSrcSecondary.Size = new System.Drawing.Size(80, 18);
            this.optSrcSecondary.Text = "Secondary";
            this.optSrcSecondary.TabIndex = 1;
            this.optSrcSecondary.CheckedChanged += new System.EventHandler(this.optSrcSecondary_CheckedChanged);
            // 
            // lblValuePrimary
            // 
            this.lblValuePrimary.Location = new System.Drawing.Point(430, 102);
            this.lblValuePrimary.Name = "lblValuePrimary";
            this.lblValuePrimary.Size = new System.Drawing.Size(240, 32);
            this.lblValuePrimary.Text = "Values";
            this.lblValuePrimary.TabIndex = 3;
            // 
            // fpsPower
            // 
            this.fpsPower.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsPower.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsPower.Location = new System.Drawing.Point(3, 3);
            this.fpsPower.Name = "fpsPower";
            this.fpsPower.Size = new System.Drawing.Size(666, 218);
            this.fpsPower.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsPower_Sheet1});
            this.fpsPower.TabIndex = 0;
            this.fpsPower.LeaveCell += new FarPoint.Win.Spread.LeaveCellEventHandler(this.fpsPower_LeaveCell);
            // 
            // fpsPower_Sheet1
            // 
            this.fpsPower_Sheet1.Reset();
            this.fpsPower_Sheet1.ColumnCount = 6;
            this.fpsPower_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsPower_Sheet1.RowCount = 0;
            this.fpsPower_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Line";
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Real Power";
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Unit";
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 3).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 3).Text = "Reactive Power";
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 4).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 4).Text = "Unit";
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 5).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsPower_Sheet1.ColumnHeader.Cells.Get(0, 5).Text = "Lag / Lead";
            this.fpsPower_Sheet1.Columns.Get(0).Locked = true;
            this.fpsPower_Sheet1.Columns.Get(0).Width = 90F;
            this.fpsPower_Sheet1.Columns.Get(1).Width = 110F;
            this.fpsPower_Sheet1.Columns.Get(2).Width = 80F;
            this.fpsPower_Sheet1.Columns.Get(3).Width = 110F;
            this.fpsPower_Sheet1.Columns.Get(4).Width = 80F;
            this.fpsPower_Sheet1.Columns.Get(5).Width = 90F;
            this.fpsPower_Sheet1.Rows.Default.Height = 20F;
            this.fpsPower_Sheet1.SheetName = "Sheet1";
            // 
            // tabMainLoadFlowRelay
            // 
            this.tabMainLoadFlowRelay.Controls.Add(this.tabLoadFlowRelayA);
            this.tabMainLoadFlowRelay.Controls.Add(this.tabLoadFlowRelayB);
            this.tabMainLoadFlowRelay.Controls.Add(this.tabLoadFlowRelayC);
            this.tabMainLoadFlowRelay.Controls.Add(this.tabLoadFlowRelayD);
            this.tabMainLoadFlowRelay.Controls.Add(this.tabLoadFlowRelayE);
            this.tabMainLoadFlowRelay.SelectedIndex = 0;
            this.tabMainLoadFlowRelay.Location = new System.Drawing.Point(0, 0);
            this.tabMainLoadFlowRelay.Name = "tabMainLoadFlowRelay";
            this.tabMainLoadFlowRelay.Size = new System.Drawing.Size(500, 224);
            this.tabMainLoadFlowRelay.TabIndex = 0;
            // 
            // tabLoadFlowRelayA
            // 
            this.tabLoadFlowRelayA.Controls.Add(this.fpsRelayA);
            this.tabLoadFlowRelayA.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelayA.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelayA.Name = "tabLoadFlowRelayA";
            this.tabLoadFlowRelayA.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelayA.Text = "Relay A";
            // 
            // fpsRelayA
            // 
            this.fpsRelayA.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayA.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayA.Location = new System.Drawing.Point(3, 3);
            this.fpsRelayA.Name = "fpsRelayA";
            this.fpsRelayA.Size = new System.Drawing.Size(480, 192);
            this.fpsRelayA.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelayA_Sheet1});
            this.fpsRelayA.TabIndex = 0;
            // 
            // fpsRelayA_Sheet1
            // 
            this.fpsRelayA_Sheet1.Reset();
            this.fpsRelayA_Sheet1.ColumnCount = 3;
            this.fpsRelayA_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsRelayA_Sheet1.RowCount = 6;
            this.fpsRelayA_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayA_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsRelayA_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelayA_Sheet1.Columns.Get(0).Width = 80F;
            this.fpsRelayA_Sheet1.Columns.Get(1).Width = 150F;
            this.fpsRelayA_Sheet1.Columns.Get(2).Width = 150F;
            this.fpsRelayA_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelayA_Sheet1.SheetName = "Sheet1";
            // 
            // tabLoadFlowRelayB
            // 
            this.tabLoadFlowRelayB.Controls.Add(this.fpsRelayB);
            this.tabLoadFlowRelayB.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelayB.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelayB.Name = "tabLoadFlowRelayB";
            this.tabLoadFlowRelayB.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelayB.Text = "Relay B";
            // 
            // fpsRelayB
            // 
            this.fpsRelayB.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayB.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayB.Location = new System.Drawing.Point(3, 3);
            this.fpsRelayB.Name = "fpsRelayB";
            this.fpsRelayB.Size = new System.Drawing.Size(480, 192);
            this.fpsRelayB.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelayB_Sheet1});
            this.fpsRelayB.TabIndex = 0;
            // 
            // fpsRelayB_Sheet1
            // 
            this.fpsRelayB_Sheet1.Reset();
            this.fpsRelayB_Sheet1.ColumnCount = 3;
            this.fpsRelayB_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsRelayB_Sheet1.RowCount = 6;
            this.fpsRelayB_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayB_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsRelayB_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelayB_Sheet1.Columns.Get(0).Width = 80F;
            this.fpsRelayB_Sheet1.Columns.Get(1).Width = 150F;
            this.fpsRelayB_Sheet1.Columns.Get(2).Width = 150F;
            this.fpsRelayB_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelayB_Sheet1.SheetName = "Sheet1";
            // 
            // tabLoadFlowRelayC
            // 
            this.tabLoadFlowRelayC.Controls.Add(this.fpsRelayC);
            this.tabLoadFlowRelayC.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelayC.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelayC.Name = "tabLoadFlowRelayC";
            this.tabLoadFlowRelayC.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelayC.Text = "Relay C";
            // 
            // fpsRelayC
            // 
            this.fpsRelayC.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayC.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayC.Location = new System.Drawing.Point(3, 3);
            this.fpsRelayC.Name = "fpsRelayC";
            this.fpsRelayC.Size = new System.Drawing.Size(480, 192);
            this.fpsRelayC.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelayC_Sheet1});
            this.fpsRelayC.TabIndex = 0;
            // 
            // fpsRelayC_Sheet1
            // 
            this.fpsRelayC_Sheet1.Reset();
            this.fpsRelayC_Sheet1.ColumnCount = 3;
            this.fpsRelayC_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsRelayC_Sheet1.RowCount = 6;
            this.fpsRelayC_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayC_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsRelayC_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelayC_Sheet1.Columns.Get(0).Width = 80F;
            this.fpsRelayC_Sheet1.Columns.Get(1).Width = 150F;
            this.fpsRelayC_Sheet1.Columns.Get(2).Width = 150F;
            this.fpsRelayC_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelayC_Sheet1.SheetName = "Sheet1";
            // 
            // tabLoadFlowRelayD
            // 
            this.tabLoadFlowRelayD.Controls.Add(this.fpsRelayD);
            this.tabLoadFlowRelayD.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelayD.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelayD.Name = "tabLoadFlowRelayD";
            this.tabLoadFlowRelayD.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelayD.Text = "Relay D";
            // 
            // fpsRelayD
            // 
            this.fpsRelayD.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayD.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayD.Location = new System.Drawing.Point(3, 3);
            this.fpsRelayD.Name = "fpsRelayD";
            this.fpsRelayD.Size = new System.Drawing.Size(480, 192);
            this.fpsRelayD.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelayD_Sheet1});
            this.fpsRelayD.TabIndex = 0;
            // 
            // fpsRelayD_Sheet1
            // 
            this.fpsRelayD_Sheet1.Reset();
            this.fpsRelayD_Sheet1.ColumnCount = 3;
            this.fpsRelayD_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsRelayD_Sheet1.RowCount = 6;
            this.fpsRelayD_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayD_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsRelayD_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelayD_Sheet1.Columns.Get(0).Width = 80F;
            this.fpsRelayD_Sheet1.Columns.Get(1).Width = 150F;
            this.fpsRelayD_Sheet1.Columns.Get(2).Width = 150F;
            this.fpsRelayD_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelayD_Sheet1.SheetName = "Sheet1";
            // 
            // tabLoadFlowRelayE
            // 
            this.tabLoadFlowRelayE.Controls.Add(this.fpsRelayE);
            this.tabLoadFlowRelayE.UseVisualStyleBackColor = true;
            this.tabLoadFlowRelayE.Location = new System.Drawing.Point(4, 22);
            this.tabLoadFlowRelayE.Name = "tabLoadFlowRelayE";
            this.tabLoadFlowRelayE.Size = new System.Drawing.Size(677, 250);
            this.tabLoadFlowRelayE.Text = "Relay E";
            // 
            // fpsRelayE
            // 
            this.fpsRelayE.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayE.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsRelayE.Location = new System.Drawing.Point(3, 3);
            this.fpsRelayE.Name = "fpsRelayE";
            this.fpsRelayE.Size = new System.Drawing.Size(480, 192);
            this.fpsRelayE.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsRelayE_Sheet1});
            this.fpsRelayE.TabIndex = 0;
            // 
            // fpsRelayE_Sheet1
            // 
            this.fpsRelayE_Sheet1.Reset();
            this.fpsRelayE_Sheet1.ColumnCount = 3;
            this.fpsRelayE_Sheet1.ColumnHeader.RowCount = 1;
            this.fpsRelayE_Sheet1.RowCount = 6;
            this.fpsRelayE_Sheet1.RowHeader.ColumnCount = 0;
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 0).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = "Source";
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = "Magnitude";
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 2).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;
            this.fpsRelayE_Sheet1.ColumnHeader.Cells.Get(0, 2).Text = "Angle";
            this.fpsRelayE_Sheet1.Columns.Get(0).Locked = true;
            this.fpsRelayE_Sheet1.Columns.Get(0).Width = 80F;
            this.fpsRelayE_Sheet1.Columns.Get(1).Width = 150F;
            this.fpsRelayE_Sheet1.Columns.Get(2).Width = 150F;
            this.fpsRelayE_Sheet1.Rows.Default.Height = 20F;
            this.fpsRelayE_Sheet1.SheetName = "Sheet1";
            // 
            // grpLoadFlowCoordinate
            // 
            this.grpLoadFlowCoordinate.Controls.Add(this.optLoadFlowCartesian);
            this.grpLoadFlowCoordinate.Controls.Add(this.optLoadFlowPolar);
            this.grpLoadFlowCoordinate.TabStop = false;
            this.grpLoadFlowCoordinate.Location = new System.Drawing.Point(505, 3);
            this.grpLoadFlowCoordinate.Name = "grpLoadFlowCoordinate";
            this.grpLoadFlowCoordinate.Size = new System.Drawing.Size(166, 44);
            this.grpLoadFlowCoordinate.Text = "Coordinate";
            this.grpLoadFlowCoordinate.TabIndex = 1;
            // 
            // optLoadFlowPolar
            // 
            this.optLoadFlowPolar.Location = new System.Drawing.Point(8, 18);
            this.optLoadFlowPolar.Name = "optLoadFlowPolar";
            this.optLoadFlowPolar.Size = new System.Drawing.Size(80, 18);
            this.optLoadFlowPolar.Text = "Polar";
            this.optLoadFlowPolar.TabIndex = 0;
            this.optLoadFlowPolar.CheckedChanged += new System.EventHandler(this.optLoadFlowPolar_CheckedChanged);
            // 
            // optLoadFlowCartesian
            // 
            this.optLoadFlowCartesian.Location = new System.Drawing.Point(84, 18);
            this.optLoadFlowCartesian.Name = "optLoadFlowCartesian";
            this.optLoadFlowCartesian.Size = new System.Drawing.Size(80, 18);
            this.optLoadFlowCartesian.Text = "Cartesian";
            this.optLoadFlowCartesian.TabIndex = 1;
            // 
            // PsmParameters
            // 
            this.Controls.Add(this.tabPsmParameters);
            this.Controls.Add(this.picStretch);
            this.Controls.Add(this.picFigure);
            this.Name = "PsmParameters";
            this.Size = new System.Drawing.Size(693, 536);
            this.Load += new System.EventHandler(this.PsmParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fpsPrimary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPrimary_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSecondary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSecondary_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelay_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerA_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerA_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerB_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerB_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerC_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerC_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerD_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerD_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSourceBreakerE_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsSymlCompBreakerE_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsLoadFlowParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsLoadFlowParameter_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsPower_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayA_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayB_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayC_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayD_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpsRelayE_Sheet1)).EndInit();
            this.picFigure.ResumeLayout(false);
            this.tabPsmParameters.ResumeLayout(false);
            this.tabPrimary.ResumeLayout(false);
            this.tabFault.ResumeLayout(false);
            this.tabRelay.ResumeLayout(false);
            this.tabLoadFlow.ResumeLayout(false);
            this.tabImpedence.ResumeLayout(false);
            this.tabImpPrimary.ResumeLayout(false);
            this.tabImpSecondary.ResumeLayout(false);
            this.grpPrimaryCoOrdinate.ResumeLayout(false);
            this.grpSecondaryCoOrdinate.ResumeLayout(false);
            this.grpPTCT.ResumeLayout(false);
            this.grpSystemVoltage.ResumeLayout(false);
            this.grpSystemFrequency.ResumeLayout(false);
            this.grpTtapPostion.ResumeLayout(false);
            this.grpFaultElement.ResumeLayout(false);
            this.grpFaultType.ResumeLayout(false);
            this.grpFaultImage.ResumeLayout(false);
            this.panelPh_G.ResumeLayout(false);
            this.panelPh_Ph.ResumeLayout(false);
            this.panelPh_Ph_G.ResumeLayout(false);
            this.panel3Ph.ResumeLayout(false);
            this.grpFaultCoOrdinate.ResumeLayout(false);
            this.grpZValues.ResumeLayout(false);
            this.grpZfg.ResumeLayout(false);
            this.tabRelayLocResult.ResumeLayout(false);
            this.tabLocation.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            this.grpBreakerCoordinate.ResumeLayout(false);
            this.tabBreaker.ResumeLayout(false);
            this.tabRelayBreakerA.ResumeLayout(false);
            this.grpBreakerASource.ResumeLayout(false);
            this.grpSymlCompBreakerA.ResumeLayout(false);
            this.tabRelayBreakerB.ResumeLayout(false);
            this.grpBreakerBSource.ResumeLayout(false);
            this.grpSymlCompBreakerB.ResumeLayout(false);
            this.tabRelayBreakerC.ResumeLayout(false);
            this.grpBreakerCSource.ResumeLayout(false);
            this.grpSymlCompBreakerC.ResumeLayout(false);
            this.tabRelayBreakerD.ResumeLayout(false);
            this.grpBreakerDSource.ResumeLayout(false);
            this.grpSymlCompBreakerD.ResumeLayout(false);
            this.tabRelayBreakerE.ResumeLayout(false);
            this.grpBreakerESource.ResumeLayout(false);
            this.grpSymlCompBreakerE.ResumeLayout(false);
            this.tabLoadFlowParameters.ResumeLayout(false);
            this.tabLoadParameters.ResumeLayout(false);
            this.tabPower.ResumeLayout(false);
            this.tabLoadFlowRelay.ResumeLayout(false);
            this.grpParametersCoOrdinate.ResumeLayout(false);
            this.grpSrcValues.ResumeLayout(false);
            this.tabMainLoadFlowRelay.ResumeLayout(false);
            this.tabLoadFlowRelayA.ResumeLayout(false);
            this.tabLoadFlowRelayB.ResumeLayout(false);
            this.tabLoadFlowRelayC.ResumeLayout(false);
            this.tabLoadFlowRelayD.ResumeLayout(false);
            this.tabLoadFlowRelayE.ResumeLayout(false);
            this.grpLoadFlowCoordinate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
