/*
 * Shows, in a read-only grid form, how two settings differ, group by group. The constructor picks
 * a status message and decides whether group headings are shown, then stores these with the
 * per-group difference lists. The Load handler shapes the grid, writes the localized title and
 * column headings in rows 1 and 2, and appends rows for the message, each non-empty group's
 * heading and each difference. Each difference row holds a 1-based position, the key, the kind of
 * change and the previous and new values, and a side that has no value is styled as not
 * applicable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.UI.Grid;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Dialog showing the differences between two settings.
	/// </summary>
	public class SettingCompareDialog : Form
	{
		/// <summary>
		/// icGroups1 and icGroups2 are the group counts of the two settings, and cGroupDiffs holds
		/// one difference list per group; the names are used only in the title. Nothing is drawn
		/// here, because the grid is filled in the Load handler.
		/// </summary>
		public SettingCompareDialog(int icGroups1, int icGroups2, List<List<Obsaro.Util.CollectionDifference<Model.SettingValue>>> cGroupDiffs, 
			string sOldSettingName, string sNewSettingName)
		{
			InitializeComponent();
			// The scan stops at the first group that has any difference.
			bool bAnyDifferences = false;
			foreach (List<Obsaro.Util.CollectionDifference<Model.SettingValue>> cGroupDiff in cGroupDiffs)
			{
				if (cGroupDiff.Count > 0)
				{
					bAnyDifferences = true;
					break;
				}
			}
			// A group-count mismatch takes precedence over "no differences" and still lists the
			// diffs below it; the group heading is dropped only for one group with equal counts
			// and some differences.
			if (icGroups1 != icGroups2)
				m_sMsg = F6.LocalizedStrings.SR.SettingCompareDlg_NumGroupsChanged(icGroups1, icGroups2);
			else if (!bAnyDifferences)
				m_sMsg = F6.LocalizedStrings.SR.SettingCompareDlg_NoDifferences;
			else if (icGroups1 == 1)
				m_bSuppressGroupHeading = true;

			m_cGroupDiffs = cGroupDiffs;
			m_sOldName = sOldSettingName;
			m_sNewName = sNewSettingName;
		}

		/// <summary>
		/// Rows 1 and 2 must exist before their text is written, and the changes append after them.
		/// </summary>
		private void SettingCompareDialog_Load(object sender, System.EventArgs e)
		{
			InitializeGrid();
			InitializeLiterals();
			DisplayChanges();
		}

		void InitializeGrid()
		{
			// Hiding header row 0 and column 0 leaves rows and columns from 1 onward visible, and
			// every cell written here uses those.
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			// Two rows leave room only for the title and the column headings.
			grid1.RowCount = 2;
			// Overrides the false that InitializeComponent sets.
			grid1.ForceVerticalFitToParent = true;
			grid1.Properties.BackgroundColor = Color.AliceBlue;
		}

		/// <summary>
		/// The placeholder texts set in InitializeComponent for the form title and for rows 1 and 2
		/// are replaced here by localized strings.
		/// </summary>
		void InitializeLiterals()
		{
			Text = F6.LocalizedStrings.SR.SettingCompareDlg_DlgHeading;
			// A null or empty name stands for the current setting.
			grid1[1, 1].Text = F6.LocalizedStrings.SR.SettingCompareDlg_CompareHeading(
				string.IsNullOrEmpty(m_sOldName) ? F6.LocalizedStrings.SR.SettingCompareDlg_Current : m_sOldName, 
				string.IsNullOrEmpty(m_sNewName) ? F6.LocalizedStrings.SR.SettingCompareDlg_Current : m_sNewName);
			grid1[2, 1].Text = F6.LocalizedStrings.SR.SettingCompareDlg_Row;
			grid1[2, 2].Text = F6.LocalizedStrings.SR.RelaySettingsColumn_UniqueID;
			grid1[2, 3].Text = F6.LocalizedStrings.SR.SettingCompareDlg_Operation;
			grid1[2, 4].Text = F6.LocalizedStrings.SR.SettingCompareDlg_PrevValue;
			grid1[2, 5].Text = F6.LocalizedStrings.SR.SettingCompareDlg_NewValue;
		}

		void DisplayChanges()
		{
			// Resetting to the two heading rows keeps a repeated call from appending a second
			// copy.
			grid1.RowCount = 2;
			if (m_sMsg != null)
			{
				int iRow;
				// Growing RowCount by one makes the new last row's index equal to RowCount, since
				// rows count from 1; after the two heading rows the message lands in row 3, column
				// 2.
				grid1.RowCount = (iRow = grid1.RowCount) + 1;
				grid1.SetCellValue(grid1.RowCount, 2, m_sMsg);
			}
			for (int iGroup = 0; iGroup < m_cGroupDiffs.Count; iGroup++)
			{
				var cDiffs = m_cGroupDiffs[iGroup];
				if (cDiffs.Count == 0)
					continue;
				if (!m_bSuppressGroupHeading)
				{
					int iRow;
					grid1.RowCount = (iRow = grid1.RowCount) + 1;
					// Group 0 holds global settings, and later groups are labelled by their index.
					grid1.SetCellValue(grid1.RowCount, 2, iGroup == 0 ? F6.LocalizedStrings.SR.SettingCompareDlg_GlobalSettings
					                                  : F6.LocalizedStrings.SR.SettingCompareDlg_GroupChanges(iGroup));
					// The heading row gets the not-applicable style across its whole width.
					grid1.SetBaseStyle(EGridBaseStyle.ValueNotApply, GridRangeInfo.Row(grid1.RowCount));
				}
				for (int iEntry = 0; iEntry < cDiffs.Count; iEntry++)
				{
					int iRow;
					grid1.RowCount = (iRow = grid1.RowCount) + 1;
					// The row just added, which receives every cell of this difference.
					int iGridRow = grid1.RowCount;
					var d = cDiffs[iEntry];
					string sInd = string.Empty;
					string sChange = string.Empty;
					switch (d.ChangeType)
					{
						case Obsaro.Util.EChangeType.Add:
							sChange = F6.LocalizedStrings.SR.EChangeType_Add;
							// An added setting has no previous value, so that cell is styled as
							// not applicable; Delete does the same for the new-value column.
							grid1.SetBaseStyle(iGridRow, 4, EGridBaseStyle.ValueNotApply);
							// Painted in the grid background colour so that the empty cell blends
							// in.
							grid1[iGridRow, 4].BackColor = Color.AliceBlue;
							// Positions are shown 1-based. Add shows the new position, Delete the
							// old one in parentheses, and a moved Modify shows "new (old)", e.g.
							// index 4 moved to 6 gives "7 (5)".
							sInd = (d.Value2.Index + 1).ToString();
							break;
						case Obsaro.Util.EChangeType.Delete:
							sChange = F6.LocalizedStrings.SR.EChangeType_Delete;
							grid1.SetBaseStyle(iGridRow, 5, EGridBaseStyle.ValueNotApply);
							grid1[iGridRow, 5].BackColor = Color.AliceBlue;
							sInd = string.Format("({0})", d.Value1.Index + 1);
							break;
						case Obsaro.Util.EChangeType.Change:
							sChange = F6.LocalizedStrings.SR.EChangeType_Change;
							if (d.Value1.Index != d.Value2.Index)
								sInd = string.Format("{0} ({1})", d.Value2.Index + 1, d.Value1.Index + 1);
							else
								sInd = (d.Value1.Index + 1).ToString();
							break;
					}
					grid1.SetCellValue(iGridRow, 1, sInd);
					// The key goes into the label column.
					grid1.SetCellValue(iGridRow, 2, d.Key);
					grid1.SetCellValue(iGridRow, 3, sChange);
					// Add and Delete leave their missing side unwritten, while Modify dereferences
					// both sides above.
					if (d.Value1 != null)
						SetGridCellValue(iGridRow, 4, d.Value1.Value);
					if (d.Value2 != null)
						SetGridCellValue(iGridRow, 5, d.Value2.Value);
				}
			}
			// Rows 1 and 2 are the title and column headings. A message or a diff always adds row
			// 3, so this range is never empty.
			grid1.SetCellReadOnly(GridRangeInfo.Rows(3, grid1.RowCount), true);
		}

		void SetGridCellValue(int row, int col, string value)
		{
			// An empty value gets the not-applicable style instead of blank text.
			if (string.IsNullOrEmpty(value))
				grid1.SetBaseStyle(EGridBaseStyle.ValueNotApply, GridRangeInfo.Cells(row, col, row, col));
			else
				grid1.SetCellValue(row, col, value);
		}

		/// <summary>
		/// Designer layout: a five-column grid fills the form, row 1 is covered across columns 1 to
		/// 5 as one title cell, row 2 is styled as column headings, and horizontal scrolling is
		/// disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.SuspendLayout();
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectGridDisplay;
			this.grid1.ColCount = 5;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 250),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 250)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.DropDownRowCount = -1;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.GridLineColor = System.Drawing.SystemColors.GrayText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(0, 0);
			this.grid1.MaxRows = -1;
			this.borderLayout1.SetMinimumSize(this.grid1, new System.Drawing.Size(803, 377));
			this.grid1.Name = "grid1";
			this.borderLayout1.SetPosition(this.grid1, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
			this.borderLayout1.SetPreferredSize(this.grid1, new System.Drawing.Size(762, 348));
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle1.StyleInfo.Text = "$Compare Settings";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle2.StyleInfo.BaseStyle = "";
			gridRangeStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle2.StyleInfo.Text = "";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 5);
			gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Row";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Label";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Operation";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Previous Value";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Current Value";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ShiftFollowing | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeBorders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAsPrinted;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDataSource;
			this.grid1.Size = new System.Drawing.Size(865, 377);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 0;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseNewLayoutApproach = false;
			this.grid1.UseRightToLeftCompatibleTextBox = true;
			this.grid1.VerticalScrollTips = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Normal;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 0;
			this.borderLayout1.VGap = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(865, 377);
			this.Controls.Add(this.grid1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingCompareDialog";
			this.Text = "$Compare two settings";
			this.Load += new System.EventHandler(this.SettingCompareDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// One difference list per group; DisplayChanges labels index 0 as global settings.
		/// </summary>
		List<List<Obsaro.Util.CollectionDifference<Model.SettingValue>>> m_cGroupDiffs;
		/// <summary>
		/// Null unless the group counts differ or nothing differs; when set, it is shown as the
		/// first row after the headings.
		/// </summary>
		string m_sMsg;
		/// <summary>
		/// Set only when both settings have exactly one group and that group has differences.
		/// </summary>
		bool m_bSuppressGroupHeading;
		string m_sOldName, m_sNewName;

		/// <summary>
		/// Row numbers of the title, the column headings and the first change row, matching the
		/// rows that DisplayChanges writes.
		/// </summary>
		const int TABLEHD = 1;
		const int COLHD = 2;
		const int FIRST = 3;

		/// <summary>
		/// Column numbers matching the cells written for each difference row.
		/// </summary>
		const int ROW = 1;
		const int LABEL = 2;
		const int OP = 3;
		const int PREV = 4;
		const int NEW = 5;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BoundGrid grid1;
		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
	}
}
