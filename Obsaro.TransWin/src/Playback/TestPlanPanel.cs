/*
 * Builds the playback test plan screen as an outer tab panel holding one inner tab per part of the
 * plan. The constructor runs designer setup, then BuildRecordingTabImageList, then BuildUI, which
 * sets the size limit and hint text and adds four hint buttons that share one click handler. It
 * then creates the sub-panels and adds them as inner tabs, each with a localized caption and a tab
 * identifier. The Generator and Swing tabs are added only when the matching session preference
 * flag is set, and those flags are read once, at construction.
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
    /// PlaybackPanel adds layout for test plan along with base class
    /// behavior.
    /// </summary>
	public class TestPlanPanel : TransWinOuterTabPanelBase
	{
		public TestPlanPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs before BuildUI, so it has already happened by the time any inner tab is added.
			BuildRecordingTabImageList();
			BuildUI();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.Name = "PlaybackPanel";
			this.Size = new System.Drawing.Size(1048, 672);
		}

		#endregion

		#region UI

		private void BuildUI()
		{
			MaxInnerTabControlSize = new Size( 1050, 700 );
			HintText = SR.HintPlaybackTestPlan;

			// One handler instance serves all four hint buttons; each button is built with its own
			// EButtonHint value next to it.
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

			// The fixed panels are created up front and added below; the Generator, Swing, Plots
			// and Recording panels are created inline in their AddInnerTabPanel calls.
			ComtradePanel pnlComtrade = new ComtradePanel();
			SourcesPanel pnlSources = 
				new SourcesPanel( EAppContext.Playback );
			WiredInputsPanel pnlWiredInputs = new WiredInputsPanel( true );
			TimersPanel pnlTimers = 
				new TimersPanel( EAppContext.Playback );
			WiredOutputsPanel pnlWiredOutputs = new WiredOutputsPanel();
			PlaybackStatesPanel pnlStates = new PlaybackStatesPanel();
			TransWinNotesPanel pnlNotes = 
				new TransWinNotesPanel( ENotesType.TestPlan );

			// Tabs shared with other contexts use ESharedTestPlanTab identifiers, while
			// playback-only tabs use ETestPlanTab.
			AddInnerTabPanel( pnlComtrade, SR.PlanTab_COMTRADEChannels,
				ESharedTestPlanTab.ComtradeChannels );
			AddInnerTabPanel( pnlSources, SR.PlanTab_Sources, 
				ESharedTestPlanTab.Sources );
			AddInnerTabPanel( pnlWiredInputs, SR.PlanTab_Inputs, 
				ESharedTestPlanTab.WiredInputs );
			AddInnerTabPanel( pnlTimers, SR.PlanTab_Timers,
				ETestPlanTab.Timers);
			AddInnerTabPanel( pnlWiredOutputs, SR.PlanTab_WiredOutputs,
				ETestPlanTab.WiredOutputs );
			AddInnerTabPanel( pnlStates, SR.PlanTab_States, 
				ETestPlanTab.States );
		    // The cast throws InvalidCastException if SessionPreferences is not a
		    // SessionF6Preferences. BuildUI runs only from the constructor, so changing the flag
		    // later does not add or remove this tab in an existing panel.
		    if ( ((Obsaro.F6.Preferences.SessionF6Preferences) TransWin.SessionPreferences).EnableSignalGenerator )
		    {
				AddInnerTabPanel( new WaveGenPanel(),
					SR.PlanTab_Generator,
					ETestPlanTab.Generator );
		    }
		    // Same cast and one-time check as above, here for the Swing tab.
		    if ( ((Obsaro.F6.Preferences.SessionF6Preferences) TransWin.SessionPreferences).EnableSwing )
		    {
                AddInnerTabPanel( new SwingPanel(),
                    SR.PlanTab_Swing,
                    ETestPlanTab.Swing );
            }
			AddInnerTabPanel( new PlotSignalsEditingPanel(), SR.PlanTab_Plots,
				ESharedTestPlanTab.ComtradePlots );
			AddInnerTabPanel( new RecordingPanel( false ), SR.PlanTab_Recording,
				ESharedTestPlanTab.Recording );
			AddInnerTabPanel( pnlNotes, SR.PlanTab_Notes, 
				ETestPlanTab.Notes );
		}

		#endregion
	}
}
