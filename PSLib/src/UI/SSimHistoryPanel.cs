using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// History panel for SSim tests.
	/// </summary>
	public class SSimHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		/// <summary>
		/// Holds the designer container that Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SSimHistoryPanel"/> class.
		/// </summary>
		public SSimHistoryPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Builds the UI.
		/// </summary>
		protected override void BuildUI()
		{
			// Set before base.BuildUI so the base build uses the 1065 by 750 limit.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1065, 750);
			base.BuildUI();


			// Unlike the PMU and transient history panels, SSim history has its own hint text.
			this.HintText = SR.Hint_SSimHistory;
			// Inner tab panels
			AddInnerTabPanel(new TimersHistoryBrowser(ETestContext.SSim), SR.CommonTab_Browser, EResultsTabs.Tabulation);
			// Tab order is browser first, then signals; the browser is created with the SSim
			// context.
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
