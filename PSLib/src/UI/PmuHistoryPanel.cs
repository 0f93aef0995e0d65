using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// History view for PMU tests: a browser tab followed by a recorded signals tab.
	/// </summary>
	public class PmuHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PmuHistoryPanel"/> class.
		/// </summary>
		public PmuHistoryPanel()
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
			// Wider limit than the document and record-only history panels: 1065 instead of 1000.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1065, 750);
			base.BuildUI();
			
			// This is the transducer history hint text, reused for PMU history.
			this.HintText = SR.Hint_TransHistory;

			// Inner tab panels			
			AddInnerTabPanel(new PmuHistoryBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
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
