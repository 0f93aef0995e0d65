namespace Obsaro.PSLib.UI.Wizard
{
    partial class WizardDialogAdv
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
            this.lblDefaultTitle = new System.Windows.Forms.Label();
            this.lblDefaultDescription = new System.Windows.Forms.Label();
            this.pnlNorthLogo = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wpIntro = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpDefaults = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.systemDefaultsPanel1 = new SystemDefaultsPanel();
            this.wpSelectFunctions = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.protectionFunctionsPanel1 = new ProtectionFunctionsPanel();
            this.wpOcHeader = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpOcGroupDetails = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.OcGroupDetailsPanel1 = new OcGroupDetailsPanel();
            this.wpOcElementSelect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ocElementAddDropPanel1 = new OcElementAddDropPanel();
            this.wpOcTestMethods = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ocElementMethodsPanel1 = new OcElementMethodsPanel();
            this.wpOcDetailsInverse = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ctrlTabMgrOcToc = new OcWizardPageTabControlInverseToc();
            this.tpgTmpOcToc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ctrlTmpElementPanelOcToc = new OcElementDetailsPanelInversToc(new Obsaro.F6.Model.Wizard.WizOcElement());
            this.btnTolerances1 = new Obsaro.UI.Shared.HintPanelButton();
            this.wpOcDetailsDefinite = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ctrlTabMgrOcDtoc = new OcWizardPageTabControlDefiniteToc();
            this.tpgTmpOcDtoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ctrlTmpElementPanelOcDtoc = new OcElementDetailsPanelDefinteToc();
            this.btnTolerances2 = new Obsaro.UI.Shared.HintPanelButton();
            this.wpOcTimingMultipoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ctrlTabMgrOcMultipoint = new OcWizardPageTabControlMultipoint();
            this.tpgTmpOcMultipoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ctrlTmpElementPanelOcMultipoint = new OcElementDetailsPanelMultipoint();
            this.wpOcTimingSinglepoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ctrlTabMgrOcSinglepoint = new OcWizardPageTabControlSinglepoint();
            this.tpgTmpOcSinglepoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ctrlTmpElementPanelOcSinglepoint = new OcElementDetailsPanelSinglepoint();
            this.wpOvHeader = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpOvGroupDetails = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovGroupDetailsPanel1 = new OvGroupDetailsPanel();
            this.wpOvElementSelect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovElementAddDropPanel1 = new OvElementAddDropPanel();
            this.wpOvTestMethods = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovElementMethodsPanel1 = new OvElementMethodsPanel();
            this.wpOvDetailsInverse = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovWizardPageTabControlInverseToc1 = new OvWizardPageTabControlInverseTov();
            this.tpgTmpOvToc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ovElementDetailsPanelInverseTov1 = new OvElementDetailsPanelInverseTov();
            this.wpOvDetailsDefinite = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovWizardPageTabControlDefiniteToc1 = new OvWizardPageTabControlDefiniteTov();
            this.tpgTmpOvDtoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ovElementDetailsPanelDefinteTov1 = new OvElementDetailsPanelDefinteTov();
            this.wpOvTimingMultipoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovWizardPageTabControlMultipoint1 = new OvWizardPageTabControlMultipoint();
            this.tpgTmpOvMultipoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ovElementDetailsPanelMultipoint1 = new OvElementDetailsPanelMultipoint();
            this.wpOvTimingSinglepoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ovWizardPageTabControlSinglepoint1 = new OvWizardPageTabControlSinglepoint();
            this.tpgTmpOvSinglepoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ovElementDetailsPanelSinglepoint1 = new OvElementDetailsPanelSinglepoint();
            this.wpUvHeader = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpUvGroupDetails = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvGroupDetailsPanel1 = new UvGroupDetailsPanel();
            this.wpUvElementSelect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvElementAddDropPanel1 = new UvElementAddDropPanel();
            this.wpUvTestMethods = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvElementMethodsPanel2 = new UvElementMethodsPanel();
            this.wpUvDetailsInverse = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvWizardPageTabControlInverseTuv1 = new UvWizardPageTabControlInverseTuv();
            this.tpgTmpUvToc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.uvElementDetailsPanelInverseTuv1 = new UvElementDetailsPanelInverseTuv();
            this.wpUvDetailsDefinite = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvWizardPageTabControlDefiniteTuv1 = new UvWizardPageTabControlDefiniteTuv();
            this.tpgTmpUvDtoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.uvElementDetailsPanelDefinteTuv1 = new UvElementDetailsPanelDefinteTuv();
            this.wpUvTimingMultipoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvWizardPageTabControlMultipoint1 = new UvWizardPageTabControlMultipoint();
            this.tpgTmpUvMultipoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.uvElementDetailsPanelMultipoint1 = new UvElementDetailsPanelMultipoint();
            this.wpUvTimingSingle = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.uvWizardPageTabControlSinglepoint1 = new UvWizardPageTabControlSinglepoint();
            this.tpgTmpUvSinglepoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.uvElementDetailsPanelSinglepoint1 = new UvElementDetailsPanelSinglepoint();
            this.wpOfHeader = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpOfGroupDetails = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofGroupDetailsPanel1 = new OfGroupDetailsPanel();
            this.wpOfElementSelect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofElementAddDropPanel1 = new OfElementAddDropPanel();
            this.wpOfTestMethods = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofElementMethodsPanel1 = new OfElementMethodsPanel();
            this.wpOfDetailsInverse = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofWizardPageTabControlInverseTof1 = new OfWizardPageTabControlInverseTof();
            this.tpgTmpOfToc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ofElementDetailsPanelInverseTof1 = new OfElementDetailsPanelInverseTof();
            this.wpOfDetailsDefinite = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofWizardPageTabControlDefiniteTof1 = new OfWizardPageTabControlDefiniteTof();
            this.tpgTmpOfDtoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ofElementDetailsPanelDefinteTof1 = new OfElementDetailsPanelDefinteTof();
            this.wpOfTimingMultipoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofWizardPageTabControlMultipoint1 = new OfWizardPageTabControlMultipoint();
            this.tpgTmpOfMultipoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ofElementDetailsPanelMultipoint1 = new OfElementDetailsPanelMultipoint();
            this.wpOfTimingSinglePoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ofWizardPageTabControlSinglepoint1 = new OfWizardPageTabControlSinglepoint();
            this.tpgTmpOfSinglepoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ofElementDetailsPanelSinglepoint1 = new OfElementDetailsPanelSinglepoint();
            this.wpUfHeader = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpUfGroupDetails = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufGroupDetailsPanel1 = new UfGroupDetailsPanel();
            this.wpUfElementSelect = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufElementAddDropPanel1 = new UfElementAddDropPanel();
            this.wpUfTestMethods = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufElementMethodsPanel1 = new UfElementMethodsPanel();
            this.wpUfDetailsInverse = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufWizardPageTabControlInverseTuf1 = new UfWizardPageTabControlInverseTuf();
            this.tpgTmpUfToc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ufElementDetailsPanelInverseTuf1 = new UfElementDetailsPanelInverseTuf();
            this.wpUfDetailsDefinite = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufWizardPageTabControlDefiniteTuf1 = new UfWizardPageTabControlDefiniteTuf();
            this.tpgTmpUfDtoc = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ufElementDetailsPanelDefinteTuf1 = new UfElementDetailsPanelDefinteTuf();
            this.wpUfTimingMultipoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufWizardPageTabControlMultipoint1 = new UfWizardPageTabControlMultipoint();
            this.tpgTmpUfMultipoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ufElementDetailsPanelMultipoint1 = new UfElementDetailsPanelMultipoint();
            this.wpUfTimingSinglepoint = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.ufWizardPageTabControlSinglepoint1 = new UfWizardPageTabControlSinglepoint();
            this.tpgTmpUfSinglepoint = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.ufElementDetailsPanelSinglepoint1 = new UfElementDetailsPanelSinglepoint();
            this.wpFinish = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.wpTbd = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pnlFrontspiece = new System.Windows.Forms.Panel();
            this.pbFrontspiece = new System.Windows.Forms.PictureBox();
            this.lblMarketBlurb = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpIntro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpSelectFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcElementSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTestMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcDetailsInverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcDetailsDefinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTimingMultipoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTimingSinglepoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvElementSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTestMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvDetailsInverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvDetailsDefinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTimingMultipoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTimingSinglepoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvElementSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTestMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvDetailsInverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvDetailsDefinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTimingMultipoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTimingSingle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfElementSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTestMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfDetailsInverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfDetailsDefinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTimingMultipoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTimingSinglePoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfElementSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTestMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfDetailsInverse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfDetailsDefinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTimingMultipoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTimingSinglepoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpTbd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFrontspiece)).BeginInit();
            this.ctrlWizard.SuspendLayout();
            this.pnlNorth.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            this.wpIntro.SuspendLayout();
            this.wpDefaults.SuspendLayout();
            this.wpSelectFunctions.SuspendLayout();
            this.wpOcGroupDetails.SuspendLayout();
            this.wpOcElementSelect.SuspendLayout();
            this.wpOcTestMethods.SuspendLayout();
            this.wpOcDetailsInverse.SuspendLayout();
            this.ctrlTabMgrOcToc.SuspendLayout();
            this.tpgTmpOcToc.SuspendLayout();
            this.wpOcDetailsDefinite.SuspendLayout();
            this.ctrlTabMgrOcDtoc.SuspendLayout();
            this.tpgTmpOcDtoc.SuspendLayout();
            this.wpOcTimingMultipoint.SuspendLayout();
            this.ctrlTabMgrOcMultipoint.SuspendLayout();
            this.tpgTmpOcMultipoint.SuspendLayout();
            this.wpOcTimingSinglepoint.SuspendLayout();
            this.ctrlTabMgrOcSinglepoint.SuspendLayout();
            this.tpgTmpOcSinglepoint.SuspendLayout();
            this.wpOvGroupDetails.SuspendLayout();
            this.wpOvElementSelect.SuspendLayout();
            this.wpOvTestMethods.SuspendLayout();
            this.wpOvDetailsInverse.SuspendLayout();
            this.ovWizardPageTabControlInverseToc1.SuspendLayout();
            this.tpgTmpOvToc.SuspendLayout();
            this.wpOvDetailsDefinite.SuspendLayout();
            this.ovWizardPageTabControlDefiniteToc1.SuspendLayout();
            this.tpgTmpOvDtoc.SuspendLayout();
            this.wpOvTimingMultipoint.SuspendLayout();
            this.ovWizardPageTabControlMultipoint1.SuspendLayout();
            this.tpgTmpOvMultipoint.SuspendLayout();
            this.wpOvTimingSinglepoint.SuspendLayout();
            this.ovWizardPageTabControlSinglepoint1.SuspendLayout();
            this.tpgTmpOvSinglepoint.SuspendLayout();
            this.wpUvGroupDetails.SuspendLayout();
            this.wpUvElementSelect.SuspendLayout();
            this.wpUvTestMethods.SuspendLayout();
            this.wpUvDetailsInverse.SuspendLayout();
            this.uvWizardPageTabControlInverseTuv1.SuspendLayout();
            this.tpgTmpUvToc.SuspendLayout();
            this.wpUvDetailsDefinite.SuspendLayout();
            this.uvWizardPageTabControlDefiniteTuv1.SuspendLayout();
            this.tpgTmpUvDtoc.SuspendLayout();
            this.wpUvTimingMultipoint.SuspendLayout();
            this.uvWizardPageTabControlMultipoint1.SuspendLayout();
            this.tpgTmpUvMultipoint.SuspendLayout();
            this.wpUvTimingSingle.SuspendLayout();
            this.uvWizardPageTabControlSinglepoint1.SuspendLayout();
            this.tpgTmpUvSinglepoint.SuspendLayout();
            this.wpOfGroupDetails.SuspendLayout();
            this.wpOfElementSelect.SuspendLayout();
            this.wpOfTestMethods.SuspendLayout();
            this.wpOfDetailsInverse.SuspendLayout();
            this.ofWizardPageTabControlInverseTof1.SuspendLayout();
            this.tpgTmpOfToc.SuspendLayout();
            this.wpOfDetailsDefinite.SuspendLayout();
            this.ofWizardPageTabControlDefiniteTof1.SuspendLayout();
            this.tpgTmpOfDtoc.SuspendLayout();
            this.wpOfTimingMultipoint.SuspendLayout();
            this.ofWizardPageTabControlMultipoint1.SuspendLayout();
            this.tpgTmpOfMultipoint.SuspendLayout();
            this.wpOfTimingSinglePoint.SuspendLayout();
            this.ofWizardPageTabControlSinglepoint1.SuspendLayout();
            this.tpgTmpOfSinglepoint.SuspendLayout();
            this.wpUfGroupDetails.SuspendLayout();
            this.wpUfElementSelect.SuspendLayout();
            this.wpUfTestMethods.SuspendLayout();
            this.wpUfDetailsInverse.SuspendLayout();
            this.ufWizardPageTabControlInverseTuf1.SuspendLayout();
            this.tpgTmpUfToc.SuspendLayout();
            this.wpUfDetailsDefinite.SuspendLayout();
            this.ufWizardPageTabControlDefiniteTuf1.SuspendLayout();
            this.tpgTmpUfDtoc.SuspendLayout();
            this.wpUfTimingMultipoint.SuspendLayout();
            this.ufWizardPageTabControlMultipoint1.SuspendLayout();
            this.tpgTmpUfMultipoint.SuspendLayout();
            this.wpUfTimingSinglepoint.SuspendLayout();
            this.ufWizardPageTabControlSinglepoint1.SuspendLayout();
            this.tpgTmpUfSinglepoint.SuspendLayout();
            this.pnlFrontspiece.SuspendLayout();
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
            this.ctrlWizard.Title = this.lblDefaultTitle;
            this.ctrlWizard.Description = this.lblDefaultDescription;
            this.ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlWizard.HelpButton.Visible = false;
            this.ctrlWizard.Location = new System.Drawing.Point(0, 0);
            this.ctrlWizard.Size = new System.Drawing.Size(960, 600);
            this.ctrlWizard.GridBagLayout.ContainerControl = this.ctrlWizard;
            this.ctrlWizard.WizardPageContainer = this.wizardContainer1;
            this.ctrlWizard.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
            this.wpIntro,
            this.wpDefaults,
            this.wpSelectFunctions,
            this.wpOcHeader,
            this.wpOcGroupDetails,
            this.wpOcElementSelect,
            this.wpOcTestMethods,
            this.wpOcDetailsInverse,
            this.wpOcDetailsDefinite,
            this.wpOcTimingMultipoint,
            this.wpOcTimingSinglepoint,
            this.wpOvHeader,
            this.wpOvGroupDetails,
            this.wpOvElementSelect,
            this.wpOvTestMethods,
            this.wpOvDetailsInverse,
            this.wpOvDetailsDefinite,
            this.wpOvTimingMultipoint,
            this.wpOvTimingSinglepoint,
            this.wpUvHeader,
            this.wpUvGroupDetails,
            this.wpUvElementSelect,
            this.wpUvTestMethods,
            this.wpUvDetailsInverse,
            this.wpUvDetailsDefinite,
            this.wpUvTimingMultipoint,
            this.wpUvTimingSingle,
            this.wpOfHeader,
            this.wpOfGroupDetails,
            this.wpOfElementSelect,
            this.wpOfTestMethods,
            this.wpOfDetailsInverse,
            this.wpOfDetailsDefinite,
            this.wpOfTimingMultipoint,
            this.wpOfTimingSinglePoint,
            this.wpUfHeader,
            this.wpUfGroupDetails,
            this.wpUfElementSelect,
            this.wpUfTestMethods,
            this.wpUfDetailsInverse,
            this.wpUfDetailsDefinite,
            this.wpUfTimingMultipoint,
            this.wpUfTimingSinglepoint,
            this.wpFinish,
            this.wpTbd};
            this.ctrlWizard.SelectedWizardPage = this.wpIntro;
            this.ctrlWizard.Name = "ctrlWizard";
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.lblDefaultTitle);
            this.pnlNorth.Controls.Add(this.lblDefaultDescription);
            this.pnlNorth.Controls.Add(this.pnlNorthLogo);
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.pnlNorth.Size = new System.Drawing.Size(960, 70);
            this.pnlNorth.Name = "pnlNorth";
            this.pnlNorth.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            this.pnlNorth.Border3DStyle = System.Windows.Forms.Border3DStyle.Etched;
            // 
            // lblDefaultTitle
            // 
            this.lblDefaultTitle.Location = new System.Drawing.Point(10, 6);
            this.lblDefaultTitle.Size = new System.Drawing.Size(700, 22);
            this.lblDefaultTitle.Name = "lblDefaultTitle";
            this.lblDefaultTitle.Text = "Test Plan Builder";
            this.lblDefaultTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDefaultTitle.BackColor = System.Drawing.Color.Transparent;
            // 
            // lblDefaultDescription
            // 
            this.lblDefaultDescription.Location = new System.Drawing.Point(24, 30);
            this.lblDefaultDescription.Size = new System.Drawing.Size(520, 35);
            this.lblDefaultDescription.Name = "lblDefaultDescription";
            this.lblDefaultDescription.Text = "";
            this.lblDefaultDescription.BackColor = System.Drawing.Color.Transparent;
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
            this.wizardContainer1.Controls.Add(this.wpSelectFunctions);
            this.wizardContainer1.Controls.Add(this.wpOcHeader);
            this.wizardContainer1.Controls.Add(this.wpOcGroupDetails);
            this.wizardContainer1.Controls.Add(this.wpOcElementSelect);
            this.wizardContainer1.Controls.Add(this.wpOcTestMethods);
            this.wizardContainer1.Controls.Add(this.wpOcDetailsInverse);
            this.wizardContainer1.Controls.Add(this.wpOcDetailsDefinite);
            this.wizardContainer1.Controls.Add(this.wpOcTimingMultipoint);
            this.wizardContainer1.Controls.Add(this.wpOcTimingSinglepoint);
            this.wizardContainer1.Controls.Add(this.wpOvHeader);
            this.wizardContainer1.Controls.Add(this.wpOvGroupDetails);
            this.wizardContainer1.Controls.Add(this.wpOvElementSelect);
            this.wizardContainer1.Controls.Add(this.wpOvTestMethods);
            this.wizardContainer1.Controls.Add(this.wpOvDetailsInverse);
            this.wizardContainer1.Controls.Add(this.wpOvDetailsDefinite);
            this.wizardContainer1.Controls.Add(this.wpOvTimingMultipoint);
            this.wizardContainer1.Controls.Add(this.wpOvTimingSinglepoint);
            this.wizardContainer1.Controls.Add(this.wpUvHeader);
            this.wizardContainer1.Controls.Add(this.wpUvGroupDetails);
            this.wizardContainer1.Controls.Add(this.wpUvElementSelect);
            this.wizardContainer1.Controls.Add(this.wpUvTestMethods);
            this.wizardContainer1.Controls.Add(this.wpUvDetailsInverse);
            this.wizardContainer1.Controls.Add(this.wpUvDetailsDefinite);
            this.wizardContainer1.Controls.Add(this.wpUvTimingMultipoint);
            this.wizardContainer1.Controls.Add(this.wpUvTimingSingle);
            this.wizardContainer1.Controls.Add(this.wpOfHeader);
            this.wizardContainer1.Controls.Add(this.wpOfGroupDetails);
            this.wizardContainer1.Controls.Add(this.wpOfElementSelect);
            this.wizardContainer1.Controls.Add(this.wpOfTestMethods);
            this.wizardContainer1.Controls.Add(this.wpOfDetailsInverse);
            this.wizardContainer1.Controls.Add(this.wpOfDetailsDefinite);
            this.wizardContainer1.Controls.Add(this.wpOfTimingMultipoint);
            this.wizardContainer1.Controls.Add(this.wpOfTimingSinglePoint);
            this.wizardContainer1.Controls.Add(this.wpUfHeader);
            this.wizardContainer1.Controls.Add(this.wpUfGroupDetails);
            this.wizardContainer1.Controls.Add(this.wpUfElementSelect);
            this.wizardContainer1.Controls.Add(this.wpUfTestMethods);
            this.wizardContainer1.Controls.Add(this.wpUfDetailsInverse);
            this.wizardContainer1.Controls.Add(this.wpUfDetailsDefinite);
            this.wizardContainer1.Controls.Add(this.wpUfTimingMultipoint);
            this.wizardContainer1.Controls.Add(this.wpUfTimingSinglepoint);
            this.wizardContainer1.Controls.Add(this.wpFinish);
            this.wizardContainer1.Controls.Add(this.wpTbd);
            this.wizardContainer1.Location = new System.Drawing.Point(0, 70);
            this.wizardContainer1.Size = new System.Drawing.Size(960, 486);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            // 
            // wpIntro
            // 
            this.wpIntro.Controls.Add(this.pnlFrontspiece);
            this.wpIntro.Controls.Add(this.lblMarketBlurb);
            this.wpIntro.Location = new System.Drawing.Point(0, 0);
            this.wpIntro.Size = new System.Drawing.Size(960, 486);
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
            this.wpDefaults.Controls.Add(this.systemDefaultsPanel1);
            this.wpDefaults.Location = new System.Drawing.Point(0, 0);
            this.wpDefaults.Size = new System.Drawing.Size(960, 486);
            this.wpDefaults.Name = "wpDefaults";
            this.wpDefaults.BackVisible = true;
            this.wpDefaults.FinishVisible = false;
            this.wpDefaults.NextVisible = true;
            this.wpDefaults.HelpVisible = false;
            this.wpDefaults.NextPage = this.wpSelectFunctions;
            this.wpDefaults.PreviousPage = this.wpIntro;
            this.wpDefaults.Title = "Relay";
            this.wpDefaults.Description = "";
            this.wpDefaults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpDefaults.FullPage = false;
            this.wpDefaults.LayoutName = "wpDefaults";
            // 
            // systemDefaultsPanel1
            // 
            this.systemDefaultsPanel1.Location = new System.Drawing.Point(0, 0);
            this.systemDefaultsPanel1.Name = "systemDefaultsPanel1";
            // 
            // wpSelectFunctions
            // 
            this.wpSelectFunctions.Controls.Add(this.protectionFunctionsPanel1);
            this.wpSelectFunctions.Location = new System.Drawing.Point(0, 0);
            this.wpSelectFunctions.Size = new System.Drawing.Size(960, 486);
            this.wpSelectFunctions.Name = "wpSelectFunctions";
            this.wpSelectFunctions.BackVisible = true;
            this.wpSelectFunctions.FinishVisible = false;
            this.wpSelectFunctions.NextVisible = true;
            this.wpSelectFunctions.HelpVisible = false;
            this.wpSelectFunctions.NextPage = this.wpOcHeader;
            this.wpSelectFunctions.PreviousPage = this.wpDefaults;
            this.wpSelectFunctions.Title = "Protection elements";
            this.wpSelectFunctions.Description = "";
            this.wpSelectFunctions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpSelectFunctions.FullPage = false;
            this.wpSelectFunctions.LayoutName = "wpSelectFunctions";
            // 
            // protectionFunctionsPanel1
            // 
            this.protectionFunctionsPanel1.Location = new System.Drawing.Point(0, 0);
            this.protectionFunctionsPanel1.Name = "protectionFunctionsPanel1";
            // 
            // wpOcHeader
            // 
            this.wpOcHeader.Location = new System.Drawing.Point(0, 0);
            this.wpOcHeader.Size = new System.Drawing.Size(960, 486);
            this.wpOcHeader.Name = "wpOcHeader";
            this.wpOcHeader.BackVisible = true;
            this.wpOcHeader.FinishVisible = false;
            this.wpOcHeader.NextVisible = true;
            this.wpOcHeader.HelpVisible = false;
            this.wpOcHeader.NextPage = this.wpOcGroupDetails;
            this.wpOcHeader.PreviousPage = this.wpSelectFunctions;
            this.wpOcHeader.Title = "Overcurrent";
            this.wpOcHeader.Description = "";
            this.wpOcHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcHeader.FullPage = false;
            this.wpOcHeader.LayoutName = "wpOcHeader";
            // 
            // wpOcGroupDetails
            // 
            this.wpOcGroupDetails.Controls.Add(this.OcGroupDetailsPanel1);
            this.wpOcGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.wpOcGroupDetails.Size = new System.Drawing.Size(960, 486);
            this.wpOcGroupDetails.Name = "wpOcGroupDetails";
            this.wpOcGroupDetails.BackVisible = true;
            this.wpOcGroupDetails.FinishVisible = false;
            this.wpOcGroupDetails.NextVisible = true;
            this.wpOcGroupDetails.HelpVisible = false;
            this.wpOcGroupDetails.NextPage = this.wpOcElementSelect;
            this.wpOcGroupDetails.PreviousPage = this.wpOcHeader;
            this.wpOcGroupDetails.Title = "Overcurrent groups";
            this.wpOcGroupDetails.Description = "";
            this.wpOcGroupDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcGroupDetails.FullPage = false;
            this.wpOcGroupDetails.LayoutName = "wpOcGroupDetails";
            // 
            // OcGroupDetailsPanel1
            // 
            this.OcGroupDetailsPanel1.Location = new System.Drawing.Point(0, 0);
            this.OcGroupDetailsPanel1.Name = "OcGroupDetailsPanel1";
            // 
            // wpOcElementSelect
            // 
            this.wpOcElementSelect.Controls.Add(this.ocElementAddDropPanel1);
            this.wpOcElementSelect.Location = new System.Drawing.Point(0, 0);
            this.wpOcElementSelect.Size = new System.Drawing.Size(960, 486);
            this.wpOcElementSelect.Name = "wpOcElementSelect";
            this.wpOcElementSelect.BackVisible = true;
            this.wpOcElementSelect.FinishVisible = false;
            this.wpOcElementSelect.NextVisible = true;
            this.wpOcElementSelect.HelpVisible = false;
            this.wpOcElementSelect.NextPage = this.wpOcTestMethods;
            this.wpOcElementSelect.PreviousPage = this.wpOcGroupDetails;
            this.wpOcElementSelect.Title = "Overcurrent elements";
            this.wpOcElementSelect.Description = "";
            this.wpOcElementSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcElementSelect.FullPage = false;
            this.wpOcElementSelect.LayoutName = "wpOcElementSelect";
            // 
            // ocElementAddDropPanel1
            // 
            this.ocElementAddDropPanel1.Location = new System.Drawing.Point(0, 0);
            this.ocElementAddDropPanel1.Name = "ocElementAddDropPanel1";
            // 
            // wpOcTestMethods
            // 
            this.wpOcTestMethods.Controls.Add(this.ocElementMethodsPanel1);
            this.wpOcTestMethods.Location = new System.Drawing.Point(0, 0);
            this.wpOcTestMethods.Size = new System.Drawing.Size(960, 486);
            this.wpOcTestMethods.Name = "wpOcTestMethods";
            this.wpOcTestMethods.BackVisible = true;
            this.wpOcTestMethods.FinishVisible = false;
            this.wpOcTestMethods.NextVisible = true;
            this.wpOcTestMethods.HelpVisible = false;
            this.wpOcTestMethods.NextPage = this.wpOcDetailsInverse;
            this.wpOcTestMethods.PreviousPage = this.wpOcElementSelect;
            this.wpOcTestMethods.Title = "Overcurrent test methods";
            this.wpOcTestMethods.Description = "";
            this.wpOcTestMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcTestMethods.FullPage = false;
            this.wpOcTestMethods.LayoutName = "wpOcTestMethods";
            // 
            // ocElementMethodsPanel1
            // 
            this.ocElementMethodsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ocElementMethodsPanel1.Name = "ocElementMethodsPanel1";
            // 
            // wpOcDetailsInverse
            // 
            this.wpOcDetailsInverse.Controls.Add(this.ctrlTabMgrOcToc);
            this.wpOcDetailsInverse.Location = new System.Drawing.Point(0, 0);
            this.wpOcDetailsInverse.Size = new System.Drawing.Size(960, 486);
            this.wpOcDetailsInverse.Name = "wpOcDetailsInverse";
            this.wpOcDetailsInverse.BackVisible = true;
            this.wpOcDetailsInverse.FinishVisible = false;
            this.wpOcDetailsInverse.NextVisible = true;
            this.wpOcDetailsInverse.HelpVisible = false;
            this.wpOcDetailsInverse.NextPage = this.wpOcDetailsDefinite;
            this.wpOcDetailsInverse.PreviousPage = this.wpOcTestMethods;
            this.wpOcDetailsInverse.Title = "Overcurrent inverse time details";
            this.wpOcDetailsInverse.Description = "";
            this.wpOcDetailsInverse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcDetailsInverse.FullPage = false;
            this.wpOcDetailsInverse.LayoutName = "wpOcDetailsInverse";
            // 
            // ctrlTabMgrOcToc
            // 
            this.ctrlTabMgrOcToc.TabPages.Add(this.tpgTmpOcToc);
            this.ctrlTabMgrOcToc.Name = "ctrlTabMgrOcToc";
            // 
            // tpgTmpOcToc
            // 
            this.tpgTmpOcToc.Controls.Add(this.ctrlTmpElementPanelOcToc);
            this.tpgTmpOcToc.Controls.Add(this.btnTolerances1);
            this.tpgTmpOcToc.Name = "tpgTmpOcToc";
            this.tpgTmpOcToc.Text = "Element";
            this.tpgTmpOcToc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ctrlTmpElementPanelOcToc
            // 
            this.ctrlTmpElementPanelOcToc.Name = "ctrlTmpElementPanelOcToc";
            this.ctrlTmpElementPanelOcToc.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // btnTolerances1
            // 
            this.btnTolerances1.Location = new System.Drawing.Point(10, 330);
            this.btnTolerances1.Size = new System.Drawing.Size(110, 26);
            this.btnTolerances1.Name = "btnTolerances1";
            this.btnTolerances1.Text = "Tolerances...";
            this.btnTolerances1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // wpOcDetailsDefinite
            // 
            this.wpOcDetailsDefinite.Controls.Add(this.ctrlTabMgrOcDtoc);
            this.wpOcDetailsDefinite.Location = new System.Drawing.Point(0, 0);
            this.wpOcDetailsDefinite.Size = new System.Drawing.Size(960, 486);
            this.wpOcDetailsDefinite.Name = "wpOcDetailsDefinite";
            this.wpOcDetailsDefinite.BackVisible = true;
            this.wpOcDetailsDefinite.FinishVisible = false;
            this.wpOcDetailsDefinite.NextVisible = true;
            this.wpOcDetailsDefinite.HelpVisible = false;
            this.wpOcDetailsDefinite.NextPage = this.wpOcTimingMultipoint;
            this.wpOcDetailsDefinite.PreviousPage = this.wpOcDetailsInverse;
            this.wpOcDetailsDefinite.Title = "Overcurrent definite time details";
            this.wpOcDetailsDefinite.Description = "";
            this.wpOcDetailsDefinite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcDetailsDefinite.FullPage = false;
            this.wpOcDetailsDefinite.LayoutName = "wpOcDetailsDefinite";
            // 
            // ctrlTabMgrOcDtoc
            // 
            this.ctrlTabMgrOcDtoc.TabPages.Add(this.tpgTmpOcDtoc);
            this.ctrlTabMgrOcDtoc.Name = "ctrlTabMgrOcDtoc";
            // 
            // tpgTmpOcDtoc
            // 
            this.tpgTmpOcDtoc.Controls.Add(this.ctrlTmpElementPanelOcDtoc);
            this.tpgTmpOcDtoc.Controls.Add(this.btnTolerances2);
            this.tpgTmpOcDtoc.Name = "tpgTmpOcDtoc";
            this.tpgTmpOcDtoc.Text = "Element";
            this.tpgTmpOcDtoc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ctrlTmpElementPanelOcDtoc
            // 
            this.ctrlTmpElementPanelOcDtoc.Name = "ctrlTmpElementPanelOcDtoc";
            this.ctrlTmpElementPanelOcDtoc.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // btnTolerances2
            // 
            this.btnTolerances2.Location = new System.Drawing.Point(10, 330);
            this.btnTolerances2.Size = new System.Drawing.Size(110, 26);
            this.btnTolerances2.Name = "btnTolerances2";
            this.btnTolerances2.Text = "Tolerances...";
            this.btnTolerances2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // wpOcTimingMultipoint
            // 
            this.wpOcTimingMultipoint.Controls.Add(this.ctrlTabMgrOcMultipoint);
            this.wpOcTimingMultipoint.Location = new System.Drawing.Point(0, 0);
            this.wpOcTimingMultipoint.Size = new System.Drawing.Size(960, 486);
            this.wpOcTimingMultipoint.Name = "wpOcTimingMultipoint";
            this.wpOcTimingMultipoint.BackVisible = true;
            this.wpOcTimingMultipoint.FinishVisible = false;
            this.wpOcTimingMultipoint.NextVisible = true;
            this.wpOcTimingMultipoint.HelpVisible = false;
            this.wpOcTimingMultipoint.NextPage = this.wpOcTimingSinglepoint;
            this.wpOcTimingMultipoint.PreviousPage = this.wpOcDetailsDefinite;
            this.wpOcTimingMultipoint.Title = "Overcurrent timing, several points";
            this.wpOcTimingMultipoint.Description = "";
            this.wpOcTimingMultipoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcTimingMultipoint.FullPage = false;
            this.wpOcTimingMultipoint.LayoutName = "wpOcTimingMultipoint";
            // 
            // ctrlTabMgrOcMultipoint
            // 
            this.ctrlTabMgrOcMultipoint.TabPages.Add(this.tpgTmpOcMultipoint);
            this.ctrlTabMgrOcMultipoint.Name = "ctrlTabMgrOcMultipoint";
            // 
            // tpgTmpOcMultipoint
            // 
            this.tpgTmpOcMultipoint.Controls.Add(this.ctrlTmpElementPanelOcMultipoint);
            this.tpgTmpOcMultipoint.Name = "tpgTmpOcMultipoint";
            this.tpgTmpOcMultipoint.Text = "Element";
            this.tpgTmpOcMultipoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ctrlTmpElementPanelOcMultipoint
            // 
            this.ctrlTmpElementPanelOcMultipoint.Name = "ctrlTmpElementPanelOcMultipoint";
            this.ctrlTmpElementPanelOcMultipoint.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOcTimingSinglepoint
            // 
            this.wpOcTimingSinglepoint.Controls.Add(this.ctrlTabMgrOcSinglepoint);
            this.wpOcTimingSinglepoint.Location = new System.Drawing.Point(0, 0);
            this.wpOcTimingSinglepoint.Size = new System.Drawing.Size(960, 486);
            this.wpOcTimingSinglepoint.Name = "wpOcTimingSinglepoint";
            this.wpOcTimingSinglepoint.BackVisible = true;
            this.wpOcTimingSinglepoint.FinishVisible = false;
            this.wpOcTimingSinglepoint.NextVisible = true;
            this.wpOcTimingSinglepoint.HelpVisible = false;
            this.wpOcTimingSinglepoint.NextPage = this.wpOvHeader;
            this.wpOcTimingSinglepoint.PreviousPage = this.wpOcTimingMultipoint;
            this.wpOcTimingSinglepoint.Title = "Overcurrent timing, one point";
            this.wpOcTimingSinglepoint.Description = "";
            this.wpOcTimingSinglepoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOcTimingSinglepoint.FullPage = false;
            this.wpOcTimingSinglepoint.LayoutName = "wpOcTimingSinglepoint";
            // 
            // ctrlTabMgrOcSinglepoint
            // 
            this.ctrlTabMgrOcSinglepoint.TabPages.Add(this.tpgTmpOcSinglepoint);
            this.ctrlTabMgrOcSinglepoint.Name = "ctrlTabMgrOcSinglepoint";
            // 
            // tpgTmpOcSinglepoint
            // 
            this.tpgTmpOcSinglepoint.Controls.Add(this.ctrlTmpElementPanelOcSinglepoint);
            this.tpgTmpOcSinglepoint.Name = "tpgTmpOcSinglepoint";
            this.tpgTmpOcSinglepoint.Text = "Element";
            this.tpgTmpOcSinglepoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ctrlTmpElementPanelOcSinglepoint
            // 
            this.ctrlTmpElementPanelOcSinglepoint.Name = "ctrlTmpElementPanelOcSinglepoint";
            this.ctrlTmpElementPanelOcSinglepoint.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOvHeader
            // 
            this.wpOvHeader.Location = new System.Drawing.Point(0, 0);
            this.wpOvHeader.Size = new System.Drawing.Size(960, 486);
            this.wpOvHeader.Name = "wpOvHeader";
            this.wpOvHeader.BackVisible = true;
            this.wpOvHeader.FinishVisible = false;
            this.wpOvHeader.NextVisible = true;
            this.wpOvHeader.HelpVisible = false;
            this.wpOvHeader.NextPage = this.wpOvGroupDetails;
            this.wpOvHeader.PreviousPage = this.wpOcTimingSinglepoint;
            this.wpOvHeader.Title = "Overvoltage";
            this.wpOvHeader.Description = "";
            this.wpOvHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvHeader.FullPage = false;
            this.wpOvHeader.LayoutName = "wpOvHeader";
            // 
            // wpOvGroupDetails
            // 
            this.wpOvGroupDetails.Controls.Add(this.ovGroupDetailsPanel1);
            this.wpOvGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.wpOvGroupDetails.Size = new System.Drawing.Size(960, 486);
            this.wpOvGroupDetails.Name = "wpOvGroupDetails";
            this.wpOvGroupDetails.BackVisible = true;
            this.wpOvGroupDetails.FinishVisible = false;
            this.wpOvGroupDetails.NextVisible = true;
            this.wpOvGroupDetails.HelpVisible = false;
            this.wpOvGroupDetails.NextPage = this.wpOvElementSelect;
            this.wpOvGroupDetails.PreviousPage = this.wpOvHeader;
            this.wpOvGroupDetails.Title = "Overvoltage groups";
            this.wpOvGroupDetails.Description = "";
            this.wpOvGroupDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvGroupDetails.FullPage = false;
            this.wpOvGroupDetails.LayoutName = "wpOvGroupDetails";
            // 
            // ovGroupDetailsPanel1
            // 
            this.ovGroupDetailsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ovGroupDetailsPanel1.Name = "ovGroupDetailsPanel1";
            // 
            // wpOvElementSelect
            // 
            this.wpOvElementSelect.Controls.Add(this.ovElementAddDropPanel1);
            this.wpOvElementSelect.Location = new System.Drawing.Point(0, 0);
            this.wpOvElementSelect.Size = new System.Drawing.Size(960, 486);
            this.wpOvElementSelect.Name = "wpOvElementSelect";
            this.wpOvElementSelect.BackVisible = true;
            this.wpOvElementSelect.FinishVisible = false;
            this.wpOvElementSelect.NextVisible = true;
            this.wpOvElementSelect.HelpVisible = false;
            this.wpOvElementSelect.NextPage = this.wpOvTestMethods;
            this.wpOvElementSelect.PreviousPage = this.wpOvGroupDetails;
            this.wpOvElementSelect.Title = "Overvoltage elements";
            this.wpOvElementSelect.Description = "";
            this.wpOvElementSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvElementSelect.FullPage = false;
            this.wpOvElementSelect.LayoutName = "wpOvElementSelect";
            // 
            // ovElementAddDropPanel1
            // 
            this.ovElementAddDropPanel1.Location = new System.Drawing.Point(0, 0);
            this.ovElementAddDropPanel1.Name = "ovElementAddDropPanel1";
            // 
            // wpOvTestMethods
            // 
            this.wpOvTestMethods.Controls.Add(this.ovElementMethodsPanel1);
            this.wpOvTestMethods.Location = new System.Drawing.Point(0, 0);
            this.wpOvTestMethods.Size = new System.Drawing.Size(960, 486);
            this.wpOvTestMethods.Name = "wpOvTestMethods";
            this.wpOvTestMethods.BackVisible = true;
            this.wpOvTestMethods.FinishVisible = false;
            this.wpOvTestMethods.NextVisible = true;
            this.wpOvTestMethods.HelpVisible = false;
            this.wpOvTestMethods.NextPage = this.wpOvDetailsInverse;
            this.wpOvTestMethods.PreviousPage = this.wpOvElementSelect;
            this.wpOvTestMethods.Title = "Overvoltage test methods";
            this.wpOvTestMethods.Description = "";
            this.wpOvTestMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvTestMethods.FullPage = false;
            this.wpOvTestMethods.LayoutName = "wpOvTestMethods";
            // 
            // ovElementMethodsPanel1
            // 
            this.ovElementMethodsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ovElementMethodsPanel1.Name = "ovElementMethodsPanel1";
            // 
            // wpOvDetailsInverse
            // 
            this.wpOvDetailsInverse.Controls.Add(this.ovWizardPageTabControlInverseToc1);
            this.wpOvDetailsInverse.Location = new System.Drawing.Point(0, 0);
            this.wpOvDetailsInverse.Size = new System.Drawing.Size(960, 486);
            this.wpOvDetailsInverse.Name = "wpOvDetailsInverse";
            this.wpOvDetailsInverse.BackVisible = true;
            this.wpOvDetailsInverse.FinishVisible = false;
            this.wpOvDetailsInverse.NextVisible = true;
            this.wpOvDetailsInverse.HelpVisible = false;
            this.wpOvDetailsInverse.NextPage = this.wpOvDetailsDefinite;
            this.wpOvDetailsInverse.PreviousPage = this.wpOvTestMethods;
            this.wpOvDetailsInverse.Title = "Overvoltage inverse time details";
            this.wpOvDetailsInverse.Description = "";
            this.wpOvDetailsInverse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvDetailsInverse.FullPage = false;
            this.wpOvDetailsInverse.LayoutName = "wpOvDetailsInverse";
            // 
            // ovWizardPageTabControlInverseToc1
            // 
            this.ovWizardPageTabControlInverseToc1.TabPages.Add(this.tpgTmpOvToc);
            this.ovWizardPageTabControlInverseToc1.Name = "ovWizardPageTabControlInverseToc1";
            // 
            // tpgTmpOvToc
            // 
            this.tpgTmpOvToc.Controls.Add(this.ovElementDetailsPanelInverseTov1);
            this.tpgTmpOvToc.Name = "tpgTmpOvToc";
            this.tpgTmpOvToc.Text = "Element";
            this.tpgTmpOvToc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ovElementDetailsPanelInverseTov1
            // 
            this.ovElementDetailsPanelInverseTov1.Name = "ovElementDetailsPanelInverseTov1";
            this.ovElementDetailsPanelInverseTov1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOvDetailsDefinite
            // 
            this.wpOvDetailsDefinite.Controls.Add(this.ovWizardPageTabControlDefiniteToc1);
            this.wpOvDetailsDefinite.Location = new System.Drawing.Point(0, 0);
            this.wpOvDetailsDefinite.Size = new System.Drawing.Size(960, 486);
            this.wpOvDetailsDefinite.Name = "wpOvDetailsDefinite";
            this.wpOvDetailsDefinite.BackVisible = true;
            this.wpOvDetailsDefinite.FinishVisible = false;
            this.wpOvDetailsDefinite.NextVisible = true;
            this.wpOvDetailsDefinite.HelpVisible = false;
            this.wpOvDetailsDefinite.NextPage = this.wpOvTimingMultipoint;
            this.wpOvDetailsDefinite.PreviousPage = this.wpOvDetailsInverse;
            this.wpOvDetailsDefinite.Title = "Overvoltage definite time details";
            this.wpOvDetailsDefinite.Description = "";
            this.wpOvDetailsDefinite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvDetailsDefinite.FullPage = false;
            this.wpOvDetailsDefinite.LayoutName = "wpOvDetailsDefinite";
            // 
            // ovWizardPageTabControlDefiniteToc1
            // 
            this.ovWizardPageTabControlDefiniteToc1.TabPages.Add(this.tpgTmpOvDtoc);
            this.ovWizardPageTabControlDefiniteToc1.Name = "ovWizardPageTabControlDefiniteToc1";
            // 
            // tpgTmpOvDtoc
            // 
            this.tpgTmpOvDtoc.Controls.Add(this.ovElementDetailsPanelDefinteTov1);
            this.tpgTmpOvDtoc.Name = "tpgTmpOvDtoc";
            this.tpgTmpOvDtoc.Text = "Element";
            this.tpgTmpOvDtoc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ovElementDetailsPanelDefinteTov1
            // 
            this.ovElementDetailsPanelDefinteTov1.Name = "ovElementDetailsPanelDefinteTov1";
            this.ovElementDetailsPanelDefinteTov1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOvTimingMultipoint
            // 
            this.wpOvTimingMultipoint.Controls.Add(this.ovWizardPageTabControlMultipoint1);
            this.wpOvTimingMultipoint.Location = new System.Drawing.Point(0, 0);
            this.wpOvTimingMultipoint.Size = new System.Drawing.Size(960, 486);
            this.wpOvTimingMultipoint.Name = "wpOvTimingMultipoint";
            this.wpOvTimingMultipoint.BackVisible = true;
            this.wpOvTimingMultipoint.FinishVisible = false;
            this.wpOvTimingMultipoint.NextVisible = true;
            this.wpOvTimingMultipoint.HelpVisible = false;
            this.wpOvTimingMultipoint.NextPage = this.wpOvTimingSinglepoint;
            this.wpOvTimingMultipoint.PreviousPage = this.wpOvDetailsDefinite;
            this.wpOvTimingMultipoint.Title = "Overvoltage timing, several points";
            this.wpOvTimingMultipoint.Description = "";
            this.wpOvTimingMultipoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvTimingMultipoint.FullPage = false;
            this.wpOvTimingMultipoint.LayoutName = "wpOvTimingMultipoint";
            // 
            // ovWizardPageTabControlMultipoint1
            // 
            this.ovWizardPageTabControlMultipoint1.TabPages.Add(this.tpgTmpOvMultipoint);
            this.ovWizardPageTabControlMultipoint1.Name = "ovWizardPageTabControlMultipoint1";
            // 
            // tpgTmpOvMultipoint
            // 
            this.tpgTmpOvMultipoint.Controls.Add(this.ovElementDetailsPanelMultipoint1);
            this.tpgTmpOvMultipoint.Name = "tpgTmpOvMultipoint";
            this.tpgTmpOvMultipoint.Text = "Element";
            this.tpgTmpOvMultipoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ovElementDetailsPanelMultipoint1
            // 
            this.ovElementDetailsPanelMultipoint1.Name = "ovElementDetailsPanelMultipoint1";
            this.ovElementDetailsPanelMultipoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOvTimingSinglepoint
            // 
            this.wpOvTimingSinglepoint.Controls.Add(this.ovWizardPageTabControlSinglepoint1);
            this.wpOvTimingSinglepoint.Location = new System.Drawing.Point(0, 0);
            this.wpOvTimingSinglepoint.Size = new System.Drawing.Size(960, 486);
            this.wpOvTimingSinglepoint.Name = "wpOvTimingSinglepoint";
            this.wpOvTimingSinglepoint.BackVisible = true;
            this.wpOvTimingSinglepoint.FinishVisible = false;
            this.wpOvTimingSinglepoint.NextVisible = true;
            this.wpOvTimingSinglepoint.HelpVisible = false;
            this.wpOvTimingSinglepoint.NextPage = this.wpUvHeader;
            this.wpOvTimingSinglepoint.PreviousPage = this.wpOvTimingMultipoint;
            this.wpOvTimingSinglepoint.Title = "Overvoltage timing, one point";
            this.wpOvTimingSinglepoint.Description = "";
            this.wpOvTimingSinglepoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOvTimingSinglepoint.FullPage = false;
            this.wpOvTimingSinglepoint.LayoutName = "wpOvTimingSinglepoint";
            // 
            // ovWizardPageTabControlSinglepoint1
            // 
            this.ovWizardPageTabControlSinglepoint1.TabPages.Add(this.tpgTmpOvSinglepoint);
            this.ovWizardPageTabControlSinglepoint1.Name = "ovWizardPageTabControlSinglepoint1";
            // 
            // tpgTmpOvSinglepoint
            // 
            this.tpgTmpOvSinglepoint.Controls.Add(this.ovElementDetailsPanelSinglepoint1);
            this.tpgTmpOvSinglepoint.Name = "tpgTmpOvSinglepoint";
            this.tpgTmpOvSinglepoint.Text = "Element";
            this.tpgTmpOvSinglepoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ovElementDetailsPanelSinglepoint1
            // 
            this.ovElementDetailsPanelSinglepoint1.Name = "ovElementDetailsPanelSinglepoint1";
            this.ovElementDetailsPanelSinglepoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUvHeader
            // 
            this.wpUvHeader.Location = new System.Drawing.Point(0, 0);
            this.wpUvHeader.Size = new System.Drawing.Size(960, 486);
            this.wpUvHeader.Name = "wpUvHeader";
            this.wpUvHeader.BackVisible = true;
            this.wpUvHeader.FinishVisible = false;
            this.wpUvHeader.NextVisible = true;
            this.wpUvHeader.HelpVisible = false;
            this.wpUvHeader.NextPage = this.wpUvGroupDetails;
            this.wpUvHeader.PreviousPage = this.wpOvTimingSinglepoint;
            this.wpUvHeader.Title = "Undervoltage";
            this.wpUvHeader.Description = "";
            this.wpUvHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvHeader.FullPage = false;
            this.wpUvHeader.LayoutName = "wpUvHeader";
            // 
            // wpUvGroupDetails
            // 
            this.wpUvGroupDetails.Controls.Add(this.uvGroupDetailsPanel1);
            this.wpUvGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.wpUvGroupDetails.Size = new System.Drawing.Size(960, 486);
            this.wpUvGroupDetails.Name = "wpUvGroupDetails";
            this.wpUvGroupDetails.BackVisible = true;
            this.wpUvGroupDetails.FinishVisible = false;
            this.wpUvGroupDetails.NextVisible = true;
            this.wpUvGroupDetails.HelpVisible = false;
            this.wpUvGroupDetails.NextPage = this.wpUvElementSelect;
            this.wpUvGroupDetails.PreviousPage = this.wpUvHeader;
            this.wpUvGroupDetails.Title = "Undervoltage groups";
            this.wpUvGroupDetails.Description = "";
            this.wpUvGroupDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvGroupDetails.FullPage = false;
            this.wpUvGroupDetails.LayoutName = "wpUvGroupDetails";
            // 
            // uvGroupDetailsPanel1
            // 
            this.uvGroupDetailsPanel1.Location = new System.Drawing.Point(0, 0);
            this.uvGroupDetailsPanel1.Name = "uvGroupDetailsPanel1";
            // 
            // wpUvElementSelect
            // 
            this.wpUvElementSelect.Controls.Add(this.uvElementAddDropPanel1);
            this.wpUvElementSelect.Location = new System.Drawing.Point(0, 0);
            this.wpUvElementSelect.Size = new System.Drawing.Size(960, 486);
            this.wpUvElementSelect.Name = "wpUvElementSelect";
            this.wpUvElementSelect.BackVisible = true;
            this.wpUvElementSelect.FinishVisible = false;
            this.wpUvElementSelect.NextVisible = true;
            this.wpUvElementSelect.HelpVisible = false;
            this.wpUvElementSelect.NextPage = this.wpUvTestMethods;
            this.wpUvElementSelect.PreviousPage = this.wpUvGroupDetails;
            this.wpUvElementSelect.Title = "Undervoltage elements";
            this.wpUvElementSelect.Description = "";
            this.wpUvElementSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvElementSelect.FullPage = false;
            this.wpUvElementSelect.LayoutName = "wpUvElementSelect";
            // 
            // uvElementAddDropPanel1
            // 
            this.uvElementAddDropPanel1.Location = new System.Drawing.Point(0, 0);
            this.uvElementAddDropPanel1.Name = "uvElementAddDropPanel1";
            // 
            // wpUvTestMethods
            // 
            this.wpUvTestMethods.Controls.Add(this.uvElementMethodsPanel2);
            this.wpUvTestMethods.Location = new System.Drawing.Point(0, 0);
            this.wpUvTestMethods.Size = new System.Drawing.Size(960, 486);
            this.wpUvTestMethods.Name = "wpUvTestMethods";
            this.wpUvTestMethods.BackVisible = true;
            this.wpUvTestMethods.FinishVisible = false;
            this.wpUvTestMethods.NextVisible = true;
            this.wpUvTestMethods.HelpVisible = false;
            this.wpUvTestMethods.NextPage = this.wpUvDetailsInverse;
            this.wpUvTestMethods.PreviousPage = this.wpUvElementSelect;
            this.wpUvTestMethods.Title = "Undervoltage test methods";
            this.wpUvTestMethods.Description = "";
            this.wpUvTestMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvTestMethods.FullPage = false;
            this.wpUvTestMethods.LayoutName = "wpUvTestMethods";
            // 
            // uvElementMethodsPanel2
            // 
            this.uvElementMethodsPanel2.Location = new System.Drawing.Point(0, 0);
            this.uvElementMethodsPanel2.Name = "uvElementMethodsPanel2";
            // 
            // wpUvDetailsInverse
            // 
            this.wpUvDetailsInverse.Controls.Add(this.uvWizardPageTabControlInverseTuv1);
            this.wpUvDetailsInverse.Location = new System.Drawing.Point(0, 0);
            this.wpUvDetailsInverse.Size = new System.Drawing.Size(960, 486);
            this.wpUvDetailsInverse.Name = "wpUvDetailsInverse";
            this.wpUvDetailsInverse.BackVisible = true;
            this.wpUvDetailsInverse.FinishVisible = false;
            this.wpUvDetailsInverse.NextVisible = true;
            this.wpUvDetailsInverse.HelpVisible = false;
            this.wpUvDetailsInverse.NextPage = this.wpUvDetailsDefinite;
            this.wpUvDetailsInverse.PreviousPage = this.wpUvTestMethods;
            this.wpUvDetailsInverse.Title = "Undervoltage inverse time details";
            this.wpUvDetailsInverse.Description = "";
            this.wpUvDetailsInverse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvDetailsInverse.FullPage = false;
            this.wpUvDetailsInverse.LayoutName = "wpUvDetailsInverse";
            // 
            // uvWizardPageTabControlInverseTuv1
            // 
            this.uvWizardPageTabControlInverseTuv1.TabPages.Add(this.tpgTmpUvToc);
            this.uvWizardPageTabControlInverseTuv1.Name = "uvWizardPageTabControlInverseTuv1";
            // 
            // tpgTmpUvToc
            // 
            this.tpgTmpUvToc.Controls.Add(this.uvElementDetailsPanelInverseTuv1);
            this.tpgTmpUvToc.Name = "tpgTmpUvToc";
            this.tpgTmpUvToc.Text = "Element";
            this.tpgTmpUvToc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // uvElementDetailsPanelInverseTuv1
            // 
            this.uvElementDetailsPanelInverseTuv1.Name = "uvElementDetailsPanelInverseTuv1";
            this.uvElementDetailsPanelInverseTuv1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUvDetailsDefinite
            // 
            this.wpUvDetailsDefinite.Controls.Add(this.uvWizardPageTabControlDefiniteTuv1);
            this.wpUvDetailsDefinite.Location = new System.Drawing.Point(0, 0);
            this.wpUvDetailsDefinite.Size = new System.Drawing.Size(960, 486);
            this.wpUvDetailsDefinite.Name = "wpUvDetailsDefinite";
            this.wpUvDetailsDefinite.BackVisible = true;
            this.wpUvDetailsDefinite.FinishVisible = false;
            this.wpUvDetailsDefinite.NextVisible = true;
            this.wpUvDetailsDefinite.HelpVisible = false;
            this.wpUvDetailsDefinite.NextPage = this.wpUvTimingMultipoint;
            this.wpUvDetailsDefinite.PreviousPage = this.wpUvDetailsInverse;
            this.wpUvDetailsDefinite.Title = "Undervoltage definite time details";
            this.wpUvDetailsDefinite.Description = "";
            this.wpUvDetailsDefinite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvDetailsDefinite.FullPage = false;
            this.wpUvDetailsDefinite.LayoutName = "wpUvDetailsDefinite";
            // 
            // uvWizardPageTabControlDefiniteTuv1
            // 
            this.uvWizardPageTabControlDefiniteTuv1.TabPages.Add(this.tpgTmpUvDtoc);
            this.uvWizardPageTabControlDefiniteTuv1.Name = "uvWizardPageTabControlDefiniteTuv1";
            // 
            // tpgTmpUvDtoc
            // 
            this.tpgTmpUvDtoc.Controls.Add(this.uvElementDetailsPanelDefinteTuv1);
            this.tpgTmpUvDtoc.Name = "tpgTmpUvDtoc";
            this.tpgTmpUvDtoc.Text = "Element";
            this.tpgTmpUvDtoc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // uvElementDetailsPanelDefinteTuv1
            // 
            this.uvElementDetailsPanelDefinteTuv1.Name = "uvElementDetailsPanelDefinteTuv1";
            this.uvElementDetailsPanelDefinteTuv1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUvTimingMultipoint
            // 
            this.wpUvTimingMultipoint.Controls.Add(this.uvWizardPageTabControlMultipoint1);
            this.wpUvTimingMultipoint.Location = new System.Drawing.Point(0, 0);
            this.wpUvTimingMultipoint.Size = new System.Drawing.Size(960, 486);
            this.wpUvTimingMultipoint.Name = "wpUvTimingMultipoint";
            this.wpUvTimingMultipoint.BackVisible = true;
            this.wpUvTimingMultipoint.FinishVisible = false;
            this.wpUvTimingMultipoint.NextVisible = true;
            this.wpUvTimingMultipoint.HelpVisible = false;
            this.wpUvTimingMultipoint.NextPage = this.wpUvTimingSingle;
            this.wpUvTimingMultipoint.PreviousPage = this.wpUvDetailsDefinite;
            this.wpUvTimingMultipoint.Title = "Undervoltage timing, several points";
            this.wpUvTimingMultipoint.Description = "";
            this.wpUvTimingMultipoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvTimingMultipoint.FullPage = false;
            this.wpUvTimingMultipoint.LayoutName = "wpUvTimingMultipoint";
            // 
            // uvWizardPageTabControlMultipoint1
            // 
            this.uvWizardPageTabControlMultipoint1.TabPages.Add(this.tpgTmpUvMultipoint);
            this.uvWizardPageTabControlMultipoint1.Name = "uvWizardPageTabControlMultipoint1";
            // 
            // tpgTmpUvMultipoint
            // 
            this.tpgTmpUvMultipoint.Controls.Add(this.uvElementDetailsPanelMultipoint1);
            this.tpgTmpUvMultipoint.Name = "tpgTmpUvMultipoint";
            this.tpgTmpUvMultipoint.Text = "Element";
            this.tpgTmpUvMultipoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // uvElementDetailsPanelMultipoint1
            // 
            this.uvElementDetailsPanelMultipoint1.Name = "uvElementDetailsPanelMultipoint1";
            this.uvElementDetailsPanelMultipoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUvTimingSingle
            // 
            this.wpUvTimingSingle.Controls.Add(this.uvWizardPageTabControlSinglepoint1);
            this.wpUvTimingSingle.Location = new System.Drawing.Point(0, 0);
            this.wpUvTimingSingle.Size = new System.Drawing.Size(960, 486);
            this.wpUvTimingSingle.Name = "wpUvTimingSingle";
            this.wpUvTimingSingle.BackVisible = true;
            this.wpUvTimingSingle.FinishVisible = false;
            this.wpUvTimingSingle.NextVisible = true;
            this.wpUvTimingSingle.HelpVisible = false;
            this.wpUvTimingSingle.NextPage = this.wpOfHeader;
            this.wpUvTimingSingle.PreviousPage = this.wpUvTimingMultipoint;
            this.wpUvTimingSingle.Title = "Undervoltage timing, one point";
            this.wpUvTimingSingle.Description = "";
            this.wpUvTimingSingle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUvTimingSingle.FullPage = false;
            this.wpUvTimingSingle.LayoutName = "wpUvTimingSingle";
            // 
            // uvWizardPageTabControlSinglepoint1
            // 
            this.uvWizardPageTabControlSinglepoint1.TabPages.Add(this.tpgTmpUvSinglepoint);
            this.uvWizardPageTabControlSinglepoint1.Name = "uvWizardPageTabControlSinglepoint1";
            // 
            // tpgTmpUvSinglepoint
            // 
            this.tpgTmpUvSinglepoint.Controls.Add(this.uvElementDetailsPanelSinglepoint1);
            this.tpgTmpUvSinglepoint.Name = "tpgTmpUvSinglepoint";
            this.tpgTmpUvSinglepoint.Text = "Element";
            this.tpgTmpUvSinglepoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // uvElementDetailsPanelSinglepoint1
            // 
            this.uvElementDetailsPanelSinglepoint1.Name = "uvElementDetailsPanelSinglepoint1";
            this.uvElementDetailsPanelSinglepoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOfHeader
            // 
            this.wpOfHeader.Location = new System.Drawing.Point(0, 0);
            this.wpOfHeader.Size = new System.Drawing.Size(960, 486);
            this.wpOfHeader.Name = "wpOfHeader";
            this.wpOfHeader.BackVisible = true;
            this.wpOfHeader.FinishVisible = false;
            this.wpOfHeader.NextVisible = true;
            this.wpOfHeader.HelpVisible = false;
            this.wpOfHeader.NextPage = this.wpOfGroupDetails;
            this.wpOfHeader.PreviousPage = this.wpUvTimingSingle;
            this.wpOfHeader.Title = "Overfrequency";
            this.wpOfHeader.Description = "";
            this.wpOfHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfHeader.FullPage = false;
            this.wpOfHeader.LayoutName = "wpOfHeader";
            // 
            // wpOfGroupDetails
            // 
            this.wpOfGroupDetails.Controls.Add(this.ofGroupDetailsPanel1);
            this.wpOfGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.wpOfGroupDetails.Size = new System.Drawing.Size(960, 486);
            this.wpOfGroupDetails.Name = "wpOfGroupDetails";
            this.wpOfGroupDetails.BackVisible = true;
            this.wpOfGroupDetails.FinishVisible = false;
            this.wpOfGroupDetails.NextVisible = true;
            this.wpOfGroupDetails.HelpVisible = false;
            this.wpOfGroupDetails.NextPage = this.wpOfElementSelect;
            this.wpOfGroupDetails.PreviousPage = this.wpOfHeader;
            this.wpOfGroupDetails.Title = "Overfrequency groups";
            this.wpOfGroupDetails.Description = "";
            this.wpOfGroupDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfGroupDetails.FullPage = false;
            this.wpOfGroupDetails.LayoutName = "wpOfGroupDetails";
            // 
            // ofGroupDetailsPanel1
            // 
            this.ofGroupDetailsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ofGroupDetailsPanel1.Name = "ofGroupDetailsPanel1";
            // 
            // wpOfElementSelect
            // 
            this.wpOfElementSelect.Controls.Add(this.ofElementAddDropPanel1);
            this.wpOfElementSelect.Location = new System.Drawing.Point(0, 0);
            this.wpOfElementSelect.Size = new System.Drawing.Size(960, 486);
            this.wpOfElementSelect.Name = "wpOfElementSelect";
            this.wpOfElementSelect.BackVisible = true;
            this.wpOfElementSelect.FinishVisible = false;
            this.wpOfElementSelect.NextVisible = true;
            this.wpOfElementSelect.HelpVisible = false;
            this.wpOfElementSelect.NextPage = this.wpOfTestMethods;
            this.wpOfElementSelect.PreviousPage = this.wpOfGroupDetails;
            this.wpOfElementSelect.Title = "Overfrequency elements";
            this.wpOfElementSelect.Description = "";
            this.wpOfElementSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfElementSelect.FullPage = false;
            this.wpOfElementSelect.LayoutName = "wpOfElementSelect";
            // 
            // ofElementAddDropPanel1
            // 
            this.ofElementAddDropPanel1.Location = new System.Drawing.Point(0, 0);
            this.ofElementAddDropPanel1.Name = "ofElementAddDropPanel1";
            // 
            // wpOfTestMethods
            // 
            this.wpOfTestMethods.Controls.Add(this.ofElementMethodsPanel1);
            this.wpOfTestMethods.Location = new System.Drawing.Point(0, 0);
            this.wpOfTestMethods.Size = new System.Drawing.Size(960, 486);
            this.wpOfTestMethods.Name = "wpOfTestMethods";
            this.wpOfTestMethods.BackVisible = true;
            this.wpOfTestMethods.FinishVisible = false;
            this.wpOfTestMethods.NextVisible = true;
            this.wpOfTestMethods.HelpVisible = false;
            this.wpOfTestMethods.NextPage = this.wpOfDetailsInverse;
            this.wpOfTestMethods.PreviousPage = this.wpOfElementSelect;
            this.wpOfTestMethods.Title = "Overfrequency test methods";
            this.wpOfTestMethods.Description = "";
            this.wpOfTestMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfTestMethods.FullPage = false;
            this.wpOfTestMethods.LayoutName = "wpOfTestMethods";
            // 
            // ofElementMethodsPanel1
            // 
            this.ofElementMethodsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ofElementMethodsPanel1.Name = "ofElementMethodsPanel1";
            // 
            // wpOfDetailsInverse
            // 
            this.wpOfDetailsInverse.Controls.Add(this.ofWizardPageTabControlInverseTof1);
            this.wpOfDetailsInverse.Location = new System.Drawing.Point(0, 0);
            this.wpOfDetailsInverse.Size = new System.Drawing.Size(960, 486);
            this.wpOfDetailsInverse.Name = "wpOfDetailsInverse";
            this.wpOfDetailsInverse.BackVisible = true;
            this.wpOfDetailsInverse.FinishVisible = false;
            this.wpOfDetailsInverse.NextVisible = true;
            this.wpOfDetailsInverse.HelpVisible = false;
            this.wpOfDetailsInverse.NextPage = this.wpOfDetailsDefinite;
            this.wpOfDetailsInverse.PreviousPage = this.wpOfTestMethods;
            this.wpOfDetailsInverse.Title = "Overfrequency inverse time details";
            this.wpOfDetailsInverse.Description = "";
            this.wpOfDetailsInverse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfDetailsInverse.FullPage = false;
            this.wpOfDetailsInverse.LayoutName = "wpOfDetailsInverse";
            // 
            // ofWizardPageTabControlInverseTof1
            // 
            this.ofWizardPageTabControlInverseTof1.TabPages.Add(this.tpgTmpOfToc);
            this.ofWizardPageTabControlInverseTof1.Name = "ofWizardPageTabControlInverseTof1";
            // 
            // tpgTmpOfToc
            // 
            this.tpgTmpOfToc.Controls.Add(this.ofElementDetailsPanelInverseTof1);
            this.tpgTmpOfToc.Name = "tpgTmpOfToc";
            this.tpgTmpOfToc.Text = "Element";
            this.tpgTmpOfToc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ofElementDetailsPanelInverseTof1
            // 
            this.ofElementDetailsPanelInverseTof1.Name = "ofElementDetailsPanelInverseTof1";
            this.ofElementDetailsPanelInverseTof1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOfDetailsDefinite
            // 
            this.wpOfDetailsDefinite.Controls.Add(this.ofWizardPageTabControlDefiniteTof1);
            this.wpOfDetailsDefinite.Location = new System.Drawing.Point(0, 0);
            this.wpOfDetailsDefinite.Size = new System.Drawing.Size(960, 486);
            this.wpOfDetailsDefinite.Name = "wpOfDetailsDefinite";
            this.wpOfDetailsDefinite.BackVisible = true;
            this.wpOfDetailsDefinite.FinishVisible = false;
            this.wpOfDetailsDefinite.NextVisible = true;
            this.wpOfDetailsDefinite.HelpVisible = false;
            this.wpOfDetailsDefinite.NextPage = this.wpOfTimingMultipoint;
            this.wpOfDetailsDefinite.PreviousPage = this.wpOfDetailsInverse;
            this.wpOfDetailsDefinite.Title = "Overfrequency definite time details";
            this.wpOfDetailsDefinite.Description = "";
            this.wpOfDetailsDefinite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfDetailsDefinite.FullPage = false;
            this.wpOfDetailsDefinite.LayoutName = "wpOfDetailsDefinite";
            // 
            // ofWizardPageTabControlDefiniteTof1
            // 
            this.ofWizardPageTabControlDefiniteTof1.TabPages.Add(this.tpgTmpOfDtoc);
            this.ofWizardPageTabControlDefiniteTof1.Name = "ofWizardPageTabControlDefiniteTof1";
            // 
            // tpgTmpOfDtoc
            // 
            this.tpgTmpOfDtoc.Controls.Add(this.ofElementDetailsPanelDefinteTof1);
            this.tpgTmpOfDtoc.Name = "tpgTmpOfDtoc";
            this.tpgTmpOfDtoc.Text = "Element";
            this.tpgTmpOfDtoc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ofElementDetailsPanelDefinteTof1
            // 
            this.ofElementDetailsPanelDefinteTof1.Name = "ofElementDetailsPanelDefinteTof1";
            this.ofElementDetailsPanelDefinteTof1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOfTimingMultipoint
            // 
            this.wpOfTimingMultipoint.Controls.Add(this.ofWizardPageTabControlMultipoint1);
            this.wpOfTimingMultipoint.Location = new System.Drawing.Point(0, 0);
            this.wpOfTimingMultipoint.Size = new System.Drawing.Size(960, 486);
            this.wpOfTimingMultipoint.Name = "wpOfTimingMultipoint";
            this.wpOfTimingMultipoint.BackVisible = true;
            this.wpOfTimingMultipoint.FinishVisible = false;
            this.wpOfTimingMultipoint.NextVisible = true;
            this.wpOfTimingMultipoint.HelpVisible = false;
            this.wpOfTimingMultipoint.NextPage = this.wpOfTimingSinglePoint;
            this.wpOfTimingMultipoint.PreviousPage = this.wpOfDetailsDefinite;
            this.wpOfTimingMultipoint.Title = "Overfrequency timing, several points";
            this.wpOfTimingMultipoint.Description = "";
            this.wpOfTimingMultipoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfTimingMultipoint.FullPage = false;
            this.wpOfTimingMultipoint.LayoutName = "wpOfTimingMultipoint";
            // 
            // ofWizardPageTabControlMultipoint1
            // 
            this.ofWizardPageTabControlMultipoint1.TabPages.Add(this.tpgTmpOfMultipoint);
            this.ofWizardPageTabControlMultipoint1.Name = "ofWizardPageTabControlMultipoint1";
            // 
            // tpgTmpOfMultipoint
            // 
            this.tpgTmpOfMultipoint.Controls.Add(this.ofElementDetailsPanelMultipoint1);
            this.tpgTmpOfMultipoint.Name = "tpgTmpOfMultipoint";
            this.tpgTmpOfMultipoint.Text = "Element";
            this.tpgTmpOfMultipoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ofElementDetailsPanelMultipoint1
            // 
            this.ofElementDetailsPanelMultipoint1.Name = "ofElementDetailsPanelMultipoint1";
            this.ofElementDetailsPanelMultipoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpOfTimingSinglePoint
            // 
            this.wpOfTimingSinglePoint.Controls.Add(this.ofWizardPageTabControlSinglepoint1);
            this.wpOfTimingSinglePoint.Location = new System.Drawing.Point(0, 0);
            this.wpOfTimingSinglePoint.Size = new System.Drawing.Size(960, 486);
            this.wpOfTimingSinglePoint.Name = "wpOfTimingSinglePoint";
            this.wpOfTimingSinglePoint.BackVisible = true;
            this.wpOfTimingSinglePoint.FinishVisible = false;
            this.wpOfTimingSinglePoint.NextVisible = true;
            this.wpOfTimingSinglePoint.HelpVisible = false;
            this.wpOfTimingSinglePoint.NextPage = this.wpUfHeader;
            this.wpOfTimingSinglePoint.PreviousPage = this.wpOfTimingMultipoint;
            this.wpOfTimingSinglePoint.Title = "Overfrequency timing, one point";
            this.wpOfTimingSinglePoint.Description = "";
            this.wpOfTimingSinglePoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpOfTimingSinglePoint.FullPage = false;
            this.wpOfTimingSinglePoint.LayoutName = "wpOfTimingSinglePoint";
            // 
            // ofWizardPageTabControlSinglepoint1
            // 
            this.ofWizardPageTabControlSinglepoint1.TabPages.Add(this.tpgTmpOfSinglepoint);
            this.ofWizardPageTabControlSinglepoint1.Name = "ofWizardPageTabControlSinglepoint1";
            // 
            // tpgTmpOfSinglepoint
            // 
            this.tpgTmpOfSinglepoint.Controls.Add(this.ofElementDetailsPanelSinglepoint1);
            this.tpgTmpOfSinglepoint.Name = "tpgTmpOfSinglepoint";
            this.tpgTmpOfSinglepoint.Text = "Element";
            this.tpgTmpOfSinglepoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ofElementDetailsPanelSinglepoint1
            // 
            this.ofElementDetailsPanelSinglepoint1.Name = "ofElementDetailsPanelSinglepoint1";
            this.ofElementDetailsPanelSinglepoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUfHeader
            // 
            this.wpUfHeader.Location = new System.Drawing.Point(0, 0);
            this.wpUfHeader.Size = new System.Drawing.Size(960, 486);
            this.wpUfHeader.Name = "wpUfHeader";
            this.wpUfHeader.BackVisible = true;
            this.wpUfHeader.FinishVisible = false;
            this.wpUfHeader.NextVisible = true;
            this.wpUfHeader.HelpVisible = false;
            this.wpUfHeader.NextPage = this.wpUfGroupDetails;
            this.wpUfHeader.PreviousPage = this.wpOfTimingSinglePoint;
            this.wpUfHeader.Title = "Underfrequency";
            this.wpUfHeader.Description = "";
            this.wpUfHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfHeader.FullPage = false;
            this.wpUfHeader.LayoutName = "wpUfHeader";
            // 
            // wpUfGroupDetails
            // 
            this.wpUfGroupDetails.Controls.Add(this.ufGroupDetailsPanel1);
            this.wpUfGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.wpUfGroupDetails.Size = new System.Drawing.Size(960, 486);
            this.wpUfGroupDetails.Name = "wpUfGroupDetails";
            this.wpUfGroupDetails.BackVisible = true;
            this.wpUfGroupDetails.FinishVisible = false;
            this.wpUfGroupDetails.NextVisible = true;
            this.wpUfGroupDetails.HelpVisible = false;
            this.wpUfGroupDetails.NextPage = this.wpUfElementSelect;
            this.wpUfGroupDetails.PreviousPage = this.wpUfHeader;
            this.wpUfGroupDetails.Title = "Underfrequency groups";
            this.wpUfGroupDetails.Description = "";
            this.wpUfGroupDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfGroupDetails.FullPage = false;
            this.wpUfGroupDetails.LayoutName = "wpUfGroupDetails";
            // 
            // ufGroupDetailsPanel1
            // 
            this.ufGroupDetailsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ufGroupDetailsPanel1.Name = "ufGroupDetailsPanel1";
            // 
            // wpUfElementSelect
            // 
            this.wpUfElementSelect.Controls.Add(this.ufElementAddDropPanel1);
            this.wpUfElementSelect.Location = new System.Drawing.Point(0, 0);
            this.wpUfElementSelect.Size = new System.Drawing.Size(960, 486);
            this.wpUfElementSelect.Name = "wpUfElementSelect";
            this.wpUfElementSelect.BackVisible = true;
            this.wpUfElementSelect.FinishVisible = false;
            this.wpUfElementSelect.NextVisible = true;
            this.wpUfElementSelect.HelpVisible = false;
            this.wpUfElementSelect.NextPage = this.wpUfTestMethods;
            this.wpUfElementSelect.PreviousPage = this.wpUfGroupDetails;
            this.wpUfElementSelect.Title = "Underfrequency elements";
            this.wpUfElementSelect.Description = "";
            this.wpUfElementSelect.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfElementSelect.FullPage = false;
            this.wpUfElementSelect.LayoutName = "wpUfElementSelect";
            // 
            // ufElementAddDropPanel1
            // 
            this.ufElementAddDropPanel1.Location = new System.Drawing.Point(0, 0);
            this.ufElementAddDropPanel1.Name = "ufElementAddDropPanel1";
            // 
            // wpUfTestMethods
            // 
            this.wpUfTestMethods.Controls.Add(this.ufElementMethodsPanel1);
            this.wpUfTestMethods.Location = new System.Drawing.Point(0, 0);
            this.wpUfTestMethods.Size = new System.Drawing.Size(960, 486);
            this.wpUfTestMethods.Name = "wpUfTestMethods";
            this.wpUfTestMethods.BackVisible = true;
            this.wpUfTestMethods.FinishVisible = false;
            this.wpUfTestMethods.NextVisible = true;
            this.wpUfTestMethods.HelpVisible = false;
            this.wpUfTestMethods.NextPage = this.wpUfDetailsInverse;
            this.wpUfTestMethods.PreviousPage = this.wpUfElementSelect;
            this.wpUfTestMethods.Title = "Underfrequency test methods";
            this.wpUfTestMethods.Description = "";
            this.wpUfTestMethods.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfTestMethods.FullPage = false;
            this.wpUfTestMethods.LayoutName = "wpUfTestMethods";
            // 
            // ufElementMethodsPanel1
            // 
            this.ufElementMethodsPanel1.Location = new System.Drawing.Point(0, 0);
            this.ufElementMethodsPanel1.Name = "ufElementMethodsPanel1";
            // 
            // wpUfDetailsInverse
            // 
            this.wpUfDetailsInverse.Controls.Add(this.ufWizardPageTabControlInverseTuf1);
            this.wpUfDetailsInverse.Location = new System.Drawing.Point(0, 0);
            this.wpUfDetailsInverse.Size = new System.Drawing.Size(960, 486);
            this.wpUfDetailsInverse.Name = "wpUfDetailsInverse";
            this.wpUfDetailsInverse.BackVisible = true;
            this.wpUfDetailsInverse.FinishVisible = false;
            this.wpUfDetailsInverse.NextVisible = true;
            this.wpUfDetailsInverse.HelpVisible = false;
            this.wpUfDetailsInverse.NextPage = this.wpUfDetailsDefinite;
            this.wpUfDetailsInverse.PreviousPage = this.wpUfTestMethods;
            this.wpUfDetailsInverse.Title = "Underfrequency inverse time details";
            this.wpUfDetailsInverse.Description = "";
            this.wpUfDetailsInverse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfDetailsInverse.FullPage = false;
            this.wpUfDetailsInverse.LayoutName = "wpUfDetailsInverse";
            // 
            // ufWizardPageTabControlInverseTuf1
            // 
            this.ufWizardPageTabControlInverseTuf1.TabPages.Add(this.tpgTmpUfToc);
            this.ufWizardPageTabControlInverseTuf1.Name = "ufWizardPageTabControlInverseTuf1";
            // 
            // tpgTmpUfToc
            // 
            this.tpgTmpUfToc.Controls.Add(this.ufElementDetailsPanelInverseTuf1);
            this.tpgTmpUfToc.Name = "tpgTmpUfToc";
            this.tpgTmpUfToc.Text = "Element";
            this.tpgTmpUfToc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ufElementDetailsPanelInverseTuf1
            // 
            this.ufElementDetailsPanelInverseTuf1.Name = "ufElementDetailsPanelInverseTuf1";
            this.ufElementDetailsPanelInverseTuf1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUfDetailsDefinite
            // 
            this.wpUfDetailsDefinite.Controls.Add(this.ufWizardPageTabControlDefiniteTuf1);
            this.wpUfDetailsDefinite.Location = new System.Drawing.Point(0, 0);
            this.wpUfDetailsDefinite.Size = new System.Drawing.Size(960, 486);
            this.wpUfDetailsDefinite.Name = "wpUfDetailsDefinite";
            this.wpUfDetailsDefinite.BackVisible = true;
            this.wpUfDetailsDefinite.FinishVisible = false;
            this.wpUfDetailsDefinite.NextVisible = true;
            this.wpUfDetailsDefinite.HelpVisible = false;
            this.wpUfDetailsDefinite.NextPage = this.wpUfTimingMultipoint;
            this.wpUfDetailsDefinite.PreviousPage = this.wpUfDetailsInverse;
            this.wpUfDetailsDefinite.Title = "Underfrequency definite time details";
            this.wpUfDetailsDefinite.Description = "";
            this.wpUfDetailsDefinite.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfDetailsDefinite.FullPage = false;
            this.wpUfDetailsDefinite.LayoutName = "wpUfDetailsDefinite";
            // 
            // ufWizardPageTabControlDefiniteTuf1
            // 
            this.ufWizardPageTabControlDefiniteTuf1.TabPages.Add(this.tpgTmpUfDtoc);
            this.ufWizardPageTabControlDefiniteTuf1.Name = "ufWizardPageTabControlDefiniteTuf1";
            // 
            // tpgTmpUfDtoc
            // 
            this.tpgTmpUfDtoc.Controls.Add(this.ufElementDetailsPanelDefinteTuf1);
            this.tpgTmpUfDtoc.Name = "tpgTmpUfDtoc";
            this.tpgTmpUfDtoc.Text = "Element";
            this.tpgTmpUfDtoc.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ufElementDetailsPanelDefinteTuf1
            // 
            this.ufElementDetailsPanelDefinteTuf1.Name = "ufElementDetailsPanelDefinteTuf1";
            this.ufElementDetailsPanelDefinteTuf1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUfTimingMultipoint
            // 
            this.wpUfTimingMultipoint.Controls.Add(this.ufWizardPageTabControlMultipoint1);
            this.wpUfTimingMultipoint.Location = new System.Drawing.Point(0, 0);
            this.wpUfTimingMultipoint.Size = new System.Drawing.Size(960, 486);
            this.wpUfTimingMultipoint.Name = "wpUfTimingMultipoint";
            this.wpUfTimingMultipoint.BackVisible = true;
            this.wpUfTimingMultipoint.FinishVisible = false;
            this.wpUfTimingMultipoint.NextVisible = true;
            this.wpUfTimingMultipoint.HelpVisible = false;
            this.wpUfTimingMultipoint.NextPage = this.wpUfTimingSinglepoint;
            this.wpUfTimingMultipoint.PreviousPage = this.wpUfDetailsDefinite;
            this.wpUfTimingMultipoint.Title = "Underfrequency timing, several points";
            this.wpUfTimingMultipoint.Description = "";
            this.wpUfTimingMultipoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfTimingMultipoint.FullPage = false;
            this.wpUfTimingMultipoint.LayoutName = "wpUfTimingMultipoint";
            // 
            // ufWizardPageTabControlMultipoint1
            // 
            this.ufWizardPageTabControlMultipoint1.TabPages.Add(this.tpgTmpUfMultipoint);
            this.ufWizardPageTabControlMultipoint1.Name = "ufWizardPageTabControlMultipoint1";
            // 
            // tpgTmpUfMultipoint
            // 
            this.tpgTmpUfMultipoint.Controls.Add(this.ufElementDetailsPanelMultipoint1);
            this.tpgTmpUfMultipoint.Name = "tpgTmpUfMultipoint";
            this.tpgTmpUfMultipoint.Text = "Element";
            this.tpgTmpUfMultipoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ufElementDetailsPanelMultipoint1
            // 
            this.ufElementDetailsPanelMultipoint1.Name = "ufElementDetailsPanelMultipoint1";
            this.ufElementDetailsPanelMultipoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpUfTimingSinglepoint
            // 
            this.wpUfTimingSinglepoint.Controls.Add(this.ufWizardPageTabControlSinglepoint1);
            this.wpUfTimingSinglepoint.Location = new System.Drawing.Point(0, 0);
            this.wpUfTimingSinglepoint.Size = new System.Drawing.Size(960, 486);
            this.wpUfTimingSinglepoint.Name = "wpUfTimingSinglepoint";
            this.wpUfTimingSinglepoint.BackVisible = true;
            this.wpUfTimingSinglepoint.FinishVisible = false;
            this.wpUfTimingSinglepoint.NextVisible = true;
            this.wpUfTimingSinglepoint.HelpVisible = false;
            this.wpUfTimingSinglepoint.NextPage = this.wpFinish;
            this.wpUfTimingSinglepoint.PreviousPage = this.wpUfTimingMultipoint;
            this.wpUfTimingSinglepoint.Title = "Underfrequency timing, one point";
            this.wpUfTimingSinglepoint.Description = "";
            this.wpUfTimingSinglepoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpUfTimingSinglepoint.FullPage = false;
            this.wpUfTimingSinglepoint.LayoutName = "wpUfTimingSinglepoint";
            // 
            // ufWizardPageTabControlSinglepoint1
            // 
            this.ufWizardPageTabControlSinglepoint1.TabPages.Add(this.tpgTmpUfSinglepoint);
            this.ufWizardPageTabControlSinglepoint1.Name = "ufWizardPageTabControlSinglepoint1";
            // 
            // tpgTmpUfSinglepoint
            // 
            this.tpgTmpUfSinglepoint.Controls.Add(this.ufElementDetailsPanelSinglepoint1);
            this.tpgTmpUfSinglepoint.Name = "tpgTmpUfSinglepoint";
            this.tpgTmpUfSinglepoint.Text = "Element";
            this.tpgTmpUfSinglepoint.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            // 
            // ufElementDetailsPanelSinglepoint1
            // 
            this.ufElementDetailsPanelSinglepoint1.Name = "ufElementDetailsPanelSinglepoint1";
            this.ufElementDetailsPanelSinglepoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // wpFinish
            // 
            this.wpFinish.Location = new System.Drawing.Point(0, 0);
            this.wpFinish.Size = new System.Drawing.Size(960, 486);
            this.wpFinish.Name = "wpFinish";
            this.wpFinish.BackVisible = true;
            this.wpFinish.FinishVisible = true;
            this.wpFinish.NextVisible = false;
            this.wpFinish.HelpVisible = false;
            this.wpFinish.NextPage = null;
            this.wpFinish.PreviousPage = this.wpUfTimingSinglepoint;
            this.wpFinish.Title = "Build the test plans";
            this.wpFinish.Description = "";
            this.wpFinish.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpFinish.FullPage = false;
            this.wpFinish.LayoutName = "wpFinish";
            // 
            // wpTbd
            // 
            this.wpTbd.Location = new System.Drawing.Point(0, 0);
            this.wpTbd.Size = new System.Drawing.Size(960, 486);
            this.wpTbd.Name = "wpTbd";
            this.wpTbd.NextPage = null;
            this.wpTbd.PreviousPage = null;
            this.wpTbd.Title = "To be defined";
            this.wpTbd.Description = "";
            this.wpTbd.HelpVisible = false;
            this.wpTbd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wpTbd.FullPage = false;
            this.wpTbd.LayoutName = "wpTbd";
            // 
            // pnlFrontspiece
            // 
            this.pnlFrontspiece.Controls.Add(this.pbFrontspiece);
            this.pnlFrontspiece.Location = new System.Drawing.Point(20, 20);
            this.pnlFrontspiece.Size = new System.Drawing.Size(200, 330);
            this.pnlFrontspiece.Name = "pnlFrontspiece";
            this.pnlFrontspiece.BackColor = System.Drawing.Color.White;
            // 
            // pbFrontspiece
            // 
            this.pbFrontspiece.Name = "pbFrontspiece";
            this.pbFrontspiece.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbFrontspiece.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblMarketBlurb
            // 
            this.lblMarketBlurb.Location = new System.Drawing.Point(240, 20);
            this.lblMarketBlurb.Size = new System.Drawing.Size(560, 330);
            this.lblMarketBlurb.Name = "lblMarketBlurb";
            this.lblMarketBlurb.Text = "Builds test plans for the relay's protection functions from their settings.";
            this.lblMarketBlurb.BackColor = System.Drawing.Color.White;
            this.lblMarketBlurb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMarketBlurb.Padding = new System.Windows.Forms.Padding(10);
            // 
            // WizardDialogAdv
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(960, 600);
            this.Controls.Add(this.ctrlWizard);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardDialogAdv";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test Plan Builder";
            ((System.ComponentModel.ISupportInitialize)(this.ctrlWizard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNorthLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpIntro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpSelectFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcElementSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTestMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcDetailsInverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcDetailsDefinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTimingMultipoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOcTimingSinglepoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvElementSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTestMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvDetailsInverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvDetailsDefinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTimingMultipoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOvTimingSinglepoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvElementSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTestMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvDetailsInverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvDetailsDefinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTimingMultipoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUvTimingSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfElementSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTestMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfDetailsInverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfDetailsDefinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTimingMultipoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpOfTimingSinglePoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfElementSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTestMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfDetailsInverse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfDetailsDefinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTimingMultipoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpUfTimingSinglepoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpTbd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFrontspiece)).EndInit();
            this.pnlFrontspiece.ResumeLayout(false);
            this.tpgTmpUfSinglepoint.ResumeLayout(false);
            this.ufWizardPageTabControlSinglepoint1.ResumeLayout(false);
            this.wpUfTimingSinglepoint.ResumeLayout(false);
            this.tpgTmpUfMultipoint.ResumeLayout(false);
            this.ufWizardPageTabControlMultipoint1.ResumeLayout(false);
            this.wpUfTimingMultipoint.ResumeLayout(false);
            this.tpgTmpUfDtoc.ResumeLayout(false);
            this.ufWizardPageTabControlDefiniteTuf1.ResumeLayout(false);
            this.wpUfDetailsDefinite.ResumeLayout(false);
            this.tpgTmpUfToc.ResumeLayout(false);
            this.ufWizardPageTabControlInverseTuf1.ResumeLayout(false);
            this.wpUfDetailsInverse.ResumeLayout(false);
            this.wpUfTestMethods.ResumeLayout(false);
            this.wpUfElementSelect.ResumeLayout(false);
            this.wpUfGroupDetails.ResumeLayout(false);
            this.tpgTmpOfSinglepoint.ResumeLayout(false);
            this.ofWizardPageTabControlSinglepoint1.ResumeLayout(false);
            this.wpOfTimingSinglePoint.ResumeLayout(false);
            this.tpgTmpOfMultipoint.ResumeLayout(false);
            this.ofWizardPageTabControlMultipoint1.ResumeLayout(false);
            this.wpOfTimingMultipoint.ResumeLayout(false);
            this.tpgTmpOfDtoc.ResumeLayout(false);
            this.ofWizardPageTabControlDefiniteTof1.ResumeLayout(false);
            this.wpOfDetailsDefinite.ResumeLayout(false);
            this.tpgTmpOfToc.ResumeLayout(false);
            this.ofWizardPageTabControlInverseTof1.ResumeLayout(false);
            this.wpOfDetailsInverse.ResumeLayout(false);
            this.wpOfTestMethods.ResumeLayout(false);
            this.wpOfElementSelect.ResumeLayout(false);
            this.wpOfGroupDetails.ResumeLayout(false);
            this.tpgTmpUvSinglepoint.ResumeLayout(false);
            this.uvWizardPageTabControlSinglepoint1.ResumeLayout(false);
            this.wpUvTimingSingle.ResumeLayout(false);
            this.tpgTmpUvMultipoint.ResumeLayout(false);
            this.uvWizardPageTabControlMultipoint1.ResumeLayout(false);
            this.wpUvTimingMultipoint.ResumeLayout(false);
            this.tpgTmpUvDtoc.ResumeLayout(false);
            this.uvWizardPageTabControlDefiniteTuv1.ResumeLayout(false);
            this.wpUvDetailsDefinite.ResumeLayout(false);
            this.tpgTmpUvToc.ResumeLayout(false);
            this.uvWizardPageTabControlInverseTuv1.ResumeLayout(false);
            this.wpUvDetailsInverse.ResumeLayout(false);
            this.wpUvTestMethods.ResumeLayout(false);
            this.wpUvElementSelect.ResumeLayout(false);
            this.wpUvGroupDetails.ResumeLayout(false);
            this.tpgTmpOvSinglepoint.ResumeLayout(false);
            this.ovWizardPageTabControlSinglepoint1.ResumeLayout(false);
            this.wpOvTimingSinglepoint.ResumeLayout(false);
            this.tpgTmpOvMultipoint.ResumeLayout(false);
            this.ovWizardPageTabControlMultipoint1.ResumeLayout(false);
            this.wpOvTimingMultipoint.ResumeLayout(false);
            this.tpgTmpOvDtoc.ResumeLayout(false);
            this.ovWizardPageTabControlDefiniteToc1.ResumeLayout(false);
            this.wpOvDetailsDefinite.ResumeLayout(false);
            this.tpgTmpOvToc.ResumeLayout(false);
            this.ovWizardPageTabControlInverseToc1.ResumeLayout(false);
            this.wpOvDetailsInverse.ResumeLayout(false);
            this.wpOvTestMethods.ResumeLayout(false);
            this.wpOvElementSelect.ResumeLayout(false);
            this.wpOvGroupDetails.ResumeLayout(false);
            this.tpgTmpOcSinglepoint.ResumeLayout(false);
            this.ctrlTabMgrOcSinglepoint.ResumeLayout(false);
            this.wpOcTimingSinglepoint.ResumeLayout(false);
            this.tpgTmpOcMultipoint.ResumeLayout(false);
            this.ctrlTabMgrOcMultipoint.ResumeLayout(false);
            this.wpOcTimingMultipoint.ResumeLayout(false);
            this.tpgTmpOcDtoc.ResumeLayout(false);
            this.ctrlTabMgrOcDtoc.ResumeLayout(false);
            this.wpOcDetailsDefinite.ResumeLayout(false);
            this.tpgTmpOcToc.ResumeLayout(false);
            this.ctrlTabMgrOcToc.ResumeLayout(false);
            this.wpOcDetailsInverse.ResumeLayout(false);
            this.wpOcTestMethods.ResumeLayout(false);
            this.wpOcElementSelect.ResumeLayout(false);
            this.wpOcGroupDetails.ResumeLayout(false);
            this.wpSelectFunctions.ResumeLayout(false);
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
