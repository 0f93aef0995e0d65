/*
 * Lays out two grids side by side in a panel: a timing grid with labelled rows, and a triggers
 * grid with a banner, merged header cells and rows labelled A, B, C and ABC. The constructor
 * builds both grids from the designer settings, then hides each grid's header row and column and
 * makes it size exactly to its cells. OnLoad then moves the triggers grid beside the timing grid
 * and sizes the panel around it.
 */
using System;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    ///  DiffTimingTriggerPanel - Use this panel to allow users to enter the operate time, and
    ///   triggering for the test.
    /// </summary>
	[DotfuscatorSuppressExtendedRenaming()]
	public class DiffTimingTriggerPanel : PSLeafPanelBase
	{
		private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid gridTriggers;
		private Obsaro.UI.Grid.BoundGrid gridTiming;

		public DiffTimingTriggerPanel()
		{
            InitializeComponent();
            // Must follow InitializeComponent, which creates both grids.
            InitializeGrids();
            InitializeLiterals();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Placed 10 px right of the timing grid, e.g. Right 322 gives Left 332; must precede
            // the Width line, which reads gridTriggers.Right.
            gridTriggers.Left = 10 + gridTiming.Right;
            this.Width = 10 + gridTriggers.Right;
            // Height follows only the triggers grid, which must stay the taller of the two.
            this.Height = 10 + gridTriggers.Bottom;
        }

		private void InitializeGrids()
		{

            gridTiming.BeginUpdate();
            // Header row and column hidden so exact sizing fits only the remaining cells.
            gridTiming.HideCols[0] = gridTiming.HideRows[0] = true;
            // Overrides the false set in InitializeComponent, so the grid's bounds follow its
            // visible cells, which OnLoad reads through Right and Bottom.
            gridTiming.ForceGridToExactSize = true;
            gridTiming.EndUpdate(true);

            // Gets the same setup, since OnLoad positions from both grids' edges.
            gridTriggers.BeginUpdate();
            gridTriggers.HideCols[0] = gridTriggers.HideRows[0] = true;
            gridTriggers.ForceGridToExactSize = true;
            gridTriggers.EndUpdate(true);
		}

        private void InitializeLiterals()
        {
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null here and the
				// check skips it.
				if(components != null){
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base panel always releases its own
			// resources.
			base.Dispose( disposing );
		}
				
		#region Component Designer generated code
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
			GridRangeStyle gridRangeStyle21 = new GridRangeStyle();
			this.gridTriggers = new Obsaro.UI.Grid.BoundGrid();
			this.gridTiming = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.gridTriggers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTiming)).BeginInit();
			this.SuspendLayout();
			// 
			// gridTriggers
			// 
			this.gridTriggers.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.gridTriggers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
			this.gridTriggers.ColCount = 7;
			this.gridTriggers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 114),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 43),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 26),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 275)});
			this.gridTriggers.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 4, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 4, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 4, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 4, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
			this.gridTriggers.DefaultColWidth = 100;
			this.gridTriggers.DefaultRowHeight = 23;
			this.gridTriggers.ForceGridToExactSize = false;
			this.gridTriggers.ForceVerticalFitToParent = false;
			this.gridTriggers.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridTriggers.HighlightFrozenLine = false;
			this.gridTriggers.HMargin = 10;
			this.gridTriggers.HorizontalThumbTrack = true;
			this.gridTriggers.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridTriggers.HScrollPixel = true;
			this.gridTriggers.Location = new System.Drawing.Point(392, 21);
			this.gridTriggers.MaxRows = -1;
			this.gridTriggers.Name = "gridTriggers";
			this.gridTriggers.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gridTriggers.Properties.MarkColHeader = false;
			this.gridTriggers.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Triggers";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Relay Element";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Channel ID";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Label";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Input Type";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6);
			gridRangeStyle6.StyleInfo.BaseStyle = "";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Connections";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle8.StyleInfo.BaseStyle = "";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
			gridRangeStyle9.StyleInfo.BaseStyle = "";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle10.StyleInfo.BaseStyle = " ";
			gridRangeStyle10.StyleInfo.Text = "";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 4, 6);
			gridRangeStyle11.StyleInfo.BaseStyle = " ";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 6);
			gridRangeStyle12.StyleInfo.BaseStyle = " ";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle13.StyleInfo.Text = "A";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle14.StyleInfo.Text = "B";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle15.StyleInfo.Text = "C";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle16.StyleInfo.Text = "ABC";
			this.gridTriggers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle16});
			this.gridTriggers.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSyncRows | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.EndResizeRepaint)
						| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SystemScrollbar)
						| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Verify)));
			this.gridTriggers.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridTriggers.RowCount = 8;
			this.gridTriggers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridTriggers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeReadOnly;
			this.gridTriggers.Size = new System.Drawing.Size(671, 220);
			this.gridTriggers.SizingParent = this;
			this.gridTriggers.SmartSizeBox = false;
			this.gridTriggers.TabIndex = 5;
			this.gridTriggers.ThemesEnabled = true;
			this.gridTriggers.UseNewLayoutApproach = false;
			this.gridTriggers.VerticalThumbTrack = true;
			this.gridTriggers.VMargin = 10;
			this.gridTriggers.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridTriggers.VScrollPixel = true;
			this.gridTriggers.WatermarkString = null;
			this.gridTriggers.WrapByColumns = false;
			// 
			// gridTiming
			// 
			this.gridTiming.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.gridTiming.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
			this.gridTiming.ColCount = 2;
			this.gridTiming.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 217),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 90)});
			this.gridTiming.DefaultColWidth = 100;
			this.gridTiming.DefaultRowHeight = 23;
			this.gridTiming.ForceGridToExactSize = false;
			this.gridTiming.ForceVerticalFitToParent = false;
			this.gridTiming.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridTiming.HighlightFrozenLine = false;
			this.gridTiming.HMargin = 10;
			this.gridTiming.HorizontalThumbTrack = true;
			this.gridTiming.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridTiming.HScrollPixel = true;
			this.gridTiming.Location = new System.Drawing.Point(15, 21);
			this.gridTiming.MaxRows = -1;
			this.gridTiming.Name = "gridTiming";
			this.gridTiming.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gridTiming.Properties.MarkColHeader = false;
			this.gridTiming.Properties.MarkRowHeader = false;
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle17.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle17.StyleInfo.Text = "$Timing Details";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle18.StyleInfo.Text = "$Pre-fault duraton";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle19.StyleInfo.Text = "$Maximum fault duration";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle20.StyleInfo.Text = "$Circuit breaker trip time";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle21.StyleInfo.Text = "$Time between shots";
			this.gridTiming.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21});
			this.gridTiming.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSyncRows | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.EndResizeRepaint)
						| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SystemScrollbar)
						| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Verify)));
			this.gridTiming.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridTiming.RowCount = 5;
			this.gridTiming.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
			this.gridTiming.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeReadOnly;
			this.gridTiming.Size = new System.Drawing.Size(353, 159);
			this.gridTiming.SizingParent = this;
			this.gridTiming.SmartSizeBox = false;
			this.gridTiming.TabIndex = 4;
			this.gridTiming.ThemesEnabled = true;
			this.gridTiming.UseNewLayoutApproach = false;
			this.gridTiming.UseRightToLeftCompatibleTextBox = true;
			this.gridTiming.VerticalThumbTrack = true;
			this.gridTiming.VMargin = 10;
			this.gridTiming.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridTiming.VScrollPixel = true;
			this.gridTiming.WatermarkString = null;
			this.gridTiming.WrapByColumns = false;
			// 
			// DiffTimingTriggerPanel
			// 
			this.Controls.Add(this.gridTriggers);
			this.Controls.Add(this.gridTiming);
			this.Name = "DiffTimingTriggerPanel";
			this.Size = new System.Drawing.Size(1078, 262);
			((System.ComponentModel.ISupportInitialize)(this.gridTriggers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTiming)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
	}
}
