/*
 * Provides a shared outer panel for test-result screens. It builds the hint text and six hint
 * buttons, which all route to one click handler. The close and previous-work buttons are shown
 * only for the field-test, electrician and inspector products. InitializeComponent sets the inner
 * tab form and tab control sizes within the usual begin/end init and suspend/resume layout calls.
 */
using System;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using CysaRo;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Provides an environment within which test-specific outer-panels will operate.
    /// </summary>
    public class TestResultsOuterPanelBase : DetailsOuterPanelBase
    {
        #region Constructor,Destructor

        /// <summary>
        /// Initializes a TestResultsOuterPanelBase object.
        /// </summary>
        public TestResultsOuterPanelBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Member Data

        /// <summary>
        /// Owns the designer components, which Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #endregion

        #region Operations

        /// <summary>
        /// Builds the hint text and hint panel buttons.
        /// </summary>
        protected override void BuildUI()
        {
            // Base UI is built first, then the hint text and controls set here replace the base
            // values.
            base.BuildUI();

            HintText = PSLib.LocalizedStrings.SR.TestResults_Hint;
            // One handler serves every button. Each button carries its own EButtonHint value,
            // which lets the handler tell them apart.
            EventHandler onHintButtonClicked = new EventHandler(hintButton_Clicked);
            // Array order matters, because the lines below reach the close and previous-work
            // buttons by their indexes 2 and 3. The Run button's extra argument is false on office
            // products.
            HintControls = new Control[]
                {
                    new HintPanelButton(                    // HintControls[0]
                        CysaRo.LocalizedStrings.SR.HintBtn_Edit, 
                        onHintButtonClicked, 
                        EButtonHint.EditTests),
                    
                    new HintPanelMultiButton(               // HintControls[1]
                        CysaRo.LocalizedStrings.SR.HintBtn_Save,
                        onHintButtonClicked, 
                        EButtonHint.Save),
                    
                    new HintPanelButton(                    // HintControls[2]
                        CysaRo.LocalizedStrings.SR.HintBtn_CloseFile,
                        onHintButtonClicked, 
                        EButtonHint.Close),

                    new HintPanelButton(                    // HintControls[3]
                        PSLib.LocalizedStrings.SR.BtnPrevWork,
                        onHintButtonClicked, 
                        EButtonHint.PrevTravelerWork),

                    new HintPanelButton(                    // HintControls[4]
                        PSLib.LocalizedStrings.SR.BtnTools,
                        onHintButtonClicked, 
                        EButtonHint.Tools),

                    new HintPanelMultiButton(             // HintControls[5]
                        CysaRo.LocalizedStrings.SR.HintBtn_Run,
                        onHintButtonClicked, 
                        EButtonHint.Run, !ProtSuite.IsOfficeProduct)
                };

            ((IHintButton)HintControls[2]).AutofitToText();
            ((IHintButton)HintControls[3]).AutofitToText();

            // Show Close and PrevTraveler buttons only on field test, electrician and inspector products
            HintControls[2].Visible = HintControls[3].Visible =
                ProtSuite.IsFieldTestProduct || ProtSuite.IsElectricianProduct || ProtSuite.IsInspectorProduct;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The inner tab form and tab control both get the same 799 by 467 size while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
            this.m_oInnerTabForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oInnerTabForm
            // 
            this.m_oInnerTabForm.ClientSize = new System.Drawing.Size(799, 467);
            //
            // m_oInnerTabControl
            //
            this.m_oInnerTabControl.Size = new System.Drawing.Size(799, 467);
            // 
            // TestDetailsOuterPanelBase
            // 
            this.Name = "TestDetailsOuterPanelBase";
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
            this.m_oInnerTabForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
