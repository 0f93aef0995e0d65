/*
 * Builds the characteristic test-details panel by registering nine inner tab panels in a fixed
 * order, each with a localized title and a tab identifier, then running the base build and setting
 * the hint text. The sources, worksheet and notes panels are built with a test context.
 * InitializeComponent only resizes and reorders controls that the base class already owns.
 */
using System.ComponentModel;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
    public class CurrentCharPanel : TestDetailsOuterPanelBase
    {
        private System.ComponentModel.IContainer components;

        public CurrentCharPanel():base()
        {
            InitializeComponent();
        }

        protected override void BuildUI()
        {
            SourcesPanel oSources;
            WorksheetPanel oWorksheet;

            // SourcesPanel takes an ETestContext, while the worksheet and notes panels take an
            // EUIContext; all three are built for Test.
            oSources = new SourcesPanel(ETestContext.Test);
            oWorksheet = new WorksheetPanel(EUIContext.Test);

            // Identifiers come from ECommonInnerTabs for shared tabs and from EF6TestTabs for the
            // fault-calc, timing-trigger and element tabs.
            AddInnerTabPanel(new TestOverviewPanel(), SR.F6CharTab_Overview, ECommonInnerTabs.Overview);
            AddInnerTabPanel(new TestPointsPanel(), SR.F6CharTab_Points, ECommonInnerTabs.TestPoints);
            AddInnerTabPanel(new IvfFaultCalcsPanel(), SR.F6CharTab_FaultCalcs, EF6TestTabs.FaultCalcs);
            AddInnerTabPanel(new IvfTimingTriggerPanel(), SR.F6CharTab_TimingTriggers, EF6TestTabs.TimingTriggers);
            AddInnerTabPanel(new WiredOutputsPanel(), SR.ResponseTab_Outputs, ECommonInnerTabs.Outputs);
            AddInnerTabPanel(oSources, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
            AddInnerTabPanel(new TestElementsPanel(), SR.F6CharTab_Elements, EF6TestTabs.TestElements);
            AddInnerTabPanel(oWorksheet, SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

            // Runs only after all nine AddInnerTabPanel calls, and the hint text is set after it
            // returns.
            base.BuildUI();
            this.HintText = SR.IChar_Hint;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
            this.m_oInnerTabForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oHintPanel
            // 
            this.m_oHintPanel.Size = new global::System.Drawing.Size(1357, 65);
            // 
            // m_oInnerTabForm
            // 
            this.m_oInnerTabForm.ClientSize = new global::System.Drawing.Size(630, 213);
            this.m_oInnerTabForm.Controls.SetChildIndex(this.m_oInnerTabControl, 0);
            // 
            // m_oInnerTabControl
            // 
            this.m_oInnerTabControl.Size = new global::System.Drawing.Size(630, 213);
            // 
            // CurrentCharPanel
            // 
            this.Name = "CurrentCharPanel";
            this.Size = new global::System.Drawing.Size(1357, 583);
            this.Controls.SetChildIndex(this.m_oHintPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
            this.m_oInnerTabForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
