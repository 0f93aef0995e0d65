/*
 * Shows a read-only grid that lists the differences between two settings, group by group. The
 * constructor scans the per-group difference lists. It either picks a message (the group counts
 * differ, or nothing changed) or, when both sides have a single group, hides the group headings.
 * The Load handler then prepares the grid, fills the two heading rows with localized text and adds
 * one row per difference beneath them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Util;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
	public class SettingCompareDialog : Form
	{
		/// <summary>
		/// Rows 1 and 2 hold the banner and column headings, so data starts at row 3; the other
		/// constants are the five column positions, since row 0 and column 0 are hidden.
		/// </summary>
		private const int TABLEHD = 1;
		private const int COLHD = 2;
		private const int FIRST = 3;
		private const int ROW = 1;
		private const int LABEL = 2;
		private const int OP = 3;
		private const int PREV = 4;
		private const int NEW = 5;

		#region Private Instance Variables

		private IContainer components;
		private BoundGrid grid1;
		private BorderLayout borderLayout1;
		private List<List<CollectionDifference<SettingValue>>> m_cGroupDiffs;
		private string m_sMsg;
		private bool m_bSuppressGroupHeading;
		private string m_sOldName;
		private string m_sNewName;

		#endregion

		#region Constructors

		/// <summary>
		/// The message checks run in order, so a changed group count wins over the no-differences
		/// note; the differences are still listed afterwards.
		/// </summary>
		public SettingCompareDialog(int icGroups1, int icGroups2, List<List<CollectionDifference<SettingValue>>> cGroupDiffs, string sOldSettingName, string sNewSettingName)
		{
			InitializeComponent();

			bool bDiffs = false;
			foreach(List<CollectionDifference<SettingValue>> groupDiffs in cGroupDiffs)
				if(groupDiffs.Count > 0)
				{
					bDiffs = true;
					break;
				}

			if(icGroups1 != icGroups2)
				m_sMsg = LocalizedStrings.SR.SettingCompareDlg_NumGroupsChanged(icGroups1, icGroups2);
			else if(!bDiffs)
				m_sMsg = LocalizedStrings.SR.SettingCompareDlg_NoDifferences;
			else if(icGroups1 == 1)
				m_bSuppressGroupHeading = true;

			m_cGroupDiffs = cGroupDiffs;
			m_sOldName = sOldSettingName;
			m_sNewName = sNewSettingName;
		}

		#endregion

		#region Private Instance Methods

		/// <summary>
		/// Literals write into rows 1 and 2, so they run after InitializeGrid has set RowCount to
		/// 2.
		/// </summary>
		private void SettingCompareDialog_Load(object sender, EventArgs e)
		{
			InitializeGrid();
			InitializeLiterals();
			DisplayChanges();
		}

		private void InitializeGrid()
		{
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			grid1.RowCount = 2;
			grid1.ForceVerticalFitToParent = true;
			grid1.Properties.BackgroundColor = Color.AliceBlue;
		}

		private void InitializeLiterals()
		{
			Text = LocalizedStrings.SR.SettingCompareDlg_DlgHeading;
			// An empty or null setting name is shown as the localized "current" text.
			grid1[1, 1].Text = LocalizedStrings.SR.SettingCompareDlg_CompareHeading(string.IsNullOrEmpty(m_sOldName) ? LocalizedStrings.SR.SettingCompareDlg_Current : m_sOldName, string.IsNullOrEmpty(m_sNewName) ? LocalizedStrings.SR.SettingCompareDlg_Current : m_sNewName);

			grid1[2, 1].Text = LocalizedStrings.SR.SettingCompareDlg_Row;
			grid1[2, 2].Text = LocalizedStrings.SR.SettingCompareDlg_Label;
			grid1[2, 3].Text = LocalizedStrings.SR.SettingCompareDlg_Operation;
			grid1[2, 4].Text = LocalizedStrings.SR.SettingCompareDlg_PrevValue;
			grid1[2, 5].Text = LocalizedStrings.SR.SettingCompareDlg_NewValue;


		}

		private void DisplayChanges()
		{
			// Truncating to the two heading rows lets the grid be rebuilt from scratch.
			grid1.RowCount = 2;
			if(m_sMsg != null)
			{
				grid1.RowCount++;
				grid1.SetCellValue(grid1.RowCount, LABEL, m_sMsg);
			}

			for(int igroup = 0; igroup < m_cGroupDiffs.Count; igroup++)
			{
				List<CollectionDifference<SettingValue>> groupDiffs = m_cGroupDiffs[igroup];
				if(groupDiffs.Count == 0)
					continue;

				if(!m_bSuppressGroupHeading)
				{
					grid1.RowCount++;
					// Group 0 is labelled as global settings, and any other group by its index, so
					// igroup 2 passes 2.
					grid1.SetCellValue(grid1.RowCount, LABEL, igroup == 0 ? LocalizedStrings.SR.SettingCompareDlg_GlobalSettings : LocalizedStrings.SR.SettingCompareDlg_GroupChanges(igroup));
					grid1.SetBaseStyle(EGridBaseStyle.Editable, GridRangeInfo.Row(grid1.RowCount));
				}

				for(int irow = 0; irow < groupDiffs.Count; irow++)
				{
					grid1.RowCount++;
					// RowCount grows first, so iRow is the newly added last row.
					int iRow = grid1.RowCount;

					CollectionDifference<SettingValue> line = groupDiffs[irow];
					string sLine = string.Empty;
					string sChange = string.Empty;
					switch(line.ChangeType)
					{
						case EChangeType.Add:
							sChange = LocalizedStrings.SR.EChangeType_Add;
							// The side with no value gets the Editable base style and the grid
							// background colour, so it looks blank.
							grid1.SetBaseStyle(iRow, PREV, EGridBaseStyle.Editable);
							grid1[iRow, PREV].BackColor = Color.AliceBlue;
							sLine = (line.Value2.Index + 1).ToString();
							break;

						case EChangeType.Delete:
							sChange = LocalizedStrings.SR.EChangeType_Delete;
							grid1.SetBaseStyle(iRow, NEW, EGridBaseStyle.Editable);
							grid1[iRow, NEW].BackColor = Color.AliceBlue;
							// A deleted entry shows its old 1-based index in parentheses, so index
							// 4 gives "(5)".
							sLine = string.Format("({0})", line.Value1.Index + 1);
							break;

						case EChangeType.Change:
							sChange = LocalizedStrings.SR.EChangeType_Change;
							// A moved entry shows the new position, then the old one, so indexes 2
							// and 5 give "6 (3)".
							if(line.Value1.Index != line.Value2.Index)
								sLine = string.Format("{0} ({1})", line.Value2.Index + 1, line.Value1.Index + 1);
							else
								sLine = (line.Value1.Index + 1).ToString();
							break;
					}
					grid1.SetCellValue(iRow, ROW, sLine);
					grid1.SetCellValue(iRow, LABEL, line.Key);
					grid1.SetCellValue(iRow, OP, sChange);

					if(line.Value1 != null)
						SetGridCellValue(iRow, PREV, line.Value1.Value);
					if(line.Value2 != null)
						SetGridCellValue(iRow, NEW, line.Value2.Value);
				}
			}

			// Everything from row 3 down, including the message and group headings, becomes
			// read-only.
			grid1.SetCellReadOnly(GridRangeInfo.Rows(FIRST, grid1.RowCount), true);
		}

		/// <summary>
		/// An empty value gets a base-style change on that single cell instead of text.
		/// </summary>
		private void SetGridCellValue(int row, int col, string value)
		{
			if(string.IsNullOrEmpty(value))
				grid1.SetBaseStyle(EGridBaseStyle.Editable, GridRangeInfo.Cells(row, col, row, col));
			else
				grid1.SetCellValue(row, col, value);
		}

		#endregion




		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: five columns, with row 1 merged into one banner; the "$" texts are
		/// replaced when the dialog loads.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
			this.grid1 = new BoundGrid();
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.GiveFocusToGrid;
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
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.borderLayout1.SetPreferredSize(this.grid1, new System.Drawing.Size(762, 348));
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
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnIndirectMode | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnProgrammaticResizing | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.VeryLazyResizing;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
			new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.DoNotSerializeRowCol;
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
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			// 
			// borderLayout1
			// 
			this.borderLayout1.ContainerControl = this;
			this.borderLayout1.HGap = 0;
			this.borderLayout1.VGap = 0;
			// 
			// SettingCompareDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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

		#endregion
	}
}
