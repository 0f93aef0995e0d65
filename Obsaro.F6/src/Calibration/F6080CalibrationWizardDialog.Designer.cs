namespace Obsaro.F6.Calibration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;

    using Obsaro;
    using Obsaro.F6.Calibration;
    using Obsaro.F6.Calibration;

    using Obsaro.F6;
    using Obsaro.F6;

    using Obsaro.Data;

    using Obsaro;
    using Obsaro;
    using Obsaro;

    using Obsaro;
    using Obsaro;
    using Obsaro;
    using Obsaro;

    using Obsaro;

    using Obsaro.IO;
    using Obsaro.IO;
    using Obsaro.IO;

    using Obsaro;
    using Obsaro;

    using Obsaro;

    using Obsaro.Util;

    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;

    public partial class F6080CalibrationWizardDialog : Form
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F6080CalibrationWizardDialog));
            this.ctrlWizard = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.pnlNorth = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblCalibration = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlNorthLogo = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wpSession = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.cmbTemperatureUnits = new System.Windows.Forms.ComboBox();
            this.lblRequired = new System.Windows.Forms.Label();
            this.txtPreRemarks = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblPreRemarks = new System.Windows.Forms.Label();
            this.btnLogo = new System.Windows.Forms.Button();
            this.txtLogoFile = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtResultsFile = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblLogo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTestedBy = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblResultsFile = new System.Windows.Forms.Label();
            this.lblAddrLine3 = new System.Windows.Forms.Label();
            this.txtCustomer = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtAddrLine3 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtHumidity = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblHumidity = new System.Windows.Forms.Label();
            this.btnOpenFile = new System.Windows.Forms.Button();
            this.txtAddrLine2 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblTester = new System.Windows.Forms.Label();
            this.txtAddrLine1 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblAddrLine2 = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.lblAddrLine1 = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtTemp = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblCalibrationSession = new System.Windows.Forms.Label();
            this.wpConnect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel11 = new System.Windows.Forms.Panel();
            this.lblF6150Details = new System.Windows.Forms.Label();
            this.panel24 = new System.Windows.Forms.Panel();
            this.cmbCalibrationDue = new System.Windows.Forms.ComboBox();
            this.lblCalibrationDueDate = new System.Windows.Forms.Label();
            this.txtF6150AssetNumber = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblF6150AssetNumber = new System.Windows.Forms.Label();
            this.txtSerialNumber = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.chkSerialNumberMatches = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.txtLastCalibrated = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.btnSetSerialNumber = new System.Windows.Forms.Button();
            this.lblLastCalibrationDate = new System.Windows.Forms.Label();
            this.lblF6080Details = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.lblF6080SerialNo = new System.Windows.Forms.Label();
            this.txtF6080SerialNumber = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtF6080AssetNumber = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblF6080AssetNumber = new System.Windows.Forms.Label();
            this.btnSetDateTime = new System.Windows.Forms.Button();
            this.txtBatteryStatus = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.btnCheckBattery = new System.Windows.Forms.Button();
            this.txtUnitDateTime = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb50Hz = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rb60Hz = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.lblBatteryStatus = new System.Windows.Forms.Label();
            this.lblLineFrequency = new System.Windows.Forms.Label();
            this.lblUnitDateTime = new System.Windows.Forms.Label();
            this.wpCalibrations = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnPerformancOptions = new System.Windows.Forms.Button();
            this.btnAIMOptions = new System.Windows.Forms.Button();
            this.chkCalibrateDCMeterOutOfSpec = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkVIAmp1 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkIAmp1 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkIAmp3 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkVIAmp3 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkIAmp2 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkVIAmp2 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkCalibrateFreqOutOfSpec = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkCalibrateAIMOutOfSpec = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.linkSelectNoActions = new System.Windows.Forms.LinkLabel();
            this.chkVerifyPerformance = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.linkSelectAllActions = new System.Windows.Forms.LinkLabel();
            this.chkEvalAndCalAIM = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEvalAndCalFreq = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEvalAndCalDCMeter = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkEvalAndCalAmps = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkCalibrateAmpsOutOfSpec = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblSelectTests = new System.Windows.Forms.Label();
            this.wpCalibrationDone = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel25 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusCompleted = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusPassedCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusErrorCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEStop = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtUserInfo = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.pbCurrentTestProgress = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lbResultsLog = new System.Windows.Forms.ListBox();
            this.picConnections = new System.Windows.Forms.PictureBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.txtPrompt = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblRunningTests = new System.Windows.Forms.Label();
            this.wpCertificate = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.btnOpenPdf = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtSaveFile = new System.Windows.Forms.TextBox();
            this.lblSavePdf = new System.Windows.Forms.Label();
            this.txtFinalRemarks = new System.Windows.Forms.TextBox();
            this.lblRemarks = new System.Windows.Forms.Label();
            this.btnPrintPdf = new System.Windows.Forms.Button();
            this.btnApplyChanges = new System.Windows.Forms.Button();
            this.pdfPageViewO2S = new O2S.Components.PDFView4NET.PDFPageView();
            this.wizardControlPage1 = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel18 = new System.Windows.Forms.Panel();
            this.checkBoxAdv1 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.checkBoxAdv6 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.checkBoxAdv4 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.checkBoxAdv2 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.checkBoxAdv3 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.checkBoxAdv5 = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbNomVoltage = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.cmbDistanceZone = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.textBoxExt4 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.textBoxExt5 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.textBoxExt7 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.textBoxExt6 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.comboBoxAdv2 = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.button2 = new System.Windows.Forms.Button();
            this.linkLabel7 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard.GridBagLayout)).BeginInit();
            this.ctrlWizard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).BeginInit();
            this.pnlNorth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wpSession)).BeginInit();
            this.wpSession.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreRemarks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogoFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResultsFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpConnect)).BeginInit();
            this.wpConnect.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6150AssetNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSerialNumberMatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastCalibrated)).BeginInit();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6080SerialNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6080AssetNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatteryStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitDateTime)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb50Hz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb60Hz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCalibrations)).BeginInit();
            this.wpCalibrations.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateDCMeterOutOfSpec)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateFreqOutOfSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateAIMOutOfSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVerifyPerformance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalAIM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalDCMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalAmps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateAmpsOutOfSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCalibrationDone)).BeginInit();
            this.wpCalibrationDone.SuspendLayout();
            this.panel25.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTestProgress)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCertificate)).BeginInit();
            this.wpCertificate.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage1)).BeginInit();
            this.wizardControlPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNomVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceZone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAdv2)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlWizard
            //
            this.ctrlWizard.AutoLayoutBanner = false;
            this.ctrlWizard.AutoLayoutDescription = false;
            this.ctrlWizard.AutoLayoutTitle = false;
            this.ctrlWizard.BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ctrlWizard.BackButton.Enabled = false;
            this.ctrlWizard.BackButton.Location = new System.Drawing.Point(779, 680);
            this.ctrlWizard.BackButton.Name = "backButton";
            this.ctrlWizard.BackButton.Text = "<< Back";
            this.ctrlWizard.BackButton.Visible = false;
            this.ctrlWizard.BackButtonCausesValidation = false;
            this.ctrlWizard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ctrlWizard.Banner = null;
            this.ctrlWizard.BannerPanel = this.pnlNorth;
            this.ctrlWizard.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ctrlWizard.CancelButton.Location = new System.Drawing.Point(859, 680);
            this.ctrlWizard.CancelButton.Name = "cancelButton";
            this.ctrlWizard.CancelButton.Text = "Cancel";
            this.ctrlWizard.Controls.Add(this.wizardContainer1);
            this.ctrlWizard.Controls.Add(this.pnlNorth);
            this.ctrlWizard.Description = null;
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.FinishButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ctrlWizard.FinishButton.Enabled = false;
            this.ctrlWizard.FinishButton.Location = new System.Drawing.Point(934, 680);
            this.ctrlWizard.FinishButton.Name = "finishButton";
            this.ctrlWizard.FinishButton.Text = "Finish";
            this.ctrlWizard.FinishButton.Visible = false;
            this.ctrlWizard.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlWizard.GridBagLayout.ContainerControl = this.ctrlWizard;
            this.ctrlWizard.HelpButton.Enabled = false;
            this.ctrlWizard.HelpButton.Location = new System.Drawing.Point(905, 502);
            this.ctrlWizard.HelpButton.Name = "helpButton";
            this.ctrlWizard.HelpButton.Text = "Help";
            this.ctrlWizard.HelpButton.Visible = false;
            this.ctrlWizard.Location = new System.Drawing.Point(0, 0);
            this.ctrlWizard.Name = "ctrlWizard";
            this.ctrlWizard.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ctrlWizard.NextButton.Location = new System.Drawing.Point(934, 680);
            this.ctrlWizard.NextButton.Name = "nextButton";
            this.ctrlWizard.NextButton.Text = "Next >>";
            this.ctrlWizard.SelectedWizardPage = this.wpSession;
            this.ctrlWizard.Size = new System.Drawing.Size(1014, 708);
            this.ctrlWizard.Style = Syncfusion.Windows.Forms.Tools.Theme.Default;
            this.ctrlWizard.TabIndex = 12;
            this.ctrlWizard.Title = null;
            this.ctrlWizard.WizardPageContainer = this.wizardContainer1;
            this.ctrlWizard.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.wpSession,
            this.wpConnect,
            this.wpCalibrations,
            this.wpCalibrationDone,
            this.wpCertificate};
            // 
            // pnlNorth
            //
            this.pnlNorth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.pnlNorth.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239))))));
            this.pnlNorth.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pnlNorth.Controls.Add(this.lblCalibration);
            this.pnlNorth.Controls.Add(this.label18);
            this.pnlNorth.Controls.Add(this.lblTitle);
            this.pnlNorth.Controls.Add(this.label10);
            this.pnlNorth.Controls.Add(this.label7);
            this.pnlNorth.Controls.Add(this.label2);
            this.pnlNorth.Controls.Add(this.pnlNorthLogo);
            this.pnlNorth.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.pnlNorth.Name = "pnlNorth";
            this.pnlNorth.Size = new System.Drawing.Size(1014, 70);
            this.pnlNorth.TabIndex = 12;
            // 
            // lblCalibration
            //
            this.lblCalibration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCalibration.AutoSize = true;
            this.lblCalibration.BackColor = System.Drawing.Color.Transparent;
            this.lblCalibration.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.lblCalibration.Location = new System.Drawing.Point(28, 16);
            this.lblCalibration.Name = "lblCalibration";
            this.lblCalibration.Size = new System.Drawing.Size(423, 39);
            this.lblCalibration.TabIndex = 16;
            this.lblCalibration.Text = "$Obsaro F6150 Calibration";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(28, -156);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(527, 39);
            this.label18.TabIndex = 1;
            this.label18.Text = "Obsaro F6150 Calibration Builder";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(10, -300);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(527, 39);
            this.lblTitle.TabIndex = 15;
            this.lblTitle.Text = "Obsaro F6150 Calibration Builder";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(21, -452);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(527, 39);
            this.label10.TabIndex = 14;
            this.label10.Text = "Obsaro F6150 Calibration Builder";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(38, -614);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(527, 39);
            this.label7.TabIndex = 13;
            this.label7.Text = "Obsaro F6150 Calibration Builder";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(10, -769);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(529, 41);
            this.label2.TabIndex = 12;
            this.label2.Text = "Obsaro F6150 Calibration Builder";
            // 
            // pnlNorthLogo
            //
            this.pnlNorthLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlNorthLogo.BackgroundImage")));
            this.pnlNorthLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlNorthLogo.BorderSingle = System.Windows.Forms.ButtonBorderStyle.None;
            this.pnlNorthLogo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlNorthLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlNorthLogo.Location = new System.Drawing.Point(855, 0);
            this.pnlNorthLogo.Name = "pnlNorthLogo";
            this.pnlNorthLogo.Size = new System.Drawing.Size(155, 66);
            this.pnlNorthLogo.TabIndex = 10;
            // 
            // wizardContainer1
            //
            this.wizardContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.wizardContainer1.Controls.Add(this.wpSession);
            this.wizardContainer1.Controls.Add(this.wpConnect);
            this.wizardContainer1.Controls.Add(this.wpCalibrations);
            this.wizardContainer1.Controls.Add(this.wpCalibrationDone);
            this.wizardContainer1.Controls.Add(this.wpCertificate);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.Size = new System.Drawing.Size(1014, 597);
            this.wizardContainer1.TabIndex = 1;
            // 
            // wpSession
            //
            this.wpSession.BackEnabled = false;
            this.wpSession.BackVisible = false;
            this.wpSession.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpSession.Controls.Add(this.panel19);
            this.wpSession.Description = "This is the description of the Wizard Page";
            this.wpSession.FinishEnabled = false;
            this.wpSession.FinishVisible = false;
            this.wpSession.FullPage = false;
            this.wpSession.HelpEnabled = false;
            this.wpSession.HelpVisible = false;
            this.wpSession.LayoutName = "Card1";
            this.wpSession.Location = new System.Drawing.Point(0, 0);
            this.wpSession.Name = "wpSession";
            this.wpSession.NextPage = this.wpConnect;
            this.wpSession.PreviousPage = null;
            this.wpSession.Size = new System.Drawing.Size(1014, 597);
            this.wpSession.TabIndex = 2;
            this.wpSession.Title = "Page Title";
            // 
            // panel19
            //
            this.panel19.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel19.Controls.Add(this.panel20);
            this.panel19.Controls.Add(this.lblCalibrationSession);
            this.panel19.Location = new System.Drawing.Point(18, 21);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(979, 573);
            this.panel19.TabIndex = 4;
            // 
            // panel20
            //
            this.panel20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel20.Controls.Add(this.cmbTemperatureUnits);
            this.panel20.Controls.Add(this.lblRequired);
            this.panel20.Controls.Add(this.txtPreRemarks);
            this.panel20.Controls.Add(this.lblPreRemarks);
            this.panel20.Controls.Add(this.btnLogo);
            this.panel20.Controls.Add(this.txtLogoFile);
            this.panel20.Controls.Add(this.txtResultsFile);
            this.panel20.Controls.Add(this.lblLogo);
            this.panel20.Controls.Add(this.label4);
            this.panel20.Controls.Add(this.txtTestedBy);
            this.panel20.Controls.Add(this.lblResultsFile);
            this.panel20.Controls.Add(this.lblAddrLine3);
            this.panel20.Controls.Add(this.txtCustomer);
            this.panel20.Controls.Add(this.txtAddrLine3);
            this.panel20.Controls.Add(this.txtHumidity);
            this.panel20.Controls.Add(this.lblHumidity);
            this.panel20.Controls.Add(this.btnOpenFile);
            this.panel20.Controls.Add(this.txtAddrLine2);
            this.panel20.Controls.Add(this.lblTester);
            this.panel20.Controls.Add(this.txtAddrLine1);
            this.panel20.Controls.Add(this.lblAddrLine2);
            this.panel20.Controls.Add(this.lblCustomer);
            this.panel20.Controls.Add(this.lblAddrLine1);
            this.panel20.Controls.Add(this.lblTemperature);
            this.panel20.Controls.Add(this.txtTemp);
            this.panel20.Location = new System.Drawing.Point(11, 62);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(955, 485);
            this.panel20.TabIndex = 61;
            // 
            // cmbTemperatureUnits
            //
            this.cmbTemperatureUnits.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.cmbTemperatureUnits.FormattingEnabled = true;
            this.cmbTemperatureUnits.Location = new System.Drawing.Point(390, 271);
            this.cmbTemperatureUnits.Name = "cmbTemperatureUnits";
            this.cmbTemperatureUnits.Size = new System.Drawing.Size(108, 24);
            this.cmbTemperatureUnits.TabIndex = 10;
            // 
            // lblRequired
            //
            this.lblRequired.AutoSize = true;
            this.lblRequired.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.Location = new System.Drawing.Point(773, 65);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Size = new System.Drawing.Size(56, 13);
            this.lblRequired.TabIndex = 0;
            this.lblRequired.Text = "$Required";
            // 
            // txtPreRemarks
            //
            this.txtPreRemarks.BackColor = System.Drawing.Color.White;
            this.txtPreRemarks.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPreRemarks.Location = new System.Drawing.Point(237, 357);
            this.txtPreRemarks.MaxLength = m_iRemarksLength;
            this.txtPreRemarks.Metrocolor = System.Drawing.Color.Empty;
            this.txtPreRemarks.Multiline = true;
            this.txtPreRemarks.Name = "txtPreRemarks";
            this.txtPreRemarks.Size = new System.Drawing.Size(668, 65);
            this.txtPreRemarks.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtPreRemarks.TabIndex = 12;
            // 
            // lblPreRemarks
            //
            this.lblPreRemarks.AutoSize = true;
            this.lblPreRemarks.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreRemarks.ForeColor = System.Drawing.Color.Maroon;
            this.lblPreRemarks.Location = new System.Drawing.Point(117, 357);
            this.lblPreRemarks.Name = "lblPreRemarks";
            this.lblPreRemarks.Size = new System.Drawing.Size(69, 17);
            this.lblPreRemarks.TabIndex = 84;
            this.lblPreRemarks.Text = "$Remarks";
            // 
            // btnLogo
            //
            this.btnLogo.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLogo.Location = new System.Drawing.Point(911, 438);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(34, 27);
            this.btnLogo.TabIndex = 14;
            this.btnLogo.Text = "...";
            this.btnLogo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLogo.UseVisualStyleBackColor = true;
            // 
            // txtLogoFile
            //
            this.txtLogoFile.BackColor = System.Drawing.SystemColors.Control;
            this.txtLogoFile.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLogoFile.Location = new System.Drawing.Point(237, 438);
            this.txtLogoFile.Metrocolor = System.Drawing.Color.Empty;
            this.txtLogoFile.Name = "txtLogoFile";
            this.txtLogoFile.ReadOnly = true;
            this.txtLogoFile.Size = new System.Drawing.Size(668, 23);
            this.txtLogoFile.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtLogoFile.TabIndex = 13;
            // 
            // txtResultsFile
            //
            this.txtResultsFile.BackColor = System.Drawing.Color.White;
            this.txtResultsFile.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtResultsFile.Location = new System.Drawing.Point(237, 13);
            this.txtResultsFile.Metrocolor = System.Drawing.Color.Empty;
            this.txtResultsFile.Name = "txtResultsFile";
            this.txtResultsFile.Size = new System.Drawing.Size(668, 23);
            this.txtResultsFile.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtResultsFile.TabIndex = 1;
            // 
            // lblLogo
            //
            this.lblLogo.AutoSize = true;
            this.lblLogo.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogo.ForeColor = System.Drawing.Color.Maroon;
            this.lblLogo.Location = new System.Drawing.Point(19, 438);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(174, 17);
            this.lblLogo.TabIndex = 70;
            this.lblLogo.Text = "$Logo Image for Certificate";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(387, 320);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 16);
            this.label4.TabIndex = 82;
            this.label4.Text = "%";
            // 
            // txtTestedBy
            //
            this.txtTestedBy.BackColor = System.Drawing.Color.White;
            this.txtTestedBy.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTestedBy.Location = new System.Drawing.Point(237, 99);
            this.txtTestedBy.Metrocolor = System.Drawing.Color.Empty;
            this.txtTestedBy.Name = "txtTestedBy";
            this.txtTestedBy.Size = new System.Drawing.Size(509, 23);
            this.txtTestedBy.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtTestedBy.TabIndex = 4;
            this.txtTestedBy.Text = " ";
            // 
            // lblResultsFile
            //
            this.lblResultsFile.AutoSize = true;
            this.lblResultsFile.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResultsFile.ForeColor = System.Drawing.Color.Maroon;
            this.lblResultsFile.Location = new System.Drawing.Point(12, 13);
            this.lblResultsFile.Name = "lblResultsFile";
            this.lblResultsFile.Size = new System.Drawing.Size(148, 17);
            this.lblResultsFile.TabIndex = 65;
            this.lblResultsFile.Text = "$Calibration Results File";
            // 
            // lblAddrLine3
            // 
            this.lblAddrLine3.AutoSize = true;
            this.lblAddrLine3.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddrLine3.ForeColor = System.Drawing.Color.Maroon;
            this.lblAddrLine3.Location = new System.Drawing.Point(73, 228);
            this.lblAddrLine3.Name = "lblAddrLine3";
            this.lblAddrLine3.Size = new System.Drawing.Size(104, 17);
            this.lblAddrLine3.TabIndex = 80;
            this.lblAddrLine3.Text = "$Address Line 3";
            // 
            // txtCustomer
            //
            this.txtCustomer.BackColor = System.Drawing.Color.White;
            this.txtCustomer.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCustomer.Location = new System.Drawing.Point(237, 56);
            this.txtCustomer.Metrocolor = System.Drawing.Color.Empty;
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(509, 23);
            this.txtCustomer.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtCustomer.TabIndex = 3;
            this.txtCustomer.Text = " ";
            // 
            // txtAddrLine3
            //
            this.txtAddrLine3.BackColor = System.Drawing.Color.White;
            this.txtAddrLine3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAddrLine3.Location = new System.Drawing.Point(237, 228);
            this.txtAddrLine3.Metrocolor = System.Drawing.Color.Empty;
            this.txtAddrLine3.Name = "txtAddrLine3";
            this.txtAddrLine3.Size = new System.Drawing.Size(509, 23);
            this.txtAddrLine3.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtAddrLine3.TabIndex = 7;
            // 
            // txtHumidity
            //
            this.txtHumidity.BackColor = System.Drawing.Color.White;
            this.txtHumidity.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtHumidity.Location = new System.Drawing.Point(237, 314);
            this.txtHumidity.Metrocolor = System.Drawing.Color.Empty;
            this.txtHumidity.Name = "txtHumidity";
            this.txtHumidity.Size = new System.Drawing.Size(132, 23);
            this.txtHumidity.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtHumidity.TabIndex = 11;
            // 
            // lblHumidity
            //
            this.lblHumidity.AutoSize = true;
            this.lblHumidity.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHumidity.ForeColor = System.Drawing.Color.Maroon;
            this.lblHumidity.Location = new System.Drawing.Point(117, 314);
            this.lblHumidity.Name = "lblHumidity";
            this.lblHumidity.Size = new System.Drawing.Size(70, 17);
            this.lblHumidity.TabIndex = 69;
            this.lblHumidity.Text = "$Humidity";
            // 
            // btnOpenFile
            //
            this.btnOpenFile.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenFile.Location = new System.Drawing.Point(911, 13);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(34, 25);
            this.btnOpenFile.TabIndex = 2;
            this.btnOpenFile.Text = "...";
            this.btnOpenFile.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOpenFile.UseVisualStyleBackColor = true;
            // 
            // txtAddrLine2
            //
            this.txtAddrLine2.BackColor = System.Drawing.Color.White;
            this.txtAddrLine2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAddrLine2.Location = new System.Drawing.Point(237, 185);
            this.txtAddrLine2.Metrocolor = System.Drawing.Color.Empty;
            this.txtAddrLine2.Name = "txtAddrLine2";
            this.txtAddrLine2.Size = new System.Drawing.Size(509, 23);
            this.txtAddrLine2.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtAddrLine2.TabIndex = 6;
            // 
            // lblTester
            //
            this.lblTester.AutoSize = true;
            this.lblTester.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTester.ForeColor = System.Drawing.Color.Maroon;
            this.lblTester.Location = new System.Drawing.Point(108, 99);
            this.lblTester.Name = "lblTester";
            this.lblTester.Size = new System.Drawing.Size(77, 17);
            this.lblTester.TabIndex = 47;
            this.lblTester.Text = "$Tested By";
            // 
            // txtAddrLine1
            //
            this.txtAddrLine1.BackColor = System.Drawing.Color.White;
            this.txtAddrLine1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAddrLine1.Location = new System.Drawing.Point(237, 142);
            this.txtAddrLine1.Metrocolor = System.Drawing.Color.Empty;
            this.txtAddrLine1.Name = "txtAddrLine1";
            this.txtAddrLine1.Size = new System.Drawing.Size(509, 23);
            this.txtAddrLine1.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtAddrLine1.TabIndex = 5;
            // 
            // lblAddrLine2
            //
            this.lblAddrLine2.AutoSize = true;
            this.lblAddrLine2.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddrLine2.ForeColor = System.Drawing.Color.Maroon;
            this.lblAddrLine2.Location = new System.Drawing.Point(73, 185);
            this.lblAddrLine2.Name = "lblAddrLine2";
            this.lblAddrLine2.Size = new System.Drawing.Size(104, 17);
            this.lblAddrLine2.TabIndex = 76;
            this.lblAddrLine2.Text = "$Address Line 2";
            // 
            // lblCustomer
            //
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.ForeColor = System.Drawing.Color.Maroon;
            this.lblCustomer.Location = new System.Drawing.Point(66, 56);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(115, 17);
            this.lblCustomer.TabIndex = 46;
            this.lblCustomer.Text = "$Company Name";
            // 
            // lblAddrLine1
            //
            this.lblAddrLine1.AutoSize = true;
            this.lblAddrLine1.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddrLine1.ForeColor = System.Drawing.Color.Maroon;
            this.lblAddrLine1.Location = new System.Drawing.Point(73, 142);
            this.lblAddrLine1.Name = "lblAddrLine1";
            this.lblAddrLine1.Size = new System.Drawing.Size(104, 17);
            this.lblAddrLine1.TabIndex = 75;
            this.lblAddrLine1.Text = "$Address Line 1";
            // 
            // lblTemperature
            //
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemperature.ForeColor = System.Drawing.Color.Maroon;
            this.lblTemperature.Location = new System.Drawing.Point(86, 271);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(95, 17);
            this.lblTemperature.TabIndex = 68;
            this.lblTemperature.Text = "$Temperature";
            // 
            // txtTemp
            //
            this.txtTemp.BackColor = System.Drawing.Color.White;
            this.txtTemp.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTemp.Location = new System.Drawing.Point(237, 271);
            this.txtTemp.Metrocolor = System.Drawing.Color.Empty;
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(132, 23);
            this.txtTemp.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtTemp.TabIndex = 8;
            // 
            // lblCalibrationSession
            //
            this.lblCalibrationSession.AutoSize = true;
            this.lblCalibrationSession.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationSession.ForeColor = System.Drawing.Color.Navy;
            this.lblCalibrationSession.Location = new System.Drawing.Point(14, 30);
            this.lblCalibrationSession.Name = "lblCalibrationSession";
            this.lblCalibrationSession.Size = new System.Drawing.Size(206, 23);
            this.lblCalibrationSession.TabIndex = 59;
            this.lblCalibrationSession.Text = "$Calibration Session";
            // 
            // wpConnect
            //
            this.wpConnect.AllowDrop = true;
            this.wpConnect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpConnect.Controls.Add(this.panel11);
            this.wpConnect.Description = "This is the description of the Wizard Page";
            this.wpConnect.FinishEnabled = false;
            this.wpConnect.FinishVisible = false;
            this.wpConnect.FullPage = false;
            this.wpConnect.HelpEnabled = false;
            this.wpConnect.HelpVisible = false;
            this.wpConnect.LayoutName = "Card2";
            this.wpConnect.Location = new System.Drawing.Point(0, 0);
            this.wpConnect.Name = "wpConnect";
            this.wpConnect.NextPage = this.wpCalibrations;
            this.wpConnect.PreviousPage = this.wpSession;
            this.wpConnect.Size = new System.Drawing.Size(1014, 597);
            this.wpConnect.TabIndex = 4;
            this.wpConnect.Title = "Page Title";
            // 
            // panel11
            //
            this.panel11.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.lblF6150Details);
            this.panel11.Controls.Add(this.panel24);
            this.panel11.Controls.Add(this.lblF6080Details);
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Location = new System.Drawing.Point(51, 12);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(913, 572);
            this.panel11.TabIndex = 3;
            // 
            // lblF6150Details
            //
            this.lblF6150Details.AutoSize = true;
            this.lblF6150Details.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6150Details.ForeColor = System.Drawing.Color.Navy;
            this.lblF6150Details.Location = new System.Drawing.Point(36, 332);
            this.lblF6150Details.Name = "lblF6150Details";
            this.lblF6150Details.Size = new System.Drawing.Size(153, 23);
            this.lblF6150Details.TabIndex = 65;
            this.lblF6150Details.Text = "$F6150 Details";
            // 
            // panel24
            //
            this.panel24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel24.Controls.Add(this.cmbCalibrationDue);
            this.panel24.Controls.Add(this.lblCalibrationDueDate);
            this.panel24.Controls.Add(this.txtF6150AssetNumber);
            this.panel24.Controls.Add(this.lblF6150AssetNumber);
            this.panel24.Controls.Add(this.txtSerialNumber);
            this.panel24.Controls.Add(this.lblSerialNumber);
            this.panel24.Controls.Add(this.chkSerialNumberMatches);
            this.panel24.Controls.Add(this.txtLastCalibrated);
            this.panel24.Controls.Add(this.btnSetSerialNumber);
            this.panel24.Controls.Add(this.lblLastCalibrationDate);
            this.panel24.Location = new System.Drawing.Point(62, 365);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(765, 184);
            this.panel24.TabIndex = 64;
            // 
            // cmbCalibrationDue
            //
            this.cmbCalibrationDue.FormattingEnabled = true;
            this.cmbCalibrationDue.Location = new System.Drawing.Point(250, 99);
            this.cmbCalibrationDue.Name = "cmbCalibrationDue";
            this.cmbCalibrationDue.Size = new System.Drawing.Size(196, 24);
            this.cmbCalibrationDue.TabIndex = 80;
            // 
            // lblCalibrationDueDate
            //
            this.lblCalibrationDueDate.AutoSize = true;
            this.lblCalibrationDueDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationDueDate.ForeColor = System.Drawing.Color.Maroon;
            this.lblCalibrationDueDate.Location = new System.Drawing.Point(5, 99);
            this.lblCalibrationDueDate.Name = "lblCalibrationDueDate";
            this.lblCalibrationDueDate.Size = new System.Drawing.Size(164, 19);
            this.lblCalibrationDueDate.TabIndex = 79;
            this.lblCalibrationDueDate.Text = "$Calibration Due Date";
            // 
            // txtF6150AssetNumber
            //
            this.txtF6150AssetNumber.BackColor = System.Drawing.Color.White;
            this.txtF6150AssetNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtF6150AssetNumber.Location = new System.Drawing.Point(250, 135);
            this.txtF6150AssetNumber.Metrocolor = System.Drawing.Color.Empty;
            this.txtF6150AssetNumber.Name = "txtF6150AssetNumber";
            this.txtF6150AssetNumber.Size = new System.Drawing.Size(196, 23);
            this.txtF6150AssetNumber.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtF6150AssetNumber.TabIndex = 78;
            this.txtF6150AssetNumber.Text = " ";
            // 
            // lblF6150AssetNumber
            //
            this.lblF6150AssetNumber.AutoSize = true;
            this.lblF6150AssetNumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6150AssetNumber.ForeColor = System.Drawing.Color.Maroon;
            this.lblF6150AssetNumber.Location = new System.Drawing.Point(73, 138);
            this.lblF6150AssetNumber.Name = "lblF6150AssetNumber";
            this.lblF6150AssetNumber.Size = new System.Drawing.Size(113, 19);
            this.lblF6150AssetNumber.TabIndex = 77;
            this.lblF6150AssetNumber.Text = "$AssetNumber";
            // 
            // txtSerialNumber
            //
            this.txtSerialNumber.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.txtSerialNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSerialNumber.Location = new System.Drawing.Point(251, 20);
            this.txtSerialNumber.Metrocolor = System.Drawing.Color.Empty;
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.ReadOnly = true;
            this.txtSerialNumber.Size = new System.Drawing.Size(195, 23);
            this.txtSerialNumber.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtSerialNumber.TabIndex = 76;
            this.txtSerialNumber.Text = " ";
            // 
            // lblSerialNumber
            //
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSerialNumber.ForeColor = System.Drawing.Color.Maroon;
            this.lblSerialNumber.Location = new System.Drawing.Point(65, 19);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(119, 19);
            this.lblSerialNumber.TabIndex = 75;
            this.lblSerialNumber.Text = "$Serial Number";
            // 
            // chkSerialNumberMatches
            //
            this.chkSerialNumberMatches.Location = new System.Drawing.Point(470, 60);
            this.chkSerialNumberMatches.MetroColor = System.Drawing.Color.Empty;
            this.chkSerialNumberMatches.Name = "chkSerialNumberMatches";
            this.chkSerialNumberMatches.Size = new System.Drawing.Size(257, 21);
            this.chkSerialNumberMatches.TabIndex = 5;
            this.chkSerialNumberMatches.Text = "$Serial Number Matches Case";
            this.chkSerialNumberMatches.ThemesEnabled = false;
            // 
            // txtLastCalibrated
            //
            this.txtLastCalibrated.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.txtLastCalibrated.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLastCalibrated.Location = new System.Drawing.Point(251, 59);
            this.txtLastCalibrated.Metrocolor = System.Drawing.Color.Empty;
            this.txtLastCalibrated.Name = "txtLastCalibrated";
            this.txtLastCalibrated.ReadOnly = true;
            this.txtLastCalibrated.Size = new System.Drawing.Size(195, 23);
            this.txtLastCalibrated.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtLastCalibrated.TabIndex = 74;
            this.txtLastCalibrated.Text = " ";
            // 
            // btnSetSerialNumber
            //
            this.btnSetSerialNumber.Location = new System.Drawing.Point(470, 17);
            this.btnSetSerialNumber.Name = "btnSetSerialNumber";
            this.btnSetSerialNumber.Size = new System.Drawing.Size(162, 34);
            this.btnSetSerialNumber.TabIndex = 6;
            this.btnSetSerialNumber.Text = "$Set Serial Number...";
            this.btnSetSerialNumber.UseVisualStyleBackColor = true;
            // 
            // lblLastCalibrationDate
            //
            this.lblLastCalibrationDate.AutoSize = true;
            this.lblLastCalibrationDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastCalibrationDate.ForeColor = System.Drawing.Color.Maroon;
            this.lblLastCalibrationDate.Location = new System.Drawing.Point(3, 62);
            this.lblLastCalibrationDate.Name = "lblLastCalibrationDate";
            this.lblLastCalibrationDate.Size = new System.Drawing.Size(164, 19);
            this.lblLastCalibrationDate.TabIndex = 73;
            this.lblLastCalibrationDate.Text = "$Last Calibration Date";
            // 
            // lblF6080Details
            //
            this.lblF6080Details.AutoSize = true;
            this.lblF6080Details.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6080Details.ForeColor = System.Drawing.Color.Navy;
            this.lblF6080Details.Location = new System.Drawing.Point(36, 30);
            this.lblF6080Details.Name = "lblF6080Details";
            this.lblF6080Details.Size = new System.Drawing.Size(153, 23);
            this.lblF6080Details.TabIndex = 59;
            this.lblF6080Details.Text = "$F6080 Details";
            // 
            // panel12
            //
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.lblF6080SerialNo);
            this.panel12.Controls.Add(this.txtF6080SerialNumber);
            this.panel12.Controls.Add(this.txtF6080AssetNumber);
            this.panel12.Controls.Add(this.lblF6080AssetNumber);
            this.panel12.Controls.Add(this.btnSetDateTime);
            this.panel12.Controls.Add(this.txtBatteryStatus);
            this.panel12.Controls.Add(this.btnCheckBattery);
            this.panel12.Controls.Add(this.txtUnitDateTime);
            this.panel12.Controls.Add(this.groupBox1);
            this.panel12.Controls.Add(this.lblBatteryStatus);
            this.panel12.Controls.Add(this.lblLineFrequency);
            this.panel12.Controls.Add(this.lblUnitDateTime);
            this.panel12.Location = new System.Drawing.Point(62, 63);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(765, 246);
            this.panel12.TabIndex = 58;
            // 
            // lblF6080SerialNo
            //
            this.lblF6080SerialNo.AutoSize = true;
            this.lblF6080SerialNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6080SerialNo.ForeColor = System.Drawing.Color.Maroon;
            this.lblF6080SerialNo.Location = new System.Drawing.Point(65, 199);
            this.lblF6080SerialNo.Name = "lblF6080SerialNo";
            this.lblF6080SerialNo.Size = new System.Drawing.Size(119, 19);
            this.lblF6080SerialNo.TabIndex = 76;
            this.lblF6080SerialNo.Text = "$Serial Number";
            // 
            // txtF6080SerialNumber
            //
            this.txtF6080SerialNumber.BackColor = System.Drawing.Color.White;
            this.txtF6080SerialNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtF6080SerialNumber.Location = new System.Drawing.Point(250, 199);
            this.txtF6080SerialNumber.Metrocolor = System.Drawing.Color.Empty;
            this.txtF6080SerialNumber.Name = "txtF6080SerialNumber";
            this.txtF6080SerialNumber.Size = new System.Drawing.Size(196, 23);
            this.txtF6080SerialNumber.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtF6080SerialNumber.TabIndex = 60;
            this.txtF6080SerialNumber.Text = " ";
            // 
            // txtF6080AssetNumber
            //
            this.txtF6080AssetNumber.BackColor = System.Drawing.Color.White;
            this.txtF6080AssetNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtF6080AssetNumber.Location = new System.Drawing.Point(250, 149);
            this.txtF6080AssetNumber.Metrocolor = System.Drawing.Color.Empty;
            this.txtF6080AssetNumber.Name = "txtF6080AssetNumber";
            this.txtF6080AssetNumber.Size = new System.Drawing.Size(196, 23);
            this.txtF6080AssetNumber.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtF6080AssetNumber.TabIndex = 59;
            this.txtF6080AssetNumber.Text = " ";
            // 
            // lblF6080AssetNumber
            //
            this.lblF6080AssetNumber.AutoSize = true;
            this.lblF6080AssetNumber.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblF6080AssetNumber.ForeColor = System.Drawing.Color.Maroon;
            this.lblF6080AssetNumber.Location = new System.Drawing.Point(75, 152);
            this.lblF6080AssetNumber.Name = "lblF6080AssetNumber";
            this.lblF6080AssetNumber.Size = new System.Drawing.Size(113, 19);
            this.lblF6080AssetNumber.TabIndex = 58;
            this.lblF6080AssetNumber.Text = "$AssetNumber";
            // 
            // btnSetDateTime
            //
            this.btnSetDateTime.Location = new System.Drawing.Point(470, 98);
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.Size = new System.Drawing.Size(162, 30);
            this.btnSetDateTime.TabIndex = 4;
            this.btnSetDateTime.Text = "$Set Date/Time...";
            this.btnSetDateTime.UseVisualStyleBackColor = true;
            // 
            // txtBatteryStatus
            //
            this.txtBatteryStatus.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.txtBatteryStatus.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBatteryStatus.Location = new System.Drawing.Point(251, 56);
            this.txtBatteryStatus.Metrocolor = System.Drawing.Color.Empty;
            this.txtBatteryStatus.Name = "txtBatteryStatus";
            this.txtBatteryStatus.ReadOnly = true;
            this.txtBatteryStatus.Size = new System.Drawing.Size(196, 23);
            this.txtBatteryStatus.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtBatteryStatus.TabIndex = 51;
            this.txtBatteryStatus.Text = " ";
            // 
            // btnCheckBattery
            //
            this.btnCheckBattery.Location = new System.Drawing.Point(470, 55);
            this.btnCheckBattery.Name = "btnCheckBattery";
            this.btnCheckBattery.Size = new System.Drawing.Size(162, 35);
            this.btnCheckBattery.TabIndex = 3;
            this.btnCheckBattery.Text = "$Check Battery...";
            this.btnCheckBattery.UseVisualStyleBackColor = true;
            // 
            // txtUnitDateTime
            //
            this.txtUnitDateTime.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.txtUnitDateTime.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUnitDateTime.Location = new System.Drawing.Point(251, 98);
            this.txtUnitDateTime.Metrocolor = System.Drawing.Color.Empty;
            this.txtUnitDateTime.Name = "txtUnitDateTime";
            this.txtUnitDateTime.ReadOnly = true;
            this.txtUnitDateTime.Size = new System.Drawing.Size(197, 23);
            this.txtUnitDateTime.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtUnitDateTime.TabIndex = 49;
            // 
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.rb50Hz);
            this.groupBox1.Controls.Add(this.rb60Hz);
            this.groupBox1.Location = new System.Drawing.Point(251, -1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(202, 51);
            this.groupBox1.TabIndex = 57;
            this.groupBox1.TabStop = false;
            // 
            // rb50Hz
            //
            this.rb50Hz.Location = new System.Drawing.Point(25, 22);
            this.rb50Hz.MetroColor = System.Drawing.Color.Empty;
            this.rb50Hz.Name = "rb50Hz";
            this.rb50Hz.Size = new System.Drawing.Size(78, 21);
            this.rb50Hz.TabIndex = 1;
            this.rb50Hz.TabStop = false;
            this.rb50Hz.Text = "50 Hz";
            this.rb50Hz.ThemesEnabled = false;
            // 
            // rb60Hz
            //
            this.rb60Hz.Checked = true;
            this.rb60Hz.Location = new System.Drawing.Point(110, 22);
            this.rb60Hz.MetroColor = System.Drawing.Color.Empty;
            this.rb60Hz.Name = "rb60Hz";
            this.rb60Hz.Size = new System.Drawing.Size(72, 21);
            this.rb60Hz.TabIndex = 2;
            this.rb60Hz.Text = "60 Hz";
            this.rb60Hz.ThemesEnabled = false;
            // 
            // lblBatteryStatus
            //
            this.lblBatteryStatus.AutoSize = true;
            this.lblBatteryStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBatteryStatus.ForeColor = System.Drawing.Color.Maroon;
            this.lblBatteryStatus.Location = new System.Drawing.Point(65, 59);
            this.lblBatteryStatus.Name = "lblBatteryStatus";
            this.lblBatteryStatus.Size = new System.Drawing.Size(115, 19);
            this.lblBatteryStatus.TabIndex = 47;
            this.lblBatteryStatus.Text = "$Battery Status";
            // 
            // lblLineFrequency
            //
            this.lblLineFrequency.AutoSize = true;
            this.lblLineFrequency.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLineFrequency.ForeColor = System.Drawing.Color.Maroon;
            this.lblLineFrequency.Location = new System.Drawing.Point(52, 21);
            this.lblLineFrequency.Name = "lblLineFrequency";
            this.lblLineFrequency.Size = new System.Drawing.Size(129, 19);
            this.lblLineFrequency.TabIndex = 56;
            this.lblLineFrequency.Text = "$ Line Frequency";
            // 
            // lblUnitDateTime
            //
            this.lblUnitDateTime.AutoSize = true;
            this.lblUnitDateTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitDateTime.ForeColor = System.Drawing.Color.Maroon;
            this.lblUnitDateTime.Location = new System.Drawing.Point(42, 104);
            this.lblUnitDateTime.Name = "lblUnitDateTime";
            this.lblUnitDateTime.Size = new System.Drawing.Size(136, 19);
            this.lblUnitDateTime.TabIndex = 45;
            this.lblUnitDateTime.Text = "$Unit Date / Time";
            // 
            // wpCalibrations
            //
            this.wpCalibrations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpCalibrations.Controls.Add(this.panel4);
            this.wpCalibrations.Description = "This is the description of the Wizard Page";
            this.wpCalibrations.FinishEnabled = false;
            this.wpCalibrations.FinishVisible = false;
            this.wpCalibrations.FullPage = false;
            this.wpCalibrations.HelpEnabled = false;
            this.wpCalibrations.HelpVisible = false;
            this.wpCalibrations.LayoutName = "Card3";
            this.wpCalibrations.Location = new System.Drawing.Point(0, 0);
            this.wpCalibrations.Name = "wpCalibrations";
            this.wpCalibrations.NextPage = this.wpCalibrationDone;
            this.wpCalibrations.PreviousPage = this.wpConnect;
            this.wpCalibrations.Size = new System.Drawing.Size(1014, 597);
            this.wpCalibrations.TabIndex = 5;
            this.wpCalibrations.Title = "Page Title";
            // 
            // panel4
            //
            this.panel4.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.lblSelectTests);
            this.panel4.Location = new System.Drawing.Point(37, 21);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(913, 408);
            this.panel4.TabIndex = 2;
            // 
            // panel6
            //
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.btnPerformancOptions);
            this.panel6.Controls.Add(this.btnAIMOptions);
            this.panel6.Controls.Add(this.chkCalibrateDCMeterOutOfSpec);
            this.panel6.Controls.Add(this.groupBox2);
            this.panel6.Controls.Add(this.chkCalibrateFreqOutOfSpec);
            this.panel6.Controls.Add(this.chkCalibrateAIMOutOfSpec);
            this.panel6.Controls.Add(this.linkSelectNoActions);
            this.panel6.Controls.Add(this.chkVerifyPerformance);
            this.panel6.Controls.Add(this.linkSelectAllActions);
            this.panel6.Controls.Add(this.chkEvalAndCalAIM);
            this.panel6.Controls.Add(this.chkEvalAndCalFreq);
            this.panel6.Controls.Add(this.chkEvalAndCalDCMeter);
            this.panel6.Controls.Add(this.chkEvalAndCalAmps);
            this.panel6.Controls.Add(this.chkCalibrateAmpsOutOfSpec);
            this.panel6.Location = new System.Drawing.Point(42, 62);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(833, 303);
            this.panel6.TabIndex = 54;
            // 
            // btnPerformancOptions
            //
            this.btnPerformancOptions.Enabled = false;
            this.btnPerformancOptions.Location = new System.Drawing.Point(708, 232);
            this.btnPerformancOptions.Name = "btnPerformancOptions";
            this.btnPerformancOptions.Size = new System.Drawing.Size(124, 29);
            this.btnPerformancOptions.TabIndex = 68;
            this.btnPerformancOptions.Text = "$Configure...";
            this.btnPerformancOptions.UseVisualStyleBackColor = true;
            // 
            // btnAIMOptions
            //
            this.btnAIMOptions.Enabled = false;
            this.btnAIMOptions.Location = new System.Drawing.Point(704, 142);
            this.btnAIMOptions.Name = "btnAIMOptions";
            this.btnAIMOptions.Size = new System.Drawing.Size(124, 29);
            this.btnAIMOptions.TabIndex = 67;
            this.btnAIMOptions.Text = "$Configure...";
            this.btnAIMOptions.UseVisualStyleBackColor = true;
            // 
            // chkCalibrateDCMeterOutOfSpec
            //
            this.chkCalibrateDCMeterOutOfSpec.Enabled = false;
            this.chkCalibrateDCMeterOutOfSpec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCalibrateDCMeterOutOfSpec.ForeColor = System.Drawing.Color.Maroon;
            this.chkCalibrateDCMeterOutOfSpec.Location = new System.Drawing.Point(376, 204);
            this.chkCalibrateDCMeterOutOfSpec.MetroColor = System.Drawing.Color.Empty;
            this.chkCalibrateDCMeterOutOfSpec.Name = "chkCalibrateDCMeterOutOfSpec";
            this.chkCalibrateDCMeterOutOfSpec.Size = new System.Drawing.Size(313, 31);
            this.chkCalibrateDCMeterOutOfSpec.TabIndex = 14;
            this.chkCalibrateDCMeterOutOfSpec.Text = "$Only Calibrate if Out of Spec";
            this.chkCalibrateDCMeterOutOfSpec.ThemesEnabled = false;
            // 
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.chkVIAmp1);
            this.groupBox2.Controls.Add(this.chkIAmp1);
            this.groupBox2.Controls.Add(this.chkIAmp3);
            this.groupBox2.Controls.Add(this.chkVIAmp3);
            this.groupBox2.Controls.Add(this.chkIAmp2);
            this.groupBox2.Controls.Add(this.chkVIAmp2);
            this.groupBox2.Location = new System.Drawing.Point(41, 37);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 94);
            this.groupBox2.TabIndex = 66;
            this.groupBox2.TabStop = false;
            // 
            // chkVIAmp1
            //
            this.chkVIAmp1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVIAmp1.ForeColor = System.Drawing.Color.Maroon;
            this.chkVIAmp1.Location = new System.Drawing.Point(20, 12);
            this.chkVIAmp1.MetroColor = System.Drawing.Color.Empty;
            this.chkVIAmp1.Name = "chkVIAmp1";
            this.chkVIAmp1.Size = new System.Drawing.Size(145, 31);
            this.chkVIAmp1.TabIndex = 3;
            this.chkVIAmp1.Text = "$VI Amplifier #1";
            this.chkVIAmp1.ThemesEnabled = false;
            // 
            // chkIAmp1
            //
            this.chkIAmp1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIAmp1.ForeColor = System.Drawing.Color.Maroon;
            this.chkIAmp1.Location = new System.Drawing.Point(171, 12);
            this.chkIAmp1.MetroColor = System.Drawing.Color.Empty;
            this.chkIAmp1.Name = "chkIAmp1";
            this.chkIAmp1.Size = new System.Drawing.Size(147, 31);
            this.chkIAmp1.TabIndex = 6;
            this.chkIAmp1.Text = "$I Amplifier #1";
            this.chkIAmp1.ThemesEnabled = false;
            // 
            // chkIAmp3
            //
            this.chkIAmp3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIAmp3.ForeColor = System.Drawing.Color.Maroon;
            this.chkIAmp3.Location = new System.Drawing.Point(171, 62);
            this.chkIAmp3.MetroColor = System.Drawing.Color.Empty;
            this.chkIAmp3.Name = "chkIAmp3";
            this.chkIAmp3.Size = new System.Drawing.Size(147, 31);
            this.chkIAmp3.TabIndex = 8;
            this.chkIAmp3.Text = "$I Amplifier #3";
            this.chkIAmp3.ThemesEnabled = false;
            // 
            // chkVIAmp3
            //
            this.chkVIAmp3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVIAmp3.ForeColor = System.Drawing.Color.Maroon;
            this.chkVIAmp3.Location = new System.Drawing.Point(20, 62);
            this.chkVIAmp3.MetroColor = System.Drawing.Color.Empty;
            this.chkVIAmp3.Name = "chkVIAmp3";
            this.chkVIAmp3.Size = new System.Drawing.Size(145, 31);
            this.chkVIAmp3.TabIndex = 5;
            this.chkVIAmp3.Text = "$VI Amplifier #3";
            this.chkVIAmp3.ThemesEnabled = false;
            // 
            // chkIAmp2
            //
            this.chkIAmp2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIAmp2.ForeColor = System.Drawing.Color.Maroon;
            this.chkIAmp2.Location = new System.Drawing.Point(171, 38);
            this.chkIAmp2.MetroColor = System.Drawing.Color.Empty;
            this.chkIAmp2.Name = "chkIAmp2";
            this.chkIAmp2.Size = new System.Drawing.Size(147, 31);
            this.chkIAmp2.TabIndex = 7;
            this.chkIAmp2.Text = "$I Amplifier #2";
            this.chkIAmp2.ThemesEnabled = false;
            // 
            // chkVIAmp2
            //
            this.chkVIAmp2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVIAmp2.ForeColor = System.Drawing.Color.Maroon;
            this.chkVIAmp2.Location = new System.Drawing.Point(20, 38);
            this.chkVIAmp2.MetroColor = System.Drawing.Color.Empty;
            this.chkVIAmp2.Name = "chkVIAmp2";
            this.chkVIAmp2.Size = new System.Drawing.Size(145, 31);
            this.chkVIAmp2.TabIndex = 4;
            this.chkVIAmp2.Text = "$VI Amplifier #2";
            this.chkVIAmp2.ThemesEnabled = false;
            // 
            // chkCalibrateFreqOutOfSpec
            //
            this.chkCalibrateFreqOutOfSpec.Enabled = false;
            this.chkCalibrateFreqOutOfSpec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCalibrateFreqOutOfSpec.ForeColor = System.Drawing.Color.Maroon;
            this.chkCalibrateFreqOutOfSpec.Location = new System.Drawing.Point(376, 172);
            this.chkCalibrateFreqOutOfSpec.MetroColor = System.Drawing.Color.Empty;
            this.chkCalibrateFreqOutOfSpec.Name = "chkCalibrateFreqOutOfSpec";
            this.chkCalibrateFreqOutOfSpec.Size = new System.Drawing.Size(313, 31);
            this.chkCalibrateFreqOutOfSpec.TabIndex = 12;
            this.chkCalibrateFreqOutOfSpec.Text = "$Only Calibrate if Out of Spec";
            this.chkCalibrateFreqOutOfSpec.ThemesEnabled = false;
            // 
            // chkCalibrateAIMOutOfSpec
            //
            this.chkCalibrateAIMOutOfSpec.Enabled = false;
            this.chkCalibrateAIMOutOfSpec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCalibrateAIMOutOfSpec.ForeColor = System.Drawing.Color.Maroon;
            this.chkCalibrateAIMOutOfSpec.Location = new System.Drawing.Point(376, 140);
            this.chkCalibrateAIMOutOfSpec.MetroColor = System.Drawing.Color.Empty;
            this.chkCalibrateAIMOutOfSpec.Name = "chkCalibrateAIMOutOfSpec";
            this.chkCalibrateAIMOutOfSpec.Size = new System.Drawing.Size(313, 31);
            this.chkCalibrateAIMOutOfSpec.TabIndex = 10;
            this.chkCalibrateAIMOutOfSpec.Text = "$Only Calibrate if Out of Spec";
            this.chkCalibrateAIMOutOfSpec.ThemesEnabled = false;
            // 
            // linkSelectNoActions
            //
            this.linkSelectNoActions.AutoSize = true;
            this.linkSelectNoActions.Location = new System.Drawing.Point(96, 278);
            this.linkSelectNoActions.Name = "linkSelectNoActions";
            this.linkSelectNoActions.Size = new System.Drawing.Size(83, 16);
            this.linkSelectNoActions.TabIndex = 18;
            this.linkSelectNoActions.TabStop = true;
            this.linkSelectNoActions.Text = "$Select None";
            // 
            // chkVerifyPerformance
            //
            this.chkVerifyPerformance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkVerifyPerformance.ForeColor = System.Drawing.Color.Maroon;
            this.chkVerifyPerformance.Location = new System.Drawing.Point(23, 230);
            this.chkVerifyPerformance.MetroColor = System.Drawing.Color.Empty;
            this.chkVerifyPerformance.Name = "chkVerifyPerformance";
            this.chkVerifyPerformance.Size = new System.Drawing.Size(302, 31);
            this.chkVerifyPerformance.TabIndex = 15;
            this.chkVerifyPerformance.Text = "$Test Performance";
            this.chkVerifyPerformance.ThemesEnabled = false;
            // 
            // linkSelectAllActions
            //
            this.linkSelectAllActions.AutoSize = true;
            this.linkSelectAllActions.Location = new System.Drawing.Point(14, 278);
            this.linkSelectAllActions.Name = "linkSelectAllActions";
            this.linkSelectAllActions.Size = new System.Drawing.Size(68, 16);
            this.linkSelectAllActions.TabIndex = 17;
            this.linkSelectAllActions.TabStop = true;
            this.linkSelectAllActions.Text = "$Select All";
            // 
            // chkEvalAndCalAIM
            //
            this.chkEvalAndCalAIM.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEvalAndCalAIM.ForeColor = System.Drawing.Color.Maroon;
            this.chkEvalAndCalAIM.Location = new System.Drawing.Point(23, 134);
            this.chkEvalAndCalAIM.MetroColor = System.Drawing.Color.Empty;
            this.chkEvalAndCalAIM.Name = "chkEvalAndCalAIM";
            this.chkEvalAndCalAIM.Size = new System.Drawing.Size(336, 31);
            this.chkEvalAndCalAIM.TabIndex = 9;
            this.chkEvalAndCalAIM.Text = "$Test and Calibrate AIM";
            this.chkEvalAndCalAIM.ThemesEnabled = false;
            // 
            // chkEvalAndCalFreq
            //
            this.chkEvalAndCalFreq.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEvalAndCalFreq.ForeColor = System.Drawing.Color.Maroon;
            this.chkEvalAndCalFreq.Location = new System.Drawing.Point(23, 166);
            this.chkEvalAndCalFreq.MetroColor = System.Drawing.Color.Empty;
            this.chkEvalAndCalFreq.Name = "chkEvalAndCalFreq";
            this.chkEvalAndCalFreq.Size = new System.Drawing.Size(347, 31);
            this.chkEvalAndCalFreq.TabIndex = 11;
            this.chkEvalAndCalFreq.Text = "$Test and Calibrate Frequency";
            this.chkEvalAndCalFreq.ThemesEnabled = false;
            // 
            // chkEvalAndCalDCMeter
            //
            this.chkEvalAndCalDCMeter.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEvalAndCalDCMeter.ForeColor = System.Drawing.Color.Maroon;
            this.chkEvalAndCalDCMeter.Location = new System.Drawing.Point(23, 198);
            this.chkEvalAndCalDCMeter.MetroColor = System.Drawing.Color.Empty;
            this.chkEvalAndCalDCMeter.Name = "chkEvalAndCalDCMeter";
            this.chkEvalAndCalDCMeter.Size = new System.Drawing.Size(347, 31);
            this.chkEvalAndCalDCMeter.TabIndex = 13;
            this.chkEvalAndCalDCMeter.Text = "$Test and Calibrate DC Meter";
            this.chkEvalAndCalDCMeter.ThemesEnabled = false;
            // 
            // chkEvalAndCalAmps
            //
            this.chkEvalAndCalAmps.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEvalAndCalAmps.ForeColor = System.Drawing.Color.Maroon;
            this.chkEvalAndCalAmps.Location = new System.Drawing.Point(23, 13);
            this.chkEvalAndCalAmps.MetroColor = System.Drawing.Color.Empty;
            this.chkEvalAndCalAmps.Name = "chkEvalAndCalAmps";
            this.chkEvalAndCalAmps.Size = new System.Drawing.Size(349, 31);
            this.chkEvalAndCalAmps.TabIndex = 1;
            this.chkEvalAndCalAmps.Text = "$Test and Calibrate Amplifiers";
            this.chkEvalAndCalAmps.ThemesEnabled = false;
            // 
            // chkCalibrateAmpsOutOfSpec
            //
            this.chkCalibrateAmpsOutOfSpec.Enabled = false;
            this.chkCalibrateAmpsOutOfSpec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCalibrateAmpsOutOfSpec.ForeColor = System.Drawing.Color.Maroon;
            this.chkCalibrateAmpsOutOfSpec.Location = new System.Drawing.Point(376, 13);
            this.chkCalibrateAmpsOutOfSpec.MetroColor = System.Drawing.Color.Empty;
            this.chkCalibrateAmpsOutOfSpec.Name = "chkCalibrateAmpsOutOfSpec";
            this.chkCalibrateAmpsOutOfSpec.Size = new System.Drawing.Size(349, 31);
            this.chkCalibrateAmpsOutOfSpec.TabIndex = 2;
            this.chkCalibrateAmpsOutOfSpec.Text = "$Only Calibrate if Out of Spec";
            this.chkCalibrateAmpsOutOfSpec.ThemesEnabled = false;
            // 
            // lblSelectTests
            //
            this.lblSelectTests.AutoSize = true;
            this.lblSelectTests.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectTests.ForeColor = System.Drawing.Color.Navy;
            this.lblSelectTests.Location = new System.Drawing.Point(37, 30);
            this.lblSelectTests.Name = "lblSelectTests";
            this.lblSelectTests.Size = new System.Drawing.Size(383, 23);
            this.lblSelectTests.TabIndex = 15;
            this.lblSelectTests.Text = "$Select Tests / Calibrations to Perform";
            // 
            // wpCalibrationDone
            //
            this.wpCalibrationDone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpCalibrationDone.Controls.Add(this.panel25);
            this.wpCalibrationDone.Description = "This is the description of the Wizard Page";
            this.wpCalibrationDone.FinishEnabled = false;
            this.wpCalibrationDone.FinishVisible = false;
            this.wpCalibrationDone.FullPage = false;
            this.wpCalibrationDone.HelpEnabled = false;
            this.wpCalibrationDone.HelpVisible = false;
            this.wpCalibrationDone.LayoutName = "Card4";
            this.wpCalibrationDone.Location = new System.Drawing.Point(0, 0);
            this.wpCalibrationDone.Name = "wpCalibrationDone";
            this.wpCalibrationDone.NextPage = this.wpCertificate;
            this.wpCalibrationDone.PreviousPage = this.wpCalibrations;
            this.wpCalibrationDone.Size = new System.Drawing.Size(1014, 597);
            this.wpCalibrationDone.TabIndex = 11;
            this.wpCalibrationDone.Title = "Page Title";
            // 
            // panel25
            //
            this.panel25.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel25.Controls.Add(this.statusStrip1);
            this.panel25.Controls.Add(this.panel2);
            this.panel25.Controls.Add(this.lblRunningTests);
            this.panel25.Location = new System.Drawing.Point(37, 21);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(913, 513);
            this.panel25.TabIndex = 6;
            // 
            // statusStrip1
            //
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusCompleted,
            this.toolStripStatusPassedCount,
            this.toolStripStatusErrorCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 476);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(911, 35);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 17;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusCompleted
            //
            this.toolStripStatusCompleted.AutoSize = false;
            this.toolStripStatusCompleted.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusCompleted.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusCompleted.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripStatusCompleted.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusCompleted.Name = "toolStripStatusCompleted";
            this.toolStripStatusCompleted.Size = new System.Drawing.Size(200, 30);
            this.toolStripStatusCompleted.Text = "$Overall completed:";
            this.toolStripStatusCompleted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusPassedCount
            //
            this.toolStripStatusPassedCount.AutoSize = false;
            this.toolStripStatusPassedCount.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusPassedCount.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusPassedCount.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripStatusPassedCount.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripStatusPassedCount.Name = "toolStripStatusPassedCount";
            this.toolStripStatusPassedCount.Size = new System.Drawing.Size(110, 30);
            this.toolStripStatusPassedCount.Text = "$Passed:";
            this.toolStripStatusPassedCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusErrorCount
            //
            this.toolStripStatusErrorCount.AutoSize = false;
            this.toolStripStatusErrorCount.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusErrorCount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripStatusErrorCount.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusErrorCount.ForeColor = System.Drawing.Color.DarkBlue;
            this.toolStripStatusErrorCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusErrorCount.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripStatusErrorCount.Name = "toolStripStatusErrorCount";
            this.toolStripStatusErrorCount.Size = new System.Drawing.Size(175, 30);
            this.toolStripStatusErrorCount.Text = "$Errors detected:";
            this.toolStripStatusErrorCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            //
            this.panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnEStop);
            this.panel2.Controls.Add(this.txtUserInfo);
            this.panel2.Controls.Add(this.pbCurrentTestProgress);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.btnContinue);
            this.panel2.Controls.Add(this.txtPrompt);
            this.panel2.Location = new System.Drawing.Point(16, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(877, 416);
            this.panel2.TabIndex = 16;
            // 
            // btnEStop
            //
            this.btnEStop.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEStop.ImageIndex = 0;
            this.btnEStop.ImageList = this.imageList1;
            this.btnEStop.Location = new System.Drawing.Point(779, 133);
            this.btnEStop.Name = "btnEStop";
            this.btnEStop.Size = new System.Drawing.Size(75, 83);
            this.btnEStop.TabIndex = 15;
            this.btnEStop.Text = "$Stop";
            this.btnEStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEStop.UseVisualStyleBackColor = true;
            this.btnEStop.Visible = false;
            this.btnEStop.Click += new System.EventHandler(this.btnEStop_Click);
            this.btnEStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnEStop_MouseDown);
            this.btnEStop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnEStop_MouseUp);
            // 
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "EStopButton.png");
            this.imageList1.Images.SetKeyName(1, "EStopButtonPushed.png");
            // 
            // txtUserInfo
            //
            this.txtUserInfo.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUserInfo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.txtUserInfo.Location = new System.Drawing.Point(10, 12);
            this.txtUserInfo.Metrocolor = System.Drawing.Color.Empty;
            this.txtUserInfo.Name = "txtUserInfo";
            this.txtUserInfo.Size = new System.Drawing.Size(746, 26);
            this.txtUserInfo.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtUserInfo.TabIndex = 12;
            this.txtUserInfo.Text = "UserInfo";
            this.txtUserInfo.TextAlign = HorizontalAlignment.Center;
            // 
            // pbCurrentTestProgress
            //
            this.pbCurrentTestProgress.BackGradientEndColor = System.Drawing.Color.White;
            this.pbCurrentTestProgress.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbCurrentTestProgress.BackMultipleColors = new System.Drawing.Color[0];
            this.pbCurrentTestProgress.BackSegments = false;
            this.pbCurrentTestProgress.BackTubeEndColor = System.Drawing.Color.White;
            this.pbCurrentTestProgress.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbCurrentTestProgress.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.pbCurrentTestProgress.BorderColor = System.Drawing.Color.Black;
            this.pbCurrentTestProgress.CustomText = null;
            this.pbCurrentTestProgress.CustomWaitingRender = false;
            this.pbCurrentTestProgress.FontColor = System.Drawing.Color.White;
            this.pbCurrentTestProgress.ForegroundImage = null;
            this.pbCurrentTestProgress.ForeSegments = false;
            this.pbCurrentTestProgress.GradientEndColor = System.Drawing.Color.Lime;
            this.pbCurrentTestProgress.GradientStartColor = System.Drawing.Color.Red;
            this.pbCurrentTestProgress.Location = new System.Drawing.Point(14, 370);
            this.pbCurrentTestProgress.MultipleColors = new System.Drawing.Color[0];
            this.pbCurrentTestProgress.Name = "pbCurrentTestProgress";
            this.pbCurrentTestProgress.SegmentWidth = 12;
            this.pbCurrentTestProgress.Size = new System.Drawing.Size(742, 23);
            this.pbCurrentTestProgress.TabIndex = 10;
            this.pbCurrentTestProgress.Text = "progressBarAdv2";
            this.pbCurrentTestProgress.TextStyle = Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles.Custom;
            this.pbCurrentTestProgress.TextVisible = false;
            this.pbCurrentTestProgress.ThemesEnabled = false;
            this.pbCurrentTestProgress.TubeEndColor = System.Drawing.Color.Black;
            this.pbCurrentTestProgress.TubeStartColor = System.Drawing.Color.Red;
            this.pbCurrentTestProgress.WaitingGradientWidth = 100;
            // 
            // panel7
            //
            this.panel7.BackColor = System.Drawing.Color.White;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.lbResultsLog);
            this.panel7.Controls.Add(this.picConnections);
            this.panel7.Location = new System.Drawing.Point(10, 95);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(746, 269);
            this.panel7.TabIndex = 5;
            // 
            // lbResultsLog
            //
            this.lbResultsLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbResultsLog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbResultsLog.FormattingEnabled = true;
            this.lbResultsLog.HorizontalScrollbar = true;
            this.lbResultsLog.ItemHeight = 25;
            this.lbResultsLog.Location = new System.Drawing.Point(0, 0);
            this.lbResultsLog.Name = "lbResultsLog";
            this.lbResultsLog.Size = new System.Drawing.Size(746, 250);
            this.lbResultsLog.TabIndex = 1;
            this.lbResultsLog.Visible = false;
            // 
            // picConnections
            //
            this.picConnections.InitialImage = ((System.Drawing.Image)(resources.GetObject("picConnections.InitialImage")));
            this.picConnections.Location = new System.Drawing.Point(168, 0);
            this.picConnections.Name = "picConnections";
            this.picConnections.Size = new System.Drawing.Size(407, 173);
            this.picConnections.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picConnections.TabIndex = 0;
            this.picConnections.TabStop = false;
            // 
            // btnContinue
            //
            this.btnContinue.Location = new System.Drawing.Point(773, 19);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(87, 56);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "$Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // txtPrompt
            //
            this.txtPrompt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPrompt.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrompt.ForeColor = System.Drawing.Color.Maroon;
            this.txtPrompt.Location = new System.Drawing.Point(10, 44);
            this.txtPrompt.Metrocolor = System.Drawing.Color.Empty;
            this.txtPrompt.Multiline = true;
            this.txtPrompt.Name = "txtPrompt";
            this.txtPrompt.Size = new System.Drawing.Size(746, 45);
            this.txtPrompt.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtPrompt.TabIndex = 1;
            this.txtPrompt.Text = "Connect\r\nConnect";
            this.txtPrompt.TextAlign = HorizontalAlignment.Center;
            // 
            // lblRunningTests
            //
            this.lblRunningTests.AutoSize = true;
            this.lblRunningTests.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunningTests.ForeColor = System.Drawing.Color.Navy;
            this.lblRunningTests.Location = new System.Drawing.Point(37, 23);
            this.lblRunningTests.Name = "lblRunningTests";
            this.lblRunningTests.Size = new System.Drawing.Size(159, 23);
            this.lblRunningTests.TabIndex = 15;
            this.lblRunningTests.Text = "$Running Tests";
            // 
            // wpCertificate
            //
            this.wpCertificate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpCertificate.CancelOverFinish = false;
            this.wpCertificate.Controls.Add(this.panel3);
            this.wpCertificate.Description = "This is the description of the Wizard Page";
            this.wpCertificate.FullPage = false;
            this.wpCertificate.HelpEnabled = false;
            this.wpCertificate.HelpVisible = false;
            this.wpCertificate.LayoutName = "Card5";
            this.wpCertificate.Location = new System.Drawing.Point(0, 0);
            this.wpCertificate.Name = "wpCertificate";
            this.wpCertificate.NextPage = null;
            this.wpCertificate.NextVisible = false;
            this.wpCertificate.PreviousPage = this.wpCalibrationDone;
            this.wpCertificate.Size = new System.Drawing.Size(1014, 597);
            this.wpCertificate.TabIndex = 12;
            this.wpCertificate.Title = "Page Title";
            // 
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.splitContainerMain);
            this.panel3.Location = new System.Drawing.Point(18, 21);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(979, 550);
            this.panel3.TabIndex = 0;
            // 
            // splitContainerMain
            //
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            //
            this.splitContainerMain.Panel1.Controls.Add(this.btnOpenPdf);
            this.splitContainerMain.Panel1.Controls.Add(this.btnBrowse);
            this.splitContainerMain.Panel1.Controls.Add(this.txtSaveFile);
            this.splitContainerMain.Panel1.Controls.Add(this.lblSavePdf);
            this.splitContainerMain.Panel1.Controls.Add(this.txtFinalRemarks);
            this.splitContainerMain.Panel1.Controls.Add(this.lblRemarks);
            this.splitContainerMain.Panel1.Controls.Add(this.btnPrintPdf);
            this.splitContainerMain.Panel1.Controls.Add(this.btnApplyChanges);
            // 
            // splitContainerMain.Panel2
            //
            this.splitContainerMain.Panel2.Controls.Add(this.pdfPageViewO2S);
            this.splitContainerMain.Size = new System.Drawing.Size(977, 548);
            this.splitContainerMain.SplitterDistance = 182;
            this.splitContainerMain.TabIndex = 1;
            // 
            // btnOpenPdf
            //
            this.btnOpenPdf.Location = new System.Drawing.Point(728, 142);
            this.btnOpenPdf.Name = "btnOpenPdf";
            this.btnOpenPdf.Size = new System.Drawing.Size(96, 36);
            this.btnOpenPdf.TabIndex = 11;
            this.btnOpenPdf.Text = "$Open";
            this.btnOpenPdf.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            //
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(875, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 28);
            this.btnBrowse.TabIndex = 10;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // txtSaveFile
            //
            this.txtSaveFile.Location = new System.Drawing.Point(102, 13);
            this.txtSaveFile.Name = "txtSaveFile";
            this.txtSaveFile.ReadOnly = true;
            this.txtSaveFile.Size = new System.Drawing.Size(767, 23);
            this.txtSaveFile.TabIndex = 9;
            // 
            // lblSavePdf
            //
            this.lblSavePdf.AutoSize = true;
            this.lblSavePdf.Location = new System.Drawing.Point(9, 16);
            this.lblSavePdf.Name = "lblSavePdf";
            this.lblSavePdf.Size = new System.Drawing.Size(65, 16);
            this.lblSavePdf.TabIndex = 8;
            this.lblSavePdf.Text = "$Save Pdf";
            // 
            // txtFinalRemarks
            //
            this.txtFinalRemarks.Location = new System.Drawing.Point(102, 51);
            this.txtFinalRemarks.MaxLength = m_iRemarksLength;
            this.txtFinalRemarks.Multiline = true;
            this.txtFinalRemarks.Name = "txtFinalRemarks";
            this.txtFinalRemarks.Size = new System.Drawing.Size(767, 74);
            this.txtFinalRemarks.TabIndex = 2;
            // 
            // lblRemarks
            //
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new System.Drawing.Point(5, 54);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Size = new System.Drawing.Size(65, 16);
            this.lblRemarks.TabIndex = 0;
            this.lblRemarks.Text = "$Remarks";
            // 
            // btnPrintPdf
            //
            this.btnPrintPdf.Location = new System.Drawing.Point(875, 142);
            this.btnPrintPdf.Name = "btnPrintPdf";
            this.btnPrintPdf.Size = new System.Drawing.Size(85, 36);
            this.btnPrintPdf.TabIndex = 7;
            this.btnPrintPdf.Text = "$Print";
            this.btnPrintPdf.UseVisualStyleBackColor = true;
            // 
            // btnApplyChanges
            //
            this.btnApplyChanges.Location = new System.Drawing.Point(875, 51);
            this.btnApplyChanges.Name = "btnApplyChanges";
            this.btnApplyChanges.Size = new System.Drawing.Size(85, 74);
            this.btnApplyChanges.TabIndex = 6;
            this.btnApplyChanges.Text = "$Apply Remarks";
            this.btnApplyChanges.UseVisualStyleBackColor = true;
            // 
            // pdfPageViewO2S
            //
            this.pdfPageViewO2S.DefaultEllipseAnnotationBorderWidth = 1D;
            this.pdfPageViewO2S.DefaultInkAnnotationWidth = 1D;
            this.pdfPageViewO2S.DefaultRectangleAnnotationBorderWidth = 1D;
            this.pdfPageViewO2S.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfPageViewO2S.DownscaleLargeImages = false;
            this.pdfPageViewO2S.EnableRepeatedKeys = false;
            this.pdfPageViewO2S.Location = new System.Drawing.Point(0, 0);
            this.pdfPageViewO2S.Name = "pdfPageViewO2S";
            this.pdfPageViewO2S.PageNumber = 0;
            this.pdfPageViewO2S.RenderingProgressColor = System.Drawing.Color.Empty;
            this.pdfPageViewO2S.RequiredFormFieldHighlightColor = System.Drawing.Color.Empty;
            this.pdfPageViewO2S.ScrollPosition = new System.Drawing.Point(0, 0);
            this.pdfPageViewO2S.Size = new System.Drawing.Size(977, 362);
            this.pdfPageViewO2S.SubstituteFonts = null;
            this.pdfPageViewO2S.TabIndex = 0;
            this.pdfPageViewO2S.WorkMode = O2S.Components.PDFView4NET.UserInteractiveWorkMode.None;
            // 
            // wizardControlPage1
            //
            this.wizardControlPage1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPage1.Controls.Add(this.panel1);
            this.wizardControlPage1.Description = "This is the description of the Wizard Page";
            this.wizardControlPage1.FullPage = false;
            this.wizardControlPage1.LayoutName = "Card2";
            this.wizardControlPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardControlPage1.Name = "wizardControlPage1";
            this.wizardControlPage1.NextPage = null;
            this.wizardControlPage1.PreviousPage = null;
            this.wizardControlPage1.Size = new System.Drawing.Size(985, 419);
            this.wizardControlPage1.TabIndex = 1;
            this.wizardControlPage1.Title = "Page Title";
            // 
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.panel1.Controls.Add(this.panel18);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(66, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(852, 349);
            this.panel1.TabIndex = 2;
            // 
            // panel18
            //
            this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel18.Controls.Add(this.checkBoxAdv1);
            this.panel18.Controls.Add(this.checkBoxAdv6);
            this.panel18.Controls.Add(this.checkBoxAdv4);
            this.panel18.Controls.Add(this.checkBoxAdv2);
            this.panel18.Controls.Add(this.checkBoxAdv3);
            this.panel18.Controls.Add(this.checkBoxAdv5);
            this.panel18.Location = new System.Drawing.Point(103, 71);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(239, 250);
            this.panel18.TabIndex = 54;
            // 
            // checkBoxAdv1
            //
            this.checkBoxAdv1.Checked = true;
            this.checkBoxAdv1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv1.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv1.Location = new System.Drawing.Point(24, 13);
            this.checkBoxAdv1.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv1.Name = "checkBoxAdv1";
            this.checkBoxAdv1.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv1.TabIndex = 8;
            this.checkBoxAdv1.Text = "I Amplifier #1";
            this.checkBoxAdv1.ThemesEnabled = false;
            // 
            // checkBoxAdv6
            //
            this.checkBoxAdv6.Checked = true;
            this.checkBoxAdv6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv6.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv6.Location = new System.Drawing.Point(24, 203);
            this.checkBoxAdv6.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv6.Name = "checkBoxAdv6";
            this.checkBoxAdv6.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv6.TabIndex = 13;
            this.checkBoxAdv6.Text = "VI Amplifier #3";
            this.checkBoxAdv6.ThemesEnabled = false;
            // 
            // checkBoxAdv4
            //
            this.checkBoxAdv4.Checked = true;
            this.checkBoxAdv4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv4.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv4.Location = new System.Drawing.Point(24, 127);
            this.checkBoxAdv4.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv4.Name = "checkBoxAdv4";
            this.checkBoxAdv4.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv4.TabIndex = 11;
            this.checkBoxAdv4.Text = "VI Amplifier #1";
            this.checkBoxAdv4.ThemesEnabled = false;
            // 
            // checkBoxAdv2
            //
            this.checkBoxAdv2.Checked = true;
            this.checkBoxAdv2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv2.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv2.Location = new System.Drawing.Point(24, 51);
            this.checkBoxAdv2.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv2.Name = "checkBoxAdv2";
            this.checkBoxAdv2.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv2.TabIndex = 9;
            this.checkBoxAdv2.Text = "I Amplifier #2";
            this.checkBoxAdv2.ThemesEnabled = false;
            // 
            // checkBoxAdv3
            //
            this.checkBoxAdv3.Checked = true;
            this.checkBoxAdv3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv3.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv3.Location = new System.Drawing.Point(24, 89);
            this.checkBoxAdv3.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv3.Name = "checkBoxAdv3";
            this.checkBoxAdv3.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv3.TabIndex = 10;
            this.checkBoxAdv3.Text = "I Amplifier #3";
            this.checkBoxAdv3.ThemesEnabled = false;
            // 
            // checkBoxAdv5
            //
            this.checkBoxAdv5.Checked = true;
            this.checkBoxAdv5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAdv5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAdv5.ForeColor = System.Drawing.Color.Maroon;
            this.checkBoxAdv5.Location = new System.Drawing.Point(24, 165);
            this.checkBoxAdv5.MetroColor = System.Drawing.Color.Empty;
            this.checkBoxAdv5.Name = "checkBoxAdv5";
            this.checkBoxAdv5.Size = new System.Drawing.Size(170, 31);
            this.checkBoxAdv5.TabIndex = 12;
            this.checkBoxAdv5.Text = "VI Amplifier #2";
            this.checkBoxAdv5.ThemesEnabled = false;
            // 
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(37, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(326, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "Select the Amplifiers to Calibrate";
            // 
            // cmbNomVoltage
            //
            this.cmbNomVoltage.Location = new System.Drawing.Point(286, 49);
            this.cmbNomVoltage.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbNomVoltage.Name = "cmbNomVoltage";
            this.cmbNomVoltage.Size = new System.Drawing.Size(121, 21);
            this.cmbNomVoltage.TabIndex = 3;
            this.cmbNomVoltage.TextAlign = HorizontalAlignment.Center;
            // 
            // cmbDistanceZone
            //
            this.cmbDistanceZone.Enabled = false;
            this.cmbDistanceZone.Location = new System.Drawing.Point(190, 60);
            this.cmbDistanceZone.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbDistanceZone.Name = "cmbDistanceZone";
            this.cmbDistanceZone.Size = new System.Drawing.Size(97, 21);
            this.cmbDistanceZone.TabIndex = 42;
            this.cmbDistanceZone.TextAlign = HorizontalAlignment.Center;
            // 
            // textBoxExt4
            //
            this.textBoxExt4.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxExt4.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxExt4.Enabled = false;
            this.textBoxExt4.Location = new System.Drawing.Point(124, 28);
            this.textBoxExt4.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxExt4.Name = "textBoxExt4";
            this.textBoxExt4.Size = new System.Drawing.Size(92, 20);
            this.textBoxExt4.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.textBoxExt4.TabIndex = 37;
            // 
            // textBoxExt5
            //
            this.textBoxExt5.BackColor = System.Drawing.SystemColors.Menu;
            this.textBoxExt5.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxExt5.Enabled = false;
            this.textBoxExt5.Location = new System.Drawing.Point(124, 54);
            this.textBoxExt5.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxExt5.Name = "textBoxExt5";
            this.textBoxExt5.Size = new System.Drawing.Size(92, 20);
            this.textBoxExt5.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.textBoxExt5.TabIndex = 38;
            // 
            // textBoxExt7
            //
            this.textBoxExt7.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxExt7.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxExt7.Enabled = false;
            this.textBoxExt7.Location = new System.Drawing.Point(124, 80);
            this.textBoxExt7.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxExt7.Name = "textBoxExt7";
            this.textBoxExt7.Size = new System.Drawing.Size(92, 20);
            this.textBoxExt7.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.textBoxExt7.TabIndex = 41;
            // 
            // textBoxExt6
            //
            this.textBoxExt6.BackColor = System.Drawing.SystemColors.Menu;
            this.textBoxExt6.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxExt6.Enabled = false;
            this.textBoxExt6.Location = new System.Drawing.Point(124, 106);
            this.textBoxExt6.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxExt6.Name = "textBoxExt6";
            this.textBoxExt6.Size = new System.Drawing.Size(92, 20);
            this.textBoxExt6.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.textBoxExt6.TabIndex = 42;
            // 
            // comboBoxAdv2
            //
            this.comboBoxAdv2.Location = new System.Drawing.Point(157, 32);
            this.comboBoxAdv2.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.comboBoxAdv2.Name = "comboBoxAdv2";
            this.comboBoxAdv2.Size = new System.Drawing.Size(202, 21);
            this.comboBoxAdv2.TabIndex = 55;
            // 
            // button2
            //
            this.button2.Location = new System.Drawing.Point(164, 301);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(127, 23);
            this.button2.TabIndex = 63;
            this.button2.Text = "Check Battery";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // linkLabel7
            //
            this.linkLabel7.AutoSize = true;
            this.linkLabel7.Location = new System.Drawing.Point(133, 256);
            this.linkLabel7.Name = "linkLabel7";
            this.linkLabel7.Size = new System.Drawing.Size(76, 16);
            this.linkLabel7.TabIndex = 56;
            this.linkLabel7.TabStop = true;
            this.linkLabel7.Text = "Select None";
            // 
            // F6080CalibrationWizardDialog
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1014, 708);
            this.Controls.Add(this.ctrlWizard);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = "F6080CalibrationWizardDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "QuickTestWizardForm";
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).EndInit();
            this.ctrlWizard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).EndInit();
            this.pnlNorth.ResumeLayout(false);
            this.pnlNorth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wpSession)).EndInit();
            this.wpSession.ResumeLayout(false);
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreRemarks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLogoFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResultsFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTestedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHumidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddrLine1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpConnect)).EndInit();
            this.wpConnect.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6150AssetNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSerialNumberMatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLastCalibrated)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6080SerialNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtF6080AssetNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBatteryStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitDateTime)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rb50Hz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb60Hz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCalibrations)).EndInit();
            this.wpCalibrations.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateDCMeterOutOfSpec)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIAmp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVIAmp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateFreqOutOfSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateAIMOutOfSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVerifyPerformance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalAIM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalDCMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEvalAndCalAmps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalibrateAmpsOutOfSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCalibrationDone)).EndInit();
            this.wpCalibrationDone.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.panel25.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTestProgress)).EndInit();
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpCertificate)).EndInit();
            this.wpCertificate.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPage1)).EndInit();
            this.wizardControlPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxAdv5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNomVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDistanceZone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxExt6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAdv2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private double m_lineFreq;
        private System.Windows.Forms.Panel wpSettings;
        private DataTable m_dtInstruments;
    }
}
