using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// History view for transient playback steps.
	/// </summary>
	public class TransPlaybackHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TransPlaybackHistoryPanel"/> class.
		/// </summary>
		public TransPlaybackHistoryPanel()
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
			// Set before base.BuildUI, using the 1065-wide limit shared with the other timer-based
			// histories.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1065, 750);
			base.BuildUI();
			
			// Reuses the transducer history hint text.
			this.HintText = SR.Hint_TransHistory;

			// Inner tab panels
			AddInnerTabPanel(new TimersHistoryBrowser(ETestContext.Transient), SR.CommonTab_Browser, EResultsTabs.Tabulation);
			// The browser tab above is created with the Transient context; SSimHistoryPanel uses
			// the same browser type with the SSim context.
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
