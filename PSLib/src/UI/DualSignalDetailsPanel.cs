using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using System;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// History view for record-only steps: a browser tab followed by a recorded signals tab.
	/// </summary>
	public class RecordOnlyHistoryPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="RecordOnlyHistoryPanel"/> class.
		/// </summary>
		public RecordOnlyHistoryPanel()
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
			// Set before base.BuildUI so the base build uses the 1000 by 750 limit.
			this.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);
			base.BuildUI();
			
			this.HintText = SR.Hint_GRTHistory;

			// Tabs are added after base.BuildUI here, while RecordOnlyDetailsPanel adds its tabs
			// before calling the base.
			AddInnerTabPanel(new RecordOnlyHistoryBrowser(), SR.CommonTab_Browser, EResultsTabs.Tabulation);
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
	/// <summary>
	/// Displays details for a test step for Record-Only modules.
	/// </summary>
	public class RecordOnlyDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="RecordOnlyDetailsPanel"/> class.
		/// </summary>
		public RecordOnlyDetailsPanel()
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
			// Inner tab panels
			var oPnlInputs = new WiredInputsPanel(true, EPSMainTabs.Details, null, null, null, ECommonInnerTabs.Recording);

			// In this class the tabs are added before base.BuildUI, so the base build runs with
			// the tabs already present.
			AddInnerTabPanel(new RecordingPanel(true), SR.CommonTab_Recording, ECommonInnerTabs.Recording);
			AddInnerTabPanel(new RecordOnlySourcesPanel(), SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(oPnlInputs, SR.CommonTab_Inputs, ECommonInnerTabs.Inputs);
			AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

			base.BuildUI();
			
			// Set after the base call, so the hint ends up empty no matter what the base assigned.
			this.HintText = string.Empty;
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
