using System.ComponentModel;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The BELRAVEL administration tab: the utility's work orders, assets, ASPEN states and the
	/// nameplate discrepancies, each an inner tab by EBelravelTabs.
	/// </summary>
	public class BelravelAdminPanel : PSOuterTabPanelBase
	{
		private IContainer components;

		public BelravelAdminPanel()
		{
			components = new Container();
		}

		protected override void BuildUI()
		{
			base.BuildUI();
			base.MaxInnerTabControlSize = new System.Drawing.Size(1000, 750);

			AddInnerTabPanel(new BelravelWorkordersPanel(this, true), "Workorders", EBelravelTabs.BelravelWorkOrders);
			AddInnerTabPanel(new BelravelAssetsPanel(this), "Assets", EBelravelTabs.BelravelAssets);
			AddInnerTabPanel(new BelravelAspenPanel(this), "ASPEN", EBelravelTabs.BelravelAspen);
			AddInnerTabPanel(new BelravelMasterDataPanel(this), "Discrepancies", EBelravelTabs.BelravelDiscrepancies);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
