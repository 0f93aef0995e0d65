/*
 * Builds the recording test-plan screen as a set of inner tabs on the outer-tab base panel. The
 * constructor names and sizes the panel. BuildUI then creates the sources, wired-inputs, recording
 * and notes panels and sets the hint text and the New, Save, Close and Run hint buttons. It adds
 * each panel as a tab with a localized caption and a shared test-plan tab identifier.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.TransWin.Shared;
using Obsaro.F6.UI;
using Obsaro.TransWin.LocalizedStrings;
using Obsaro.UI.Shared;

namespace Obsaro.TransWin.Recording
{
    public class TestPlanPanel : TransWinOuterTabPanelBase
    {
        #region Fields

        private RecordingSourcesPanel m_oPnlSources;
        private WiredInputsPanel m_oPnlWiredInputs;
        private RecordingPanel m_oPnlRecording;
        private TransWinNotesPanel m_oPnlNotes;

        #endregion

        #region Constructors
        public TestPlanPanel()
        {
            InitializeComponent();
            BuildUI();
        }

        #endregion

        #region Initialization
        private void InitializeComponent()
        {
          Name = "RecordPanel";
          Size = new Size(1048, 672);
        }
        #endregion

        #region Private Methods
        private void BuildUI()
        {
          m_oPnlSources =  new RecordingSourcesPanel();
          // The false argument here differs from the state-simulation test plan, which passes true
          // to the same constructor.
          m_oPnlWiredInputs = new WiredInputsPanel(false);
          // Here the flag is true, where the state-simulation test plan builds its recording panel
          // with false.
          m_oPnlRecording = new RecordingPanel(true);
          m_oPnlNotes = new TransWinNotesPanel(Obsaro.UI.ENotesType.TestPlan);
          
          BuildRecordingTabImageList();

          MaxInnerTabControlSize = new Size(1050, 700);
          HintText = SR.HintRecordingTestPlan;

          // One delegate serves every hint button. The EButtonHint value given to each button is
          // the only thing that tells the clicks apart.
          EventHandler btnClicked = hintBtn_Clicked;
          HintControls = new Control[] 
          {
            new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_New, btnClicked, EButtonHint.New),
            new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Save, btnClicked, EButtonHint.Save),
            new HintPanelButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Close, btnClicked, EButtonHint.Close),
            new HintPanelMultiButton(global::CysaRo.LocalizedStrings.SR.HintBtn_Run, btnClicked, EButtonHint.Run),
          };

          AddInnerTabPanel(m_oPnlSources, SR.PlanTab_Sources, ESharedTestPlanTab.Sources);
          AddInnerTabPanel(m_oPnlWiredInputs, SR.PlanTab_WiredInputs, ESharedTestPlanTab.WiredInputs);
          AddInnerTabPanel(m_oPnlRecording, SR.PlanTab_Recording, ESharedTestPlanTab.Recording);
          AddInnerTabPanel(m_oPnlNotes, SR.PlanTab_Notes, ESharedTestPlanTab.Notes);

        }

        #endregion
    }
}
