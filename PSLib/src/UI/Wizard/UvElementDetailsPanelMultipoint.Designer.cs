namespace Obsaro.PSLib.UI.Wizard
{
   partial class UvElementDetailsPanelMultipoint
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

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

      #region Component Designer generated code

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
         Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
         Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
         Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
         Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
         Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
         this.grid1 = new Obsaro.UI.Grid.BoundGrid();
         this.pltPoints = new Obsaro.PSLib.UI.Wizard.WizardPointsPlot();
         this.lblTitle = new System.Windows.Forms.Label();
         this.chkUseMultiple = new System.Windows.Forms.CheckBox();
         ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
         this.SuspendLayout();
         // 
         // grid1
         // 
         this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
         this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectCellsAndClearSelectedCells;
         this.grid1.ColCount = 6;
         this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 46),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 24)});
         this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5)});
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
         this.grid1.Location = new System.Drawing.Point(33, 49);
         this.grid1.MaxRows = -1;
         this.grid1.Name = "grid1";
         this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
         this.grid1.Properties.MarkColHeader = false;
         this.grid1.Properties.MarkRowHeader = false;
         gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
         gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
         gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
         gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
         gridRangeStyle2.StyleInfo.Enabled = false;
         gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
         gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
         gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
         gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
         gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
         gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
         gridRangeStyle5.StyleInfo.Text = "$Test Points";
         gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
         gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
         gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
         gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle7.StyleInfo.Text = "#";
         gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
         gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle8.StyleInfo.Text = "$Current";
         gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
         gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle9.StyleInfo.Text = "Expected";
         gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
         gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
         gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
         gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle11.StyleInfo.Text = "Op";
         gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
         gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
         gridRangeStyle12.StyleInfo.Text = "Time";
         gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
         gridRangeStyle13.StyleInfo.BaseStyle = "";
         gridRangeStyle13.StyleInfo.Text = "1";
         gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
         gridRangeStyle14.StyleInfo.BaseStyle = "";
         gridRangeStyle14.StyleInfo.Text = "2";
         gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
         gridRangeStyle15.StyleInfo.BaseStyle = "";
         gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
         gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
         gridRangeStyle16.StyleInfo.BaseStyle = "";
         gridRangeStyle16.StyleInfo.Text = "3";
         gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
         gridRangeStyle17.StyleInfo.BaseStyle = "";
         gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
         gridRangeStyle18.StyleInfo.BaseStyle = "";
         gridRangeStyle18.StyleInfo.Text = "4";
         gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
         gridRangeStyle19.StyleInfo.BaseStyle = "";
         gridRangeStyle19.StyleInfo.Text = "5";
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
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19});
         this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll |
            Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid |
            Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds |
            Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders |
            Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
         this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.grid1.RowCount = 8;
         this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
         this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IgnoreCellLoop;
         this.grid1.Size = new System.Drawing.Size(366, 221);
         this.grid1.SizingParent = this;
         this.grid1.SmartSizeBox = false;
         this.grid1.TabIndex = 35;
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
         // pltPoints
         // 
         this.pltPoints.IsHistory = false;
         this.pltPoints.Location = new System.Drawing.Point(513, 49);
         this.pltPoints.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.pltPoints.Name = "pltPoints";
         this.pltPoints.ReferenceFrequency = 0D;
         this.pltPoints.Size = new System.Drawing.Size(265, 253);
         this.pltPoints.TabIndex = 36;
         // 
         // lblTitle
         // 
         this.lblTitle.AutoSize = true;
         this.lblTitle.Location = new System.Drawing.Point(29, 14);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = new System.Drawing.Size(59, 19);
         this.lblTitle.TabIndex = 37;
         this.lblTitle.Text = "<title>";
         // 
         // chkUseMultiple
         // 
         this.chkUseMultiple.AutoSize = true;
         this.chkUseMultiple.Location = new System.Drawing.Point(40, 360);
         this.chkUseMultiple.Name = "chkUseMultiple";
         this.chkUseMultiple.Size = new System.Drawing.Size(238, 23);
         this.chkUseMultiple.TabIndex = 45;
         this.chkUseMultiple.Text = "$Use multiple of setting value";
         this.chkUseMultiple.UseVisualStyleBackColor = true;
         // 
         // UvElementDetailsPanelMultipoint
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.chkUseMultiple);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.pltPoints);
         this.Controls.Add(this.grid1);
         this.Name = "OcElementDetailsMultiPointPanel";
         this.Size = new System.Drawing.Size(900, 425);
         ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private Obsaro.UI.Grid.BoundGrid grid1;
      private WizardPointsPlot pltPoints;
      private System.Windows.Forms.Label lblTitle;
      private System.Windows.Forms.CheckBox chkUseMultiple;
   }
}
