using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Displays a step panel (inner tabs) for a single PMU test.
	/// </summary>
	public class PmuDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PmuDetailsPanel"/> class.
		/// </summary>
		public PmuDetailsPanel()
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
			// Inner tab panels
			AddInnerTabPanel(new PmuOverviewPanel(), SR.PmuTab_Overview, ECommonInnerTabs.Overview);
 			// The sources panel is created in the PMU context.
 			AddInnerTabPanel(new SourcesPanel(ETestContext.PMU), SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(new WorksheetPanel(EUIContext.Test), SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
			AddInnerTabPanel(new PlanSignals(), SR.CommonTab_Plots, EPmuTabs.Plots);
			AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);
			// Recording is the last tab here, while RecordOnlyDetailsPanel puts it first and
			// passes true.
			AddInnerTabPanel(new RecordingPanel(false), SR.CommonTab_Recording, ECommonInnerTabs.Recording);

			// The base build runs after all six tabs are added.
			base.BuildUI();
			// Set after the base call so this SSim hint text wins; it is reused for PMU details.
			this.HintText = SR.SSim_OuterTabHint;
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
