using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.psm
{
	public class TransmissionOuterDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Member Variables

		private System.ComponentModel.IContainer components;

		#endregion

		#region Startup / Shutdown

		public TransmissionOuterDetailsPanel()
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

			AddInnerTabPanel(new TransmissionOverviewPanel(true), LocalizedStrings.SR.TransTab_Tlm, EPowerModelTabs.Overview);
			AddInnerTabPanel(oSourcesPanel, LocalizedStrings.SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(oWksPanel, LocalizedStrings.SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
			AddInnerTabPanel(oInputsPnl, LocalizedStrings.SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);
			AddInnerTabPanel(new TimersPanel(ETestContext.PowerModel), LocalizedStrings.SR.CommonTab_Timers, ECommonInnerTabs.Timers);
            AddInnerTabPanel(new PlanSignals(), LocalizedStrings.SR.SSimTab_PlanSignals, EPowerModelTabs.Plots);
            AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), LocalizedStrings.SR.CommonTab_Notes, ECommonInnerTabs.Notes);
            AddInnerTabPanel(new RecordingPanel(false), LocalizedStrings.SR.CommonTab_Recording, ECommonInnerTabs.Recording);
			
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
            this.components = new System.ComponentModel.Container();
		}



        #endregion

		#endregion

		#endregion
    }
}
