/*
 * The main window for recording. After the designer sets the sizes and icon, the constructor
 * creates the dispatcher, builds seven panels and registers each as an outer tab, creates a new
 * test plan only on initial load, and then calls StartUI. Much of its state lives in the base
 * form, such as m_oDispatcher, m_oPnlFiles, m_oProgressPanel and the outer tab control. The
 * progress button override ends a Manual-mode recording by collecting data instead of stopping the
 * run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.ComponentModel;

using CysaRo;
using Obsaro.F6.UI;
using Obsaro.UI;
using Obsaro.UI.Shared;
using Obsaro.UI.OuterTabPanels;
using Obsaro.TransWin.Shared;

namespace Obsaro.TransWin.Recording
{
    public class MainForm : TransWinMainFormBase
    {
        #region Private Members

        /// <summary>
        /// Created in BuildUI and handed to AddOuterTabPanel; null until the constructor calls
        /// BuildUI.
        /// </summary>
        private TestPlanPanel      m_oPnlRecord;
        private TestResultsPanel   m_oPnlResults;
        private InstrumentsTabPanel m_oPnlInstruments;
        private PreferencesTabPanel m_oPnlPreferences;
        private ReportsPanel       m_oPnlReports;
        private HelpTabPanel       m_oPnlHelp;
        private TabPageAdv tpgFiles;
        private TabPageAdv tpgResults;
        private TabPageAdv tpgInstrument;
        private TabPageAdv tpgPrefs;
        private TabPageAdv tpgHelp;
        private TabPageAdv tpgPlan;
        private System.ComponentModel.IContainer components;

        #endregion Private Members

        #region Constructor

        public MainForm(bool bInitialLoad)
        {
            InitializeComponent();

            // Must be a Dispatcher, because progressButton_Click casts m_oDispatcher to that type
            // and another type would throw InvalidCastException there. It is created after
            // InitializeComponent because it takes this form.
            m_oDispatcher = new Dispatcher(this);
            
            BuildUI();

            // The panels already exist here because BuildUI ran above; StartUI follows either way.
            if (bInitialLoad)
            {
                TWDispatcher.CreateNewTestPlan();
            }

            StartUI();
        }

        #endregion Constructor

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Form Designer generated code

        /// <summary>
        /// m_oOuterTabControl belongs to the base form; BeginInit and EndInit bracket its resize so
        /// it is applied as one initialization.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tpgFiles = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpgPlan = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpgResults = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpgHelp = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpgInstrument = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tpgPrefs = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oOuterTabControl
            // 
            this.m_oOuterTabControl.Size = new System.Drawing.Size(973, 476);
            // 
            // tpgFiles
            // 
            this.tpgFiles.Location = new System.Drawing.Point(1, 36);
            this.tpgFiles.Name = "tpgFiles";
            this.tpgFiles.Size = new System.Drawing.Size(845, 535);
            this.tpgFiles.TabIndex = 0;
            this.tpgFiles.Text = "$Files";
            this.tpgFiles.ThemesEnabled = false;
            // 
            // tpgPlan
            // 
            this.tpgPlan.Location = new System.Drawing.Point(0, 0);
            this.tpgPlan.Name = "tpgPlan";
            this.tpgPlan.Size = new System.Drawing.Size(0, 0);
            this.tpgPlan.TabIndex = 3;
            this.tpgPlan.Text = "$RecordingSetup";
            this.tpgPlan.ThemesEnabled = false;
            // 
            // tpgResults
            // 
            this.tpgResults.Location = new System.Drawing.Point(0, 0);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new System.Drawing.Size(0, 0);
            this.tpgResults.TabIndex = 3;
            this.tpgResults.Text = "$Results";
            this.tpgResults.ThemesEnabled = false;
            // 
            // tpgHelp
            // 
            this.tpgHelp.Location = new System.Drawing.Point(1, 36);
            this.tpgHelp.Name = "tpgHelp";
            this.tpgHelp.Size = new System.Drawing.Size(845, 535);
            this.tpgHelp.TabIndex = 6;
            this.tpgHelp.Text = "$Help";
            this.tpgHelp.ThemesEnabled = false;
            // 
            // tpgInstrument
            // 
            this.tpgInstrument.Location = new System.Drawing.Point(0, 0);
            this.tpgInstrument.Name = "tpgInstrument";
            this.tpgInstrument.Size = new System.Drawing.Size(0, 0);
            this.tpgInstrument.TabIndex = 4;
            this.tpgInstrument.Text = "$Instrument";
            this.tpgInstrument.ThemesEnabled = false;
            // 
            // tpgPrefs
            // 
            this.tpgPrefs.Location = new System.Drawing.Point(0, 0);
            this.tpgPrefs.Name = "tpgPrefs";
            this.tpgPrefs.Size = new System.Drawing.Size(0, 0);
            this.tpgPrefs.TabIndex = 5;
            this.tpgPrefs.Text = "$Preferences";
            this.tpgPrefs.ThemesEnabled = false;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(973, 507);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Obsaro TransWin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// In a Manual-mode recording the Stop button ends the capture by collecting the recorded
        /// data, then resets the button to Play; every other state (a Delay-mode run, which reads
        /// no Proceed) falls back to the base behaviour, which stops the run.
        /// </summary>
        protected override void progressButton_Click(object sender, EventArgs e)
        {
            // The && short-circuits, so the dispatcher is cast only when the button shows Stop.
            if (m_oProgressPanel.ButtonType == EProgressButton.Stop && ((Dispatcher)m_oDispatcher).RETest.RecordingRunMode == Obsaro.F6.Model.ERecordingRunMode.Manual)
            {
                ((Dispatcher)m_oDispatcher).CollectRecordingData();
                SetProgressButton(EProgressButton.Play);
            }
            else
            {
                base.progressButton_Click(sender, e);
            }
        }

        #endregion

        #region BuildUI

        private void BuildUI()
        {
            m_oPnlFiles       = BuildFileTabsPanel();
            m_oPnlRecord      = new TestPlanPanel();
            m_oPnlResults     = new TestResultsPanel();
            m_oPnlInstruments = new InstrumentsTabPanel();
            m_oPnlReports     = new ReportsPanel(EAppContext.Recording);
            m_oPnlPreferences = new PreferencesTabPanel();
            m_oPnlHelp        = new HelpTabPanel(false);

            // Both file views get the same New hint button in slot 0, wired to
            // newWindowHintBtn_Clicked.
            m_oPnlFiles.FileBrowser.HintControls[0] = new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New, newWindowHintBtn_Clicked, null);
            m_oPnlFiles.MruPanel.HintControls[0] = new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New, newWindowHintBtn_Clicked, null);

            // The tab keys come from three enum types; only the recording-plan caption is read
            // from the unqualified LocalizedStrings table.
            AddOuterTabPanel(m_oPnlFiles,        CysaRo.LocalizedStrings.SR.MainTab_Files,     ECysaRoMainTabs.Files);
            AddOuterTabPanel(m_oPnlRecord,       LocalizedStrings.SR.MainTab_RecordingPlan, ESharedMainTabs.TestPlan);
            AddOuterTabPanel(m_oPnlResults,      CysaRo.LocalizedStrings.SR.MainTab_Results,   ESharedMainTabs.TestResults);
            AddOuterTabPanel(m_oPnlInstruments,  CysaRo.LocalizedStrings.SR.MainTab_Instrument, EF6SharedMainTabs.Instruments);
            AddOuterTabPanel(m_oPnlReports,      CysaRo.LocalizedStrings.SR.MainTab_Reports,   ESharedMainTabs.Reports);
            AddOuterTabPanel(m_oPnlPreferences,  CysaRo.LocalizedStrings.SR.MainTab_Preferences, ESharedMainTabs.Preferences);
            AddOuterTabPanel(m_oPnlHelp,         CysaRo.LocalizedStrings.SR.MainTab_Help,      ECysaRoMainTabs.Help);

            // Runs after the instruments panel has been added to the tabs.
            BuildInstrumentImageList();
        }

        #endregion BuildUI
    }
}
