/*
 * Creates the panel's grid, image list and a hidden note label, and sets the grid's starting
 * layout: 13 rows, 9 columns, merged caption cells in rows 2 to 3 and a banner across row 1.
 * ResyncGridToModel later resets the row and column counts from the test.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.F6.Util;

namespace Obsaro.PSLib.UI
{
	public partial class WiredOutputsPanel : Obsaro.PSLib.UI.PSLeafPanelBase, ICellChangeListener
	{
		private BoundGrid gridOutputs;
		/// <summary>
		/// Supplies the state cell images; ResyncGridToModel makes every state cell an image cell
		/// from this list.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
    /// <summary>
    /// Designer member variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #region Protected Method - Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">cleaning flag true if the resources need to be disposed</param>
    protected override void Dispose( bool disposing )
    {
        if( disposing )
            if (components != null)
                components.Dispose();

        base.Dispose( disposing );
    }
    #endregion // Protected Method - Dispose


    #region Private Method - InitializeComponent
    /// <summary>
    /// Initialize Form Components
    /// Required Designer Variable.
    /// Don't Modify the content of this method with the Code Editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WiredOutputsPanel));
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridBaseStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.gridOutputs = new Obsaro.UI.Grid.BoundGrid();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.gridOutputs)).BeginInit();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      // 
      // gridOutputs
      // 
      this.gridOutputs.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll
            | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
      this.gridOutputs.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PerformBeep;
      this.gridOutputs.ColCount = 9;
      this.gridOutputs.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
        new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 27),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 81),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 131),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 70),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 70),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22),
        new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 5)});
      this.gridOutputs.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 7),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2)});
      this.gridOutputs.DefaultColWidth = 100;
      this.gridOutputs.DefaultRowHeight = 23;
      this.gridOutputs.ForceGridToExactSize = false;
      this.gridOutputs.ForceVerticalFitToParent = false;
      this.gridOutputs.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridOutputs.HighlightFrozenLine = false;
      this.gridOutputs.HMargin = 10;
      this.gridOutputs.HorizontalThumbTrack = true;
      this.gridOutputs.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOutputs.HScrollPixel = true;
      this.gridOutputs.Location = new System.Drawing.Point(0, 3);
      this.gridOutputs.MaxRows = -1;
      this.gridOutputs.Name = "gridOutputs";
      this.gridOutputs.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridOutputs.Properties.MarkColHeader = false;
      this.gridOutputs.Properties.MarkRowHeader = false;
      gridBaseStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
      gridBaseStyle38.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridBaseStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
      gridBaseStyle39.StyleInfo.BaseStyle = "Invisible";
      gridBaseStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridBaseStyle40.StyleInfo.BaseStyle = "Invisible";
      gridBaseStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridBaseStyle1.StyleInfo.BaseStyle = "TableBanner";
      gridBaseStyle1.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Standard;
      gridBaseStyle1.StyleInfo.CellType = "";
      gridBaseStyle1.StyleInfo.Text = "$Wired Outputs Setup";
      gridBaseStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 1, 6);
      gridBaseStyle2.StyleInfo.CellType = "Static";
      gridBaseStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 3, 8);
      gridBaseStyle3.StyleInfo.BaseStyle = "Invisible";
      gridBaseStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridBaseStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle4.StyleInfo.CellType = "";
      gridBaseStyle4.StyleInfo.Text = "#";
      gridBaseStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridBaseStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle5.StyleInfo.CellType = "";
      gridBaseStyle5.StyleInfo.Text = "$Channel";
      gridBaseStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridBaseStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle6.StyleInfo.Text = "$Comtrade Channel";
      gridBaseStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridBaseStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle7.StyleInfo.CellType = "";
      gridBaseStyle7.StyleInfo.Text = "$Label";
      gridBaseStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
      gridBaseStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle8.StyleInfo.Text = "$Enable Output";
      gridBaseStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridBaseStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
      gridBaseStyle9.StyleInfo.Text = "$Invert Output";
      gridBaseStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
      gridBaseStyle10.StyleInfo.Text = "";
      this.gridOutputs.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
        gridBaseStyle38,
        gridBaseStyle39,
        gridBaseStyle40,
        gridBaseStyle1,
        gridBaseStyle2,
        gridBaseStyle3,
        gridBaseStyle4,
        gridBaseStyle5,
        gridBaseStyle6,
        gridBaseStyle7,
        gridBaseStyle8,
        gridBaseStyle9,
        gridBaseStyle10});
      this.gridOutputs.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeFrozenColumnsForResizing | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeFrozenRowsForResizing)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeColumnHeaderFromAutoRowHeight)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeRowHeightToFitText)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AutoResizeHeaders)));
      this.gridOutputs.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridOutputs.RowCount = 13;
      this.gridOutputs.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
        new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
      this.gridOutputs.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeColumns;
      this.gridOutputs.Size = new System.Drawing.Size(608, 353);
      this.gridOutputs.SizingParent = this;
      this.gridOutputs.SmartSizeBox = false;
      this.gridOutputs.TabIndex = 2;
      this.gridOutputs.ThemesEnabled = true;
      this.gridOutputs.UseNewLayoutApproach = false;
      this.gridOutputs.VerticalThumbTrack = true;
      this.gridOutputs.VMargin = 10;
      this.gridOutputs.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOutputs.VScrollPixel = true;
      this.gridOutputs.WatermarkString = null;
      this.gridOutputs.WrapByColumns = false;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.label1.Location = new System.Drawing.Point(3, 492);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(619, 16);
      this.label1.TabIndex = 3;
      this.label1.Text = "NB: Comtrade and invert columns removed except for trans, states are added to the" +
          " right except for Tran";
      this.label1.Visible = false;
      // 
      // WiredOutputsPanel
      // 
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.gridOutputs);
      this.Name = "WiredOutputsPanel";
      this.Size = new System.Drawing.Size(836, 532);
      ((System.ComponentModel.ISupportInitialize)(this.gridOutputs)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion // Private Method - InitializeComponent
  }
}
