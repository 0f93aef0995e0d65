/*
 * Builds the main window for the playback context: the constructor lays out the form, creates the
 * dispatcher, fills seven outer tabs (files, plan, results, instruments, reports, preferences,
 * help) and then starts the UI. The dispatcher must exist before the panels are built. On an
 * initial load a new test plan is created after the panels exist and before StartUI runs.
 * PBTestPlan exposes the dispatcher's current plan typed as a playback plan.
 */
using System.ComponentModel;
using System.Drawing;
using Obsaro.F6.Model.TW;
using Obsaro.TransWin.StateSimulation;
using Obsaro.TransWin.Shared;
using Obsaro.F6.UI;
using System.Windows.Forms;

namespace Obsaro.TransWin.Playback
{
    using LocalizedStrings = CysaRo.LocalizedStrings;

    public class MainForm : TransWinMainFormBase
    {
        #region Fields
        /// <summary>
        /// Outer tab panels, each created once in BuildUI and handed to AddOuterTabPanel; the files
        /// panel is inherited from the base form rather than declared here.
        /// </summary>
        private TestPlanPanel m_oPnlPlan;
        private TestResultsPanel m_oPnlResults;
        private InstrumentsTabPanel m_oPnlInstruments;
        private ReportsPanel m_oPnlReports;
        private PreferencesTabPanel m_oPnlPreferences;
        private Obsaro.UI.OuterTabPanels.HelpTabPanel m_oPnlHelp;

        /// <summary>
        /// Designer container released in Dispose; nothing in this class assigns it, so it may stay
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        public PlaybackTestPlan PBTestPlan
        {
            // The cast throws InvalidCastException if the dispatcher holds a plan of another type,
            // and yields null when there is no plan.
            get { return (PlaybackTestPlan)TWDispatcher.TestPlan; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Static converted TransWin form
        /// </summary>
        /// <param name="bInitialLoad">If caled from initial app load (no other windows up yet)</param>
        public MainForm(bool bInitialLoad)
        {
            InitializeComponent();

            // Needed before BuildUI() to construct the sub panels.
            m_oDispatcher = new Dispatcher(this);

            BuildUI();

            //This logic must happen even in App startup mode because we need to show the plan panel in design mode.
            if (bInitialLoad)
            {
                // Runs after BuildUI, so every panel already exists when the new plan is created.
                TWDispatcher.CreateNewTestPlan();
            }

            StartUI();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the form's client area 31 pixels taller than the outer tab control (432 versus
        /// 401) and maximizes it; layout and the tab control's initialization are suspended around
        /// the changes so they apply together.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
            this.SuspendLayout();

            // 
            // m_OTabControlMain
            // 
            this.m_oOuterTabControl.Size = new System.Drawing.Size(848, 401);
            // 
            // This
            // 
            this.ClientSize = new System.Drawing.Size(848, 432);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = Obsaro.TransWin.LocalizedStrings.SR.Main_ObsaroTransWin;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Initialize objects and panels on a tab-by-tab basis
        /// </summary>
        private void BuildUI()
        {
            // The files panel comes from a base-form helper; the others are constructed here,
            // reports with the playback context and help with false.
            m_oPnlFiles = BuildFileTabsPanel();
            m_oPnlPlan = new TestPlanPanel();
            m_oPnlResults = new TestResultsPanel();
            m_oPnlInstruments = new InstrumentsTabPanel();
            m_oPnlReports = new ReportsPanel(EAppContext.Playback);
            m_oPnlPreferences = new PreferencesTabPanel();
            m_oPnlHelp = new Obsaro.UI.OuterTabPanels.HelpTabPanel(false);

            // Files Panel; New buttons (in both FileBrowser and MRU Panel)
            m_oPnlFiles.FileBrowser.HintControls[0] = new Obsaro.UI.Shared.HintPanelMultiButton(LocalizedStrings.SR.HintBtn_New, newWindowHintBtn_Clicked, null);
            // Slot 0 of both hint arrays is overwritten, so each must already hold at least one
            // element; both New buttons share one handler.
            m_oPnlFiles.MruPanel.HintControls[0] = new Obsaro.UI.Shared.HintPanelMultiButton(LocalizedStrings.SR.HintBtn_New, newWindowHintBtn_Clicked, null);

            // Tabs are added in this sequence, each keyed by a tab enum from its own shared
            // library.
            AddOuterTabPanel(m_oPnlFiles, LocalizedStrings.SR.MainTab_Files, Obsaro.UI.ECysaRoMainTabs.Files);
            AddOuterTabPanel(m_oPnlPlan, Obsaro.TransWin.LocalizedStrings.SR.MainTab_PlaybackPlan, ESharedMainTabs.TestPlan);
            AddOuterTabPanel(m_oPnlResults, LocalizedStrings.SR.MainTab_Results, ESharedMainTabs.TestResults);
            AddOuterTabPanel(m_oPnlInstruments, LocalizedStrings.SR.MainTab_Instrument, Obsaro.F6.UI.EF6SharedMainTabs.Instrument);
            AddOuterTabPanel(m_oPnlReports, LocalizedStrings.SR.MainTab_Reports, ESharedMainTabs.Reports);
            AddOuterTabPanel(m_oPnlPreferences, LocalizedStrings.SR.MainTab_Preferences, ESharedMainTabs.Preferences);
            AddOuterTabPanel(m_oPnlHelp, LocalizedStrings.SR.MainTab_Help, Obsaro.UI.ECysaRoMainTabs.Help);

            // Called only after all outer tabs have been added.
            BuildInstrumentImageList();
        }
        #endregion
    }
}
