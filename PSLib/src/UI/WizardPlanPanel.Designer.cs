namespace Obsaro.PSLib.UI
{
    partial class WizardPlanPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// 
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.queryPanel = new System.Windows.Forms.Panel();
            this.lblFilterRecordCount = new System.Windows.Forms.Label();
            this.lblQueryRecordCount = new System.Windows.Forms.Label();
            this.btnGo = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.queryControl1 = new QueryControl();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.ctlFilter = new Obsaro.UI.Shared.ColumnFilter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.lblSelect = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.pnlCenter.SuspendLayout();
            this.queryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.queryPanel);
            this.pnlCenter.Controls.Add(this.grid1);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.Location = new System.Drawing.Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(969, 540));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(765, 172));
            this.pnlCenter.Size = new System.Drawing.Size(940, 560);
            this.pnlCenter.TabIndex = 22;
            this.pnlCenter.Text = "pnlCenter";
            // 
            // queryPanel
            // 
            this.queryPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.queryPanel.Controls.Add(this.lblFilterRecordCount);
            this.queryPanel.Controls.Add(this.lblQueryRecordCount);
            this.queryPanel.Controls.Add(this.btnGo);
            this.queryPanel.Controls.Add(this.queryControl1);
            this.queryPanel.Location = new System.Drawing.Point(20, 5);
            this.queryPanel.Name = "queryPanel";
            this.queryPanel.Size = new System.Drawing.Size(900, 200);
            this.queryPanel.TabIndex = 23;
            this.queryPanel.Text = "queryPanel";
            // 
            // lblFilterRecordCount
            // 
            this.lblFilterRecordCount.AutoSize = true;
            this.lblFilterRecordCount.Location = new System.Drawing.Point(756, 175);
            this.lblFilterRecordCount.Name = "lblFilterRecordCount";
            this.lblFilterRecordCount.Size = new System.Drawing.Size(86, 17);
            this.lblFilterRecordCount.TabIndex = 14;
            this.lblFilterRecordCount.Text = "lblFilterCount";
            // 
            // lblQueryRecordCount
            // 
            this.lblQueryRecordCount.AutoSize = true;
            this.lblQueryRecordCount.Location = new System.Drawing.Point(756, 153);
            this.lblQueryRecordCount.Name = "lblQueryRecordCount";
            this.lblQueryRecordCount.Size = new System.Drawing.Size(96, 17);
            this.lblQueryRecordCount.TabIndex = 13;
            this.lblQueryRecordCount.Text = "lblQueryCount";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnGo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnGo.Location = new System.Drawing.Point(756, 120);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(51, 28);
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "_Go";
            this.btnGo.UseVisualStyleBackColor = false;
            // 
            // queryControl1
            // 
            this.queryControl1.BackColor = System.Drawing.Color.AliceBlue;
            this.queryControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queryControl1.IncludeSubfolders = false;
            this.queryControl1.Listener = null;
            this.queryControl1.Location = new System.Drawing.Point(0, 3);
            this.queryControl1.MaximumSize = new System.Drawing.Size(750, 185);
            this.queryControl1.Name = "queryControl1";
            this.queryControl1.SelectedDatabase = null;
            this.queryControl1.Size = new System.Drawing.Size(750, 185);
            this.queryControl1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.grid1.BackColor = this.BackColor;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.AllowAfterScrolling;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 175),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 21)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9)});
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
            this.grid1.Location = new System.Drawing.Point(0, 215);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "_Test Generator Plan Templates";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle3.StyleInfo.Text = "_Metadata";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle4.StyleInfo.Text = "_Database";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "_Filename";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "_Created By";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "_Created Date";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "_Updated By";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "_Updated Date";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle10.StyleInfo.Text = "_Last Used By";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle11.StyleInfo.Text = "_Last Used Date";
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
            gridRangeStyle11});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 30)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeCells;
            this.grid1.Size = new System.Drawing.Size(1170, 155);
            this.grid1.SizingParent = this.pnlCenter;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 27;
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
            // ctlFilter
            // 
            this.ctlFilter.Location = new System.Drawing.Point(0, 590);
            this.ctlFilter.Margin = new System.Windows.Forms.Padding(0);
            this.ctlFilter.Name = "ctlFilter";
            this.borderLayout1.SetPosition(this.ctlFilter, Syncfusion.Windows.Forms.Tools.BorderPosition.South);
            this.borderLayout1.SetPreferredSize(this.ctlFilter, new System.Drawing.Size(912, 50));
            this.ctlFilter.Size = new System.Drawing.Size(1325, 50);
            this.ctlFilter.TabIndex = 26;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new System.Drawing.Size(1109, 75));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlTop, new System.Drawing.Size(934, 30));
            this.pnlTop.Size = new System.Drawing.Size(1325, 30);
            this.pnlTop.TabIndex = 24;
            this.pnlTop.Text = "pnlTop";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(1205, 6);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "_Refresh";
            // 
            // lblSelect
            // 
            this.lblSelect.Location = new System.Drawing.Point(0, 0);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(100, 23);
            this.lblSelect.TabIndex = 0;
            // 
            // WizardPlanPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.ctlFilter);
            this.Controls.Add(this.pnlCenter);
            this.Name = "WizardPlanPanel";
            this.Size = new System.Drawing.Size(1907, 975);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            this.queryPanel.ResumeLayout(false);
            this.queryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Panel queryPanel;
        private System.Windows.Forms.Label lblSelect;
        private Obsaro.UI.Shared.ColumnFilter ctlFilter;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private Obsaro.UI.Shared.HintPanelButton btnGo;
        private QueryControl queryControl1;
        private System.Windows.Forms.Label lblFilterRecordCount;
        private System.Windows.Forms.Label lblQueryRecordCount;
    }
}
