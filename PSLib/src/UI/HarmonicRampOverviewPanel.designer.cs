namespace Obsaro.PSLib.UI
{
    public partial class HarmonicRampOverviewPanel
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo2 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo3 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo4 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo8 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo9 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo11 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo12 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo13 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HarmonicRampOverviewPanel));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.gridParameters = new Obsaro.UI.Grid.BoundGrid();
            this.gridSense = new Obsaro.UI.Grid.BoundGrid();
            this.gridStates = new Obsaro.UI.Grid.BoundGrid();
            this.imageListExpandShrink = new System.Windows.Forms.ImageList(this.components);
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.pnlCompatibility = new System.Windows.Forms.Panel();
            this.lblTestType = new System.Windows.Forms.Label();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayout2 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ctrlHarmonicsPointGrid = new Obsaro.F6.UI.HarmonicsPointGrid();
            this.gridHarmonics = new Obsaro.UI.Grid.BoundGrid();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSense)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStates)).BeginInit();
            this.pnlNorth.SuspendLayout();
            this.pnlCompatibility.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHarmonics)).BeginInit();
            this.SuspendLayout();
            // 
            // gridParameters
            // 
            this.gridParameters.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.gridParameters.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Focus;
            this.gridParameters.ColCount = 2;
            this.gridParameters.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 169),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 110)});
            this.gridParameters.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
            this.gridParameters.DefaultColWidth = 100;
            this.gridParameters.DefaultRowHeight = 23;
            this.gridParameters.ForceGridToExactSize = false;
            this.gridParameters.ForceVerticalFitToParent = false;
            this.gridParameters.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridParameters.HighlightFrozenLine = false;
            this.gridParameters.HMargin = 10;
            this.gridParameters.HorizontalThumbTrack = true;
            this.gridParameters.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParameters.HScrollPixel = true;
            this.gridParameters.Location = new System.Drawing.Point(756, 61);
            this.gridParameters.MaxRows = -1;
            this.gridParameters.Name = "gridParameters";
            this.gridParameters.Properties.MarkColHeader = false;
            this.gridParameters.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Test Parameters";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Name";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Value";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Pre Test Duration";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Post Test Duration";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Delta/Step Duration";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Between Pulses Duration";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Harmonic Limit ";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Is Manual Ramp";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Number of Steps";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Zero Between";
            this.gridParameters.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            this.gridParameters.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToFit) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOwnsGrid)));
            this.gridParameters.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridParameters.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridParameters.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStyles;
            this.gridParameters.Size = new System.Drawing.Size(333, 285);
            this.gridParameters.SizingParent = this;
            this.gridParameters.SmartSizeBox = false;
            this.gridParameters.TabIndex = 0;
            this.gridParameters.ThemesEnabled = true;
            this.gridParameters.UseNewLayoutApproach = false;
            this.gridParameters.UseRightToLeftCompatibleTextBox = true;
            this.gridParameters.VerticalThumbTrack = true;
            this.gridParameters.VMargin = 10;
            this.gridParameters.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParameters.VScrollPixel = true;
            this.gridParameters.WatermarkString = null;
            this.gridParameters.WrapByColumns = false;
            // 
            // gridSense
            // 
            this.gridSense.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.gridSense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSense.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Focus;
            this.gridSense.ColCount = 5;
            this.gridSense.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 129),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 99),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 21)});
            this.gridSense.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5)});
            this.gridSense.DefaultColWidth = 100;
            this.gridSense.DefaultRowHeight = 23;
            this.gridSense.ForceGridToExactSize = false;
            this.gridSense.ForceVerticalFitToParent = false;
            this.gridSense.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridSense.HighlightFrozenLine = false;
            this.gridSense.HMargin = 10;
            this.gridSense.HorizontalThumbTrack = true;
            this.gridSense.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSense.HScrollPixel = true;
            this.gridSense.Location = new System.Drawing.Point(613, 5);
            this.gridSense.MaxRows = -1;
            this.gridSense.Name = "gridSense";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "$Sense Settings";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "Channel ID";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Label";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Connections";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Sense Condition";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle17.StyleInfo.BaseStyle = "";
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle19.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Silver, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
            gridRangeStyle19.StyleInfo.Text = "$Jumpers";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 5);
            gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
            this.gridSense.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20});
            this.gridSense.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToFit) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOwnsGrid)));
            this.gridSense.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSense.RowCount = 7;
            this.gridSense.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
            this.gridSense.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStyles;
            this.gridSense.Size = new System.Drawing.Size(446, 192);
            this.gridSense.SizingParent = this;
            this.gridSense.SmartSizeBox = false;
            this.gridSense.TabIndex = 18;
            this.gridSense.ThemesEnabled = true;
            this.gridSense.UseNewLayoutApproach = false;
            this.gridSense.VerticalThumbTrack = true;
            this.gridSense.VMargin = 10;
            this.gridSense.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSense.VScrollPixel = true;
            this.gridSense.WatermarkString = null;
            this.gridSense.WrapByColumns = false;
            // 
            // gridStates
            // 
            this.gridStates.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.gridStates.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Focus;
            this.gridStates.ColCount = 8;
            this.gridStates.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 6),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 61)});
            this.gridStates.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8)});
            this.gridStates.DefaultColWidth = 75;
            this.gridStates.DefaultRowHeight = 20;
            this.gridStates.ForceGridToExactSize = false;
            this.gridStates.ForceVerticalFitToParent = false;
            this.gridStates.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo1.Col = -1;
            gridCellInfo1.Row = -1;
            gridCellInfo2.Col = 4;
            gridCellInfo2.Row = -1;
            gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo3.Col = 1;
            gridCellInfo3.Row = 1;
            gridCellInfo3.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo3.StyleInfo.Text = "$Action State Summary";
            gridCellInfo4.Col = 7;
            gridCellInfo4.Row = 1;
            gridCellInfo4.StyleInfo.BaseStyle = "";
            gridCellInfo4.StyleInfo.BorderMargins.Bottom = 1;
            gridCellInfo4.StyleInfo.BorderMargins.Left = 5;
            gridCellInfo4.StyleInfo.BorderMargins.Right = 5;
            gridCellInfo4.StyleInfo.BorderMargins.Top = 1;
            gridCellInfo4.StyleInfo.CellType = "Static";
            gridCellInfo4.StyleInfo.Description = "Control Panel...";
            gridCellInfo4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridCellInfo5.Col = 1;
            gridCellInfo5.Row = 2;
            gridCellInfo5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo5.StyleInfo.Text = "$Sources";
            gridCellInfo6.Col = 2;
            gridCellInfo6.Row = 2;
            gridCellInfo6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo6.StyleInfo.Text = "$connections";
            gridCellInfo7.Col = 5;
            gridCellInfo7.Row = 2;
            gridCellInfo7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridCellInfo7.StyleInfo.Text = "$Action";
            gridCellInfo8.Col = 1;
            gridCellInfo8.Row = 3;
            gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo8.StyleInfo.Text = "$Name";
            gridCellInfo9.Col = 2;
            gridCellInfo9.Row = 3;
            gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo9.StyleInfo.Text = "$HI";
            gridCellInfo10.Col = 3;
            gridCellInfo10.Row = 3;
            gridCellInfo10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo10.StyleInfo.Text = "$LO";
            gridCellInfo11.Col = 5;
            gridCellInfo11.Row = 3;
            gridCellInfo11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo11.StyleInfo.Text = "$Enable Harmonics";
            gridCellInfo12.Col = 6;
            gridCellInfo12.Row = 3;
            gridCellInfo12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo12.StyleInfo.Text = "$Amplitude";
            gridCellInfo13.Col = 7;
            gridCellInfo13.Row = 3;
            gridCellInfo13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo13.StyleInfo.Text = "$Phase";
            gridCellInfo14.Col = 8;
            gridCellInfo14.Row = 3;
            gridCellInfo14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridCellInfo14.StyleInfo.Text = "$Frequency";
            this.gridStates.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1,
            gridCellInfo2,
            gridCellInfo3,
            gridCellInfo4,
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo8,
            gridCellInfo9,
            gridCellInfo10,
            gridCellInfo11,
            gridCellInfo12,
            gridCellInfo13,
            gridCellInfo14});
            this.gridStates.HighlightFrozenLine = false;
            this.gridStates.HMargin = 10;
            this.gridStates.HorizontalThumbTrack = true;
            this.gridStates.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStates.HScrollPixel = true;
            this.gridStates.Location = new System.Drawing.Point(66, 5);
            this.gridStates.MaxRows = -1;
            this.gridStates.Name = "gridStates";
            this.gridStates.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToFit) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOwnsGrid)));
            this.gridStates.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridStates.RowCount = 4;
            this.gridStates.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 27)});
            this.gridStates.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.Default;
            this.gridStates.Size = new System.Drawing.Size(532, 144);
            this.gridStates.SizingParent = this;
            this.gridStates.SmartSizeBox = false;
            this.gridStates.TabIndex = 23;
            this.gridStates.ThemesEnabled = true;
            this.gridStates.UseNewLayoutApproach = false;
            this.gridStates.VerticalThumbTrack = true;
            this.gridStates.VMargin = 10;
            this.gridStates.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridStates.VScrollPixel = true;
            this.gridStates.WatermarkString = null;
            this.gridStates.WrapByColumns = false;
            // 
            // imageListExpandShrink
            // 
            this.imageListExpandShrink.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExpandShrink.ImageStream")));
            this.imageListExpandShrink.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListExpandShrink.Images.SetKeyName(0, "expandplot2.bmp");
            this.imageListExpandShrink.Images.SetKeyName(1, "shrinkplot2.bmp");
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.pnlCompatibility);
            this.pnlNorth.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNorth.Location = new System.Drawing.Point(0, 0);
            this.pnlNorth.Name = "pnlNorth";
            this.pnlNorth.Size = new System.Drawing.Size(1149, 35);
            this.pnlNorth.TabIndex = 25;
            // 
            // pnlCompatibility
            // 
            this.pnlCompatibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCompatibility.Controls.Add(this.lblTestType);
            this.pnlCompatibility.Location = new System.Drawing.Point(684, 0);
            this.pnlCompatibility.Name = "pnlCompatibility";
            this.pnlCompatibility.Size = new System.Drawing.Size(461, 30);
            this.pnlCompatibility.TabIndex = 13;
            // 
            // lblTestType
            // 
            this.lblTestType.AutoSize = true;
            this.lblTestType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestType.Location = new System.Drawing.Point(268, 3);
            this.lblTestType.Name = "lblTestType";
            this.lblTestType.Size = new System.Drawing.Size(183, 21);
            this.lblTestType.TabIndex = 9;
            this.lblTestType.Text = "$Harmonics Ramp Test";
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Near;
            this.flowLayout1.HorzNearMargin = 10;
            this.flowLayout1.TopMargin = 3;
            // 
            // flowLayout2
            // 
            this.flowLayout2.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayout2.ContainerControl = this.pnlCompatibility;
            this.flowLayout2.HorzFarMargin = 10;
            this.flowLayout2.TopMargin = 3;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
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
            this.splitContainerAdv1.Panel1.AutoScroll = true;
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel1.Controls.Add(this.ctrlHarmonicsPointGrid);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridHarmonics);
            this.splitContainerAdv1.Panel1.Controls.Add(this.pnlNorth);
            this.splitContainerAdv1.Panel1.Controls.Add(this.gridParameters);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.AutoScroll = true;
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridStates);
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridSense);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1149, 791);
            this.splitContainerAdv1.SplitterDistance = 470;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style7;
            this.splitContainerAdv1.TabIndex = 15;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // ctrlHarmonicsPointGrid
            // 
            this.ctrlHarmonicsPointGrid.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlHarmonicsPointGrid.IsHistory = false;
            this.ctrlHarmonicsPointGrid.Location = new System.Drawing.Point(57, 61);
            this.ctrlHarmonicsPointGrid.Name = "ctrlHarmonicsPointGrid";
            this.ctrlHarmonicsPointGrid.ReadOnly = false;
            this.ctrlHarmonicsPointGrid.ShowResults = false;
            this.ctrlHarmonicsPointGrid.Size = new System.Drawing.Size(636, 159);
            this.ctrlHarmonicsPointGrid.TabIndex = 31;
            // 
            // gridHarmonics
            // 
            this.gridHarmonics.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.None;
            this.gridHarmonics.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Focus;
            this.gridHarmonics.ColCount = 9;
            this.gridHarmonics.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 15)});
            this.gridHarmonics.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 7)});
            this.gridHarmonics.DefaultColWidth = 100;
            this.gridHarmonics.DefaultRowHeight = 23;
            this.gridHarmonics.ForceGridToExactSize = false;
            this.gridHarmonics.ForceVerticalFitToParent = false;
            this.gridHarmonics.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridHarmonics.HighlightFrozenLine = false;
            this.gridHarmonics.HMargin = 10;
            this.gridHarmonics.HorizontalThumbTrack = true;
            this.gridHarmonics.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHarmonics.HScrollPixel = true;
            this.gridHarmonics.Location = new System.Drawing.Point(97, 238);
            this.gridHarmonics.MaxRows = -1;
            this.gridHarmonics.Name = "gridHarmonics";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
            gridRangeStyle21.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle23.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle26.StyleInfo.Text = "$Harmonic Content";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 2, 8);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle28.StyleInfo.Text = "#";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "$Harmonic Order";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Enable";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle31.StyleInfo.Text = "$initial (%)";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Phase Offset";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle33.StyleInfo.Text = "$Delta (+/-) per Step";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 5, 7);
            gridRangeStyle34.StyleInfo.BaseStyle = "";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle35.StyleInfo.BaseStyle = "Footnote";
            gridRangeStyle35.StyleInfo.Text = "*";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 6);
            gridRangeStyle36.StyleInfo.BaseStyle = "Footnote";
            gridRangeStyle36.StyleInfo.Text = "$* Reference Harmonic";
            this.gridHarmonics.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36});
            this.gridHarmonics.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToFit) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOwnsGrid)));
            this.gridHarmonics.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridHarmonics.RowCount = 5;
            this.gridHarmonics.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
            this.gridHarmonics.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStyles;
            this.gridHarmonics.Size = new System.Drawing.Size(487, 156);
            this.gridHarmonics.SizingParent = this;
            this.gridHarmonics.SmartSizeBox = false;
            this.gridHarmonics.TabIndex = 30;
            this.gridHarmonics.ThemesEnabled = true;
            this.gridHarmonics.UseNewLayoutApproach = false;
            this.gridHarmonics.UseRightToLeftCompatibleTextBox = true;
            this.gridHarmonics.VerticalThumbTrack = true;
            this.gridHarmonics.VMargin = 10;
            this.gridHarmonics.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHarmonics.VScrollPixel = true;
            this.gridHarmonics.WatermarkString = null;
            this.gridHarmonics.WrapByColumns = false;
            // 
            // HarmonicRampOverviewPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.splitContainerAdv1);
            this.Name = "HarmonicRampOverviewPanel";
            this.Size = new System.Drawing.Size(1149, 791);
            ((System.ComponentModel.ISupportInitialize)(this.gridParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSense)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridStates)).EndInit();
            this.pnlNorth.ResumeLayout(false);
            this.pnlCompatibility.ResumeLayout(false);
            this.pnlCompatibility.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).EndInit();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHarmonics)).EndInit();
            this.ResumeLayout(false);

        }

        
        #endregion
        private Obsaro.UI.Grid.BoundGrid gridParameters;
        private Obsaro.UI.Grid.BoundGrid gridSense;
        private Obsaro.UI.Grid.BoundGrid gridStates;
        private System.Windows.Forms.Panel pnlNorth;
        private System.Windows.Forms.Panel pnlCompatibility;
        
        private System.Windows.Forms.Label lblTestType;
        private System.Windows.Forms.ImageList imageListExpandShrink;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout2;
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
        private F6.UI.HarmonicsPointGrid ctrlHarmonicsPointGrid;
        private System.Windows.Forms.ToolTip toolTip1;
        private Obsaro.UI.Grid.BoundGrid gridHarmonics;
    }
}
