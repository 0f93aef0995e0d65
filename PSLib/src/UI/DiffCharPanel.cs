/*
 * Builds the tabbed details view for a test by creating ten inner panels and registering each with
 * AddInnerTabPanel, along with a localized title and a tab identifier. The constructor only runs
 * InitializeComponent, which sizes the inherited hint panel, inner tab form and tab control.
 * BuildUI registers every tab before calling the base BuildUI, and sets HintText last.
 */
using System.Windows.Forms;
using Obsaro.F6.UI;
using System.ComponentModel;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib;
using FaultElementStructConverter = Obsaro.PSLib.Conversion.TestConverterManager.FaultElementStructConverter;
using System.Drawing;

namespace Obsaro.PSLib.UI
{
    public class DiffCharPanel : TestDetailsOuterPanelBase
    {
        #region Data Members

        private IContainer components = null;

        #endregion Data Members

        #region Constructors

        public DiffCharPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region user interface

        protected override void BuildUI()
        {
            SourcesPanel oSourcesPanel = new SourcesPanel(ETestContext.Global);
            WiredInputsPanel oInputsPanel = new WiredInputsPanel(true, EPSMainTabs.Details);

            // One DiffPointsPanel type backs both the Overview and the Points tab, and only its
            // boolean argument tells the two apart.
            AddInnerTabPanel(new DiffPointsPanel(true), SR.F6CharTab_Overview, ECommonInnerTabs.Overview);
            AddInnerTabPanel(new DiffPointsPanel(false), SR.F6CharTab_Points, ECommonInnerTabs.TestPoints);
            AddInnerTabPanel(new DiffFaultCalcsPanel(), SR.F6CharTab_FaultCalcs, EF6TestTabs.FaultCalcs);
            AddInnerTabPanel(new DiffTimingTriggerPanel(), SR.F6CharTab_TimingTriggers, EF6TestTabs.TimingTriggers);
            AddInnerTabPanel(oInputsPanel, SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);
            AddInnerTabPanel(new WiredOutputsPanel(), SR.ResponseTab_Outputs, ECommonInnerTabs.Outputs);
            AddInnerTabPanel(oSourcesPanel, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
            AddInnerTabPanel(new DiffElementsPanel(), SR.F6CharTab_Elements, EF6TestTabs.TestElements);
            AddInnerTabPanel(new WorksheetPanel(EUIContext.Test), SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

            // All ten tabs are registered before the base BuildUI runs, so it sees the full set.
            base.BuildUI();

            HintText = SR.DiffChar_Hint;
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Disposes the container only on an explicit dispose and only when one exists, then always
        /// passes through to the base class so inherited controls are released as well.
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
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
            this.m_oInnerTabForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oHintPanel
            // 
            this.m_oHintPanel.Size = new System.Drawing.Size(1296, 65);
            // 
            // m_oInnerTabForm
            // 
            this.m_oInnerTabForm.ClientSize = new System.Drawing.Size(630, 213);
            this.m_oInnerTabForm.Controls.SetChildIndex(this.m_oInnerTabControl, 0);
            // 
            // m_oInnerTabControl
            // 
            this.m_oInnerTabControl.Size = new System.Drawing.Size(630, 213);
            // 
            // DifferentialPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DifferentialPanel";
            this.Size = new System.Drawing.Size(1296, 553);
            this.Controls.SetChildIndex(this.m_oHintPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
            this.m_oInnerTabForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
