/*
 * Fills its parent with a timer result control set to station context and history mode. When the
 * language preference changes for the installation options item, the control's grid is rebuilt at
 * once if the panel is showing. Otherwise NeedsResync defers the rebuild.
 */
using Syncfusion.Windows.Forms;

namespace Obsaro.PSLib.UI {
	public class GRTAuxTimersHistory : Obsaro.UI.LeafPanels.LeafPanelBase {
		private System.ComponentModel.IContainer components;

		private Obsaro.F6.UI.TimerResultControl ctrlTimerResult;

		public GRTAuxTimersHistory() {
			InitializeComponent();

			// Context and history mode are set after InitializeComponent, once the control exists.
			ctrlTimerResult.TestContext = Obsaro.F6.UI.ETestContext.Station;
			ctrlTimerResult.IsHistory = true;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		protected override void HandlePreferencesChanged(Obsaro.Preferences.PreferencesChangedEventArgs e)	{
			base.HandlePreferencesChanged (e);

			if (e.Hint == Obsaro.Preferences.EPreferenceHint.LanguageChanged && e.IsItemEqual(Obsaro.Preferences.EPreferenceItem.F6InstallationOptions)) {
				if (this.IsShowing)	{
					ctrlTimerResult.ResyncGrid();
				} else {
					// A hidden panel only sets the flag instead of rebuilding the grid now.
					NeedsResync = true;
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlTimerResult = new Obsaro.F6.UI.TimerResultControl();
			this.SuspendLayout();
			// 
			// ctrlTimerResult
			// 
			this.ctrlTimerResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlTimerResult.Location = new System.Drawing.Point(0, 0);
			this.ctrlTimerResult.Name = "ctrlTimerResult";
			this.ctrlTimerResult.Size = new System.Drawing.Size(1074, 896);
			this.ctrlTimerResult.TabIndex = 1;
			// 
			// TimerResultsHistory
			// 
			this.Controls.Add(this.ctrlTimerResult);
			this.Name = "TimerResultsHistory";
			this.Size = new System.Drawing.Size(1074, 896);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
