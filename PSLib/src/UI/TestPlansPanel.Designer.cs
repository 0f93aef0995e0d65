namespace Obsaro.PSLib.UI
{
    partial class TestPlansPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.flowLayoutCenter = new Syncfusion.Windows.Forms.Tools.FlowLayout( this.components );
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.gridPlans = new Obsaro.UI.Grid.BoundGrid();
            this.lblNoFile = new System.Windows.Forms.Label();
            this.gridOverlay = new Obsaro.UI.Grid.BoundGrid();
            this.flowLayoutNorth = new Syncfusion.Windows.Forms.Tools.FlowLayout( this.components );
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.gridHeader = new Obsaro.UI.Grid.BoundGrid();
            this.flowLayoutErrors = new Syncfusion.Windows.Forms.Tools.FlowLayout( this.components );
            this.pnlErrors = new System.Windows.Forms.Panel();
            this.lblErrors = new System.Windows.Forms.Label();
            this.lnkShowErrors = new System.Windows.Forms.LinkLabel();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout( this.components );
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutCenter ) ).BeginInit();
            this.pnlCenter.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.gridPlans ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.gridOverlay ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutNorth ) ).BeginInit();
            this.pnlNorth.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.gridHeader ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutErrors ) ).BeginInit();
            this.pnlErrors.SuspendLayout();
            this.pnlSouth.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.borderLayout1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutCenter
            // 
            this.flowLayoutCenter.ContainerControl = this.pnlCenter;
            this.flowLayoutCenter.TopMargin = 5;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add( this.gridPlans );
            this.pnlCenter.Controls.Add( this.lblNoFile );
            this.pnlCenter.Controls.Add( this.gridOverlay );
            this.pnlCenter.Location = new System.Drawing.Point( 0, 78 );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetMinimumSize( this.pnlCenter, new System.Drawing.Size( 1279, 444 ) );
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition( this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetPreferredSize( this.pnlCenter, new System.Drawing.Size( 690, 187 ) );
            this.pnlCenter.Size = new System.Drawing.Size( 1279, 444 );
            this.pnlCenter.TabIndex = 12;
            // 
            // gridPlans
            // 
            this.gridPlans.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridPlans.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Change;
            this.gridPlans.ColCount = 18;
            this.gridPlans.ColWidthEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 268),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(33, 100)} );
            this.gridPlans.CoveredRanges.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 12, 3, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 3, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 15, 3, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 16, 3, 16),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 17, 3, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6)} );
            this.gridPlans.DefaultColWidth = 100;
            this.gridPlans.DefaultRowHeight = 23;
            this.gridPlans.ForceGridToExactSize = false;
            this.gridPlans.ForceVerticalFitToParent = false;
            this.gridPlans.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPlans.HighlightFrozenLine = false;
            this.gridPlans.HMargin = 10;
            this.gridPlans.HorizontalThumbTrack = true;
            this.gridPlans.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPlans.HScrollPixel = true;
            this.gridPlans.Location = new System.Drawing.Point( 21, 5 );
            this.gridPlans.MaxRows = -1;
            this.gridPlans.Name = "gridPlans";
            this.gridPlans.Properties.MarkColHeader = false;
            this.gridPlans.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 1 );
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols( 2, 3 );
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 10 );
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 13 );
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 18 );
            gridRangeStyle5.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 1, 2, 2, 2 );
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 3 );
            gridRangeStyle7.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle7.StyleInfo.Text = "$Test Plans";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 1, 18, 2, 18 );
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 3 );
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "#";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 4 );
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Test Plan Name";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 5 );
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "Enabled";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 6 );
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Comments";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 7 );
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$# Tests";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 8 );
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Settings Group";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 9 );
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Last Run (Any)";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 2, 11, 3, 11 );
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Last Run (Compliant)";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 12 );
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Retest Due";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 14 );
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Created";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 15 );
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Modified";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 16 );
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Formula Errors";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 17 );
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle21.StyleInfo.Text = "$WorkOrder Number";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 4, 3 );
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            this.gridPlans.RangeStyles.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22} );
            this.gridPlans.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOuter | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle;
            this.gridPlans.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPlans.RowCount = 4;
            this.gridPlans.RowHeightEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)} );
            this.gridPlans.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.None;
            this.gridPlans.Size = new System.Drawing.Size( 1236, 126 );
            this.gridPlans.SizingParent = this;
            this.gridPlans.SmartSizeBox = false;
            this.gridPlans.TabIndex = 0;
            this.gridPlans.ThemesEnabled = true;
            this.gridPlans.UseNewLayoutApproach = false;
            this.gridPlans.UseRightToLeftCompatibleTextBox = true;
            this.gridPlans.VerticalThumbTrack = true;
            this.gridPlans.VMargin = 10;
            this.gridPlans.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPlans.VScrollPixel = true;
            this.gridPlans.WatermarkString = null;
            this.gridPlans.WrapByColumns = false;
            // 
            // lblNoFile
            // 
            this.lblNoFile.AutoSize = true;
            this.lblNoFile.Font = new System.Drawing.Font( "Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.lblNoFile.ForeColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 128 ) ) ) ), ( (int) ( ( (byte) ( 0 ) ) ) ) );
            this.lblNoFile.Location = new System.Drawing.Point( 472, 136 );
            this.lblNoFile.Name = "lblNoFile";
            this.lblNoFile.Size = new System.Drawing.Size( 334, 21 );
            this.lblNoFile.TabIndex = 1;
            this.lblNoFile.Text = "$Presently, there is no relay file open.";
            // 
            // gridOverlay
            // 
            this.gridOverlay.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridOverlay.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Change;
            this.gridOverlay.ColCount = 2;
            this.gridOverlay.ColWidthEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 141),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 21)} );
            this.flowLayoutCenter.SetConstraints( this.gridOverlay, new Syncfusion.Windows.Forms.Tools.FlowLayoutConstraints( false, Syncfusion.Windows.Forms.Tools.HorzFlowAlign.Left, Syncfusion.Windows.Forms.Tools.VertFlowAlign.Bottom, false, false, false ) );
            this.gridOverlay.DefaultColWidth = 100;
            this.gridOverlay.DefaultRowHeight = 23;
            this.gridOverlay.ForceGridToExactSize = false;
            this.gridOverlay.ForceVerticalFitToParent = false;
            this.gridOverlay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridOverlay.HighlightFrozenLine = false;
            this.gridOverlay.HMargin = 10;
            this.gridOverlay.HorizontalThumbTrack = true;
            this.gridOverlay.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridOverlay.HScrollPixel = true;
            this.gridOverlay.Location = new System.Drawing.Point( 698, 248 );
            this.gridOverlay.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
            this.gridOverlay.MaxRows = -1;
            this.gridOverlay.Name = "gridOverlay";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 1 );
            gridRangeStyle23.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle23.StyleInfo.CellType = "CheckBox";
            gridRangeStyle23.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo( Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 248 ) ) ) ), ( (int) ( ( (byte) ( 218 ) ) ) ), ( (int) ( ( (byte) ( 122 ) ) ) ) ), System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 254 ) ) ) ), ( (int) ( ( (byte) ( 248 ) ) ) ), ( (int) ( ( (byte) ( 228 ) ) ) ) ) );
            gridRangeStyle23.StyleInfo.Text = "1";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 2 );
            gridRangeStyle24.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle24.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            gridRangeStyle24.StyleInfo.Text = "$Hide disabled Tests";
            this.gridOverlay.RangeStyles.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle23,
            gridRangeStyle24} );
            this.gridOverlay.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOuter | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle;
            this.gridOverlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridOverlay.RowCount = 1;
            this.gridOverlay.RowHeightEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)} );
            this.gridOverlay.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.None;
            this.gridOverlay.Size = new System.Drawing.Size( 208, 56 );
            this.gridOverlay.SizingParent = this.pnlCenter;
            this.gridOverlay.SmartSizeBox = false;
            this.gridOverlay.TabIndex = 7;
            this.gridOverlay.ThemesEnabled = true;
            this.gridOverlay.UseNewLayoutApproach = false;
            this.gridOverlay.VerticalThumbTrack = true;
            this.gridOverlay.VMargin = 10;
            this.gridOverlay.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridOverlay.VScrollPixel = true;
            this.gridOverlay.WatermarkString = null;
            this.gridOverlay.WrapByColumns = false;
            // 
            // flowLayoutNorth
            // 
            this.flowLayoutNorth.ContainerControl = this.pnlNorth;
            this.flowLayoutNorth.HorzNearMargin = 10;
            this.flowLayoutNorth.TopMargin = 10;
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add( this.gridHeader );
            this.pnlNorth.Location = new System.Drawing.Point( 0, 0 );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetMinimumSize( this.pnlNorth, new System.Drawing.Size( 1279, 78 ) );
            this.pnlNorth.Name = "pnlNorth";
            this.borderLayout1.SetPosition( this.pnlNorth, Syncfusion.Windows.Forms.Tools.BorderPosition.Top );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetPreferredSize( this.pnlNorth, new System.Drawing.Size( 200, 78 ) );
            this.pnlNorth.Size = new System.Drawing.Size( 1279, 78 );
            this.pnlNorth.TabIndex = 13;
            // 
            // gridHeader
            // 
            this.gridHeader.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridHeader.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Change;
            this.gridHeader.ColCount = 3;
            this.gridHeader.ColWidthEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 368),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 430)} );
            this.gridHeader.CoveredRanges.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3)} );
            this.gridHeader.DefaultColWidth = 100;
            this.gridHeader.DefaultRowHeight = 20;
            this.gridHeader.ForceGridToExactSize = false;
            this.gridHeader.ForceVerticalFitToParent = false;
            this.gridHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridHeader.HighlightFrozenLine = false;
            this.gridHeader.HMargin = 10;
            this.gridHeader.HorizontalThumbTrack = true;
            this.gridHeader.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHeader.HScrollPixel = true;
            this.gridHeader.Location = new System.Drawing.Point( 155, 10 );
            this.gridHeader.MaxRows = -1;
            this.gridHeader.Name = "gridHeader";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 1 );
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Relay Name";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 3 );
            gridRangeStyle26.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle26.StyleInfo.Text = "";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 1 );
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "$File Path";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 2 );
            gridRangeStyle28.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle28.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            this.gridHeader.RangeStyles.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28} );
            this.gridHeader.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOuter | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle;
            this.gridHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridHeader.RowCount = 2;
            this.gridHeader.RowHeightEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)} );
            this.gridHeader.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.None;
            this.gridHeader.Size = new System.Drawing.Size( 978, 71 );
            this.gridHeader.SizingParent = this;
            this.gridHeader.SmartSizeBox = false;
            this.gridHeader.TabIndex = 5;
            this.gridHeader.ThemesEnabled = true;
            this.gridHeader.UseNewLayoutApproach = false;
            this.gridHeader.UseRightToLeftCompatibleTextBox = true;
            this.gridHeader.VerticalThumbTrack = true;
            this.gridHeader.VMargin = 10;
            this.gridHeader.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHeader.VScrollPixel = true;
            this.gridHeader.WatermarkString = null;
            this.gridHeader.WrapByColumns = false;
            // 
            // flowLayoutErrors
            // 
            this.flowLayoutErrors.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayoutErrors.ContainerControl = this.pnlErrors;
            this.flowLayoutErrors.HorzNearMargin = 10;
            this.flowLayoutErrors.TopMargin = 5;
            // 
            // pnlErrors
            // 
            this.pnlErrors.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.pnlErrors.Controls.Add( this.lblErrors );
            this.pnlErrors.Controls.Add( this.lnkShowErrors );
            this.pnlErrors.Location = new System.Drawing.Point( 822, 0 );
            this.pnlErrors.Name = "pnlErrors";
            this.pnlErrors.Size = new System.Drawing.Size( 454, 32 );
            this.pnlErrors.TabIndex = 10;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.lblErrors.ForeColor = System.Drawing.Color.Blue;
            this.lblErrors.Location = new System.Drawing.Point( 271, 5 );
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size( 133, 14 );
            this.lblErrors.TabIndex = 1;
            this.lblErrors.Text = "$ <xx> Formula errors ";
            // 
            // lnkShowErrors
            // 
            this.lnkShowErrors.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.lnkShowErrors.AutoSize = true;
            this.lnkShowErrors.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.lnkShowErrors.Location = new System.Drawing.Point( 409, 5 );
            this.lnkShowErrors.Name = "lnkShowErrors";
            this.lnkShowErrors.Size = new System.Drawing.Size( 45, 14 );
            this.lnkShowErrors.TabIndex = 8;
            this.lnkShowErrors.TabStop = true;
            this.lnkShowErrors.Text = "$Show";
            // 
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add( this.pnlErrors );
            this.pnlSouth.Location = new System.Drawing.Point( 0, 522 );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetMinimumSize( this.pnlSouth, new System.Drawing.Size( 1279, 32 ) );
            this.pnlSouth.Name = "pnlSouth";
            this.borderLayout1.SetPosition( this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom );
            ( (Syncfusion.Windows.Forms.Tools.LayoutManager) ( this.borderLayout1 ) ).SetPreferredSize( this.pnlSouth, new System.Drawing.Size( 47, 32 ) );
            this.pnlSouth.Size = new System.Drawing.Size( 1279, 32 );
            this.pnlSouth.TabIndex = 14;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // TestPlansPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add( this.pnlSouth );
            this.Controls.Add( this.pnlNorth );
            this.Controls.Add( this.pnlCenter );
            this.Font = new System.Drawing.Font( "Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.Name = "TestPlansPanel";
            this.Size = new System.Drawing.Size( 1279, 554 );
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutCenter ) ).EndInit();
            this.pnlCenter.ResumeLayout( false );
            this.pnlCenter.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize) ( this.gridPlans ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.gridOverlay ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutNorth ) ).EndInit();
            this.pnlNorth.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize) ( this.gridHeader ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize) ( this.flowLayoutErrors ) ).EndInit();
            this.pnlErrors.ResumeLayout( false );
            this.pnlErrors.PerformLayout();
            this.pnlSouth.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize) ( this.borderLayout1 ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion
        private Obsaro.UI.Grid.BoundGrid gridPlans;
        private System.Windows.Forms.Label lblNoFile;
        private Obsaro.UI.Grid.BoundGrid gridHeader;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlNorth;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutCenter;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutNorth;
        private System.Windows.Forms.Panel pnlSouth;
        private System.Windows.Forms.Panel pnlErrors;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.LinkLabel lnkShowErrors;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutErrors;
        private Obsaro.UI.Grid.BoundGrid gridOverlay;
    }
}
