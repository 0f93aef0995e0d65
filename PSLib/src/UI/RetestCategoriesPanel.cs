using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.Metadata;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Syncfusion.Windows.Forms.Grid;
using SRShared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The compliance/retest categories of the ProtectionWeb server and their retest intervals:
	/// the intervals are edited in the grid, Apply saves the server's metadata and Revert reads it
	/// anew.
	/// </summary>
	public class RetestCategoriesPanel : PWebLeafPanelBase, ICellChangeListener
	{
		private const int s_ixRow1stCategory = 3;

		private BoundGrid grid1;
		private Button btnApply;
		private Button btnRevert;

		public RetestCategoriesPanel(OuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			InitializeComponent();
			btnApply.Click += new EventHandler(btnApply_Click);
			btnRevert.Click += new EventHandler(btnRevert_Click);
		}

		private void InitializeComponent()
		{
			grid1 = new BoundGrid();
			((System.ComponentModel.ISupportInitialize) grid1).BeginInit();
			grid1.Location = new Point(24, 16);
			grid1.Size = new Size(476, 360);
			grid1.ColCount = 2;
			grid1.RowCount = 2;
			grid1.DefaultRowHeight = 23;
			grid1.ColWidths[1] = 215;
			grid1.ColWidths[2] = 222;
			grid1.HideCols[0] = grid1.HideRows[0] = true;
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, 2));
			grid1.Properties.BackgroundColor = Color.AliceBlue;
			((System.ComponentModel.ISupportInitialize) grid1).EndInit();
			grid1[1, 1].Text = SR.PrefRetest_GridTitle;
			grid1[2, 1].Text = SR.PrefRetest_Category;
			grid1[2, 2].Text = SR.PrefRetest_Interval;

			btnApply = new Button { Text = SRShared.BtnApply, Location = new Point(24, 388), Width = 90, Enabled = false };
			btnRevert = new Button { Text = SRShared.BtnRevert, Location = new Point(124, 388), Width = 90, Enabled = false };

			BackColor = Color.AliceBlue;
			Controls.AddRange(new Control[] { grid1, btnApply, btnRevert });
			Name = "RetestCategoriesPanel";
			Size = new Size(520, 430);
		}

		protected override void BasicResyncToServer()
		{
			ResyncSingleGridToModel(grid1, true);
			btnApply.Enabled = btnRevert.Enabled = false;
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			grid1.RowCount = 2;
			F6Metadata oMetadata = WebServicesHelper.IsConnected ? WebServicesHelper.F6Metadata : null;
			if (oMetadata == null || oMetadata.RetestIntervals == null)
				return;

			List<RetestIntervals> cCategories = oMetadata.GetRetestIntervalsList(true, true);
			grid1.RowCount = 2 + cCategories.Count;
			for (int ixCategory = 0; ixCategory < cCategories.Count; ixCategory++)
			{
				int ixRow = ixCategory + s_ixRow1stCategory;
				grid1.SetCellValue(ixRow, 1, cCategories[ixCategory].Name);
				grid1.SetCellReadOnly(ixRow, 1, true);
				grid1.SetIntegerBinding(ixRow, 2, this, null, cCategories[ixCategory], "ComplianceIntervalMonths", "#0 " + SR.TestLists_MonthAbbrev);
				grid1.SetMinValidation(ixRow, 2, SR.PrefRetest_Interval, SR.PrefRetest_Mo, 0);
			}
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// The interval was written to the server's metadata held here; it is saved on Apply.
			btnApply.Enabled = btnRevert.Enabled = true;
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			if (!WebServicesHelper.IsSessionAlive && !WebServicesHelper.Login())
				return;
			if (!WebServicesHelper.SaveF6Metadata())
			{
				MessageBox.Show(TopLevelControl, SR.PWebTree_ModFail, SRShared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			btnApply.Enabled = btnRevert.Enabled = false;
		}

		private void btnRevert_Click(object sender, EventArgs e)
		{
			WebServicesHelper.FetchF6Metadata();
			ResyncToServer();
		}
	}
}
