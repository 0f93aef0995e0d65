/*
 * Sets up a test-details panel whose BuildUI registers eight inner tabs through AddInnerTabPanel,
 * each with a title and a tab identifier. It then calls the base BuildUI and sets HintText
 * afterwards. InitializeComponent does no more than suspend layout, set the scale mode and name,
 * and resume layout, so every tab comes from BuildUI rather than from designer code.
 */
using System.Windows.Forms;
using Obsaro.F6.UI;
using System.ComponentModel;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib;
using FaultElementStructConverter = Obsaro.PSLib.Conversion.TestConverterManager.FaultElementStructConverter;

namespace Obsaro.PSLib.UI
{
    public class VoltageFreqCharPanel : TestDetailsOuterPanelBase
    {
        #region Data Members

        private IContainer components = null;

        #endregion Data Members

        #region Constructors

        public VoltageFreqCharPanel()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region user interface

        protected override void BuildUI()
        {


            // The sources and worksheet panels are built ahead of the AddInnerTabPanel calls but
            // are registered in sequence with the others.
            SourcesPanel oSourcesPanel = new SourcesPanel(ETestContext.Global);

            WorksheetPanel oWorksheetPanel = new WorksheetPanel(EUIContext.Test);

            AddInnerTabPanel(new TestOverviewPanel(), SR.F6CharTab_Overview, ECommonInnerTabs.Overview);
            AddInnerTabPanel(new TestPointsPanel(), SR.F6CharTab_Points, ECommonInnerTabs.TestPoints);
            AddInnerTabPanel(new TestConfigPanel(), "$Configuration", EF6TestTabs.Configuration);
            AddInnerTabPanel(new TestElementsPanel(), SR.F6CharTab_Elements, EF6TestTabs.TestElements);
            AddInnerTabPanel(oSourcesPanel, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
            AddInnerTabPanel(oWorksheetPanel, SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
            AddInnerTabPanel(new TestResultsPanel(), SR.F6CharTab_Results, ECommonInnerTabs.Results);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

            // The base BuildUI runs only after all eight tabs are registered, and the hint text is
            // assigned after it returns.
            base.BuildUI();


            HintText = SR.VpHz_Hint;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Releases the container only when disposing is true and it is non-null, and always calls
        /// the base Dispose afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VoltageFreqCharPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "VoltageFreqCharPanel";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
