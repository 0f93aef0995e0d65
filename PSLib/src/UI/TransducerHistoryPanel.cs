using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// History view for transducer tests: browser, read-only overview and recorded signals tabs.
	/// </summary>
	public class TransducerHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TransducerHistoryPanel"/> class.
		/// </summary>
		public TransducerHistoryPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Overridden Methods
		/// <summary>
		/// Builds the UI.
		/// </summary>
		protected override void BuildUI()
		{
			// Set before base.BuildUI, using the 1065-wide limit.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1065, 750);
			base.BuildUI();

			this.HintText = SR.Hint_TransHistory;
			// Inner tab panels
			AddInnerTabPanel(new TransducerHistoryBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
			// true selects the history mode of the overview, while TransducerDetailsPanel passes
			// false.
			AddInnerTabPanel(new TransducerOverviewPanel(true), SR.TransducerTab_Overview, ECommonInnerTabs.Overview);
			AddInnerTabPanel(new RecordedSignalsHistory(), SR.CommonTab_Signals, ECommonInnerTabs.RecordedSignals);
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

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
