namespace Obsaro.F6.UI
{
    partial class FillAnalogRegionDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle centerBottom1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle centermiddle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle centertop1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle northEast1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle northWest1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle southWest1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGradient
            // 
            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(232)))), ((int)(((byte)(239))))), System.Drawing.Color.AliceBlue);
            this.pnlGradient.BorderColor = System.Drawing.Color.Black;
            this.pnlGradient.Controls.Add(this.grid1);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnOK);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(403, 227);
            this.pnlGradient.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellButtonOnly | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
            this.grid1.ColCount = 2;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 147),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 170)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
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
            this.grid1.Location = new System.Drawing.Point(22, 20);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            centerBottom1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            centerBottom1.StyleInfo.BaseStyle = "TableBanner";
            centerBottom1.StyleInfo.Text = "$Fill Region Details";
            centermiddle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            centermiddle1.StyleInfo.BaseStyle = "";
            centermiddle1.StyleInfo.Text = "";
            centertop1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            centertop1.StyleInfo.BaseStyle = "RowHeader3";
            centertop1.StyleInfo.Text = "$Amplitude";
            northEast1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            northEast1.StyleInfo.BaseStyle = "RowHeader3";
            northEast1.StyleInfo.Text = "$DC";
            northWest1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            northWest1.StyleInfo.BaseStyle = "RowHeader3";
            northWest1.StyleInfo.Text = "$Frequency";
            southWest1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            southWest1.StyleInfo.BaseStyle = "RowHeader3";
            southWest1.StyleInfo.Text = "$Phase";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            centerBottom1,
            centermiddle1,
            centertop1,
            northEast1,
            northWest1,
            southWest1});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.LastColumnClientArea;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 12)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.Disabled;
            this.grid1.Size = new System.Drawing.Size(346, 143);
            this.grid1.SizingParent = this.pnlGradient;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 25;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(256, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(146, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 30);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FillAnalogRegionDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(403, 227);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FillAnalogRegionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private Obsaro.UI.Grid.BoundGrid grid1;

    }
}
