/*
 * Hosts a multi-page wizard that collects settings for up to five protection functions into a
 * WizardModel. On Finish, it turns each included function into a test plan and appends that plan
 * to the dispatcher's relay. The constructor builds the model from the relay's nominal values,
 * wires the wizard and navigator buttons, and tags each page from a section header onward with
 * that section's index. Those tags drive navigation: page selection and the section buttons skip
 * pages whose section the model excludes, and a page's first control can refuse entry. A dirty
 * flag, set by OnModelChanged, makes Finish, Cancel, Open and closing offer to save the model as a
 * .pswx file first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using CysaRo;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI.Wizard
{
    public partial class WizardDialogAdv : Form
    {
        #region Variables

        /// <summary>
        /// Dirty flag. OnModelChanged sets it, and CheckSave prompts only while it is true. Finish,
        /// Cancel and a successful OpenFile clear it, so the prompt is not repeated for a model
        /// that is being discarded, consumed or was just loaded.
        /// </summary>
        private bool m_bModelNeedsSave;
        /// <summary>
        /// True while the current page change moves backward. FwdOrBackButton_Click sets it, and
        /// ctrlWizard_BeforePageSelect recomputes it. It decides which way disabled sections are
        /// skipped.
        /// </summary>
        private bool m_bIsBackAction;
        private EEditHint m_eEditHint;
        private int m_ixTargetPosition;
        /// <summary>
        /// Header page of each protection-function section, in the order Oc, Ov, Uv, Of, Uf. A
        /// page's position in this list is the section index stored in page Tags. IsSectionEnabled
        /// compares that index with the EWizProtectionFunction values, so the list order must match
        /// the enum's numeric order.
        /// </summary>
        private List<WizardPage> m_cFunctionHeaderPage;

        /// <summary>
        /// Static, so it is computed and the folder created only once, on the first construction.
        /// The save and open dialogs of every later instance then share it.
        /// </summary>
        private static string s_sDefaultTemplatePath;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private PictureBox pbFrontspiece;
        private Panel pnlFrontspiece;
        private WizardControl ctrlWizard;
        private GradientPanel pnlNorth;
        private GradientPanel pnlNorthLogo;
        private Label lblDefaultTitle;
        private Label lblDefaultDescription;
        private Label lblMarketBlurb;
        private WizardContainer wizardContainer1;
        private SystemDefaultsPanel systemDefaultsPanel1;
        private ProtectionFunctionsPanel protectionFunctionsPanel1;
        private WizardControlPage wpIntro;
        private WizardControlPage wpDefaults;
        private WizardControlPage wpSelectFunctions;
        private WizardControlPage wpTbd;
        private WizardControlPage wpFinish;
        private WizardControlPage wpOcHeader;
        private WizardControlPage wpOcGroupDetails;
        private WizardControlPage wpOcElementSelect;
        private WizardControlPage wpOcTestMethods;
        private WizardControlPage wpOcDetailsInverse;
        private WizardControlPage wpOcDetailsDefinite;
        private WizardControlPage wpOcTimingMultipoint;
        private WizardControlPage wpOcTimingSinglepoint;
        private WizardControlPage wpOvHeader;
        private WizardControlPage wpOvGroupDetails;
        private WizardControlPage wpOvElementSelect;
        private WizardControlPage wpOvTestMethods;
        private WizardControlPage wpOvDetailsInverse;
        private WizardControlPage wpOvDetailsDefinite;
        private WizardControlPage wpOvTimingMultipoint;
        private WizardControlPage wpOvTimingSinglepoint;
        private WizardControlPage wpUvHeader;
        private WizardControlPage wpUvGroupDetails;
        private WizardControlPage wpUvElementSelect;
        private WizardControlPage wpUvTestMethods;
        private WizardControlPage wpUvDetailsInverse;
        private WizardControlPage wpUvDetailsDefinite;
        private WizardControlPage wpUvTimingMultipoint;
        private WizardControlPage wpUvTimingSingle;
        private WizardControlPage wpOfHeader;
        private WizardControlPage wpOfGroupDetails;
        private WizardControlPage wpOfElementSelect;
        private WizardControlPage wpOfTestMethods;
        private WizardControlPage wpOfDetailsInverse;
        private WizardControlPage wpOfDetailsDefinite;
        private WizardControlPage wpOfTimingMultipoint;
        private WizardControlPage wpOfTimingSinglePoint;
        private WizardControlPage wpUfHeader;
        private WizardControlPage wpUfGroupDetails;
        private WizardControlPage wpUfElementSelect;
        private WizardControlPage wpUfTestMethods;
        private WizardControlPage wpUfDetailsInverse;
        private WizardControlPage wpUfDetailsDefinite;
        private WizardControlPage wpUfTimingMultipoint;
        private WizardControlPage wpUfTimingSinglepoint;
        private OcGroupDetailsPanel OcGroupDetailsPanel1;
        private OcElementAddDropPanel ocElementAddDropPanel1;
        private OcElementMethodsPanel ocElementMethodsPanel1;
        private OcWizardPageTabControlInverseToc ctrlTabMgrOcToc;
        private OcWizardPageTabControlDefiniteToc ctrlTabMgrOcDtoc;
        private OcWizardPageTabControlMultipoint ctrlTabMgrOcMultipoint;
        private OcWizardPageTabControlSinglepoint ctrlTabMgrOcSinglepoint;
        private TabPageAdv tpgTmpOcToc;
        private TabPageAdv tpgTmpOcDtoc;
        private TabPageAdv tpgTmpOcMultipoint;
        private TabPageAdv tpgTmpOcSinglepoint;
        private OcElementDetailsPanelInversToc ctrlTmpElementPanelOcToc;
        private OcElementDetailsPanelDefinteToc ctrlTmpElementPanelOcDtoc;
        private OcElementDetailsPanelMultipoint ctrlTmpElementPanelOcMultipoint;
        private OcElementDetailsPanelSinglepoint ctrlTmpElementPanelOcSinglepoint;
        private HintPanelButton btnTolerances1;
        private HintPanelButton btnTolerances2;
        private OvGroupDetailsPanel ovGroupDetailsPanel1;
        private OvElementAddDropPanel ovElementAddDropPanel1;
        private OvElementMethodsPanel ovElementMethodsPanel1;
        private OvWizardPageTabControlInverseTov ovWizardPageTabControlInverseToc1;
        private OvElementDetailsPanelInverseTov ovElementDetailsPanelInverseTov1;
        private OvWizardPageTabControlDefiniteTov ovWizardPageTabControlDefiniteToc1;
        private OvElementDetailsPanelDefinteTov ovElementDetailsPanelDefinteTov1;
        private OvWizardPageTabControlMultipoint ovWizardPageTabControlMultipoint1;
        private OvElementDetailsPanelMultipoint ovElementDetailsPanelMultipoint1;
        private OvWizardPageTabControlSinglepoint ovWizardPageTabControlSinglepoint1;
        private OvElementDetailsPanelSinglepoint ovElementDetailsPanelSinglepoint1;
        private TabPageAdv tpgTmpOvToc;
        private TabPageAdv tpgTmpOvDtoc;
        private TabPageAdv tpgTmpOvMultipoint;
        private TabPageAdv tpgTmpOvSinglepoint;
        private UvGroupDetailsPanel uvGroupDetailsPanel1;
        private UvElementAddDropPanel uvElementAddDropPanel1;
        private UvElementMethodsPanel uvElementMethodsPanel2;
        private UvWizardPageTabControlInverseTuv uvWizardPageTabControlInverseTuv1;
        private UvElementDetailsPanelInverseTuv uvElementDetailsPanelInverseTuv1;
        private UvWizardPageTabControlDefiniteTuv uvWizardPageTabControlDefiniteTuv1;
        private UvElementDetailsPanelDefinteTuv uvElementDetailsPanelDefinteTuv1;
        private UvWizardPageTabControlMultipoint uvWizardPageTabControlMultipoint1;
        private UvElementDetailsPanelMultipoint uvElementDetailsPanelMultipoint1;
        private UvWizardPageTabControlSinglepoint uvWizardPageTabControlSinglepoint1;
        private UvElementDetailsPanelSinglepoint uvElementDetailsPanelSinglepoint1;
        private TabPageAdv tpgTmpUvToc;
        private TabPageAdv tpgTmpUvDtoc;
        private TabPageAdv tpgTmpUvMultipoint;
        private TabPageAdv tpgTmpUvSinglepoint;
        private OfGroupDetailsPanel ofGroupDetailsPanel1;
        private OfElementAddDropPanel ofElementAddDropPanel1;
        private OfElementMethodsPanel ofElementMethodsPanel1;
        private OfWizardPageTabControlInverseTof ofWizardPageTabControlInverseTof1;
        private OfElementDetailsPanelInverseTof ofElementDetailsPanelInverseTof1;
        private OfWizardPageTabControlDefiniteTof ofWizardPageTabControlDefiniteTof1;
        private OfElementDetailsPanelDefinteTof ofElementDetailsPanelDefinteTof1;
        private OfWizardPageTabControlMultipoint ofWizardPageTabControlMultipoint1;
        private OfElementDetailsPanelMultipoint ofElementDetailsPanelMultipoint1;
        private OfWizardPageTabControlSinglepoint ofWizardPageTabControlSinglepoint1;
        private OfElementDetailsPanelSinglepoint ofElementDetailsPanelSinglepoint1;
        private TabPageAdv tpgTmpOfToc;
        private TabPageAdv tpgTmpOfDtoc;
        private TabPageAdv tpgTmpOfMultipoint;
        private TabPageAdv tpgTmpOfSinglepoint;
        private UfGroupDetailsPanel ufGroupDetailsPanel1;
        private UfElementAddDropPanel ufElementAddDropPanel1;
        private UfElementMethodsPanel ufElementMethodsPanel1;
        private UfWizardPageTabControlInverseTuf ufWizardPageTabControlInverseTuf1;
        private UfElementDetailsPanelInverseTuf ufElementDetailsPanelInverseTuf1;
        private UfWizardPageTabControlDefiniteTuf ufWizardPageTabControlDefiniteTuf1;
        private UfElementDetailsPanelDefinteTuf ufElementDetailsPanelDefinteTuf1;
        private UfWizardPageTabControlMultipoint ufWizardPageTabControlMultipoint1;
        private UfElementDetailsPanelMultipoint ufElementDetailsPanelMultipoint1;
        private UfWizardPageTabControlSinglepoint ufWizardPageTabControlSinglepoint1;
        private UfElementDetailsPanelSinglepoint ufElementDetailsPanelSinglepoint1;
        private TabPageAdv tpgTmpUfToc;
        private TabPageAdv tpgTmpUfDtoc;
        private TabPageAdv tpgTmpUfMultipoint;
        private TabPageAdv tpgTmpUfSinglepoint;

        #endregion

        #region Properties

        /// <summary>
        /// OpenFile replaces this instance with a deserialized model, so a panel that holds the old
        /// reference must be refreshed through WizardModelChanged.
        /// </summary>
        public WizardModel Model { get; set; }

        public WizardControl WizardControl
        {
            get { return this.ctrlWizard; }
        }

        /// <summary>
        /// Must be set before the model is built, because ApplyRelayDefaultsToModel and the Finish
        /// path read Dispatcher.Relay. The constructor assigns it first for that reason.
        /// </summary>
        public PSDispatcher Dispatcher { get; set; }

        #endregion
        #region Events

        public delegate void WizardModelChangedEventHandler(object sender, WizardModelChangedEventArgs e);

        /// <summary>
        /// Raised by OnModelChanged with the current Model, so listeners can rebind after edits or
        /// after a file is loaded.
        /// </summary>
        public event WizardModelChangedEventHandler WizardModelChanged;
        #endregion

        #region Ctors and Loaders

        public WizardDialogAdv(PSDispatcher oDispatcher, EEditHint eHint, int ixTargetPosition)
        {
            Dispatcher = oDispatcher;
            m_eEditHint = eHint;
            // The target position is kept only when the hint is exactly this combination of three
            // flags; any other hint, even one that contains these flags, stores 0.
            m_ixTargetPosition = eHint == (EEditHint.InsertFirst | EEditHint.SelectItem | EEditHint.NotifyParent)
                ? ixTargetPosition
                : 0;
            
            // Controls must exist before InitializeLiterals writes their texts, and before the
            // page chain is walked further down.
            InitializeComponent();
            InitializeLiterals();

            Model = new WizardModel();
            // Order matters. Relay nominal values are applied after Initialize so they override
            // its values, and CreateDemoModel runs last, on the fully configured model.
            Model.Initialize();
            ApplyRelayDefaultsToModel();
            Model.PlotSettings = oDispatcher.Relay.TimePlotSettings;
            Model.CreateDemoModel();

            // Static flag shared by the inner panels. It is reset here because CancelButton_Click
            // sets it to true when a previous wizard was dismissed.
            WizardInnerPanelBase.WizardIsClosing = false;
            Model.ChangedByUserName = ProtSuite.UserName;



            ctrlWizard.BeforePageSelect += ctrlWizard_BeforePageSelect;
            ctrlWizard.FinishButton.Click += FinishButton_Click;
            ctrlWizard.CancelButton.Click += CancelButton_Click;
            ctrlWizard.NextButton.Click += FwdOrBackButton_Click;
            ctrlWizard.BackButton.Click += FwdOrBackButton_Click;

            var wzNav = new WizNavigator();
            // The navigator is anchored bottom-left with no fill inside the wizard's grid-bag
            // layout. Its buttons are wired further down.
            ctrlWizard.GridBagLayout.AddLayoutComponent(wzNav, new GridBagConstraints(0, 5, 2, 1, 0, 0,
                                                                                      AnchorTypes.Left |
                                                                                      AnchorTypes.Bottom, FillType.None,
                                                                                      new Insets(5, 5, 15, 5), 0, 0,
                                                                                      false));
            ctrlWizard.Controls.Add(wzNav);



            // The template folder sits under the personal data folder. It is created when missing,
            // so the save and open dialogs can start there.
            if (string.IsNullOrEmpty(s_sDefaultTemplatePath))
            {
                s_sDefaultTemplatePath = Path.Combine(Path.Combine(FileHelper.DefaultPersonalDataFolder, SR.TestPlanBuilder_LibraryFolder), SR.TestPlanBuilder_TemplateFolder);
                if (Directory.Exists(s_sDefaultTemplatePath) == false)
                    Directory.CreateDirectory(s_sDefaultTemplatePath);
            }

            wzNav.BtnStart.Click += BtnStart_Click;
            wzNav.BtnSectionStart.Click += BtnSectionStart_Click;
            wzNav.BtnNextSection.Click += BtnNextSection_Click;
            wzNav.BtnOpen.Click += BtnOpen_Click;
            wzNav.BtnSave.Click += BtnSave_Click;
            wzNav.BtnFinish.Click += FinishButton_Click;

            // Every page from a header up to, but not including, the next header gets that
            // header's index as its Tag. For example, the header at index 1 and each page after it
            // are tagged 1 until the next header is reached. Pages after the last header are
            // tagged 4 up to the end of the chain. Pages before the first header keep a null Tag
            // and are never treated as section pages.
            m_cFunctionHeaderPage = new List<WizardPage> {wpOcHeader, wpOvHeader, wpUvHeader , wpOfHeader, wpUfHeader };
            for (int i = 0; i < m_cFunctionHeaderPage.Count; i++)
            {
                var oPage = m_cFunctionHeaderPage[i];
                do
                {
                    oPage.Tag = i;
                    oPage = oPage.NextPage;
                } while (oPage != null && m_cFunctionHeaderPage.Contains(oPage) == false);
            }
        }

        /// <summary>
        /// Jumps straight to the group-details page of the given function. A value not listed here
        /// leaves the selection unchanged.
        /// </summary>
        public void AdvanceToProtectionFunction(EWizProtectionFunction eFunction)
        {
            switch (eFunction)
            {
                case EWizProtectionFunction.Oc:
                    ctrlWizard.SelectedPage = wpOcGroupDetails;
                    break;

                case EWizProtectionFunction.Ov:
                    ctrlWizard.SelectedPage = wpOvGroupDetails;
                    break;

                case EWizProtectionFunction.Uv:
                    ctrlWizard.SelectedPage = wpUvGroupDetails;
                    break;

                case EWizProtectionFunction.Of:
                    ctrlWizard.SelectedPage = wpOfGroupDetails;
                    break;

                case EWizProtectionFunction.Uf:
                    ctrlWizard.SelectedPage = wpUfGroupDetails;
                    break;
            }
        }


        public void ResetPageEnabledFlags()
        {
        }


        /// <summary>
        /// Marks the model dirty before listeners run, so a later save prompt reflects the change.
        /// The flag tells listeners whether the panel that reported the change should reload too.
        /// </summary>
        public void OnModelChanged(bool bRefreshCallingPanel)
        {
            m_bModelNeedsSave = true;
            if (WizardModelChanged != null)
                WizardModelChanged(this, new WizardModelChangedEventArgs(Model, bRefreshCallingPanel));
                
        }

        /// <summary>
        /// The base call runs first, and the assignment then replaces any Cancel value set by
        /// Closing handlers. Closing is blocked only when the user picks Cancel in the save prompt
        /// or in the save dialog that follows.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = DialogResult.Cancel == CheckSave();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The description label gets a fixed size after the base load.
            lblDefaultDescription.Size = new System.Drawing.Size(520, 35);
        }
        #endregion
        #region Event Handlers    

        void FwdOrBackButton_Click(object sender, EventArgs e)
        {
            // Only the Back button counts as a backward move; Next sets the flag back to false.
            m_bIsBackAction = sender == ctrlWizard.BackButton;
        }

        void ctrlWizard_BeforePageSelect(object sender, WizardPageSelectEventArgs e)
        {
            // The move is backward when the page being left is the target page's successor.
            m_bIsBackAction = ctrlWizard.SelectedPage == e.Page.NextPage;

            // Repeats until the target page is accepted. Disabled sections are skipped first, and
            // then the target's first control can veto the page, which shifts the target one page
            // in the travel direction for another check.
            while (true)
            {
                //  Weed out disabled sections
                if (e.Page.Tag is int && IsSectionEnabled((int)e.Page.Tag) == false)
                {
                    //  if previously on a header page in a disabled section, advance forward, finally to Finish page, if nothing else enabled
                    e.Page = FindNextEnabledSection(e.Page, ctrlWizard.BackButton.IsMouseDown == false && m_bIsBackAction == false, false) ??
                                (ctrlWizard.BackButton.IsMouseDown || m_bIsBackAction ? wpSelectFunctions as WizardPage : wpFinish);
                }

                //  Check if the selected page needs something first, before allowing the page change
                if (e.Page.Controls.Count < 1 || e.Page.Controls[0] is IWizardPagePreparer == false)
                    return;

                // PreparePage returning true accepts the page. False rejects it, and the loop
                // tries the neighbouring page instead.
                if (((IWizardPagePreparer)e.Page.Controls[0]).PreparePage(Model))
                    return;
                
                // Here only the Back button's mouse state sets the direction, not m_bIsBackAction.
                if (ctrlWizard.BackButton.IsMouseDown)
                    e.Page = e.Page.PreviousPage;
                else
                    e.Page = e.Page.NextPage;
            }
        }

        #endregion

        #region Button Handlers

        void FinishButton_Click(object sender, EventArgs e)
        {
            // The wait cursor covers plan generation and closing. The save prompt runs before any
            // plan is generated, so OnClosing does not prompt again.
            if (DialogResult.Cancel == CheckSave())
                return;
            m_bModelNeedsSave = false;

            // Test plans are generated before Close, so each enabled function's plan is already in
            // the relay when the form closes.
            Cursor = Cursors.WaitCursor;
            
            Relay psRelay = Dispatcher.Relay;

            GenerateTestPlans(psRelay);

            Close();
            Cursor = Cursors.Default;
        }

        void BtnSave_Click(object sender, EventArgs e)
        {
            // Prompts only when the model is marked as changed; a clean model makes this button do
            // nothing.
            CheckSave();
        }

        void BtnOpen_Click(object sender, EventArgs e)
        {
            // A Cancel in the prompt or in the save dialog aborts the open. No, or a completed
            // save, goes on to the file picker.
            if (DialogResult.Cancel == CheckSave())
                return;

            OpenFile();
        }

        void BtnNextSection_Click(object sender, EventArgs e)
        {
            // The section index comes from the Tag of the current page, or else of the page after
            // it. When that page has no Tag, the button does nothing.
            WizardPage oNextPage = ctrlWizard.SelectedPage.Tag != null ? ctrlWizard.SelectedPage : ctrlWizard.SelectedPage.NextPage;

            //  Find this page (section header) in the list of headers
            if (oNextPage != null && oNextPage.Tag != null)
            {
                int ixNextPage = (int)oNextPage.Tag;
                // Index 4 is the last section. From there the next section is the Finish page.
                // From an earlier section, FindNextEnabledSection starts two pages past the next
                // header when that section is enabled: it begins at the page after the header and,
                // because the skip-header flag is set, returns the page after that. When the
                // section is disabled, it walks on into the next enabled section and likewise
                // returns the page after that section's first page.
                if (ixNextPage < m_cFunctionHeaderPage.Count - 1)
                {
                    //  Advance to the next header section, unless on last  
                    ctrlWizard.SelectedPage = FindNextEnabledSection(m_cFunctionHeaderPage[ixNextPage + 1], true, true);
                }
                else
                {
                    ctrlWizard.SelectedPage = wpFinish;
                }
            }
        }

        void BtnSectionStart_Click(object sender, EventArgs e)
        {
            // The section comes from the previous page's Tag. A page right after a header (or the
            // first page of a section) therefore reports the prior section, and the button has no
            // effect when the previous page has no Tag.
            WizardPage oPrevPage = ctrlWizard.SelectedPage.PreviousPage;

            if (oPrevPage != null && oPrevPage.Tag != null)
            {
                int ixPrevPage = (int)oPrevPage.Tag;
                // The search walks down from the section before ixPrevPage to the nearest enabled
                // one. For example, with ixPrevPage 2, section 1 disabled and section 0 enabled,
                // it selects the header at index 0. If none is enabled, it selects the
                // function-selection page.
                if (ixPrevPage > 0)
                {
                    //  Back up to the previous section, unless on first
                    int ixSection = ixPrevPage - 1;
                    while (ixSection >= 0 && IsSectionEnabled(ixSection) == false)
                        ixSection--;
                    ctrlWizard.SelectedPage = ixSection >= 0 ? m_cFunctionHeaderPage[ixSection] : wpSelectFunctions;
                }
                else
                {
                    ctrlWizard.SelectedPage = wpSelectFunctions;
                }
            }
        }

        void BtnStart_Click(object sender, EventArgs e)
        {
            //  Go to start page
            ctrlWizard.SelectedPage = wpSelectFunctions;
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            // Same rule as Open: only a Cancel answer keeps the wizard open.
            if (DialogResult.Cancel == CheckSave())
                return;

            m_bModelNeedsSave = false;

            // Hide, unlike Close, does not raise OnClosing, so the dirty flag is cleared first and
            // the static closing flag is set for the inner panels.
            WizardInnerPanelBase.WizardIsClosing = true;

            Hide();
            
        }
        #endregion
        #region Internal Methods

        void InitializeLiterals()
        {
            // Assigns the localized captions for the form, the wizard buttons and the fixed pages.
            // It must run after InitializeComponent.
            Text = SR.TestPlanBuilder_Title;
            ctrlWizard.CancelButton.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            ctrlWizard.BackButton.Text = SR.QTW_BtnBack;
            ctrlWizard.NextButton.Text = SR.QTW_BtnNext;
            ctrlWizard.FinishButton.Text = SR.QTW_BtnFinish;

            lblDefaultTitle.Text = SR.TestPlanBuilder_Title;
            lblMarketBlurb.Text= SR.TestPlanBuilder_Blurb;

            wpIntro.Title = SR.TestPlanBuilder_Title;
            wpIntro.Description = SR.TestPlanBuilder_Intro;

            wpDefaults.Title = SR.TestPlanBuilder_RelayTitle;
            wpDefaults.Description = string.Empty;

            wpSelectFunctions.Title = SR.TestPlanBuilder_ProtElements;
            wpSelectFunctions.Description = string.Empty;

            wpFinish.Title = SR.TestPlanBuilder_GenerateTitle;
            wpFinish.Description = string.Empty;
        }

        /// <summary>
        /// Returns None when the model is clean. Otherwise it returns the message-box answer (No or
        /// Cancel), or, after Yes, the save dialog's result. OK means the model was serialized.
        /// Callers treat only Cancel as "abort what you were doing".
        /// </summary>
        DialogResult CheckSave()
        {
            DialogResult eResult = DialogResult.None;

            if (m_bModelNeedsSave)
            {
                eResult = MessageBox.Show(this, "$Save model?", CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                if (eResult == DialogResult.Yes)
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.InitialDirectory = s_sDefaultTemplatePath;
                        saveFileDialog.CheckPathExists = true;
                        saveFileDialog.ValidateNames = true;
                        saveFileDialog.RestoreDirectory = true;
                        saveFileDialog.Filter = @"$Test Plan Generator Template|*.pswx";

                        eResult = saveFileDialog.ShowDialog();
                        if (eResult == DialogResult.OK)
                        {
                            Model.Serialize(saveFileDialog.FileName);
                        }
                    }
                }
            }

            return eResult;
        }

        /// <summary>
        /// Loads a single existing .pswx template from the template folder into a new Model.
        /// </summary>
        void OpenFile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = @"Test Plan Generator Template|*.pswx";
                openFileDialog.DefaultExt = ".pswx";
                openFileDialog.InitialDirectory = s_sDefaultTemplatePath;
                openFileDialog.RestoreDirectory = true;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;

                if (DialogResult.OK == openFileDialog.ShowDialog(this))
                {
                    Model = WizardModel.DeSerialize(openFileDialog.FileName);
                    // OnModelChanged sets the dirty flag, so it is cleared afterwards; a freshly
                    // loaded model matches its file.
                    OnModelChanged(false);
                    m_bModelNeedsSave = false;
                }
            }
        }

        /// <summary>
        /// Double.MinValue in a relay value means "not set". In that case the model keeps its own
        /// value for that quantity, while the voltage orientation is always copied.
        /// </summary>
        void ApplyRelayDefaultsToModel()
        {
            Relay psRelay = Dispatcher.Relay;

            if (psRelay.NominalCurrent.CurrentValue != Double.MinValue)
                Model.NominalCurrent.Value = psRelay.NominalCurrent.CurrentValue;
            if (psRelay.NominalFrequency.CurrentValue != Double.MinValue)
                Model.NominalFrequency.Value = psRelay.NominalFrequency.CurrentValue;
            if (psRelay.NominalVoltage.CurrentValue != Double.MinValue)
                Model.NominalVoltage.Value = psRelay.NominalVoltage.CurrentValue;

            Model.VoltageOrientation = psRelay.VoltOrientation;
            
            // These run after the nominal values are copied, so the configurations receive the
            // relay-derived nominals.
            Model.ApplyWizardDefaultsToVoltageConfigurations();
            Model.ApplyWizardDefaultsToCurrentConfigurations();
            Model.ApplyWizardNominalToVoltageConfigurations();
        }

        /// <summary>
        /// Starts one page away from oStartFrom, in the given direction, and skips every page whose
        /// Tag names a disabled section. A page with no Tag stops the search like an enabled one.
        /// Returns null when the chain ends first. Going forward with bSkipHeader set, it returns
        /// the page after the one found; going backward, the flag is ignored.
        /// </summary>
        WizardPage FindNextEnabledSection(WizardPage oStartFrom, bool bForward, bool bSkipHeader)
        {
            WizardPage oPage = bForward ? oStartFrom.NextPage : oStartFrom.PreviousPage;
            while (oPage != null && oPage.Tag != null && IsSectionEnabled((int) oPage.Tag) == false)
            {
                //  Advance if section not enabled
                oPage = bForward ? oPage.NextPage : oPage.PreviousPage; 
            }

            if (oPage == null)
                return null;
            
            if (bForward)
                return bSkipHeader ? oPage.NextPage : oPage;

            return oPage;
        }

        /// <summary>
        /// Maps a section index to the model's include flag for that function. Any index outside
        /// the five enum values counts as disabled.
        /// </summary>
        bool IsSectionEnabled(int ixSection)
        {
            switch (ixSection)
            {
                case (int) EWizProtectionFunction.Oc:
                    return Model.IncludeOcElements;
                case (int) EWizProtectionFunction.Ov:
                    return Model.IncludeOvElements;
                case (int) EWizProtectionFunction.Uv:
                    return Model.IncludeUvElements;
                case (int)EWizProtectionFunction.Of:
                    return Model.IncludeOfElements;
                case (int)EWizProtectionFunction.Uf:
                    return Model.IncludeUfElements;
            }

            return false;
        }
        /// <summary>
        /// Each included function gets its own plan builder, and the plans are appended in the
        /// fixed order Oc, Ov, Uv, Of, Uf. For example, with only Ov and Uf included, two plans are
        /// added, Ov first.
        /// </summary>
        void GenerateTestPlans(Relay oRlay)
        {
            WizTestPlanBase oWiz = null;

            if (Model.IncludeOcElements)
            {
                oWiz = new WizOcTestPlan(Model, oRlay, EWizProtectionFunction.Oc);
                CreateTestPlans(oRlay, oWiz);
            }
            if (Model.IncludeOvElements)
            {
                 oWiz = new WizOvTestPlan(Model, oRlay, EWizProtectionFunction.Ov);
                CreateTestPlans(oRlay, oWiz);
            }
            if (Model.IncludeUvElements)
            {

                oWiz = new WizUvTestPlan(Model, oRlay,EWizProtectionFunction.Uv);
                CreateTestPlans(oRlay, oWiz);
            }

            if (Model.IncludeOfElements)
            {

                oWiz = new WizOfTestPlan(Model, oRlay, EWizProtectionFunction.Of);
                CreateTestPlans(oRlay, oWiz);
            }

            if (Model.IncludeUfElements)
            {

                oWiz = new WizUfTestPlan(Model, oRlay, EWizProtectionFunction.Uf);
                CreateTestPlans(oRlay, oWiz);
            }
        }

        /// <summary>
        /// The plan is built first. The current plan count is read before inserting, so the new
        /// plan goes at the end, under a label the relay reports as unused. The dispatcher is
        /// notified once for each plan inserted.
        /// </summary>
        void CreateTestPlans(Relay oRlay, WizTestPlanBase oTestPlan)
        {
            oTestPlan.CreateTestPlan();
            var oRelayPlan = oTestPlan.PsTestPlan;
            int ixTp = oRlay.IOHelper.TestPlanCount;
            oRelayPlan.Label = oRlay.UniqueNewTestPlanName;
            oRlay.IOHelper.InsertTestPlan(oRelayPlan, ixTp);
            Dispatcher.NotifyModelChanged(true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
