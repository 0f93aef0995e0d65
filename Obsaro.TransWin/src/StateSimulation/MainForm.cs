/*
 * Main window of the state simulation tool: it extends TransWinMainFormBase by creating its own
 * dispatcher and the files, plan, results, instruments, reports, preferences and help tab panels.
 * The constructor order matters: the dispatcher must exist before BuildUI, because building the
 * files panel and wiring the help panel's recent-plans list both go through TWDispatcher. A new
 * test plan is created only on the initial load, before StartUI runs.
 */
using System;
using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.Preferences;
using Obsaro.TransWin.Shared;
using Obsaro.UI;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;



using Obsaro.F6.Model.TW;
using Obsaro.F6.UI;

using L=Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.StateSimulation
{
    public class MainForm : TransWinMainFormBase
    {
        #region Member data  ****************************************************
        private TestPlanPanel       m_oPnlPlan          = null;
        private TestResultsPanel    m_oPnlResults       = null;
        private InstrumentsTabPanel m_oPnlInstruments   = null;
        private ReportsPanel        m_oPnlReports       = null;
        private PreferencesTabPanel m_oPnlPreferences   = null;
        HelpTabPanel                m_oPnlHelp          = null;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Throws InvalidCastException when the dispatcher's plan is not a state simulation plan.
        /// </summary>
        public StateSimulationTestPlan SSTestPlan
        { get {return (StateSimulationTestPlan)TWDispatcher.TestPlan; } }

        #endregion

        #region Construction  ***************************************************

        /// <summary>
        /// bInitialLoad decides whether a fresh test plan is created before the UI starts; when it
        /// is false, no plan is created here.
        /// </summary>
        public MainForm(bool bInitialLoad)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_oDispatcher = new Dispatcher(this);

            BuildUI();

		    if (bInitialLoad)
		    {
                TWDispatcher.CreateNewTestPlan();
		    }
            StartUI();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes this class's own component container; base.Dispose releases the rest of the
            // form.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oOuterTabControl
            // 
            this.m_oOuterTabControl.Size = new System.Drawing.Size(1119, 620);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1119, 651);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = Obsaro.TransWin.LocalizedStrings.SR.Main_ObsaroTransWin;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region private methods  ************************************************

        private void BuildUI()
        {
            m_oPnlFiles = BuildFileTabsPanel();
            m_oPnlPlan = new TestPlanPanel();
            m_oPnlResults = new TestResultsPanel();
            m_oPnlInstruments = new InstrumentsTabPanel();
            m_oPnlReports = new ReportsPanel(EAppContext.StateSimul);
            m_oPnlPreferences = new PreferencesTabPanel();
            m_oPnlHelp = new HelpTabPanel(false);

            // SessionPreferences is reached through the type, so these defaults of cycles and both
            // phase units apply session-wide and are set again whenever a form is built.
            TabPanelBase.SessionPreferences.UnitsTime = EDisplayUnitsTime.Cycles;
            TabPanelBase.SessionPreferences.UnitsPhase = EDisplayUnitsPhase.Both;
            EventHandler evNewClick = new EventHandler(newWindowHintBtn_Clicked);
            // The first hint control of both the file browser and the recent-files list becomes a
            // New button routed through newWindowHintBtn_Clicked, whose pulldown opens the
            // new-window menu.
            m_oPnlFiles.FileBrowser.HintControls[0] = new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New, evNewClick, null);
            m_oPnlFiles.MruPanel.HintControls[0] = new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New, evNewClick, null);

            AddOuterTabPanel(m_oPnlFiles, CysaRo.LocalizedStrings.SR.MainTab_Files, ECysaRoMainTabs.Files);

            FileTypesMask    eAppTypes = FileTypesMask.TransWinAll;
            // The recent-plans list is keyed by the StateSimulation name and covers all TransWin
            // file types; choosing an entry opens it through the dispatcher.
            RecentTestPlanPreferences oMru = new RecentTestPlanPreferences("StateSimulation",eAppTypes);

            m_oPnlHelp.RecentTestPlansPanel.Visible = true;
            m_oPnlHelp.CurrentFileType              = EFileType.StateSimul;
            m_oPnlHelp.RecentTestPlansPanel.FileChanged += TWDispatcher.OnOpenFile;
            m_oPnlHelp.RecentTestPlansPanel.Moniker     = oMru;

            AddOuterTabPanel(m_oPnlPlan,         L.SR.MainTab_SSimPlan, ESharedMainTabs.TestPlan);
            AddOuterTabPanel(m_oPnlResults,      CysaRo.LocalizedStrings.SR.MainTab_Results,     ESharedMainTabs.TestResults);
            AddOuterTabPanel(m_oPnlInstruments,  CysaRo.LocalizedStrings.SR.MainTab_Instrument,    EF6SharedMainTabs.Instruments);
            AddOuterTabPanel(m_oPnlReports,      CysaRo.LocalizedStrings.SR.MainTab_Reports,     ESharedMainTabs.Reports);
            AddOuterTabPanel(m_oPnlPreferences,  CysaRo.LocalizedStrings.SR.MainTab_Preferences, ESharedMainTabs.Preferences);
            AddOuterTabPanel(m_oPnlHelp,         CysaRo.LocalizedStrings.SR.MainTab_Help,        ECysaRoMainTabs.Help);

            // Must follow adding the Instruments tab, since it looks that tab up to set its image.
            BuildInstrumentImageList();
        }



#endregion
    }
}
