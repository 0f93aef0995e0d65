using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;
using LocStrings = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The main window's Relay tab: the open relay's test plans, settings, functions, nameplate,
    /// device and battery parameters, attachments, automation and worksheet, one inner tab each.
    /// </summary>
    public class DevicePanel : PSOuterTabPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the DevicePanel.
        /// </summary>
        public DevicePanel()
        {
        }

        /// <summary>
        /// Adds the inner tabs, keyed by EDeviceTabs (the worksheet by ECommonInnerTabs), in the
        /// order of EDeviceTabs; PSMainForm shows or hides them by the relay's kind.
        /// </summary>
        protected override void BuildUI()
        {
            base.BuildUI();

            this.AddInnerTabPanel(new TestPlansPanel(), LocStrings.DevicePanelTabs_TestPlans, EDeviceTabs.TestPlans);
            this.AddInnerTabPanel(new SettingsPanel(), LocStrings.DevicePanelTabs_Settings, EDeviceTabs.Settings);
            this.AddInnerTabPanel(new DeviceFunctionPanel(), LocStrings.DevicePanelTabs_Functions, EDeviceTabs.RelayFunctions);
            this.AddInnerTabPanel(new NameplatePanel(), LocStrings.DevicePanelTabs_Nameplate, EDeviceTabs.Nameplate);
            this.AddInnerTabPanel(new DeviceParametersPanel(), LocStrings.DevicePanelTabs_DeviceParams, EDeviceTabs.DevParameters);
            this.AddInnerTabPanel(new BatteryParametersPanel(), LocStrings.DevicePanelTabs_BatteryParams, EDeviceTabs.BattParameters);
            this.AddInnerTabPanel(new AttachmentsPanel(), LocStrings.DevicePanelTabs_Attachments, EDeviceTabs.Attachments);
            this.AddInnerTabPanel(new RelayAutomationPanel(), LocStrings.DevicePanelTabs_Rce, EDeviceTabs.Rce);
            this.AddInnerTabPanel(new WorksheetPanel(EUIContext.Relay), LocStrings.DevicePanelTabs_Worksheet, ECommonInnerTabs.Worksheet);
            this.MaxInnerTabControlSize = new Size(1050, 700);

            this.HintText = LocStrings.DevicePanel_Hint;
            EventHandler oHintHandler = new EventHandler(hintButton_Clicked);
            // The plans list enables the Open button (index 1) while one plan is selected.
            this.HintControls = new Control[]
            {
                new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_Edit, oHintHandler, EButtonHint.EditPlans),
                new HintPanelButton(LocStrings.HintBtn_OpenPlan, oHintHandler, EButtonHint.OpenPlan),
                new HintPanelMultiButton(LocStrings.HintBtn_SaveRelay, oHintHandler, EButtonHint.Save)
            };
        }
    }
}
