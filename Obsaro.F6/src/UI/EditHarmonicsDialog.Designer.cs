namespace Obsaro.F6.UI
{
    partial class EditHarmonicsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditHarmonicsDialog));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.btnNextState = new System.Windows.Forms.Button();
            this.btnPrevState = new System.Windows.Forms.Button();
            this.cmbStates = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.btnNextSignal = new System.Windows.Forms.Button();
            this.btnPrevSignal = new System.Windows.Forms.Button();
            this.cmbSignals = new System.Windows.Forms.ComboBox();
            this.lblSignal = new System.Windows.Forms.Label();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.lblTHD = new System.Windows.Forms.Label();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.pnlNorth.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.pnlSouth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "20x20ellipse.bmp");
            // 
            // pnlNorth
            // 
            this.pnlNorth.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlNorth.Controls.Add(this.btnNextState);
            this.pnlNorth.Controls.Add(this.btnPrevState);
            this.pnlNorth.Controls.Add(this.cmbStates);
            this.pnlNorth.Controls.Add(this.lblState);
            this.pnlNorth.Controls.Add(this.btnNextSignal);
            this.pnlNorth.Controls.Add(this.btnPrevSignal);
            this.pnlNorth.Controls.Add(this.cmbSignals);
            this.pnlNorth.Controls.Add(this.lblSignal);
            this.pnlNorth.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.pnlNorth.Name = "pnlNorth";
            this.borderLayout1.SetPosition(this.pnlNorth, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlNorth, new System.Drawing.Size(518, 97));
            this.pnlNorth.Size = new System.Drawing.Size(521, 97);
            this.pnlNorth.TabIndex = 41;
            // 
            // btnNextState
            // 
            this.btnNextState.Image = ((System.Drawing.Image)(resources.GetObject("btnNextState.Image")));
            this.btnNextState.Location = new System.Drawing.Point(366, 54);
            this.btnNextState.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.btnNextState.Name = "btnNextState";
            this.btnNextState.Size = new System.Drawing.Size(24, 24);
            this.btnNextState.TabIndex = 32;
            this.btnNextState.UseVisualStyleBackColor = true;
            // 
            // btnPrevState
            // 
            this.btnPrevState.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevState.Image")));
            this.btnPrevState.Location = new System.Drawing.Point(341, 54);
            this.btnPrevState.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.btnPrevState.Name = "btnPrevState";
            this.btnPrevState.Size = new System.Drawing.Size(24, 24);
            this.btnPrevState.TabIndex = 31;
            this.btnPrevState.UseVisualStyleBackColor = true;
            // 
            // cmbStates
            // 
            this.cmbStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStates.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbStates.FormattingEnabled = true;
            this.cmbStates.Location = new System.Drawing.Point(160, 54);
            this.cmbStates.Margin = new System.Windows.Forms.Padding(4);
            this.cmbStates.Name = "cmbStates";
            this.cmbStates.Size = new System.Drawing.Size(171, 25);
            this.cmbStates.TabIndex = 30;
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.ForeColor = System.Drawing.Color.Navy;
            this.lblState.Location = new System.Drawing.Point(72, 56);
            this.lblState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(80, 20);
            this.lblState.TabIndex = 29;
            this.lblState.Text = "$State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNextSignal
            // 
            this.btnNextSignal.Image = ((System.Drawing.Image)(resources.GetObject("btnNextSignal.Image")));
            this.btnNextSignal.Location = new System.Drawing.Point(366, 17);
            this.btnNextSignal.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.btnNextSignal.Name = "btnNextSignal";
            this.btnNextSignal.Size = new System.Drawing.Size(24, 24);
            this.btnNextSignal.TabIndex = 28;
            this.btnNextSignal.UseVisualStyleBackColor = true;
            // 
            // btnPrevSignal
            // 
            this.btnPrevSignal.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevSignal.Image")));
            this.btnPrevSignal.Location = new System.Drawing.Point(341, 17);
            this.btnPrevSignal.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.btnPrevSignal.Name = "btnPrevSignal";
            this.btnPrevSignal.Size = new System.Drawing.Size(24, 24);
            this.btnPrevSignal.TabIndex = 27;
            this.btnPrevSignal.UseVisualStyleBackColor = true;
            // 
            // cmbSignals
            // 
            this.cmbSignals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignals.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSignals.FormattingEnabled = true;
            this.cmbSignals.Location = new System.Drawing.Point(160, 17);
            this.cmbSignals.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSignals.Name = "cmbSignals";
            this.cmbSignals.Size = new System.Drawing.Size(171, 25);
            this.cmbSignals.TabIndex = 26;
            // 
            // lblSignal
            // 
            this.lblSignal.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignal.ForeColor = System.Drawing.Color.Navy;
            this.lblSignal.Location = new System.Drawing.Point(72, 19);
            this.lblSignal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Size = new System.Drawing.Size(80, 20);
            this.lblSignal.TabIndex = 25;
            this.lblSignal.Text = "$Signal";
            this.lblSignal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.lblTHD);
            this.pnlCenter.Controls.Add(this.grid1);
            this.pnlCenter.Location = new System.Drawing.Point(0, 97);
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(518, 512));
            this.pnlCenter.Size = new System.Drawing.Size(521, 485);
            this.pnlCenter.TabIndex = 42;
            // 
            // lblTHD
            // 
            this.lblTHD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTHD.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTHD.ForeColor = System.Drawing.Color.Navy;
            this.lblTHD.Location = new System.Drawing.Point(16, 449);
            this.lblTHD.Name = "lblTHD";
            this.lblTHD.Size = new System.Drawing.Size(489, 24);
            this.lblTHD.TabIndex = 43;
            this.lblTHD.Text = "THD";
            this.lblTHD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 7;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 102),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 21)});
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
            this.grid1.Location = new System.Drawing.Point(17, 10);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle2.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "#";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Harmonic number";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Enable";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Amplitude";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Phase Shift";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 3;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 34)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(484, 157);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 41;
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
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add(this.btnClose);
            this.pnlSouth.Location = new System.Drawing.Point(0, 582);
            this.pnlSouth.Name = "pnlSouth";
            this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.South);
            this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(518, 54));
            this.pnlSouth.Size = new System.Drawing.Size(521, 54);
            this.pnlSouth.TabIndex = 43;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(341, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 29);
            this.btnClose.TabIndex = 34;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // EditHarmonicsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(521, 636);
            this.Controls.Add(this.pnlSouth);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlNorth);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditHarmonicsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlNorth.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlSouth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlNorth;
        public System.Windows.Forms.Button btnNextState;
        public System.Windows.Forms.Button btnPrevState;
        public System.Windows.Forms.ComboBox cmbStates;
        private System.Windows.Forms.Label lblState;
        public System.Windows.Forms.Button btnNextSignal;
        public System.Windows.Forms.Button btnPrevSignal;
        public System.Windows.Forms.ComboBox cmbSignals;
        private System.Windows.Forms.Label lblSignal;
        private System.Windows.Forms.Panel pnlCenter;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Panel pnlSouth;
        private Obsaro.UI.Shared.HintPanelButton btnClose;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Label lblTHD;
    }
}
