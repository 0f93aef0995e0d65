/*
 * Builds the inner tab pages of a response-test details view and sets up its hint buttons. Each
 * page is registered with AddInnerTabPanel under a localized caption and a tab selector. BuildUI
 * then marks the panel as built and creates four hint buttons that share one click handler. Two of
 * these buttons are shown only in some product editions. The components container made in
 * InitializeComponent is released in Dispose.
 */
namespace Obsaro.PSLib.UI
{
    using System;
    using Obsaro.PSLib.LocalizedStrings;
    using Obsaro.UI.Shared;
    using Obsaro.Util;
    using ProtTest = Obsaro.F6.Model.TestBase;
    using Obsaro.F6.UI;
    using System.ComponentModel;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Windows.Forms.Diagram;
    using CysaRo;
    using CysaRo = global::CysaRo;
    using System.Windows.Forms;
    using EF6TestContext = Obsaro.F6.UI.ETestContext;

    public class GRTDetailsPanel : TestDetailsOuterPanelBase
    {
        private System.ComponentModel.IContainer components = null;

        public GRTDetailsPanel()
        {
            this.InitializeComponent();
        }

        protected override void BuildUI()
        {
            // The inner tab control takes its tab images from the shared checkmark image list,
            // assigned before any page is added.
            this.m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;

            // The sources, worksheet and inputs panels are created before the AddInnerTabPanel
            // calls and then added by reference.
            SourcesPanel sourcesPanel = new SourcesPanel(EF6TestContext.Test, null, null, null);
            WorksheetPanel worksheetPanel = new WorksheetPanel(EUIContext.Test);
            // The inputs panel gets EPSMainTabs.Details and selectors of pages this panel adds
            // itself, Overview, Timers and Recording; Timers and Recording are only added further
            // down.
            WiredInputsPanel inputsPanel = new WiredInputsPanel(true, EPSMainTabs.Details, ECommonInnerTabs.Overview, null, ECommonInnerTabs.Timers, ECommonInnerTabs.Recording);

            this.AddInnerTabPanel(new ResponseTestOverviewPanel(), SR.ResponseTab_Overview, ECommonInnerTabs.Overview);
            this.AddInnerTabPanel(new ResponseTestStatesPanel(), SR.ResponseTab_States, ECommonInnerTabs.States);
            this.AddInnerTabPanel(new ResponseTestPointsPanel(), SR.ResponseTab_Points, ECommonInnerTabs.TestPoints);

            this.AddInnerTabPanel(sourcesPanel, SR.ResponseTab_Sources, ECommonInnerTabs.Sources);

            this.AddInnerTabPanel(worksheetPanel, SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);

            this.AddInnerTabPanel(inputsPanel, SR.ResponseTab_Inputs, ECommonInnerTabs.Inputs);

            this.AddInnerTabPanel(new TimersPanel(EF6TestContext.Test), SR.CommonTab_Timers, ECommonInnerTabs.Timers);
            this.AddInnerTabPanel(new WiredOutputsPanel(), SR.ResponseTab_Outputs, ECommonInnerTabs.Outputs);
            this.AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);
            this.AddInnerTabPanel(new Obsaro.F6.UI.RecordingPanel(false), SR.CommonTab_Recording, ECommonInnerTabs.Recording);

            // Marks the panel as built once all ten pages are in place; the hint controls below
            // are created after this.
            this.IsBuiltUI = true;

            // One handler instance serves all four hint buttons, and each button carries its own
            // EButtonHint value.
            EventHandler buttonClicked = new EventHandler(hintButton_Clicked);

            // Array order matters: index 1 is the close-file button and index 2 the previous-work
            // button, and the lines below address them by position. The Run button is also passed
            // whether the product is not the office edition.
            this.HintControls = new System.Windows.Forms.Control[] {
                new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Save, buttonClicked, EButtonHint.Save),
                new HintPanelButton(CysaRo.LocalizedStrings.SR.HintBtn_CloseFile, buttonClicked, EButtonHint.Close),
                new HintPanelButton(SR.BtnPrevWork, buttonClicked, EButtonHint.PrevTravelerWork),
                new HintPanelMultiButton(CysaRo.LocalizedStrings.SR.HintBtn_Run, buttonClicked, EButtonHint.Run, !ProtSuite.IsOfficeProduct),
            };

            ((IHintButton)HintControls[1]).AutofitToText();
            ((IHintButton)HintControls[2]).AutofitToText();

            // The chained assignment gives both buttons one value, so they show only in the
            // field-test, electrician or inspector product; with none of those flags set, both are
            // hidden.
            HintControls[1].Visible =
                HintControls[2].Visible =
                ProtSuite.IsFieldTestProduct || ProtSuite.IsElectricianProduct || ProtSuite.IsInspectorProduct;

            this.HintText = SR.ResponseTab_Hint;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not when called from a
        /// finalizer, and then leaves the rest to the base class.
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
