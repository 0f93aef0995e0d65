/*
 * Builds the inner tab pages for a transient playback test, with sources, inputs and timers
 * created for the transient context. It then runs the base build and sets the hint. The wave
 * generation and swing pages are hidden in the basic product. LicenseUpdated applies this at the
 * end of BuildUI and again on every activation, so these pages follow the product flag whenever
 * the panel is activated.
 */
namespace Obsaro.PSLib.UI
{
    using System.ComponentModel;
    using Obsaro.F6.UI;
    using Obsaro.PSLib.LocalizedStrings;
    using Syncfusion.Windows.Forms.Tools;
    using EF6TestContext = Obsaro.F6.UI.ETestContext;

    public class TransPlaybackDetailsPanel : TestDetailsOuterPanelBase
    {
        private System.ComponentModel.IContainer components = null;

        public TransPlaybackDetailsPanel()
        {
            this.InitializeComponent();
        }

        protected override void BuildUI()
        {
            // The inner tab control takes its tab images from the shared checkmark image list, set
            // before any page is added.
            this.m_oInnerTabControl.ImageList = Obsaro.Util.GeneralImagesHelper.IkkaCheckmarkImageList;

            // Sources and timers use the Transient context rather than Test, and the sources panel
            // also gets the Comtrade page selector.
            SourcesPanel sourcesPanel = new SourcesPanel(EF6TestContext.Transient, EPSMainTabs.Details, null, ETransTabs.Comtrade);
            WorksheetPanel worksheetPanel = new WorksheetPanel(EUIContext.Test);
            // The inputs panel gets the States and Recording selectors of pages added below, along
            // with ESSimTabs.Details.
            WiredInputsPanel inputsPanel = new WiredInputsPanel(true, EPSMainTabs.Details, null, ESSimTabs.Details, ETransTabs.States, ECommonInnerTabs.Recording);

            this.AddInnerTabPanel(new ComtradePanel(), SR.TransTab_Comtrade, ETransTabs.Comtrade);
            this.AddInnerTabPanel(sourcesPanel, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
            this.AddInnerTabPanel(worksheetPanel, SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
            this.AddInnerTabPanel(inputsPanel, SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);

            this.AddInnerTabPanel(new TimersPanel(EF6TestContext.Transient), SR.CommonTab_Timers, ECommonInnerTabs.Timers);

            this.AddInnerTabPanel(new PlaybackOutputsPanel(), SR.CommonTab_Outputs, ECommonInnerTabs.Outputs);
            this.AddInnerTabPanel(new PlaybackStatesPanel(), SR.TransTab_States, ETransTabs.States);
            this.AddInnerTabPanel(new WaveGenPanel(), SR.TransTab_WavGen, ETransTabs.WaveGen);
            this.AddInnerTabPanel(new SwingPanel(), SR.TransTab_Swing, ETransTabs.Swing);
            this.AddInnerTabPanel(new PlotSignalsEditingPanel(), SR.CommonTab_Plots, ETransTabs.ComtradePlots);
            this.AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);
            this.AddInnerTabPanel(new Obsaro.F6.UI.RecordingPanel(false), SR.CommonTab_Recording, ECommonInnerTabs.Recording);

            base.BuildUI(); // after the tab pages are added

            HintText = SR.TransOuterTab_Hint;

            // This runs only after the pages exist, because LicenseUpdated looks up the WaveGen
            // and Swing pages by selector.
            LicenseUpdated();
        }

        /// <summary>
        /// After the base activation runs, the product flag is checked again, so the two pages'
        /// visibility is refreshed on each activation.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            LicenseUpdated();
        }

        /// <summary>
        /// isBasic is read once and drives both pages: when IsBasicProduct is true, WaveGen and
        /// Swing get TabVisible false; otherwise both get true.
        /// </summary>
        private void LicenseUpdated()
        {
            bool isBasic = ProtSuite.IsBasicProduct;
            FindInnerTabPageBySelector(ETransTabs.WaveGen).TabVisible = !isBasic;
            FindInnerTabPageBySelector(ETransTabs.Swing).TabVisible = !isBasic;
        }

        /// <summary>
        /// The designer container is released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        #endregion

    }
}
