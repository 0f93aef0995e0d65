namespace Obsaro.F6.UI
{
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;

    partial class RecordingPanel {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ContextMenu m_oTriggerMenu;
        private bool m_bIsRecordOnly;
        private bool m_bSuppressLNTriggers;
        private bool m_bSuppressStateTriggers;
        private bool m_bIgnoreCheckboxEvents;

        private SplitContainerAdv splitContainerAdv1;
        private System.Windows.Forms.Panel pnlNorth;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv cbEnable;
        private Obsaro.UI.Grid.BoundGrid gridRecording;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowNorth;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowNorthInner;
        private PTCTResults ctlResults;

        public int SamplingIndex {
            set { m_oTest.RecordingModel.Sampling = (Obsaro.F6.Model.ESampling)(value + 1); }
            get { return (int)m_oTest.RecordingModel.Sampling - 1; }
        }

        Obsaro.F6.Model.PTCTBase PtCtTest {
            get { return m_oTest as Obsaro.F6.Model.PTCTBase; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.cbEnable = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.gridRecording = new Obsaro.UI.Grid.BoundGrid();
            this.ctlResults = new PTCTResults();
            this.flowNorth = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowNorthInner = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            this.pnlNorth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecording)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowNorth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowNorthInner)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel1.Controls.Add(this.pnlNorth);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel2.Controls.Add(this.ctlResults);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1112, 853);
            this.splitContainerAdv1.SplitterDistance = 399;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style5;
            this.splitContainerAdv1.TabIndex = 33;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.cbEnable);
            this.pnlNorth.Controls.Add(this.gridRecording);
            this.pnlNorth.Location = new System.Drawing.Point(293, 0);
            this.pnlNorth.Name = "pnlNorth";
            this.pnlNorth.Size = new System.Drawing.Size(526, 396);
            this.pnlNorth.TabIndex = 16;
            // 
            // cbEnable
            // 
            this.cbEnable.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEnable.Location = new System.Drawing.Point(61, 5);
            this.cbEnable.MetroColor = System.Drawing.Color.Empty;
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.Size = new System.Drawing.Size(404, 30);
            this.cbEnable.StretchImage = false;
            this.cbEnable.TabIndex = 15;
            this.cbEnable.Text = "$Record Enabled Sources and Inputs";
            this.cbEnable.ThemesEnabled = false;
            // 
            // gridRecording
            // 
            this.gridRecording.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
            this.gridRecording.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BeepEnabledBehavior;
            this.gridRecording.ColCount = 2;
            this.gridRecording.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 250)});
            this.gridRecording.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 1, 10, 2)});
            this.gridRecording.DefaultColWidth = 100;
            this.gridRecording.DefaultRowHeight = 23;
            this.gridRecording.DropDownRowCount = -1;
            this.gridRecording.ForceGridToExactSize = false;
            this.gridRecording.ForceVerticalFitToParent = false;
            this.gridRecording.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridRecording.HighlightFrozenLine = false;
            this.gridRecording.HMargin = 10;
            this.gridRecording.HorizontalThumbTrack = true;
            this.gridRecording.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.gridRecording.HScrollPixel = true;
            this.gridRecording.Location = new System.Drawing.Point(13, 40);
            this.gridRecording.MaxRows = -1;
            this.gridRecording.Name = "gridRecording";
            gridRangeStyle1.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1)));
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Recording Setup";
            gridRangeStyle2.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1)));
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle2.StyleInfo.Text = "$Sampling";
            gridRangeStyle3.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2)));
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridRangeStyle4.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1)));
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle4.StyleInfo.Text = "$Sample Rate";
            gridRangeStyle5.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1)));
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle5.StyleInfo.Text = "$Recording Time";
            gridRangeStyle6.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1)));
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle6.StyleInfo.Text = "$PreTrigger";
            gridRangeStyle7.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1)));
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle7.StyleInfo.Text = "$Triggering";
            gridRangeStyle8.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2)));
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle9.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1)));
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle9.StyleInfo.Text = "$Trigger Source";
            gridRangeStyle10.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1)));
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle10.StyleInfo.Text = "$<det 1>";
            gridRangeStyle11.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1)));
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle11.StyleInfo.Text = "$<det 2>";
            gridRangeStyle12.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 1, 10, 2)));
            gridRangeStyle12.StyleInfo.BaseStyle = "Footnote";
            gridRangeStyle12.StyleInfo.Text = "$Trigger is instanteous\nMust be greater than zero <etc etc>";
            gridRangeStyle12.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Top;
            gridRangeStyle13.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(11)));
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1)));
            gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Upon completion";
            gridRangeStyle15.Range = ((Syncfusion.Windows.Forms.Grid.GridRangeInfo)(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1)));
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Test Rating";
            this.gridRecording.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle15});
            this.gridRecording.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOutside | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SourceAdjacentLine)));
            this.gridRecording.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridRecording.RowCount = 13;
            this.gridRecording.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 38),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(11, 23)});
            this.gridRecording.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeReadOnly;
            this.gridRecording.Size = new System.Drawing.Size(500, 352);
            this.gridRecording.SizingParent = this;
            this.gridRecording.SmartSizeBox = false;
            this.gridRecording.TabIndex = 16;
            this.gridRecording.ThemesEnabled = true;
            this.gridRecording.UseNewLayoutApproach = false;
            this.gridRecording.VerticalThumbTrack = true;
            this.gridRecording.VMargin = 10;
            this.gridRecording.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
            this.gridRecording.VScrollPixel = true;
            this.gridRecording.WatermarkString = null;
            this.gridRecording.WrapByColumns = false;
            // 
            // ctlResults
            // 
            this.ctlResults.BackColor = System.Drawing.Color.AliceBlue;
            this.ctlResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlResults.IsHistory = false;
            this.ctlResults.Location = new System.Drawing.Point(0, 0);
            this.ctlResults.Name = "ctlResults";
            this.ctlResults.Size = new System.Drawing.Size(1112, 447);
            this.ctlResults.TabIndex = 17;
            // 
            // flowNorth
            // 
            this.flowNorth.ContainerControl = this.splitContainerAdv1.Panel1;
            this.flowNorth.HGap = 10;
            this.flowNorth.VGap = 10;
            this.flowNorthInner.ContainerControl = this.pnlNorth;
            this.flowNorthInner.TopMargin = 5;
            // 
            // RecordingPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainerAdv1);
            this.Font = new System.Drawing.Font("Tahoma", 7.255814F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RecordingPanel";
            this.Size = new System.Drawing.Size(1112, 853);
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            this.pnlNorth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecording)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowNorth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowNorthInner)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
