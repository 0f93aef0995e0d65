/*
 * Two tabbed outer panels built on TestDetailsOuterPanelBase: one for browsing and entering a
 * single station battery test, the other for browsing the measurement and inspection history of a
 * traveler. Each overrides BuildUI to add its inner tab panels, then picks a set of hint buttons
 * depending on whether the product is the electrician build, and then shows or hides and autofits
 * some of those buttons by their position from the end of the array. The detail panel keeps its
 * overview tab in a field so that its Print button can reach it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
namespace Obsaro.PSLib.UI
{
   /// <summary>
   /// This is the main panel used to browse and enter Station Battery test results
   /// </summary>
   public class StationBatteryDetailsPanel : TestDetailsOuterPanelBase
   {
      /// <summary>
      /// Holds the visible overview tab, not the hidden print copy, so that btnPrint_click prints
      /// from the panel the user sees.
      /// </summary>
      StationBatteryOverview m_oOverviewPanel;
      /// <summary>
      /// Created in InitializeComponent and released in Dispose.
      /// </summary>
      private IContainer components;

      public StationBatteryDetailsPanel()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Code to built the UI
      /// </summary>
      protected override void BuildUI()
      {
         base.BuildUI();
         m_oOverviewPanel = new StationBatteryOverview();
         AddInnerTabPanel(m_oOverviewPanel, SR.StationBatteryTab_Overview, EStationBatteryTabs.Overview);
         AddInnerTabPanel(new DataEntryOverview(), SR.StationBatteryTab_Inspection, EStationBatteryTabs.Inspection);
         AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test, false), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

         // These two tabs reuse the overview and inspection panel types under print-only selectors
         // and share the visible tabs' captions, so they are hidden right after being added.
         AddInnerTabPanel(new StationBatteryOverview(), SR.StationBatteryTab_Overview, EStationBatteryTabs.PrintOverview);
         AddInnerTabPanel(new DataEntryOverview(), SR.StationBatteryTab_Inspection, EStationBatteryTabs.PrintInspection);
         // hide print-only tabs
         FindInnerTabPageBySelector(EStationBatteryTabs.PrintOverview).TabVisible = false;
         FindInnerTabPageBySelector(EStationBatteryTabs.PrintInspection).TabVisible = false;

         // The electrician build gets no Edit or Save buttons, which gives a four-button array
         // instead of six.
         if (ProtSuite.IsElectricianProduct)
         {
            HintControls = new Control[] {
                  new HintPanelButton("Print...", btnPrint_click),
                  new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, hintButton_Clicked, EButtonHint.Close),
                  new HintPanelButton(LocalizedStrings.SR.HintButton_StationBatteryRunNew, hintButton_Clicked, EButtonHint.ElectricianNew),
                  new HintPanelButton(LocalizedStrings.SR.HintButton_StationBatteryRunResume, hintButton_Clicked, EButtonHint.ElectricianResume),
         };
         }
         else
         {
            HintControls = new Control[] {
                     new HintPanelButton("Print...", btnPrint_click),
                     new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Edit, hintButton_Clicked, EButtonHint.EditTests),
                     new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, hintButton_Clicked, EButtonHint.Save),
                     new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, hintButton_Clicked, EButtonHint.Close),
                     new HintPanelButton(LocalizedStrings.SR.HintButton_StationBatteryRunNew, hintButton_Clicked, EButtonHint.Run, !ProtSuite.IsOfficeProduct),
                     new HintPanelButton(LocalizedStrings.SR.HintButton_StationBatteryRunResume, hintButton_Clicked, EButtonHint.RunResume)
            };
         }
         // Counting from the end picks index 1 (Close) in the four-button array and index 3
         // (Close) in the six-button array. That button is visible only in field-test or
         // electrician builds.
         HintControls[HintControls.Length - 3].Visible = HintControls[HintControls.Length - 3].Visible = ProtSuite.IsFieldTestProduct || ProtSuite.IsElectricianProduct;
         // Autofits the last three buttons: indices 1 to 3 of four, or 3 to 5 of six, so the Save
         // multi-button is not among them.
         for (int i = HintControls.Length - 3; i < HintControls.Length; i++)
            ((IHintButton)HintControls[i]).AutofitToText();

         // Electrician builds also drop the Notes tab.
         if (ProtSuite.IsElectricianProduct)
            FindInnerTabPageBySelector(ECommonInnerTabs.Notes).TabVisible = false;

         HintText = string.Empty;
      }

      private void btnPrint_click(object oSender, EventArgs e)
      {
             m_oOverviewPanel.PrintBatteryTest();
      }

      protected override void Dispose(bool disposing)
      {
         // Managed components are released only when disposing is true.
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         components = new Container();
         AutoScaleMode = AutoScaleMode.Font;
      }
   }

   /// <summary>
   /// This class shows the tests done in a certain traveler
   /// </summary>
   public class StationBatteryHistoryPanel : TestDetailsOuterPanelBase
   {
      private IContainer components;

      public StationBatteryHistoryPanel()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Code to build the UI
      /// </summary>
      protected override void BuildUI()
      {
         base.BuildUI();
         // Limits the inner tab control to 1000 by 750.
         MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);
         HintText = string.Empty;

         AddInnerTabPanel(new StaBatteryMeasHistoryBrowser(), SR.CommonTab_StaBattMeasBrowser, EResultsTabs.Tabulation);
         AddInnerTabPanel(new DataEntryHistoryBrowser(true), SR.CommonTab_StaBattInspBrowser, EResultsTabs.Inspection);
              // The electrician branch again leaves out Edit and Save and gives four buttons, and
              // the other branch gives six. Both add a previous-traveler-work button after Close.
              if (ProtSuite.IsElectricianProduct)
         {
            HintControls = new Control[] {
                        new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, hintButton_Clicked, EButtonHint.Close),
                        new HintPanelButton(SR.BtnPrevWork, hintButton_Clicked, EButtonHint.PrevTravelerWork),
                        new HintPanelButton(SR.HintButton_StationBatteryRunNew, hintButton_Clicked, EButtonHint.ElectricianNew),
                        new HintPanelButton(SR.HintButton_StationBatteryRunResume, hintButton_Clicked, EButtonHint.ElectricianResume)};
         }
         else
         {
            HintControls = new Control[] {
                        new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Edit, hintButton_Clicked, EButtonHint.EditTests),
                        new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, hintButton_Clicked, EButtonHint.Save),
                        new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, hintButton_Clicked, EButtonHint.Close),
                        new HintPanelButton(SR.BtnPrevWork, hintButton_Clicked, EButtonHint.PrevTravelerWork),
                        new HintPanelButton(SR.HintButton_StationBatteryRunNew, hintButton_Clicked, EButtonHint.Run, !ProtSuite.IsOfficeProduct),
                        new HintPanelButton(SR.HintButton_StationBatteryRunResume, hintButton_Clicked, EButtonHint.RunResume)};
         }
         // For four buttons this sets index 1 (previous work) and index 0 (Close). For six it sets
         // index 3 (previous work) and index 2 (Close). Both are visible only in field-test or
         // electrician builds.
         HintControls[HintControls.Length - 3].Visible = HintControls[HintControls.Length - 4].Visible = ProtSuite.IsFieldTestProduct | ProtSuite.IsElectricianProduct;
         // Autofits the last four buttons: all four in the electrician set, or indices 2 to 5 of
         // six, which skips Edit and Save.
         for (int i = HintControls.Length - 4; i < HintControls.Length; i++)
            ((IHintButton)HintControls[i]).AutofitToText();
      }

      protected override void Dispose(bool disposing)
      {
         // Managed components are released only when disposing is true.
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         components = new Container();
         AutoScaleMode = AutoScaleMode.Font;
      }
   }
}
