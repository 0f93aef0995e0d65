using Obsaro.PSLib.LocalizedStrings;
using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Outer tab panel containing all the Administration features inner tabs.
	/// </summary>
	public class AdminPanel : PSOuterTabPanelBase
	{
		#region Instance Fields
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="AdminPanel"/> class.
		/// </summary>
		public AdminPanel()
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
			base.BuildUI();
			// Set after base.BuildUI, so this size overrides whatever the base sets; the history
			// panels set it before the base call instead.
			base.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);

			#region Inner tab panels

			// The work orders tab is left out of the BELRAVEL product.
			if (!ProtSuite.IsBELRAVELProduct)
			{
				// WorkOrders Panel
				AddInnerTabPanel(new WorkOrdersPanel(this), SR.AdminTab_WorkOrders, EAdminTabs.WorkOrders);
			}

			// Querying
			AddInnerTabPanel(new QueryRetestPlanPanel(this), SR.AdminTab_RetestPlanner, EAdminTabs.RetestPlanner);
			// This tab label is a literal string, not a localized SR entry.
			AddInnerTabPanel(new QuerySettingsPanel(this), "$QuerySettings", EAdminTabs.QuerySettings);

			// Picklists
			AddInnerTabPanel(new PicklistsPanel(this), SR.AdminTab_Picklists, EAdminTabs.Picklists);

			// Retest categories
			AddInnerTabPanel(new RetestCategoriesPanel(this), SR.AdminTab_RetestCateg, EAdminTabs.RetestCateg);

			// Users
			AddInnerTabPanel(new UsersPanel(this), SR.AdminTab_Users, EAdminTabs.Users);

			// The history tab is also left out of the BELRAVEL product, so BELRAVEL shows two fewer admin
			// tabs.
			if (!ProtSuite.IsBELRAVELProduct)
			{
				// History
				AddInnerTabPanel(new QueryHistoryPanel(this), SR.AdminTab_History, EAdminTabs.History);
			}
			// Instrument
			AddInnerTabPanel(new QueryInstrumentPanel(this), SR.AdminTab_Testsets, EAdminTabs.Testsets);
			// Firmware
			AddInnerTabPanel(new FirmwareAdminPanel(this), SR.AdminTab_Firmware, EAdminTabs.Firmware);
			// Wizard Plan Files
			AddInnerTabPanel(new WizardPlanPanel(this), SR.AdminTab_WizardPlans, EAdminTabs.WizardPlan);

			#endregion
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
