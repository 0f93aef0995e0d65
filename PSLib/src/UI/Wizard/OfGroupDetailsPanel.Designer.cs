using System;
using System.Resources;

using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;

namespace Obsaro.PSLib.UI.Wizard
{
	partial class OfGroupDetailsPanel
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle248 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle249 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle250 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle251 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle252 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle253 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle254 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle255 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle256 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle257 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle258 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle259 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle260 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle261 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle262 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle263 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      this.grid1 = new Obsaro.UI.Grid.BoundGrid();
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
      this.SuspendLayout();
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
      this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 101),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 190),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 190),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 21)});
      this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 6)});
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
      this.grid1.Location = new System.Drawing.Point(4, 27);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle248.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
      gridRangeStyle248.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle248.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle249.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
      gridRangeStyle249.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle249.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle250.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle250.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle250.StyleInfo.Text = "$Overfrequency element types to test";
      gridRangeStyle251.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle251.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle251.StyleInfo.Text = "$Element Type";
      gridRangeStyle252.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle252.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle252.StyleInfo.Text = "Enabled";
      gridRangeStyle253.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle253.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle253.StyleInfo.Text = "$Source Configurations";
      gridRangeStyle254.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle254.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle254.StyleInfo.Text = "$Relay Units";
      gridRangeStyle255.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle255.StyleInfo.BaseStyle = "";
      gridRangeStyle255.StyleInfo.Text = "";
      gridRangeStyle256.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridRangeStyle256.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle256.StyleInfo.Text = "$Input Configuration";
      gridRangeStyle257.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
      gridRangeStyle257.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle257.StyleInfo.Text = "";
      gridRangeStyle258.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
      gridRangeStyle258.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle258.StyleInfo.Text = "$Instrument Transformer Options";
      gridRangeStyle259.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
      gridRangeStyle259.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle259.StyleInfo.Text = "$Current ";
      gridRangeStyle260.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
      gridRangeStyle260.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle260.StyleInfo.Text = "$Voltage";
      gridRangeStyle261.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
      gridRangeStyle261.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle261.StyleInfo.Text = "$Frequency";
      gridRangeStyle262.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
      gridRangeStyle262.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle262.StyleInfo.Text = "Currents";
      gridRangeStyle263.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
      gridRangeStyle263.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle263.StyleInfo.Text = "Voltages";
      this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle248,
            gridRangeStyle249,
            gridRangeStyle250,
            gridRangeStyle251,
            gridRangeStyle252,
            gridRangeStyle253,
            gridRangeStyle254,
            gridRangeStyle255,
            gridRangeStyle256,
            gridRangeStyle257,
            gridRangeStyle258,
            gridRangeStyle259,
            gridRangeStyle260,
            gridRangeStyle261,
            gridRangeStyle262,
            gridRangeStyle263});
      this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnMouseDrag)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ColResizeColCols)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ColResizeTable)));
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 7;
      this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
      this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeEmptyCells | Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CoveredCells)));
      this.grid1.Size = new System.Drawing.Size(916, 247);
      this.grid1.SizingParent = this;
      this.grid1.SmartSizeBox = false;
      this.grid1.TabIndex = 36;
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
      // OfGroupDetailsPanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.grid1);
      this.Name = "OfGroupDetailsPanel";
      this.Size = new System.Drawing.Size(925, 300);
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
      this.ResumeLayout(false);
    }
		#endregion
  }
}
