using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Detail view for a data entry step: a detail tab and a notes tab.
	/// </summary>
	public class DataEntryStepDetailsPanel : TestDetailsOuterPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DataEntryStepDetailsPanel"/> class.
		/// </summary>
		public DataEntryStepDetailsPanel()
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
			// Tabs are added before base.BuildUI, as in the other details panels.
			AddInnerTabPanel(new DataEntryOverview(), SR.DataEntryTab_Detail, EDataEntryTabs.TabularData);
			// The notes panel gets an extra false argument here; the other details panels use only
			// the context argument.
			AddInnerTabPanel(new PSDualNotesPanel(EUIContext.Test, false), SR.CommonTab_Notes, ECommonInnerTabs.Notes);

			base.BuildUI();

			// Assigned after the base call, so the hint ends up empty.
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
