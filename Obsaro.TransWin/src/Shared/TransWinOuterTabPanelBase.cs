/*
 * Base for the TransWin outer tab panels. hintBtn_Clicked routes hint button clicks. Pulldown
 * buttons go to HandlePullDownClicked, which opens a menu or the run-mode picker at the button.
 * Other buttons call the matching dispatcher action directly. For Save, the menu's export entry
 * and whether it is enabled depend on the current inner tab and on whether the test holds data.
 */
using System;
using System.Windows.Forms;

using Obsaro.F6.Model;

using Obsaro.Util;
using Obsaro.F6.UI;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;

using CysaRo.LocalizedStrings;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
	public class TransWinOuterTabPanelBase : OuterTabPanelBase
	{
        #region Member variables

        protected ImageList             m_oImageList;

        #endregion

        /// <summary>
        /// The cast throws InvalidCastException if the main form's dispatcher is not a
        /// TransWinDispatcherBase.
        /// </summary>
        protected TransWinDispatcherBase TWDispatcher
        {
            get { return (TransWinDispatcherBase) MainForm.Dispatcher; }
        }

		/// <summary>
		/// The sender must implement IHintButton and be a Control whose Tag is an EButtonHint, or
		/// the casts throw; a Tag value outside the four cases does nothing.
		/// </summary>
		public void hintBtn_Clicked(object oSender, EventArgs args)
        {
            if (((IHintButton)oSender).IsPulldown)
            {
                HandlePullDownClicked(oSender);
            }
            else
            {
                TransWinDispatcherBase dispatcher = TWDispatcher;

                switch ((EButtonHint)((Control)oSender).Tag)
                {
                    case EButtonHint.New:
                        dispatcher.HandleNewWindowMenuItemClick(oSender);
                        break;
                    case EButtonHint.Save:
                        dispatcher.SaveModel(false);
                        break;
                    // If run selected in panel, run test with default run mode.
                    case EButtonHint.Run:
                        dispatcher.RunImmediate();
                        break;
                    case EButtonHint.Close:
                        dispatcher.TWMainForm.CloseTestPlan();
                        break;
                }
            }
		}

        /// <summary>
        /// Each case opens a UI element at the button; Close has no pulldown action.
        /// </summary>
        private void HandlePullDownClicked(object oSender)
        {
            EButtonHint enumTag = (EButtonHint)((Control)oSender).Tag;
            switch (enumTag)
            {
                case EButtonHint.New:
                    TWDispatcher.TWMainForm.ShowNewWindowPopupMenu((Control)oSender);
                    break;
                case EButtonHint.Run:
                    TWDispatcher.SelectRunMode(GetBottomRight((Control)oSender));  
                    break;
                case EButtonHint.Save:
                    {
                        // Defaults are plain Save with export disabled. The Plots results tab
                        // offers recording export when the recording has results. The Comtrade
                        // plots or channels plan tabs offer plan export when there is at least one
                        // Comtrade entry or generated signal, e.g. 0 entries and 3 signals enables
                        // it.
                        bool         bEnableExport = false;
                        ESave        eSaveExport = ESave.Save;
                        TestPlanBase oPlan = TWDispatcher.TestPlan;
                        if (CurrentTabSelector is ESharedTestResultsTab && ((ESharedTestResultsTab)CurrentTabSelector) == ESharedTestResultsTab.Plots)
                        {
                            eSaveExport = ESave.SaveRecordingAsComtrade;
                            bEnableExport = oPlan.Test.RecordingModel.HasResults;
                        }
                        else if (CurrentTabSelector is ESharedTestPlanTab)
                        {
                            if ( ((ESharedTestPlanTab)CurrentTabSelector) == ESharedTestPlanTab.ComtradePlots
                                || ((ESharedTestPlanTab)CurrentTabSelector) == ESharedTestPlanTab.ComtradeChannels)
                            {
                                eSaveExport = ESave.SavePlanAsComtrade;
                                // On these two tabs the test is cast to IPlaybackTest, which
                                // throws if the plan's test is of another type.
                                IPlaybackTest oTest = (IPlaybackTest)oPlan.Test;
                                bEnableExport = oTest.Comtrade.Count > 0 || (oTest.SignalGenerator.GeneratedSignals.Count > 0);
                            }
                        }

                        TWDispatcher.TWMainForm.ShowSaveSaveAsPopupMenu((Control)oSender, eSaveExport, bEnableExport);
                    } 
                    break;
                case EButtonHint.Close:
                    break;
            } 
        }

		protected void BuildRecordingTabImageList()
		{
			SetTabControlImageList(GeneralImagesHelper.IkkaCheckmarkImageList);
		}
    
    }

}
