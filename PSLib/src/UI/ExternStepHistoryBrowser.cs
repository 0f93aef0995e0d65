/*
 * Shows the single extern step result of the selected test run in one grid: program name, exit
 * code, standard output and standard error, with a drill-down button beside each output. The
 * constructor builds the designer grid, hides row and column 0, sizes the button columns and swaps
 * in localized header text. Selecting a run first calls the base and then has the base resync
 * grid1, whose cells ResyncGridToModel fills from the run's first test point result. Button clicks
 * come back through CellChanged, matched by data member name; every other change goes to the base.
 * LayoutThisPanel keeps the grid centred horizontally.
 */
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obsaro.Preferences;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;
using System.Collections.Generic;
using Obsaro.PSLib.LocalizedStrings;
using SI = Obsaro.F6.Model.SettingsInfo;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI
{
	#region class ExternStepHistoryBrowser

	/// <summary>
	/// Shows the extern step result of the selected run, with buttons that open standard output or
	/// error in a viewer.
	/// </summary>
	public class ExternStepHistoryBrowser : HistoryBrowserBase
	{
		#region Constants

		/// <summary>
		/// CellChanged compares against these data member names to tell the two button clicks apart
		/// from ordinary cell edits.
		/// </summary>
		private const string DRIL_STDOUT = "drill_stdout";
		private const string DRIL_STDERR = "drill_stderr";

		/// <summary>
		/// Row 0 is hidden, row 1 holds the banner and row 2 the column headers. The output cells
		/// cover rows 3 to 5.
		/// </summary>
		private const int s_ixRow1stExtern = 3;
		// Column indexes; row/column 0 is hidden
		private const int PRG = 1;
		/// <summary>
		/// EXT holds the exit code, OUT and ERR the two outputs, and DOU and DER the narrow button
		/// columns to the right of them.
		/// </summary>
		private const int EXT = 2;
		private const int OUT = 3;
		private const int DOU = 4;
		private const int ERR = 5;
		private const int DER = 6;
		#endregion

		#region Contructors
		public ExternStepHistoryBrowser()
		{
			InitializeComponent();
			InitializeGrid();

			InitializeLiterals();

			Dock = DockStyle.Fill;

			// Both split panels get the same background colour as the grid's own background.
			splitContainer1.Panel1.BackgroundColor = splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);

		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			grid1.ExpandTableBanners();
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Assumes the selected run's first test point result is an extern step. The grid
			// argument is ignored and grid1 is always filled.
			ResultInfoExternStep oStep = (ResultInfoExternStep)((PSDispatcher)Dispatcher).SelectedTestRun.TestPointResults[0].PrimaryResult;

			// Only the bare file name is shown, so a path ending in "run.exe" shows as "run".
			grid1.SetCellValue(s_ixRow1stExtern, PRG, Path.GetFileNameWithoutExtension(oStep.ExePath));
			grid1.SetCellValue(s_ixRow1stExtern, EXT, oStep.ExitCode);
			grid1.SetCellValue(s_ixRow1stExtern, OUT, oStep.StdOut);
			// Values are written to row 3 only; the designer's covered ranges stretch the OUT and
			// ERR cells down to row 5.
			grid1.SetCellValue(s_ixRow1stExtern, ERR, oStep.StdErr);

			// The buttons sit in row 5, the last row of the covered output cells, in the narrow
			// column right of each output.
			grid1.SetButtonBinding(s_ixRow1stExtern + 2, DOU, this, oStep.StdOut, ECustomCellModel.DrillDown, DRIL_STDOUT);
			grid1.SetButtonBinding(s_ixRow1stExtern + 2, DER, this, oStep.StdErr, ECustomCellModel.DrillDown, DRIL_STDERR);

			// Rows only grow to fit the output text; they never shrink.
			grid1.RowHeights.ResizeToFit(GridRangeInfo.Col(OUT), GridResizeToFitOptions.NoShrinkSize);
			grid1.RowHeights.ResizeToFit(GridRangeInfo.Col(ERR), GridResizeToFitOptions.NoShrinkSize);

			// Program and exit code are centred in row 3; the next two calls centre the output
			// columns from row 3 down to the last row.
			grid1.SetBaseStyle(EGridBaseStyle.Center, GridRangeInfo.Cells(s_ixRow1stExtern, PRG, s_ixRow1stExtern, EXT));
			grid1.SetBaseStyle(EGridBaseStyle.Center, GridRangeInfo.Cells(s_ixRow1stExtern, 3, grid1.RowCount, OUT));
			grid1.SetBaseStyle(EGridBaseStyle.Center, GridRangeInfo.Cells(s_ixRow1stExtern, ERR, grid1.RowCount, ERR));
		}

		public override void CellChanged(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			if (sDataMember == DRIL_STDOUT || sDataMember == DRIL_STDERR)
			{
				string sMonoFont = oTag as string;
				// Nothing opens unless the tag is a non-blank string. The viewer is disposed once
				// View returns.
				if (!String.IsNullOrWhiteSpace(sMonoFont))
				{
					using (LogViewer oLogViewer = new LogViewer())
					{
						// ixCol - 1 is the output column to the left of the clicked button, and
						// row s_ixRow1stExtern - 1 is its header row, so the viewer gets that
						// column's header text.
						oLogViewer.View(oGrid[s_ixRow1stExtern - 1, ixCol - 1].Text, ref sMonoFont);
					}
				}
			}
			else
			{
				base.CellChanged(oGrid, ixRow, ixCol, oDataSource, sDataMember, oTag, oNewValue, oOldValue);
			}
		}

		protected override void SelectNewTestRun(TestRun oTestRun)
		{
			base.SelectNewTestRun(oTestRun);

			// Runs after the base call, so grid1 is refilled for the run that has just been
			// selected.
			ResyncSingleGridToModel(grid1, false);
		}

		private void InitializeGrid()
		{
			this.grid1.BeginUpdate();
			this.grid1.HideRows[0] = this.grid1.HideCols[0] = true;
			// The button columns take their width from the style preferences, replacing the
			// designer widths of 24 and 25.
			this.grid1.ColWidths[DOU] = this.grid1.ColWidths[DER] = StylePreferences.GridButtonCellWidth;
			this.grid1.ForceVerticalFitToParent = true;
			this.grid1.EndUpdate();
		}

		private void InitializeLiterals()
		{
			// Localized strings replace the designer texts for the banner, program and exit code
			// headers.
			grid1[1, 1].Text = SR.ExternHistory_Results;
			// The output column headers are not replaced and keep their designer text.
			grid1[2, PRG].Text = SR.ExternHistory_Program;
			grid1[2, EXT].Text = SR.ExternHistory_Exit;
		}

		/// <summary>
		/// Centers grid1 in the client width. Math.Max keeps Left at least 1 when the grid is
		/// wider: client 900, grid 958 gives 1, not -29.
		/// </summary>
		protected override void LayoutThisPanel()
		{
			base.LayoutThisPanel();

			// Center the grid horizontally
			this.grid1.Left = Math.Max(1, (this.ClientRectangle.Width - this.grid1.Width) / 2);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// ctrlTestRunHistory
			// 
			this.ctrlTestRunHistory.Size = new System.Drawing.Size(1043, 120);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Panel2.Controls.Add(this.grid1);
			this.splitContainer1.Size = new System.Drawing.Size(1043, 361);
			this.splitContainer1.SplitterDistance = 120;
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 260),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 260),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 5, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(3, 12);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle3.StyleInfo.Text = "$Extern Test Results";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 4, 4);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 4, 6);
			gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Program";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Exit Code";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "Std Out";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Std Error";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
			gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle10.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			gridRangeStyle10.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Top;
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle11.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle11.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			gridRangeStyle11.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Top;
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 2);
			gridRangeStyle12.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, 5, 3);
			gridRangeStyle13.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 5, 5, 5);
			gridRangeStyle14.StyleInfo.Trimming = System.Drawing.StringTrimming.EllipsisWord;
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 5;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(958, 221);
			this.grid1.SizingParent = this.splitContainer1.Panel2;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 0;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseNewLayoutApproach = false;
			this.grid1.UseRightToLeftCompatibleTextBox = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			// 
			// ExternStepHistoryBrowser
			// 
			this.Name = "ExternStepHistoryBrowser";
			this.Size = new System.Drawing.Size(1043, 361);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Members

		private System.ComponentModel.IContainer components;
		private Obsaro.UI.Grid.BoundGrid grid1;

		#endregion
	}
	#endregion
}
