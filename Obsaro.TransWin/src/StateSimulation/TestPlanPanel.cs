/*
 * Builds the state-simulation test-plan screen from ten inner panels added as tabs of the
 * outer-tab base panel. InitializeComponent only resizes the inherited hint panel and names and
 * sizes this panel. BuildUI then creates the panels, several of them with the StateSimul context.
 * It sets the hint text and the New, Save, Close and Run hint buttons, and registers the tabs with
 * localized captions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.TransWin.Shared;
using Obsaro.TransWin.LocalizedStrings;
using Obsaro.F6.UI;

namespace Obsaro.TransWin.StateSimulation
{
	public class TestPlanPanel : TransWinOuterTabPanelBase
	{
		#region Private Member Variables

		SourcesPanel m_oPnlSources;
        StatesSummaryPanel m_oPnlStatesSummary;
        TimersPanel m_oPnlTimers;
        WiredInputsPanel m_oPnlWiredInputs; 
        WiredOutputsPanel m_oPnlWiredOutputs;
        PlanSignals m_oPnlPlanSignals;
        StatesDetailPanel m_oPnlStateDetails;
        RecordingPanel m_oPnlRecording;
        TransWinNotesPanel m_oPnlNotes;
        PSMPanel m_oPnlPSM;

		#endregion

		#region Constructors

        public TestPlanPanel()
		{
			InitializeComponent();
			BuildUI();
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// BeginInit/EndInit on the hint panel and SuspendLayout/ResumeLayout bracket the size
		/// changes so layout is not recomputed between them.
		/// </summary>
		private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oHintPanel
            // 
            this.m_oHintPanel.Size = new System.Drawing.Size(1048, 65);
            // 
            // TestPlanPanel
            // 
            this.Name = "TestPlanPanel";
            this.Size = new System.Drawing.Size(1048, 672);
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
            this.ResumeLayout(false);

		}

        private void BuildUI()
        {
           m_oPnlSources = new SourcesPanel(EAppContext.StateSimul);
           m_oPnlStatesSummary = new StatesSummaryPanel();
           m_oPnlTimers = new TimersPanel(EAppContext.StateSimul);
           // The flag is true here, where the recording test plan passes false to the same
           // constructor.
           m_oPnlWiredInputs = new WiredInputsPanel(true);
           m_oPnlWiredOutputs = new WiredOutputsPanel();
           m_oPnlPSM = new PSMPanel();
           m_oPnlPlanSignals = new PlanSignals();
           m_oPnlStateDetails = new StatesDetailPanel();
           // The flag is false here, the reverse of the recording test plan's
           // RecordingPanel(true).
           m_oPnlRecording = new RecordingPanel(false);
           m_oPnlNotes = new TransWinNotesPanel(Obsaro.UI.ENotesType.TestPlan);
           
           BuildRecordingTabImageList();

            MaxInnerTabControlSize = new Size(1050, 725);
            HintText = SR.HintSSimTestPlan;

            // Every hint button shares this handler and is told apart by its EButtonHint value.
            EventHandler btnClicked = hintBtn_Clicked;
            HintControls = new Control[] 
            {
                new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_New, btnClicked, EButtonHint.New),
                new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Save, btnClicked, EButtonHint.Save),
                new HintPanelButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Close, btnClicked, EButtonHint.Close),
                new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Run, btnClicked, EButtonHint.Run),
            };
           
            // Registration order differs from creation order: the plot-signals panel is created
            // before the state-details panel but registered after it.
            AddInnerTabPanel(m_oPnlSources,SR.SSimPlanTab_Sources, ESharedTestPlanTab.Sources);
            AddInnerTabPanel(m_oPnlStatesSummary, SR.SSimPlanTab_StatesSummary, ESharedTestPlanTab.States);
            AddInnerTabPanel(m_oPnlWiredInputs, SR.SSimPlanTab_WiredInputs, ESharedTestPlanTab.WiredInputs);
            AddInnerTabPanel(m_oPnlTimers, SR.SSimPlanTab_Timers, ESharedTestPlanTab.Timers);
            // Wired outputs and state details take their identifiers from ETestPlanTab, and the
            // other tabs take theirs from ESharedTestPlanTab.
            AddInnerTabPanel(m_oPnlWiredOutputs, SR.SSimPlanTab_WiredOutputs, ETestPlanTab.WiredOutputs);
            AddInnerTabPanel(m_oPnlPSM, F6.LocalizedStrings.SR.PSM_TabName, ESharedTestPlanTab.PSM);
            AddInnerTabPanel(m_oPnlStateDetails, SR.SSimPlanTab_StateDetails, ETestPlanTab.Details);
            AddInnerTabPanel(m_oPnlPlanSignals, SR.SSimPlanTab_Plot, ESharedTestPlanTab.Plots);
            AddInnerTabPanel(m_oPnlRecording, SR.SSimPlanTab_Recording, ESharedTestPlanTab.Recording);
            AddInnerTabPanel(m_oPnlNotes, SR.SSimPlanTab_Notes, ESharedTestPlanTab.Notes);
        }
		#endregion
	}
}
