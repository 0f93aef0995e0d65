using Obsaro.F6.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
    partial class ExternTestPathUpdateDialog
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle18 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle19 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle20 = new GridRangeStyle();
            GatherFilesWorker = new BackgroundWorker();
            ProcessFilesWorker = new BackgroundWorker();
            gridExePath = new BoundGrid();
            gridFolders = new BoundGrid();
            progressBar1 = new ProgressBar();
            lblStatus = new Label();
            splitContainer1 = new SplitContainerAdv();
            pnlPaths = new Panel();
            panel1 = new Panel();
            relayFileSelectionControl1 = new RelayFileSelectionControl();
            pnlFolders = new Panel();
            pnlStatus = new Panel();
            btnClose = new Button();
            btnView = new Button();
            btnAction = new Button();
            btnCancel = new Button();
            ((ISupportInitialize)(this.gridExePath)).BeginInit();
            ((ISupportInitialize)(this.gridFolders)).BeginInit();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlPaths.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlFolders.SuspendLayout();
            this.pnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // GatherFilesWorker
            // 
            this.GatherFilesWorker.WorkerReportsProgress = true;
            this.GatherFilesWorker.WorkerSupportsCancellation = true;
            // 
            // ProcessFilesWorker
            // 
            this.ProcessFilesWorker.WorkerReportsProgress = true;
            this.ProcessFilesWorker.WorkerSupportsCancellation = true;
            // 
            // gridExePath
            // 
            this.gridExePath.ActivateCurrentCellBehavior = GridCellActivateAction.SelectAll | GridCellActivateAction.DblClickOnCell;
            this.gridExePath.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.EnterEditModeAndContinue;
            this.gridExePath.ColCount = 3;
            this.gridExePath.ColWidthEntries.AddRange(new GridColWidth[]{new GridColWidth(0, 10), new GridColWidth(1, 388), new GridColWidth(2, 410), new GridColWidth(3, 32)});
            this.gridExePath.CoveredRanges.AddRange(new GridRangeInfo[]{GridRangeInfo.Cells(BNR, TCL, BNR, AFT)});
            this.gridExePath.DefaultColWidth = 100;
            this.gridExePath.DefaultRowHeight = 20;
            this.gridExePath.ForceGridToExactSize = false;
            this.gridExePath.ForceVerticalFitToParent = false;
            this.gridExePath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridExePath.HighlightFrozenLine = false;
            this.gridExePath.HMargin = 10;
            this.gridExePath.HorizontalThumbTrack = true;
            this.gridExePath.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridExePath.HScrollPixel = true;
            this.gridExePath.Location = new System.Drawing.Point(37, 12);
            this.gridExePath.MaxRows = -1;
            this.gridExePath.Name = "gridExePath";
            gridRangeStyle1.Range = GridRangeInfo.Col(ELP);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.Range = GridRangeInfo.Row(BNR);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "EXE Path Conversion";
            gridRangeStyle3.Range = GridRangeInfo.Cell(BNR, TCL);
            gridRangeStyle3.StyleInfo.Text = "EXEPath Update";
            gridRangeStyle4.Range = GridRangeInfo.Cell(BNR, AFT);
            gridRangeStyle4.StyleInfo.Text = "";
            gridRangeStyle5.Range = GridRangeInfo.Cell(BNR, ELP);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = GridRangeInfo.Row(HDR);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle6.StyleInfo.TextAlign = GridTextAlign.Left;
            gridRangeStyle7.Range = GridRangeInfo.Cell(HDR, TCL);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "Original EXEPath String";
            gridRangeStyle7.StyleInfo.TextAlign = GridTextAlign.Left;
            gridRangeStyle8.Range = GridRangeInfo.Cell(HDR, AFT);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "Update to This Path";
            gridRangeStyle9.Range = GridRangeInfo.Cell(HDR, ELP);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = GridRangeInfo.Cell(9, TCL);
            gridRangeStyle10.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle10.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            this.gridExePath.RangeStyles.AddRange(new GridRangeStyle[]{gridRangeStyle1, gridRangeStyle2, gridRangeStyle3, gridRangeStyle4, gridRangeStyle5, gridRangeStyle6, gridRangeStyle7, gridRangeStyle8, gridRangeStyle9, gridRangeStyle10});
            this.gridExePath.ResizeColsBehavior = GridResizeCellsBehavior.ExactAny | GridResizeCellsBehavior.ResizeColumnInvalidate;
            this.gridExePath.RightToLeft = RightToLeft.No;
            this.gridExePath.RowCount = 9;
            this.gridExePath.RowHeightEntries.AddRange(new GridRowHeight[]{new GridRowHeight(0, 21)});
            this.gridExePath.ScrollFrozen = false;
            this.gridExePath.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeCells;
            this.gridExePath.Size = new System.Drawing.Size(920, 184);
            this.gridExePath.SizingParent = this;
            this.gridExePath.SmartSizeBox = false;
            this.gridExePath.TabIndex = 7;
            this.gridExePath.ThemesEnabled = true;
            this.gridExePath.UseNewLayoutApproach = false;
            this.gridExePath.UseRightToLeftCompatibleTextBox = true;
            this.gridExePath.VerticalThumbTrack = true;
            this.gridExePath.VMargin = 10;
            this.gridExePath.VScrollBehavior = GridScrollbarMode.Normal;
            this.gridExePath.VScrollPixel = true;
            this.gridExePath.WatermarkString = null;
            this.gridExePath.WrapByColumns = false;
            // 
            // gridFolders
            // 
            this.gridFolders.ActivateCurrentCellBehavior = GridCellActivateAction.SelectAll | GridCellActivateAction.DblClickOnCell;
            this.gridFolders.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.EnterEditModeAndContinue;
            this.gridFolders.ColCount = 3;
            this.gridFolders.ColWidthEntries.AddRange(new GridColWidth[]{new GridColWidth(0, 10), new GridColWidth(1, 418), new GridColWidth(2, 418), new GridColWidth(3, 29)});
            this.gridFolders.CoveredRanges.AddRange(new GridRangeInfo[]{GridRangeInfo.Cells(BNR, TCL, BNR, AFT)});
            this.gridFolders.DefaultColWidth = 100;
            this.gridFolders.DefaultRowHeight = 20;
            this.gridFolders.ForceGridToExactSize = false;
            this.gridFolders.ForceVerticalFitToParent = false;
            this.gridFolders.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridFolders.HighlightFrozenLine = false;
            this.gridFolders.HMargin = 10;
            this.gridFolders.HorizontalThumbTrack = true;
            this.gridFolders.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridFolders.HScrollPixel = true;
            this.gridFolders.Location = new System.Drawing.Point(37, 12);
            this.gridFolders.MaxRows = -1;
            this.gridFolders.Name = "gridFolders";
            gridRangeStyle11.Range = GridRangeInfo.Col(ELP);
            gridRangeStyle11.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle12.Range = GridRangeInfo.Row(BNR);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "EXE Path Conversion";
            gridRangeStyle13.Range = GridRangeInfo.Cell(BNR, TCL);
            gridRangeStyle13.StyleInfo.Text = "Working Directory Update Update";
            gridRangeStyle14.Range = GridRangeInfo.Cell(BNR, AFT);
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle15.Range = GridRangeInfo.Cell(BNR, ELP);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = GridRangeInfo.Row(HDR);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.TextAlign = GridTextAlign.Left;
            gridRangeStyle17.Range = GridRangeInfo.Cell(HDR, TCL);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "Original Working Directory String";
            gridRangeStyle17.StyleInfo.TextAlign = GridTextAlign.Left;
            gridRangeStyle18.Range = GridRangeInfo.Cell(HDR, AFT);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "Update to This Path";
            gridRangeStyle19.Range = GridRangeInfo.Cell(HDR, ELP);
            gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle20.Range = GridRangeInfo.Cell(9, TCL);
            gridRangeStyle20.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle20.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
            this.gridFolders.RangeStyles.AddRange(new GridRangeStyle[]{gridRangeStyle11, gridRangeStyle12, gridRangeStyle13, gridRangeStyle14, gridRangeStyle15, gridRangeStyle16, gridRangeStyle17, gridRangeStyle18, gridRangeStyle19, gridRangeStyle20});
            this.gridFolders.ResizeColsBehavior = GridResizeCellsBehavior.ExactAny | GridResizeCellsBehavior.ResizeColumnInvalidate;
            this.gridFolders.RightToLeft = RightToLeft.No;
            this.gridFolders.RowCount = 9;
            this.gridFolders.RowHeightEntries.AddRange(new GridRowHeight[]{new GridRowHeight(0, 21)});
            this.gridFolders.ScrollFrozen = false;
            this.gridFolders.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeCells;
            this.gridFolders.Size = new System.Drawing.Size(920, 184);
            this.gridFolders.SizingParent = this;
            this.gridFolders.SmartSizeBox = false;
            this.gridFolders.TabIndex = 13;
            this.gridFolders.ThemesEnabled = true;
            this.gridFolders.UseNewLayoutApproach = false;
            this.gridFolders.UseRightToLeftCompatibleTextBox = true;
            this.gridFolders.VerticalThumbTrack = true;
            this.gridFolders.VMargin = 10;
            this.gridFolders.VScrollBehavior = GridScrollbarMode.Normal;
            this.gridFolders.VScrollPixel = true;
            this.gridFolders.WatermarkString = null;
            this.gridFolders.WrapByColumns = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.progressBar1.Location = new System.Drawing.Point(381, 24);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(177, 23);
            this.progressBar1.TabIndex = 15;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(16, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(374, 25);
            this.lblStatus.TabIndex = 11;
            this.lblStatus.Text = "${0} EXTERN  tests found in {1} ProtectionSuite files";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
            this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel1.Controls.Add(this.pnlPaths);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel2.Controls.Add(this.pnlFolders);
            this.splitContainer1.Panel2.Controls.Add(this.pnlStatus);
            this.splitContainer1.Size = new System.Drawing.Size(1030, 731);
            this.splitContainer1.SplitterDistance = 354;
            this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.VS2005;
            this.splitContainer1.TabIndex = 14;
            // 
            // pnlPaths
            // 
            this.pnlPaths.Controls.Add(this.gridExePath);
            this.pnlPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPaths.Location = new System.Drawing.Point(0, 63);
            this.pnlPaths.Name = "pnlPaths";
            this.pnlPaths.Size = new System.Drawing.Size(1030, 291);
            this.pnlPaths.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.relayFileSelectionControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1030, 63);
            this.panel1.TabIndex = 7;
            // 
            // relayFileSelectionControl1
            // 
            this.relayFileSelectionControl1.Location = new System.Drawing.Point(37, 0);
            this.relayFileSelectionControl1.Name = "relayFileSelectionControl1";
            this.relayFileSelectionControl1.Size = new System.Drawing.Size(938, 51);
            this.relayFileSelectionControl1.TabIndex = 0;
            // 
            // pnlFolders
            // 
            this.pnlFolders.Controls.Add(this.gridFolders);
            this.pnlFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFolders.Location = new System.Drawing.Point(0, 0);
            this.pnlFolders.Name = "pnlFolders";
            this.pnlFolders.Size = new System.Drawing.Size(1030, 306);
            this.pnlFolders.TabIndex = 13;
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.btnClose);
            this.pnlStatus.Controls.Add(this.progressBar1);
            this.pnlStatus.Controls.Add(this.btnView);
            this.pnlStatus.Controls.Add(this.btnAction);
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Controls.Add(this.btnCancel);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 306);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(1030, 64);
            this.pnlStatus.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(893, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(118, 33);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnView
            // 
            this.btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Location = new System.Drawing.Point(769, 6);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(118, 33);
            this.btnView.TabIndex = 13;
            this.btnView.Text = "$View Logs";
            this.btnView.UseVisualStyleBackColor = true;
            // 
            // btnAction
            // 
            this.btnAction.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAction.Location = new System.Drawing.Point(575, 19);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(188, 33);
            this.btnAction.TabIndex = 12;
            this.btnAction.Text = "$Find EXTERN Test Paths";
            this.btnAction.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(785, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(118, 33);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ExternTestPathUpdateDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(1030, 731);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ExternTestPathUpdateDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.gridExePath)).EndInit();
            ((ISupportInitialize)(this.gridFolders)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlPaths.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlFolders.ResumeLayout(false);
            this.pnlStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private BoundGrid gridExePath;
        private BoundGrid gridFolders;
        private ProgressBar progressBar1;
        private Label lblStatus;
        protected SplitContainerAdv splitContainer1;
        private Panel pnlPaths;
        private Panel panel1;
        private Panel pnlFolders;
        private Panel pnlStatus;
        private Button btnView;
        private Button btnAction;
        private Button btnCancel;
        private Button btnClose;
        private RelayFileSelectionControl relayFileSelectionControl1;
    }
}
