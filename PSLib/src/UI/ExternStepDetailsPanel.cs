namespace Obsaro.PSLib.UI
{
    using System.ComponentModel;
    using Obsaro.PSLib.LocalizedStrings;

    /// <summary>
    /// Outer tab panel for an external test step: details, the step's input, output and error
    /// streams, and notes.
    /// </summary>
    public class ExternStepDetailsPanel : TestDetailsOuterPanelBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ExternStepDetailsPanel()
        {
            this.InitializeComponent();
        }

        protected override void BuildUI()
        {
            this.AddInnerTabPanel(new ExternTestOverview(), SR.ExternTestTab_Details, EExternTestTabs.Details);
            // The same ExternTestIO type serves three tabs; the EExternIO value picks which stream
            // each one shows.
            this.AddInnerTabPanel(new ExternTestIO(EExternIO.Input), SR.ExternTestTab_Input, EExternTestTabs.Input);
            this.AddInnerTabPanel(new ExternTestIO(EExternIO.Output), SR.ExternTestTab_Output, EExternTestTabs.Output);
            this.AddInnerTabPanel(new ExternTestIO(EExternIO.Error), SR.ExternTestTab_Error, EExternTestTabs.Error);
            this.AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

            base.BuildUI(); // must be called after the tab pages are added

            // An empty hint clears any text left from a previous panel and means no hint is shown
            // for this step type.
            HintText = string.Empty;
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
