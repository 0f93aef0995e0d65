/*
 * Builds a details panel for a test with eleven inner tabs: summary, state details, sources,
 * worksheet, inputs, timers, outputs, PSM, plan signals, notes and recording. BuildUI registers
 * every tab first and then calls the base BuildUI, sets the hint text and applies license
 * visibility. The PSM tab is shown only when the product is not the basic edition, and this check
 * is repeated on each activation.
 */
using System.Windows.Forms;

using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    public class SSimDetailsPanel : TestDetailsOuterPanelBase
    {
        private System.ComponentModel.IContainer components;

        public SSimDetailsPanel()
        {
            InitializeComponent();
        }

        protected override void BuildUI()
        {
            this.m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;

            SourcesPanel oSSimSourcesPanel = new SourcesPanel(ETestContext.Test, EPSMainTabs.Details, ESSimTabs.Details, null);
            WorksheetPanel worksheetPanel = new WorksheetPanel(EUIContext.Test);

            // The inputs panel receives the selectors of the summary, details, timers and
            // recording tabs registered below, so those selectors must stay in step with the tabs
            // added.
            WiredInputsPanel oWiredInputsPanel =
                new WiredInputsPanel(true, EPSMainTabs.Details, ESSimTabs.StateSummary,
                ESSimTabs.Details, ECommonInnerTabs.Timers, ECommonInnerTabs.Recording);
            //// add tabs
            AddInnerTabPanel(new SSimStatesOverviewPanel(), LocalizedStrings.SR.SSimTab_Summary, ESSimTabs.StateSummary);
            AddInnerTabPanel(new SSimStateDetailsPanel(), LocalizedStrings.SR.SSimTab_Details, ESSimTabs.Details);
            AddInnerTabPanel(oSSimSourcesPanel, LocalizedStrings.SR.CommonTab_Sources, ECommonInnerTabs.Sources);
            AddInnerTabPanel(worksheetPanel, LocalizedStrings.SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
            AddInnerTabPanel(oWiredInputsPanel, LocalizedStrings.SR.CommonTab_Inputs, (ECommonInnerTabs.Inputs));
            AddInnerTabPanel(new TimersPanel(ETestContext.Test), LocalizedStrings.SR.CommonTab_Timers, ECommonInnerTabs.Timers);
            AddInnerTabPanel(new WiredOutputsPanel(), LocalizedStrings.SR.CommonTab_Outputs, ECommonInnerTabs.Outputs);
            AddInnerTabPanel(new PSMPanel(), LocalizedStrings.SR.SSimTab_PSM, ESSimTabs.PSM);
            AddInnerTabPanel(new PlanSignals(), LocalizedStrings.SR.SSimTab_PlanSignals, ESSimTabs.Plots);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), LocalizedStrings.SR.CommonTab_Notes, (ECommonInnerTabs.Notes));
            AddInnerTabPanel(new RecordingPanel(false), LocalizedStrings.SR.CommonTab_Recording, ECommonInnerTabs.Recording);

            //// must call parent at end
            base.BuildUI();
            HintText = LocalizedStrings.SR.SSim_OuterTabHint;

            // This runs after the tabs and base.BuildUI because it looks up the PSM tab, which
            // must already exist.
            LicenseUpdated();
        }
        public override void OnActivated()
        {
            base.OnActivated();
            // Rechecking on each activation lets a license change made after construction show or
            // hide the PSM tab.
            LicenseUpdated();
        }
        private void LicenseUpdated()
        {
            bool bVis = !ProtSuite.IsBasicProduct;
            // The returned page is used without a null check, so the PSM tab must have been added
            // by BuildUI.
            Syncfusion.Windows.Forms.Tools.TabPageAdv inner = FindInnerTabPageBySelector(ESSimTabs.PSM);

            inner.TabVisible = bVis;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, and only if InitializeComponent
            // created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
