/*
 * Outer tab panel for test results, holding three inner tabs: timer tabulation in the
 * state-simulation context, recorded signals and result notes. The constructor sets the name and
 * size, then BuildUI creates the panels, caps the inner tab control size, sets the hint text and
 * four hint buttons, and registers the inner tabs.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model.TW;
using Obsaro.TransWin;
using Obsaro.TransWin.Shared;
using Obsaro.F6.UI;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.StateSimulation
{
    public class TestResultsPanel: TransWinOuterTabPanelBase
    {
        #region Fields

        private TimerResultsPanel m_oPnlTabulation;
        private RecordedSignals m_oPnlRecordedSignals;
        private TransWinNotesPanel m_oPnlNotes;

        #endregion

        #region Constructors
        public TestResultsPanel()
        {
            InitializeComponent();
            BuildUI();
        }
        #endregion

        #region Private Methods

        private void InitializeComponent()
        {

            this.Name = "ResultsPanel";
            this.Size = new System.Drawing.Size(1048, 672);

        }
        
        private void BuildUI()
        {
            m_oPnlTabulation = new TimerResultsPanel(EAppContext.StateSimul);
            m_oPnlRecordedSignals = new RecordedSignals();
            // The TestResult type makes this notes panel read and write the test's user notes
            // rather than its originator notes.
            m_oPnlNotes = new TransWinNotesPanel(Obsaro.UI.ENotesType.TestResult);

            // The cap is slightly larger than the panel's own 1048 by 672 size.
            MaxInnerTabControlSize = new Size(1050, 700);

            HintText = SR.HintSSimResults;
            // All four buttons go to hintBtn_Clicked and are told apart by their EButtonHint
            // value; Close is a plain HintPanelButton while the other three are multi-buttons.
            HintControls = new Control[] { 
                                            new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New, hintBtn_Clicked, EButtonHint.New),
                                            new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, hintBtn_Clicked, EButtonHint.Save),
                                            new Obsaro.UI.Shared.HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Close, hintBtn_Clicked, EButtonHint.Close),
                                            new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Run, hintBtn_Clicked, EButtonHint.Run) 
                                        };

            // Each inner tab is keyed by an ESharedTestResultsTab value; the recorded signals
            // panel uses the Plots key.
            AddInnerTabPanel(m_oPnlTabulation, SR.ResultsTab_Tabulation, ESharedTestResultsTab.Tabulation);
            AddInnerTabPanel(m_oPnlRecordedSignals, SR.ResultsTab_Recorded, ESharedTestResultsTab.Plots);
            AddInnerTabPanel(m_oPnlNotes, SR.ResultsTab_Notes, ESharedTestResultsTab.Notes);
        }
       
        #endregion
    }
}
