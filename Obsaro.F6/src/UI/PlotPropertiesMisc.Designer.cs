namespace Obsaro.F6.UI {
	partial class PlotPropertiesMisc {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50_1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61_1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61_2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70_1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78_1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.MetroColorTable metroColorTable1 = new Syncfusion.Windows.Forms.MetroColorTable();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle82 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle83 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle84 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle85 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle86 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle87 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle88 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle89_1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle89 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle90 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle91 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle92 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle93 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle94 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grpImped = new System.Windows.Forms.GroupBox();
			this.gridImped = new Obsaro.UI.Grid.BoundGrid();
			this.grpDirectional = new System.Windows.Forms.GroupBox();
			this.gridDirectional = new Obsaro.UI.Grid.BoundGrid();
			this.grpMisc = new System.Windows.Forms.GroupBox();
			this.gridMisc = new Obsaro.UI.Grid.BoundGrid();
			this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer(this.components);
			this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
			this.gridMarker = new Obsaro.UI.Grid.BoundGrid();
			this.grpImped.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridImped)).BeginInit();
			this.grpDirectional.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDirectional)).BeginInit();
			this.grpMisc.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMisc)).BeginInit();
			this.popupControlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMarker)).BeginInit();
			this.SuspendLayout();
			// 
			// grpImped
			// 
			this.grpImped.Controls.Add(this.gridImped);
			this.grpImped.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpImped.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.grpImped.Location = new System.Drawing.Point(15, 3);
			this.grpImped.Name = "grpImped";
			this.grpImped.Size = new System.Drawing.Size(350, 462);
			this.grpImped.TabIndex = 28;
			this.grpImped.TabStop = false;
			this.grpImped.Text = "$Impedance characteristics and test points";
			// 
			// gridImped
			// 
			this.gridImped.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridImped.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SetRangeFocus;
			this.gridImped.ColCount = 4;
			this.gridImped.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 145),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75)});
			this.gridImped.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 1, 17, 4)});
			this.gridImped.DefaultColWidth = 100;
			this.gridImped.DefaultRowHeight = 23;
			this.gridImped.ForceGridToExactSize = false;
			this.gridImped.ForceVerticalFitToParent = false;
			this.gridImped.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridImped.HighlightFrozenLine = false;
			this.gridImped.HMargin = 10;
			this.gridImped.HorizontalThumbTrack = true;
			this.gridImped.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridImped.HScrollPixel = true;
			this.gridImped.Location = new System.Drawing.Point(6, 24);
			this.gridImped.MaxRows = -1;
			this.gridImped.Name = "gridImped";
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Zone Markers and Connecting Lines";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Color";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Size";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Style";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Zone 1";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 10, 2);
			gridRangeStyle10.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle11.StyleInfo.Text = "$Zone 2";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle12.StyleInfo.Text = "$Zone 3";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle14.StyleInfo.Text = "$Zone 4";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle15.StyleInfo.Text = "$Zone 5";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle16.StyleInfo.Text = "$Zone 6";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
			gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle17.StyleInfo.Text = "$Zone 7";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
			gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle18.StyleInfo.Text = "$Zone 8";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
			gridRangeStyle19.StyleInfo.CellType = "Static";
			gridRangeStyle19.StyleInfo.Font.Bold = true;
			gridRangeStyle19.StyleInfo.Font.Size = 8F;
			gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(232))))));
			gridRangeStyle19.StyleInfo.Text = "$NoOP";
			gridRangeStyle19.StyleInfo.TextColor = System.Drawing.SystemColors.WindowFrame;
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
			gridRangeStyle22.StyleInfo.CellType = "Static";
			gridRangeStyle22.StyleInfo.Font.Bold = false;
			gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(247)))), ((int)(((byte)(242))))));
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(12);
			gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle26.StyleInfo.Text = "$Protected line";
			gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 2, 15, 2);
			gridRangeStyle28.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
			gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle30.StyleInfo.Text = "$Radial test line";
			gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
			gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle31.StyleInfo.Text = "$User-drawn test lines";
			gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(16);
			gridRangeStyle32.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 1);
			gridRangeStyle38.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle38.StyleInfo.Text = "$Z-MTA Plots";
			gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(18, 1);
			gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle40.StyleInfo.Text = "$Arc";
			gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 2, 20, 2);
			gridRangeStyle41.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(19, 1);
			gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle42.StyleInfo.Text = "$MTA lead";
			gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(20, 1);
			gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle47.StyleInfo.Text = "$MTA lag";
			this.gridImped.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle5,
            gridRangeStyle7,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle22,
            gridRangeStyle24,
            gridRangeStyle26,
            gridRangeStyle28,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle38,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle47});
			this.gridImped.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
			this.gridImped.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridImped.RowCount = 20;
			this.gridImped.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(16, 6)});
			this.gridImped.Size = new System.Drawing.Size(350, 430);
			this.gridImped.SizingParent = this.grpImped;
			this.gridImped.SmartSizeBox = false;
			this.gridImped.TabIndex = 27;
			this.gridImped.ThemesEnabled = true;
			this.gridImped.UseNewLayoutApproach = false;
			this.gridImped.UseRightToLeftCompatibleTextBox = true;
			this.gridImped.VerticalThumbTrack = true;
			this.gridImped.VMargin = 10;
			this.gridImped.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridImped.VScrollPixel = true;
			this.gridImped.WatermarkString = null;
			this.gridImped.WrapByColumns = false;
			// 
			// grpDirectional
			// 
			this.grpDirectional.Controls.Add(this.gridDirectional);
			this.grpDirectional.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpDirectional.ForeColor = System.Drawing.Color.Navy;
			this.grpDirectional.Location = new System.Drawing.Point(381, 3);
			this.grpDirectional.Name = "grpDirectional";
			this.grpDirectional.Size = new System.Drawing.Size(350, 250);
			this.grpDirectional.TabIndex = 29;
			this.grpDirectional.TabStop = false;
			this.grpDirectional.Text = "$Directional Plots";
			// 
			// gridDirectional
			// 
			this.gridDirectional.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridDirectional.CausesValidation = false;
			this.gridDirectional.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SetRangeFocus;
			this.gridDirectional.ColCount = 4;
			this.gridDirectional.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 145),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75)});
			this.gridDirectional.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4)});
			this.gridDirectional.DefaultColWidth = 100;
			this.gridDirectional.DefaultRowHeight = 23;
			this.gridDirectional.ForceGridToExactSize = false;
			this.gridDirectional.ForceVerticalFitToParent = false;
			this.gridDirectional.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridDirectional.HighlightFrozenLine = false;
			this.gridDirectional.HMargin = 10;
			this.gridDirectional.HorizontalThumbTrack = true;
			this.gridDirectional.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridDirectional.HScrollPixel = true;
			this.gridDirectional.Location = new System.Drawing.Point(6, 24);
			this.gridDirectional.MaxRows = -1;
			this.gridDirectional.Name = "gridDirectional";
			gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle49.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle49.StyleInfo.Text = "$Directional Properties";
			gridRangeStyle50_1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle50_1.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle50.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle50.StyleInfo.Text = "$Color";
			gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle51.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle51.StyleInfo.Text = "$Size";
			gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle56.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle56.StyleInfo.Text = "$Style";
			gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle58.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle58.StyleInfo.Text = "$Polarizing quantity";
			gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 8, 2);
			gridRangeStyle59.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle60.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle60.StyleInfo.Text = "$MTA line";
			gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle61.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle61.StyleInfo.Text = "$Fault voltage(s)";
			gridRangeStyle61_1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle61_1.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle61_1.StyleInfo.Text = "$Prefault voltage(s)";
			gridRangeStyle61_2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle61_2.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle61_2.StyleInfo.Text = "$Fault current(s)";
			gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle68.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle68.StyleInfo.Text = "$Prefault current(s)";
			this.gridDirectional.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle49,
            gridRangeStyle50_1,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle56,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle61_1,
            gridRangeStyle61_2,
            gridRangeStyle68});
			this.gridDirectional.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
			this.gridDirectional.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridDirectional.RowCount = 8;
			this.gridDirectional.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridDirectional.Size = new System.Drawing.Size(350, 220);
			this.gridDirectional.SizingParent = this;
			this.gridDirectional.SmartSizeBox = false;
			this.gridDirectional.TabIndex = 28;
			this.gridDirectional.ThemesEnabled = true;
			this.gridDirectional.UseNewLayoutApproach = false;
			this.gridDirectional.UseRightToLeftCompatibleTextBox = true;
			this.gridDirectional.VerticalThumbTrack = true;
			this.gridDirectional.VMargin = 10;
			this.gridDirectional.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridDirectional.VScrollPixel = true;
			this.gridDirectional.WatermarkString = null;
			this.gridDirectional.WrapByColumns = false;
			// 
			// grpMisc
			// 
			this.grpMisc.Controls.Add(this.gridMisc);
			this.grpMisc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpMisc.ForeColor = System.Drawing.Color.Navy;
			this.grpMisc.Location = new System.Drawing.Point(381, 265);
			this.grpMisc.Name = "grpMisc";
			this.grpMisc.Size = new System.Drawing.Size(350, 200);
			this.grpMisc.TabIndex = 30;
			this.grpMisc.TabStop = false;
			this.grpMisc.Text = "$Miscellaneous";
			// 
			// gridMisc
			// 
			this.gridMisc.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridMisc.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SetRangeFocus;
			this.gridMisc.ColCount = 4;
			this.gridMisc.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 145),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75)});
			this.gridMisc.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 5, 4)});
			this.gridMisc.DefaultColWidth = 100;
			this.gridMisc.DefaultRowHeight = 23;
			this.gridMisc.ForceGridToExactSize = false;
			this.gridMisc.ForceVerticalFitToParent = false;
			this.gridMisc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridMisc.HighlightFrozenLine = false;
			this.gridMisc.HMargin = 10;
			this.gridMisc.HorizontalThumbTrack = true;
			this.gridMisc.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridMisc.HScrollPixel = true;
			this.gridMisc.Location = new System.Drawing.Point(6, 24);
			this.gridMisc.MaxRows = -1;
			this.gridMisc.Name = "gridMisc";
			gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle69.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle69.StyleInfo.Text = "$Differential Plots";
			gridRangeStyle70_1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle70_1.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle70.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle70.StyleInfo.Text = "$Color";
			gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle72.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle72.StyleInfo.Text = "$Size";
			gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle73.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle73.StyleInfo.Text = "$Style";
			gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle74.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle74.StyleInfo.Text = "$Infeed line";
			gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
			gridRangeStyle75.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
			gridRangeStyle76.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle77.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle77.StyleInfo.Text = "$Swing Plots";
			gridRangeStyle78_1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle78_1.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
			gridRangeStyle78.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle78.StyleInfo.Text = "$Color";
			gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
			gridRangeStyle79.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle79.StyleInfo.Text = "$Size";
			gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
			gridRangeStyle80.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle80.StyleInfo.Text = "$Style";
			gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle81.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle81.StyleInfo.Text = "$Locus";
			gridRangeStyle82.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
			gridRangeStyle82.StyleInfo.BaseStyle = "ReadOnly";
			this.gridMisc.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle69,
            gridRangeStyle70_1,
            gridRangeStyle70,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle77,
            gridRangeStyle78_1,
            gridRangeStyle78,
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81,
            gridRangeStyle82});
			this.gridMisc.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
			this.gridMisc.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridMisc.RowCount = 7;
			this.gridMisc.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
			this.gridMisc.Size = new System.Drawing.Size(350, 170);
			this.gridMisc.SizingParent = this;
			this.gridMisc.SmartSizeBox = false;
			this.gridMisc.TabIndex = 28;
			this.gridMisc.ThemesEnabled = true;
			this.gridMisc.UseNewLayoutApproach = false;
			this.gridMisc.UseRightToLeftCompatibleTextBox = true;
			this.gridMisc.VerticalThumbTrack = true;
			this.gridMisc.VMargin = 10;
			this.gridMisc.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridMisc.VScrollPixel = true;
			this.gridMisc.WatermarkString = null;
			this.gridMisc.WrapByColumns = false;
			// 
			// popupControlContainer1
			// 
			this.popupControlContainer1.Controls.Add(this.colorUIControl1);
			this.popupControlContainer1.Location = new System.Drawing.Point(656, 471);
			this.popupControlContainer1.Name = "popupControlContainer1";
			this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
			this.popupControlContainer1.TabIndex = 31;
			this.popupControlContainer1.Visible = false;
			// 
			// colorUIControl1
			// 
			this.colorUIControl1.BeforeTouchSize = new System.Drawing.Size(205, 224);
			this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.CustomColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors)));
			this.colorUIControl1.CustomTabName = "$Standard";
			this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorUIControl1.Flag = false;
			this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
			this.colorUIControl1.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
			this.colorUIControl1.MetroForeColor = System.Drawing.Color.White;
			this.colorUIControl1.Name = "colorUIControl1";
			metroColorTable1.ArrowChecked = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(149)))), ((int)(((byte)(152)))));
			metroColorTable1.ArrowCheckedBorderColor = System.Drawing.Color.Empty;
			metroColorTable1.ArrowInActive = System.Drawing.Color.White;
			metroColorTable1.ArrowNormal = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
			metroColorTable1.ArrowNormalBackGround = System.Drawing.Color.Empty;
			metroColorTable1.ArrowNormalBorderColor = System.Drawing.Color.Empty;
			metroColorTable1.ArrowPushed = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(90)))));
			metroColorTable1.ArrowPushedBackGround = System.Drawing.Color.Empty;
			metroColorTable1.ArrowPushedBorderColor = System.Drawing.Color.Empty;
			metroColorTable1.ScrollerBackground = System.Drawing.Color.White;
			metroColorTable1.ThumbChecked = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(149)))), ((int)(((byte)(152)))));
			metroColorTable1.ThumbCheckedBorderColor = System.Drawing.Color.Empty;
			metroColorTable1.ThumbInActive = System.Drawing.Color.White;
			metroColorTable1.ThumbNormal = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
			metroColorTable1.ThumbNormalBorderColor = System.Drawing.Color.Empty;
			metroColorTable1.ThumbPushed = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(90)))));
			metroColorTable1.ThumbPushedBorder = System.Drawing.Color.Empty;
			metroColorTable1.ThumbPushedBorderColor = System.Drawing.Color.Empty;
			this.colorUIControl1.ScrollMetroColorTable = metroColorTable1;
			this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
			this.colorUIControl1.ShowUserSelectionColors = true;
			this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
			this.colorUIControl1.StandardTabName = "$More";
			this.colorUIControl1.TabIndex = 0;
			this.colorUIControl1.Text = "colorUIControl1";
			this.colorUIControl1.UserTabName = "$User Colors";
			// 
			// gridMarker
			// 
			this.gridMarker.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridMarker.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SetRangeFocus;
			this.gridMarker.ColCount = 9;
			this.gridMarker.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 47),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 65)});
			this.gridMarker.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
			this.gridMarker.DefaultColWidth = 100;
			this.gridMarker.DefaultRowHeight = 23;
			this.gridMarker.ForceGridToExactSize = false;
			this.gridMarker.ForceVerticalFitToParent = false;
			this.gridMarker.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridMarker.HighlightFrozenLine = false;
			this.gridMarker.HMargin = 10;
			this.gridMarker.HorizontalThumbTrack = true;
			this.gridMarker.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridMarker.HScrollPixel = true;
			this.gridMarker.Location = new System.Drawing.Point(21, 471);
			this.gridMarker.MaxRows = -1;
			this.gridMarker.Name = "gridMarker";
			gridRangeStyle83.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle83.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle83.StyleInfo.Text = "$Current Point Marker";
			gridRangeStyle84.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle84.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle84.StyleInfo.Text = "$Visible";
			gridRangeStyle85.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle85.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle85.StyleInfo.Text = "$Color";
			gridRangeStyle86.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle86.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle86.StyleInfo.Text = "$Size";
			gridRangeStyle87.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle87.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle87.StyleInfo.Text = "$Style";
			gridRangeStyle88.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle88.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle88.StyleInfo.Text = "$Animation Colors by State (during test run)";
			gridRangeStyle89_1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle89_1.StyleInfo.BaseStyle = "";
			gridRangeStyle89_1.StyleInfo.Text = "";
			gridRangeStyle89.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle89.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle89.StyleInfo.Text = "$Prefault";
			gridRangeStyle90.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
			gridRangeStyle90.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle90.StyleInfo.Text = "$Offset";
			gridRangeStyle91.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
			gridRangeStyle91.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle91.StyleInfo.Text = "$Fault";
			gridRangeStyle92.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle92.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle92.StyleInfo.Text = "$Extend";
			gridRangeStyle93.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle93.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle93.StyleInfo.Text = "$Reset";
			gridRangeStyle94.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle94.StyleInfo.BaseStyle = "";
			this.gridMarker.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle83,
            gridRangeStyle84,
            gridRangeStyle85,
            gridRangeStyle86,
            gridRangeStyle87,
            gridRangeStyle88,
            gridRangeStyle89_1,
            gridRangeStyle89,
            gridRangeStyle90,
            gridRangeStyle91,
            gridRangeStyle92,
            gridRangeStyle93,
            gridRangeStyle94});
			this.gridMarker.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
			this.gridMarker.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridMarker.RowCount = 4;
			this.gridMarker.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridMarker.Size = new System.Drawing.Size(632, 122);
			this.gridMarker.SizingParent = this;
			this.gridMarker.SmartSizeBox = false;
			this.gridMarker.TabIndex = 32;
			this.gridMarker.ThemesEnabled = true;
			this.gridMarker.UseNewLayoutApproach = false;
			this.gridMarker.UseRightToLeftCompatibleTextBox = true;
			this.gridMarker.VerticalThumbTrack = true;
			this.gridMarker.VMargin = 10;
			this.gridMarker.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridMarker.VScrollPixel = true;
			this.gridMarker.WatermarkString = null;
			this.gridMarker.WrapByColumns = false;
			// 
			// PlotPropertiesMisc
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.gridMarker);
			this.Controls.Add(this.popupControlContainer1);
			this.Controls.Add(this.grpMisc);
			this.Controls.Add(this.grpDirectional);
			this.Controls.Add(this.grpImped);
			this.Name = "PlotPropertiesMisc";
			this.Size = new System.Drawing.Size(763, 598);
			this.grpImped.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridImped)).EndInit();
			this.grpDirectional.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDirectional)).EndInit();
			this.grpMisc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridMisc)).EndInit();
			this.popupControlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridMarker)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpImped;
		private System.Windows.Forms.GroupBox grpDirectional;
		private System.Windows.Forms.GroupBox grpMisc;
		private Obsaro.UI.Grid.BoundGrid gridImped;
		private Obsaro.UI.Grid.BoundGrid gridMisc;
		private Obsaro.UI.Grid.BoundGrid gridDirectional;
		private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
		private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
		private Obsaro.UI.Grid.BoundGrid gridMarker;
	}
}
