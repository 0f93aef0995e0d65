/*
 * Shows two editing grids on a wizard page: one for nominal voltage, current, frequency, time
 * units and voltage orientation, and one for measurement and time tolerances per quantity. The
 * constructor builds the designer layout, then hides the header row and column and turns on exact
 * sizing. ResyncGridToModel binds cells to Model objects with display formats. CellChanged pushes
 * certain edits on to the configurations before notifying the model. DoLayout sizes each grid to
 * its content and stacks the two, centred.
 */
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Infrastructure;
using CysaRo;

namespace Obsaro.PSLib.UI.Wizard
{
	public class SystemDefaultsPanel : WizardInnerPanelBase, ICellChangeListener
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private BoundGrid gridDefaults;
		private BoundGrid gridTolerances;

		/// <summary>
		/// Row indices into gridDefaults. Row 1 is the banner, covered across columns 1–3, and
		/// never bound.
		/// </summary>
		const int BNR = 1;
		/// <summary>
		/// The nominal value for rows NV, NC, FRQ and GLU sits in column 2. In row NV only, column
		/// 3 also holds the orientation.
		/// </summary>
		const int NV = 2;
		const int NC = 3;
		const int FRQ = 4;
		const int GLU = 5;

		public SystemDefaultsPanel()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because the grid objects are created there.
			InitializeGrid();
			InitializeLiterals();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Runs on every layout pass, so resizing the panel re-centres both grids.
			DoLayout();
		}

		void InitializeGrid()
		{
			gridDefaults.BeginUpdate();
			// Hiding header row and column 0 lets the 1-based row and column constants map
			// directly onto the visible cells.
			gridDefaults.HideRows[0] = gridDefaults.HideCols[0] = true;
			// Overrides the designer's false setting so that ExactWidth and ExactHeight, which
			// DoLayout reads, reflect the grid's content.
			gridDefaults.ForceGridToExactSize = true;
			gridDefaults.EndUpdate();

			gridTolerances.BeginUpdate();
			gridTolerances.HideRows[0] = gridTolerances.HideCols[0] = true;
			gridTolerances.ForceGridToExactSize = true;
			gridTolerances.EndUpdate();
		}

		void InitializeLiterals()
		{
		}

		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel(gridDefaults);
		}

		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			// Binding the first spreadsheet
			gridDefaults.SetDecimalBinding(NV, 2, this, null, Model.NominalVoltage, "Value", "0.0# V");
			gridDefaults.SetDecimalBinding(NC, 2, this, null, Model.NominalCurrent, "Value", "0.0# A");
			gridDefaults.SetDecimalBinding(FRQ, 2, this, null, Model.NominalFrequency, "Value", "0.0# Hz");
			gridDefaults.SetEnumBinding(GLU, 2, this, null, Model, "TimeUnits", CysaRo.CysaRo.Localizer, typeof (EDisplayUnitsTime));

			// Orientation sits in column 3 beside the nominal voltage. Column 3 of rows 3–5 is
			// covered into one blank block.
			gridDefaults.SetEnumBinding(2, 3, this, null, Model, "VoltageOrientation", CysaRo.CysaRo.Localizer, typeof (EVoltOrientation));

			// The loop count comes from the model, not from the grid, so each tolerance entry
			// needs two free columns: 3 + 2·index and the read-only unit column beside it.
			int numRatedInfos = Model.DefaultTolerances.ToleranceInfos.Length;
			for (int toleranceIndex = 0; toleranceIndex < numRatedInfos; toleranceIndex++)
			{
				Obsaro.F6.Model.Wizard.WizToleranceInfo wizToleranceInfo = Model.DefaultTolerances.ToleranceInfos[toleranceIndex];

				const int TOLERANCE_DATA_OFFSET = 3;
				const int TOLERANCE_DATA_WIDTH = 2;

				// Each tolerance info takes a value column plus a unit column, so index 0 → column
				// 3, 1 → 5, 2 → 7, 3 → 9. The designer heads these Current, Voltage, Frequency,
				// Impedance, so the ToleranceInfos order must match, and the grid has only 10
				// columns.
				int gridColumnForDataQuantity = TOLERANCE_DATA_OFFSET + toleranceIndex * TOLERANCE_DATA_WIDTH;

				// Rows 3–5 of gridTolerances hold the measurement tolerance (minus %, plus %,
				// absolute minimum); rows 6–8 below hold the same three for time.
				int gridRowForNegPercent = 3;
				int gridRowForPosPercent = 4;
				int gridRowForAbsoluteMin = 5;

				// The percentages show up to two decimals; the absolute minimum below shows up to
				// three.
				gridTolerances.SetDecimalBinding(gridRowForNegPercent, gridColumnForDataQuantity, this, null, wizToleranceInfo.MeasurementTolerance.NegPercent, "Value", " 0.##");
				gridTolerances.SetDecimalBinding(gridRowForPosPercent, gridColumnForDataQuantity, this, null, wizToleranceInfo.MeasurementTolerance.PosPercent, "Value", " 0.##");
				gridTolerances.SetDecimalBinding(gridRowForAbsoluteMin, gridColumnForDataQuantity, this, null, wizToleranceInfo.MeasurementTolerance.AbsoluteMin, "Value", " 0.###");

				// The same three variables are reused, shifted down by three rows, so the time
				// tolerance of each quantity lines up under its measurement tolerance in the same
				// column.
				gridRowForNegPercent = 6;
				gridRowForPosPercent = 7;
				gridRowForAbsoluteMin = 8;
				gridTolerances.SetDecimalBinding(gridRowForNegPercent, gridColumnForDataQuantity, this, null, wizToleranceInfo.TimeTolerance.NegPercent, "Value", " 0.##");
				gridTolerances.SetDecimalBinding(gridRowForPosPercent, gridColumnForDataQuantity, this, null, wizToleranceInfo.TimeTolerance.PosPercent, "Value", " 0.##");
				gridTolerances.SetDecimalBinding(gridRowForAbsoluteMin, gridColumnForDataQuantity, this, null, wizToleranceInfo.TimeTolerance.AbsoluteMin, "Value", " 0.###");
			}
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			switch (sDataMember)
			{
				case "VoltageOrientation":
					// Changing the orientation reapplies the wizard defaults to the voltage
					// configurations.
					Model.ApplyWizardDefaultsToVoltageConfigurations();
					break;
				// Frequency edits also arrive as "Value" but match neither branch. "TimeUnits" has
				// no case, so both reach only the notification below.
				case "Value":
					// The bound objects are compared by reference, so a tolerance edit, which also
					// arrives as "Value", pushes nothing to the configurations.
					if (oDataSource == Model.NominalVoltage)
					{
						Model.ApplyWizardNominalToVoltageConfigurations();
					}
					else if (oDataSource == Model.NominalCurrent)
					{
						Model.ApplyWizardDefaultsToCurrentConfigurations();
					}
					break;
			}
			// Runs after every edit, including tolerance edits that trigger no configuration
			// update.
			NotifyModelChanged(false);
		}

		private void DoLayout()
		{
			// Layout the grid.

			gridDefaults.Width = gridDefaults.ExactWidth;
			// These only differ from the designer size if exact sizing is on, as InitializeGrid
			// sets it.
			gridDefaults.Height = gridDefaults.ExactHeight;

			gridTolerances.Width = gridTolerances.ExactWidth;
			gridTolerances.Height = gridTolerances.ExactHeight;

			gridDefaults.Left = (Width - gridDefaults.Width)/2;

			// The tolerance grid keeps a 15 px gap below the defaults grid. Both grids are centred
			// horizontally on each layout pass.
			gridTolerances.Top = gridDefaults.Bottom + 15;
			// For example, with a panel Width of 750 and a grid 574 px wide, Left = (750 − 574)/2
			// = 88; integer division drops any odd pixel.
			gridTolerances.Left = (Width - gridTolerances.Width)/2;
		}

		#region Infrastructure

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer added non-visual components, so the check
			// avoids a null dereference.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.gridDefaults = new Obsaro.UI.Grid.BoundGrid();
            this.gridTolerances = new Obsaro.UI.Grid.BoundGrid();

            ((System.ComponentModel.ISupportInitialize)(this.gridDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTolerances)).BeginInit();
            this.SuspendLayout();
            this.gridDefaults.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCell;
            this.gridDefaults.ClickedOnDisabledCellBehavior =
                Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridDefaults.ColCount = 3;
            this.gridDefaults.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 259),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 136),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 136)});
            this.gridDefaults.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 5, 3)});
            this.gridDefaults.DefaultColWidth = 100;
            this.gridDefaults.DefaultRowHeight = 23;
            this.gridDefaults.ForceGridToExactSize = false;
            this.gridDefaults.ForceVerticalFitToParent = false;
            this.gridDefaults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDefaults.HighlightFrozenLine = false;
            this.gridDefaults.HMargin = 10;
            this.gridDefaults.HorizontalThumbTrack = true;
            this.gridDefaults.HScrollBehavior =
                Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDefaults.HScrollPixel = true;
            this.gridDefaults.Location = new System.Drawing.Point(134, 18);
            this.gridDefaults.MaxRows = -1;
            this.gridDefaults.Name = "gridDefaults";
            this.gridDefaults.Properties.BackgroundColor =
                System.Drawing.Color.FromArgb(255, 240, 225);
            this.gridDefaults.Properties.MarkColHeader = false;
            this.gridDefaults.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Power System and Relay Defaiults";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Nominal Voltage (V)";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Nominal Current (A)";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255,
                                                                                                                 240,
                                                                                                                 225));
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle5.StyleInfo.Text = "$System Frequency (Hz)";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, 5, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "";
            gridRangeStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle7.StyleInfo.Text="$Formula bar and worksheet time units";
            this.gridDefaults.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7});
            this.gridDefaults.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridDefaults.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridDefaults.RowCount = 5;
            this.gridDefaults.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
            this.gridDefaults.SerializeCellsBehavior =
                Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridDefaults.Size = new System.Drawing.Size(483, 138);
            this.gridDefaults.SizingParent = this;
            this.gridDefaults.SmartSizeBox = false;
            this.gridDefaults.TabIndex = 2;
            this.gridDefaults.ThemesEnabled = true;
            this.gridDefaults.UseNewLayoutApproach = false;
            this.gridDefaults.UseRightToLeftCompatibleTextBox = true;
            this.gridDefaults.VerticalThumbTrack = true;
            this.gridDefaults.VMargin = 10;
            this.gridDefaults.VScrollBehavior =
                Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDefaults.VScrollPixel = true;
            this.gridDefaults.WatermarkString = null;
            this.gridDefaults.WrapByColumns = false;
            this.gridTolerances.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCell;
            this.gridTolerances.ClickedOnDisabledCellBehavior =
                Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridTolerances.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 30)});
            this.gridTolerances.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 8, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 5, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4)});
            this.gridTolerances.DefaultColWidth = 100;
            this.gridTolerances.DefaultRowHeight = 23;
            this.gridTolerances.ForceGridToExactSize = false;
            this.gridTolerances.ForceVerticalFitToParent = false;
            this.gridTolerances.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTolerances.HighlightFrozenLine = false;
            this.gridTolerances.HMargin = 10;
            this.gridTolerances.HorizontalThumbTrack = true;
            this.gridTolerances.HScrollBehavior =
                Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTolerances.HScrollPixel = true;
            this.gridTolerances.Location = new System.Drawing.Point(77, 176);
            this.gridTolerances.MaxRows = -1;
            this.gridTolerances.Name = "gridTolerances";
            this.gridTolerances.Properties.BackgroundColor =
                System.Drawing.Color.FromArgb(255, 240, 225);
            this.gridTolerances.Properties.MarkColHeader = false;
            this.gridTolerances.Properties.MarkRowHeader = false;
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle16.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle17.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle18.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle19.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle20.StyleInfo.Text = "$Default Tolerances";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle21.StyleInfo.Text = "";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle23.StyleInfo.Text = "$Current";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle24.StyleInfo.BaseStyle = "";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle25.StyleInfo.Text = "$Voltage";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle26.StyleInfo.BaseStyle = "";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle27.StyleInfo.Text = "$Frequency";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle28.StyleInfo.BaseStyle = "";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle29.StyleInfo.Text = "$Impedance";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle30.StyleInfo.BaseStyle = "";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle31.StyleInfo.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle31.StyleInfo.Text = "$Quantity";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle32.StyleInfo.Text = "$Minus Tolerance";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);
            gridRangeStyle33.StyleInfo.Text = "%";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 4, 6);
            gridRangeStyle34.StyleInfo.Text = "%";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 4, 8);
            gridRangeStyle35.StyleInfo.Text = "%";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 10, 4, 10);
            gridRangeStyle36.StyleInfo.Text = "%";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 1);
            gridRangeStyle37.StyleInfo.BaseStyle = "";
            gridRangeStyle37.StyleInfo.Text = "";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle38.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle38.StyleInfo.Text = "$Plus Tolerance";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle39.StyleInfo.Text = "$Absolute Minimum";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle40.StyleInfo.Text = "A";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 6);
            gridRangeStyle41.StyleInfo.Text = "V";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 8);
            gridRangeStyle42.StyleInfo.Text = "Hz";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 10);
            gridRangeStyle43.StyleInfo.Text = "Ω";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle44.StyleInfo.HorizontalAlignment =
                Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle44.StyleInfo.Text = "$Time";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle45.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle45.StyleInfo.Text = "$Minus Tolerance";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 7, 4);
            gridRangeStyle46.StyleInfo.Text = "%";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 6, 7, 6);
            gridRangeStyle47.StyleInfo.Text = "%";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 8, 7, 8);
            gridRangeStyle48.StyleInfo.Text = "%";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 10, 7, 10);
            gridRangeStyle49.StyleInfo.Text = "%";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 8, 1);
            gridRangeStyle50.StyleInfo.BaseStyle = "";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
            gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle51.StyleInfo.Text = "$Plus Tolerance";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle52.StyleInfo.Text = "$Absolute Minimum";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
            gridRangeStyle53.StyleInfo.Text = "s";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 6);
            gridRangeStyle54.StyleInfo.Text = "s";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 8);
            gridRangeStyle55.StyleInfo.Text = "s";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 =
                new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 10);
            gridRangeStyle56.StyleInfo.Text = "s";
            this.gridTolerances.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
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
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56});
            this.gridTolerances.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.gridTolerances.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTolerances.RowCount = 8;
            this.gridTolerances.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
            this.gridTolerances.SerializeCellsBehavior =
                Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridTolerances.Size = new System.Drawing.Size(597, 200);
            this.gridTolerances.SizingParent = this;
            this.gridTolerances.SmartSizeBox = false;
            this.gridTolerances.TabIndex = 3;
            this.gridTolerances.ThemesEnabled = true;
            this.gridTolerances.UseNewLayoutApproach = false;
            this.gridTolerances.UseRightToLeftCompatibleTextBox = true;
            this.gridTolerances.VerticalThumbTrack = true;
            this.gridTolerances.VMargin = 10;
            this.gridTolerances.VScrollBehavior =
                Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTolerances.VScrollPixel = true;
            this.gridTolerances.WatermarkString = null;
            this.gridTolerances.WrapByColumns = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gridTolerances);
            this.Controls.Add(this.gridDefaults);
            this.Name = "SystemDefaultsPanel";
            this.Size = new System.Drawing.Size(750, 400);
            ((System.ComponentModel.ISupportInitialize)(this.gridDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTolerances)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
