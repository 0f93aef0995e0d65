using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.psm
{
	public class TransformerOuterDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Member Variables

		private System.ComponentModel.IContainer components;

		#endregion

		#region Startup / Shutdown

		public TransformerOuterDetailsPanel()
		{
			InitializeComponent();
		}

		#endregion

		#region Overrides

		protected override void BuildUI()
		{
			// Build Tabs
            m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;
			SourcesPanel oSourcesPanel = new SourcesPanel(ETestContext.PowerModel);
			WorksheetPanel oWksPanel = new WorksheetPanel(EUIContext.Test);
			WiredInputsPanel oInputsPnl = new WiredInputsPanel(true, EPSMainTabs.Details, EPowerModelTabs.Overview, null, ECommonInnerTabs.Timers, ECommonInnerTabs.Recording);

			AddInnerTabPanel(new TransformerOverviewPanel(true), LocalizedStrings.SR.TransTab_Txm, EPowerModelTabs.Overview);
			AddInnerTabPanel(oSourcesPanel, LocalizedStrings.SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(oWksPanel, LocalizedStrings.SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
			AddInnerTabPanel(oInputsPnl, LocalizedStrings.SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);
			AddInnerTabPanel(new TimersPanel(ETestContext.PowerModel), LocalizedStrings.SR.CommonTab_Timers, ECommonInnerTabs.Timers);
            AddInnerTabPanel(new PlanSignals(), LocalizedStrings.SR.SSimTab_PlanSignals, EPowerModelTabs.Plots);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), LocalizedStrings.SR.CommonTab_Notes, ECommonInnerTabs.Notes);
            AddInnerTabPanel(new RecordingPanel(false), LocalizedStrings.SR.CommonTab_Recording,  ECommonInnerTabs.Recording);

			base.BuildUI();

			base.HintText = LocalizedStrings.SR.TransOuterTab_Hint;

			LicenseUpdated();
		}

		public override void OnActivated()
		{
			base.OnActivated();
			LicenseUpdated();
		}

		void LicenseUpdated()
		{
		}

		#endregion

		#region Component Designer Code

		#region Method Declarations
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
		private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).BeginInit();
            this.m_oInnerTabForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_oInnerTabForm
            // 
            this.m_oInnerTabForm.ClientSize = new System.Drawing.Size(1034, 734);
            this.m_oInnerTabForm.Controls.SetChildIndex(this.m_oInnerTabControl, 0);
            // 
            // m_oInnerTabControl
            // 
            this.m_oInnerTabControl.Size = new System.Drawing.Size(1034, 734);
            // 
            // TransformerOuterDetailsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TransformerOuterDetailsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.m_oHintPanel)).EndInit();
            this.m_oInnerTabForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_oInnerTabControl)).EndInit();
            this.ResumeLayout(false);

		}



        #endregion

		#endregion

		#endregion
    }
}
