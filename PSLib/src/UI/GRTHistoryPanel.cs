/*
 * Builds a history view for response tests. It caps the inner tab control size, runs the base
 * build and sets the hint. It then adds five pages: a browser, overview, timers, overlays and
 * recorded signals.
 */
namespace Obsaro.PSLib.UI
{
	using Obsaro.PSLib.LocalizedStrings;
	using Obsaro.F6.UI;
	using System.Drawing;

	public class GRTHistoryPanel : TestDetailsOuterPanelBase
	{
		private System.ComponentModel.IContainer components = null;

		public GRTHistoryPanel()
		{
            this.InitializeComponent();
        }

		protected override void BuildUI()
		{
			base.MaxInnerTabControlSize = new Size(1000, 750);

			// The base build runs first here, and every page below is added after it.
			base.BuildUI();

			base.HintText = SR.Hint_GRTHistory;

			// Pages here are keyed by selectors from both EResultsTabs and ECommonInnerTabs.
			this.AddInnerTabPanel(new GRTHistoryBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
			// The overview is constructed with true here, whereas the details panel uses its
			// parameterless constructor.
			this.AddInnerTabPanel(new ResponseTestOverviewPanel(true), SR.ResponseTab_Overview, ECommonInnerTabs.Overview);
			this.AddInnerTabPanel(new GRTAuxTimersHistory(), SR.CommonTab_Timers, ECommonInnerTabs.Timers);
			this.AddInnerTabPanel(new OverlayPlotsPanel(), SR.ToolsTab_Overlay, EResultsTabs.Overlays);
			this.AddInnerTabPanel(new RecordedSignalsHistory(), SR.CommonTab_Signals, ECommonInnerTabs.RecordedSignals);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the designer container.
			if(disposing && (components != null))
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
