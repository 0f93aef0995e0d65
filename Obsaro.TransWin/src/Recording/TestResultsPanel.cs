/*
 * Builds the results outer tab panel. The constructor names and sizes the panel, then BuildUI
 * creates a recorded-signals panel and a test-result notes panel and caps the inner tab control
 * size. It also sets the hint text and four hint buttons that all report to the inherited
 * hintBtn_Clicked. Finally it adds the two panels as inner tabs keyed by
 * ESharedTestResultsTab.Plots and ESharedTestResultsTab.Notes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.UI;

using Obsaro.TransWin.LocalizedStrings;
using Obsaro.TransWin.Shared; 

namespace Obsaro.TransWin.Recording
{
	/// <summary>
	/// Panel to house all the results tabs (timecurves, signalvalues, etc.)
	/// </summary>
	public class TestResultsPanel : TransWinOuterTabPanelBase
    {
        #region Private members

        private RecordedSignals			m_oPnlRecordedSignals;
		private TransWinNotesPanel	    m_oPnlNotes;

        #endregion

        public TestResultsPanel() :
			base()
		{
			InitializeComponent();

            BuildUI();
        }

		private void InitializeComponent()
		{
			this.Name = "ResultsPanel";
			this.Size = new System.Drawing.Size(1048, 672);
		}

        private void BuildUI()
        {
            m_oPnlRecordedSignals = new RecordedSignals();
            m_oPnlNotes = new TransWinNotesPanel(Obsaro.UI.ENotesType.TestResult);

            this.MaxInnerTabControlSize = new Size(1050, 700);

            this.HintText = SR.HintRecordingResults;
            // One handler serves every hint button; it reads the sender's Tag as an EButtonHint to
            // choose New, Save, Run or Close, and goes to the pulldown path when the button
            // reports IsPulldown.
            EventHandler oHintBtnClicked = new EventHandler(hintBtn_Clicked);
            this.HintControls = new Control[]
             {
                 new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_New,
                                                 oHintBtnClicked,
                                                 EButtonHint.New),
                 new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save,
                                                 oHintBtnClicked,
                                                 EButtonHint.Save),              
                 new Obsaro.UI.Shared.HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Close,
                                                 oHintBtnClicked,
                                                 EButtonHint.Close),
                 new Obsaro.UI.Shared.HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Run,
                                                 oHintBtnClicked,
                                                 EButtonHint.Run, true)
             };
            // The Plots selector matters beyond tab lookup: HandlePullDownClicked compares
            // CurrentTabSelector with ESharedTestResultsTab.Plots to offer recording export from
            // the Save pulldown.
            this.AddInnerTabPanel(m_oPnlRecordedSignals, SR.ResultsTab_Recorded, ESharedTestResultsTab.Plots);
            this.AddInnerTabPanel(m_oPnlNotes, SR.ResultsTab_Notes, ESharedTestResultsTab.Notes);
        }

    }
}
