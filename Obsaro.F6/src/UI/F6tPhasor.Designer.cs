using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;

namespace Obsaro.F6.UI
{
    partial class F6tPhasor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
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
        void InitializeComponent()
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.chkShowPrefault = new System.Windows.Forms.CheckBox();
            this.grdTestValues = new Obsaro.UI.Grid.BoundGrid();
            this.rbWhy = new System.Windows.Forms.RadioButton();
            this.rbDelta = new System.Windows.Forms.RadioButton();
            this.btClose = new System.Windows.Forms.Button();
            this.chkShowSymComp = new System.Windows.Forms.CheckBox();
            this.grdDerivedQty = new Obsaro.UI.Grid.BoundGrid();
            this.phasor1 = new Phasor();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTestValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDerivedQty)).BeginInit();
            this.SuspendLayout();
            // 
            // model1
            // 
            this.model1.AlignmentType = AlignmentType.Bottom;
            this.model1.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.RectangleCenter;
            this.model1.DocumentScale.DisplayName = "No Scale";
            this.model1.DocumentScale.Height = 1F;
            this.model1.DocumentScale.Width = 1F;
            this.model1.DocumentSize.Height = 1169F;
            this.model1.DocumentSize.Width = 827F;
            this.model1.LineStyle.DashPattern = null;
            this.model1.LineStyle.LineColor = System.Drawing.Color.Black;
            this.model1.LogicalSize = new System.Drawing.SizeF(827F, 1169F);
            this.model1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.model1.ShadowStyle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))));
            this.model1.ShadowStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))), ((int)(((byte)(105)))));
            // 
            // chkShowPrefault
            // 
            this.chkShowPrefault.AutoSize = true;
            this.chkShowPrefault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkShowPrefault.Location = new System.Drawing.Point(296, 60);
            this.chkShowPrefault.Name = "chkShowPrefault";
            this.chkShowPrefault.Size = new System.Drawing.Size(98, 17);
            this.chkShowPrefault.TabIndex = 9;
            this.chkShowPrefault.Text = "$Show Prefault";
            this.chkShowPrefault.UseVisualStyleBackColor = true;
            // 
            // grdTestValues
            // 
            this.grdTestValues.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.grdTestValues.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BringClickedCellIntoView;
            this.grdTestValues.ColCount = 8;
            this.grdTestValues.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {new Syncfusion.Windows.Forms.Grid.GridColHidden(0)});
            this.grdTestValues.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35), new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60), new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 70)});
            this.grdTestValues.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 5), Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 1, 8), Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3), Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1)});
            this.grdTestValues.DefaultColWidth = 100;
            this.grdTestValues.DefaultRowHeight = 23;
            this.grdTestValues.ForceGridToExactSize = false;
            this.grdTestValues.ForceVerticalFitToParent = false;
            this.grdTestValues.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTestValues.HighlightFrozenLine = false;
            this.grdTestValues.HMargin = 10;
            this.grdTestValues.HorizontalThumbTrack = true;
            this.grdTestValues.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdTestValues.HScrollPixel = true;
            this.grdTestValues.Location = new System.Drawing.Point(9, 218);
            this.grdTestValues.MaxRows = -1;
            this.grdTestValues.Name = "grdTestValues";
            this.grdTestValues.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle1.StyleInfo.Font.Bold = true;
            gridRangeStyle1.StyleInfo.Text = "$ Source";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 3);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Font.Bold = true;
            gridRangeStyle2.StyleInfo.Text = "$ Fault ";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Font.Bold = true;
            gridRangeStyle3.StyleInfo.Text = "$ Prefault";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Font.Bold = true;
            gridRangeStyle4.StyleInfo.Text = "Symmetrical Components";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Font.Bold = true;
            gridRangeStyle5.StyleInfo.Text = "$Amplitude";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Font.Bold = true;
            gridRangeStyle6.StyleInfo.Text = "$Phase Angle";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle7.StyleInfo.Font.Bold = true;
            gridRangeStyle7.StyleInfo.Text = "$ Amplitude";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Font.Bold = true;
            gridRangeStyle8.StyleInfo.Text = "$ Phase Angle";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Font.Bold = true;
            gridRangeStyle9.StyleInfo.Text = "$Source";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Font.Bold = true;
            gridRangeStyle10.StyleInfo.Text = "$ Amplitude";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Font.Bold = true;
            gridRangeStyle11.StyleInfo.Text = "$ Angle";
            this.grdTestValues.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {gridRangeStyle1, gridRangeStyle2, gridRangeStyle3, gridRangeStyle4, gridRangeStyle5, gridRangeStyle6, gridRangeStyle7, gridRangeStyle8, gridRangeStyle9, gridRangeStyle10, gridRangeStyle11});
            this.grdTestValues.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByColHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.StandardCurrent) 
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByProportionallyDistributedSize)));
            this.grdTestValues.RowCount = 3;
            this.grdTestValues.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 20), new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 25), new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 25)});
            this.grdTestValues.RowHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHidden[] {new Syncfusion.Windows.Forms.Grid.GridRowHidden(0)});
            this.grdTestValues.Size = new System.Drawing.Size(545, 193);
            this.grdTestValues.SizingParent = this;
            this.grdTestValues.SmartSizeBox = false;
            this.grdTestValues.TabIndex = 5;
            this.grdTestValues.UseNewLayoutApproach = false;
            this.grdTestValues.UseRightToLeftCompatibleTextBox = true;
            this.grdTestValues.VerticalThumbTrack = true;
            this.grdTestValues.VMargin = 10;
            this.grdTestValues.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdTestValues.VScrollPixel = true;
            this.grdTestValues.WatermarkString = null;
            this.grdTestValues.WrapByColumns = false;
            // 
            // rbWhy
            // 
            this.rbWhy.AutoSize = true;
            this.rbWhy.Checked = true;
            this.rbWhy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbWhy.Location = new System.Drawing.Point(296, 21);
            this.rbWhy.Name = "rbWhy";
            this.rbWhy.Size = new System.Drawing.Size(53, 17);
            this.rbWhy.TabIndex = 12;
            this.rbWhy.TabStop = true;
            this.rbWhy.Text = "$Wye";
            this.rbWhy.UseVisualStyleBackColor = true;
            // 
            // rbDelta
            // 
            this.rbDelta.AutoSize = true;
            this.rbDelta.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.rbDelta.Location = new System.Drawing.Point(420, 21);
            this.rbDelta.Name = "rbDelta";
            this.rbDelta.Size = new System.Drawing.Size(97, 17);
            this.rbDelta.TabIndex = 13;
            this.rbDelta.Text = "$Delta (hidden)";
            this.rbDelta.UseVisualStyleBackColor = true;
            this.rbDelta.Visible = false;
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btClose.Location = new System.Drawing.Point(459, 171);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(95, 32);
            this.btClose.TabIndex = 15;
            this.btClose.Text = "$Close";
            this.btClose.UseVisualStyleBackColor = false;
            // 
            // chkShowSymComp
            // 
            this.chkShowSymComp.AutoSize = true;
            this.chkShowSymComp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkShowSymComp.Location = new System.Drawing.Point(296, 94);
            this.chkShowSymComp.Name = "chkShowSymComp";
            this.chkShowSymComp.Size = new System.Drawing.Size(180, 17);
            this.chkShowSymComp.TabIndex = 16;
            this.chkShowSymComp.Text = "$Show Symmetrical Components";
            this.chkShowSymComp.UseVisualStyleBackColor = true;
            // 
            // grdDerivedQty
            // 
            this.grdDerivedQty.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.grdDerivedQty.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BringClickedCellIntoView;
            this.grdDerivedQty.ColCount = 3;
            this.grdDerivedQty.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 0), new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60), new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 70), new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 70)});
            this.grdDerivedQty.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3), Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 4, 2)});
            this.grdDerivedQty.DefaultColWidth = 100;
            this.grdDerivedQty.DefaultRowHeight = 23;
            this.grdDerivedQty.ForceGridToExactSize = false;
            this.grdDerivedQty.ForceVerticalFitToParent = false;
            this.grdDerivedQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDerivedQty.HighlightFrozenLine = false;
            this.grdDerivedQty.HMargin = 10;
            this.grdDerivedQty.HorizontalThumbTrack = true;
            this.grdDerivedQty.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdDerivedQty.HScrollPixel = true;
            this.grdDerivedQty.Location = new System.Drawing.Point(219, 117);
            this.grdDerivedQty.MaxRows = -1;
            this.grdDerivedQty.Name = "grdDerivedQty";
            this.grdDerivedQty.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$ Derived Quantity";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 4, 2);
            gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Frequency";
            this.grdDerivedQty.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {gridRangeStyle12, gridRangeStyle13});
            this.grdDerivedQty.ReadOnly = true;
            this.grdDerivedQty.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByColHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.StandardCurrent) 
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByProportionallyDistributedSize)));
            this.grdDerivedQty.RowCount = 4;
            this.grdDerivedQty.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 0)});
            this.grdDerivedQty.RowHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHidden[] {new Syncfusion.Windows.Forms.Grid.GridRowHidden(0)});
            this.grdDerivedQty.Size = new System.Drawing.Size(200, 92);
            this.grdDerivedQty.SizingParent = this;
            this.grdDerivedQty.SmartSizeBox = false;
            this.grdDerivedQty.TabIndex = 17;
            this.grdDerivedQty.Text = "boundGrid1";
            this.grdDerivedQty.ThemesEnabled = true;
            this.grdDerivedQty.UseNewLayoutApproach = false;
            this.grdDerivedQty.UseRightToLeftCompatibleTextBox = true;
            this.grdDerivedQty.VerticalThumbTrack = true;
            this.grdDerivedQty.Visible = false;
            this.grdDerivedQty.VMargin = 10;
            this.grdDerivedQty.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdDerivedQty.VScrollPixel = true;
            this.grdDerivedQty.WatermarkString = null;
            this.grdDerivedQty.WrapByColumns = false;
            // 
            // phasor1
            // 
            this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.phasor1.DragEnabled = true;
            this.phasor1.Location = new System.Drawing.Point(13, 12);
            this.phasor1.Name = "phasor1";
            this.phasor1.Size = new System.Drawing.Size(200, 200);
            this.phasor1.TabIndex = 14;
            // 
            // F6tPhasor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(564, 421);
            this.Controls.Add(this.chkShowSymComp);
            this.Controls.Add(this.grdTestValues);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.phasor1);
            this.Controls.Add(this.rbDelta);
            this.Controls.Add(this.rbWhy);
            this.Controls.Add(this.chkShowPrefault);
            this.Controls.Add(this.grdDerivedQty);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(580, 604);
            this.MinimizeBox = false;
            this.Name = "F6tPhasor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "$ Phasor";
            ((System.ComponentModel.ISupportInitialize)(this.model1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTestValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDerivedQty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion

        private Syncfusion.Windows.Forms.Diagram.Model model1;

        private System.Windows.Forms.CheckBox chkShowPrefault;
        private System.Windows.Forms.RadioButton rbDelta;
        private System.Windows.Forms.RadioButton rbWhy;
        private Obsaro.UI.Grid.BoundGrid grdTestValues;
        private Phasor phasor1;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.CheckBox chkShowSymComp;
        private Obsaro.UI.Grid.BoundGrid grdDerivedQty;
    }
}
