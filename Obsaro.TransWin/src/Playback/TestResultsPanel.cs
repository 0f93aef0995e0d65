/*
 * Builds the playback test results screen as an outer tab panel with three inner tabs: timer
 * tabulation, recorded signals and notes. BuildUI creates the three panels into fields, sets the
 * checkmark image list, the size limit and the hint text, and adds the same four hint buttons as
 * the test plan screen with one shared handler. It then adds the panels as tabs with
 * ESharedTestResultsTab identifiers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.UI;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.TransWin.Shared;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Playback
{
    /// <summary>
    /// PlaybackPanel adds layout for test results along with base class
    /// behavior.
    /// </summary>
	public class TestResultsPanel : TransWinOuterTabPanelBase
	{
		public TestResultsPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			BuildUI();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.Name = "ResultsPanel";
			this.Size = new System.Drawing.Size(1048, 672);
		}

		#endregion

		#region UI

		private void BuildUI()
		{
            // The panels are created before the image list and hint setup and kept in fields for
            // the panel's lifetime.
            m_oPnlTimerResults = new TimerResultsPanel( EAppContext.Playback );
			m_oPnlRecordedSignals = new RecordedSignals();
			m_oPnlNotes = new TransWinNotesPanel( ENotesType.TestResult );

			// The image list is set before any inner tab is added.
			SetTabControlImageList( GeneralImagesHelper.IkkaCheckmarkImageList );
			MaxInnerTabControlSize = new Size( 1050, 700 );
			HintText = SR.HintPlaybackResults;

			// Same New, Save, Close, Run hint set as the plan screen; only Close is a single
			// HintPanelButton.
			EventHandler clickHandler = new EventHandler( hintBtn_Clicked );
			HintControls = new Control[] 
			{
				new HintPanelMultiButton( 
					CysaRo.LocalizedStrings.SR.HintBtn_New,
					clickHandler, EButtonHint.New ),
				new HintPanelMultiButton( 
					CysaRo.LocalizedStrings.SR.HintBtn_Save,
					clickHandler, EButtonHint.Save ),
				new HintPanelButton(
					CysaRo.LocalizedStrings.SR.HintBtn_Close, 
					clickHandler, EButtonHint.Close ),
				new HintPanelMultiButton( 
					CysaRo.LocalizedStrings.SR.HintBtn_Run, 
					clickHandler, EButtonHint.Run )
			};

			AddInnerTabPanel( m_oPnlTimerResults,
				SR.ResultsTab_Tabulation,
				ESharedTestResultsTab.Tabulation );
			AddInnerTabPanel( m_oPnlRecordedSignals, 
				SR.ResultsTab_Recorded,
				ESharedTestResultsTab.Plots );
			AddInnerTabPanel( m_oPnlNotes,
				SR.ResultsTab_Notes,
				ESharedTestResultsTab.Notes );

		}

		#endregion

		#region Private data
		
		// UI
        private TimerResultsPanel		m_oPnlTimerResults;
		/// <summary>
		/// Assigned only in BuildUI.
		/// </summary>
		private RecordedSignals			m_oPnlRecordedSignals;
		private TransWinNotesPanel		m_oPnlNotes;

		#endregion
	}
}
