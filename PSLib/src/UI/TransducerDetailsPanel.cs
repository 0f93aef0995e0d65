using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Displays a step panel (inner tabs) for a single transducer test.
	/// </summary>
	public class TransducerDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="TransducerDetailsPanel"/> class.
		/// </summary>
		public TransducerDetailsPanel()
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
			var oPnlSources = new SourcesPanel(ETestContext.Transducer){ FixedConfiguration = true };

			// false selects the details mode; TransducerHistoryPanel passes true for the same
			// overview.
			AddInnerTabPanel(new TransducerOverviewPanel(false), SR.TransducerTab_Overview, ECommonInnerTabs.Overview);
			AddInnerTabPanel(new TransducerTestPointsPanel(), SR.ResponseTab_Points, ECommonInnerTabs.TestPoints);
			
 			// Sources are created with FixedConfiguration set, which no other details panel here
 			// does.
 			AddInnerTabPanel(oPnlSources, SR.CommonTab_Sources, ECommonInnerTabs.Sources);
			AddInnerTabPanel(new WorksheetPanel(EUIContext.Test), SR.CommonTab_Worksheet, ECommonInnerTabs.Worksheet);
			AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

			// The base build runs once the five tabs are in place, and the hint is set after it.
			base.BuildUI();
			this.HintText = SR.Transducer_OuterTabHint;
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
