/*
 * Shows the transformers of the current power-system model in a grid, with three header rows above
 * editable rows bound to transformer properties. The constructor creates the grid, applies grid
 * settings and writes the header texts, in that order. ResyncToModel fetches the test from the
 * dispatcher and rebuilds the grid rows and bindings. It then sizes the control to the grid's
 * exact size plus a margin. Each transformer takes a block of two rows, or three for three-winding
 * ones, and edits in bound cells report a model change through CellChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.ETAModel;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.Util;

using Obsaro.UI.LeafPanels;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Provides a UI element for displaying transformer parameters
	/// </summary>
	public class TransformerControl : LeafControlBase, ICellChangeListener
	{
		#region Private Attributes
		private IContainer components;
		private BoundGrid grid1;
		#endregion

		#region Constants
		/// <summary>
		/// Generic Row Indices used as Column Widths in the model
		/// </summary>
		private const int CBNR = 2;							// PSM
		private const int CBNR2 = 13;						// PSM

		/// <summary>
		/// Grid column indices. Several names share one index: N and NR are 10, PS and PSR are 14,
		/// ZS and ZSR are 16, and WDG equals CBNR2 at 13.
		/// </summary>
		private const int NUM = 2;
		private const int LBL = 3;
		private const int LOC = 4;
		private const int WCONFIG = 5;
		private const int CONFIG = 6;
		private const int PHS = 7;
		private const int MVA = 8;
		private const int TAP = 9;
		private const int N = 10;
		private const int NR = 10;
		private const int NX = 11;
		/// <summary>
		/// Column 12 is a 7-pixel spacer between the neutral columns and the winding-pair column;
		/// it is made invisible on data rows.
		/// </summary>
		private const int GUTTER = 12;
		private const int WDG = CBNR2;						// PSM
		private const int PS = 14;							// PSM
		private const int PSR = 14;
		private const int PSX = 15;
		private const int ZS = 16;							// PSM
		private const int ZSR = 16;
		private const int ZSX = 17;

		/// <summary>
		/// Top Row index for first row that has data which is editable.
		/// </summary>
		private const int s_ixRow1stData = 4;

		/// <summary>
		/// Rows that hold informational data
		/// </summary>
		private const int RBNR = 1;				// PSM
		/// <summary>
		/// Row 1 holds the banner and rows 2 and 3 the column headers, so data starts at row 4.
		/// </summary>
		private const int RHDR2 = 2;			// PSM
		private const int RHDR3 = 3;				// PSM
		#endregion

		/// <summary>
		/// The test currently shown by this control
		/// </summary>
		protected TestBase m_oTest;

		/// <summary>
		/// Convenience function for returning model as specific type
		/// </summary>
		/// <remarks> </remarks>
		protected PowerModelPlaybackTest TransientPowerModelTest
		{
			get
			{
				// A direct cast, so a test of any other type throws InvalidCastException, while a
				// null m_oTest yields null.
				return (PowerModelPlaybackTest) m_oTest;
			}
		}

		/// <summary>
		/// Convenience function for returning model as specific type
		/// </summary>
		/// <remarks> </remarks>
		protected PowerSystemModelBase TransmissionLineModel
		{
			// A missing PowerModelInput comes back as null, which ResyncGridToModel checks before
			// it builds any data rows.
			get { return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;  }
		}

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public TransformerControl()
		{
			// InitializeComponent must run first because it creates grid1; InitializeGrid then
			// replaces some of its settings.
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
		}
		#endregion

		/// <summary>
		/// Match the grid background to the control
		/// </summary>
		/// <param name="pea"></param>
		protected override void OnLoad(EventArgs pea)
		{
			base.OnLoad(pea);
			grid1.Properties.BackgroundColor = BackColor;
		}

		/// <summary>
		/// Name pretty much says it all.
		/// </summary>
		public Size GridExactSize
		{
			get
			{
				return new Size(grid1.ExactWidth, grid1.ExactHeight);
			}
		}

		/// <summary>
		/// Diagram control used to resolve the bus location labels
		/// </summary>
		public PsmDiagramControl ParentDiagramControl
		{get; set; }
	
		#region Component and Control Support Functions
		/// <summary>
		/// Adjust control size such that it can comfortably hold our grid.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			// Resizes on every layout pass so the control keeps fitting the grid as rows are added
			// or removed.
			DoLayout();
		}

		/// <summary>
		/// Loads data from this Some Object into the attached control.
		/// </summary>
		protected override void ResyncToModel()
		{
			// m_oTest is refreshed first because the grid rebuild reads the model through
			// TransientPowerModelTest; Dispatcher must be an F6Dispatcher or the cast throws.
			m_oTest = ((F6Dispatcher)Dispatcher).Test;
			ResyncSingleGridToModel(grid1, true);
			// The row count depends on how many transformers there are, so the control is resized
			// after the grid is rebuilt.
			DoLayout();
		}

		/// <summary>
		/// Currently stored selections in the grids
		/// </summary>
		private List<Int32> m_oSavedSelections = new List<int>();

		/// <summary>
		/// Resync the grid
		/// </summary>
		/// <param name="oGrid"></param>
		/// <param name="bPreserveColumnWidths"></param>
		protected override void ResyncGridToModel(BoundGrid oGrid, Boolean bPreserveColumnWidths)
		{
			// Starts from the three header rows only; if the model is null, the grid is left with
			// no data rows.
			oGrid.RowCount = 3;
			PowerSystemModelBase oM = TransmissionLineModel;

			if (oM == null)
			{
				return;
			}

			bool bHasTwoWinding = (oM.TwoXformers.Count > 0);
			bool bHasThreeWinding = (oM.ThreeXformers.Count > 0);
			int d = oM.TwoXformers.Count | oM.ThreeXformers.Count;
			List<DataSourceElement> oWCL = new List<DataSourceElement>();

			// Choice list for the winding configuration combo cells: each entry pairs a char code
			// with its localized display text, bound later through "Display" and "Value".
			oWCL.Add(new DataSourceElement('Y',
										  F6Shared.Localizer.EnumString(typeof(EWindingConfiguration), EWindingConfiguration.Wye)));
			oWCL.Add(new DataSourceElement('D',
										  F6Shared.Localizer.EnumString(typeof(EWindingConfiguration), EWindingConfiguration.Delta)));
			oWCL.Add(new DataSourceElement('Z',
										  F6Shared.Localizer.EnumString(typeof(EWindingConfiguration), EWindingConfiguration.ZigZag)));
			int firstRow = 1;
			// curRow is the top row of the current transformer's block, and firstRow is that
			// transformer's 1-based ordinal.
			int curRow = s_ixRow1stData;
			int lastRow = s_ixRow1stData;

			if (bHasTwoWinding)
			{
				// Each block takes 2 rows for a two-winding transformer or 3 rows for a
				// three-winding one, placed after the 3 header rows. Two two-winding transformers
				// give d = 2 and lastRow = 7, with blocks at rows 4–5 and 6–7. One three-winding
				// transformer gives lastRow = 6, using rows 4–6.
				lastRow = 3 + d*2;
			}
			else
			{
				lastRow = 3 + d*3;
			}
			oGrid.RowCount = lastRow;


			// Make the row header cells read-only
			oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, NUM, s_ixRow1stData, NUM));
			// Bus location, winding name and winding-pair cells are filled by code, so they are
			// read-only across all data rows, and the gutter is hidden.
			oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, LOC, lastRow, LOC));
			oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, WCONFIG, lastRow, WCONFIG));
			oGrid.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stData, CBNR2, lastRow, CBNR2));
			oGrid.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(s_ixRow1stData, GUTTER, lastRow, GUTTER));

			// Merge the transformer number column cells and transformer label column cells
			oGrid.CoveredRanges.Add(GridRangeInfo.Cells(curRow, NUM, lastRow, NUM));
			oGrid.CoveredRanges.Add(GridRangeInfo.Cells(curRow, LBL, lastRow, LBL));
			// Phase shift and MVA rating are merged in the same way; each range runs from the
			// first data row to lastRow.
			oGrid.CoveredRanges.Add(GridRangeInfo.Cells(curRow, PHS, lastRow, PHS));
			oGrid.CoveredRanges.Add(GridRangeInfo.Cells(curRow, MVA, lastRow, MVA));

			// When both lists are non-empty, the three-winding block runs after the two-winding block, so the
			// winding-pair column is shown and the tertiary labels are written.
			if (d > 0)
			{
				if (bHasTwoWinding)
				{
					// The two-winding layout hides the winding-pair column; if three-winding
					// transformers also exist, the next branch runs second and shows it again.
					grid1.Model.HideCols[CBNR2] = true;
					oGrid.SetCellValue(curRow, WCONFIG, "$Primary");
					oGrid.SetCellValue(curRow + 1, WCONFIG, "$Secondary");
				}

				if (bHasThreeWinding)
				{
					grid1.Model.HideCols[CBNR2] = false;
					// These labels are written at curRow, which is still the first data row, so
					// only the first block gets them.
					oGrid.SetCellValue(curRow, WCONFIG, "$Primary");
					oGrid.SetCellValue(curRow + 1, WCONFIG, "$Secondary");
					oGrid.SetCellValue(curRow + 2, WCONFIG, "$Tertiary");
					oGrid.SetCellValue(curRow, CBNR2, "P-S");
					oGrid.SetCellValue(curRow + 1, CBNR2, "S-T");
					oGrid.SetCellValue(curRow + 2, CBNR2, "T-P");
				}
			}

			List<PowerModelTransformer> eTrfs = new List<PowerModelTransformer>();

			// When the model has any two-winding transformer, only that list is walked;
			// three-winding transformers are listed only when there are no two-winding ones.
			if (bHasTwoWinding)
			{
				eTrfs.AddRange(oM.TwoXformers);
				
			}
			else
			{
				eTrfs.AddRange(oM.ThreeXformers);
			}

			foreach (PowerModelTransformer trf in eTrfs)
			{
				if (bHasTwoWinding)
				{
					// Row 5 is the second row of the first block. The two-winding layout binds
					// series impedances only on a block's first row, so these cells are styled
					// invisible.
					oGrid.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(5, PS, 5, ZSX));
				}
				// The number column shows the 1-based ordinal held in firstRow, not a row index.
				oGrid.SetCellValue(curRow, NUM, firstRow);
				// Each binding receives this control, which implements ICellChangeListener, along
				// with the transformer and the name of the property the cell reads and writes.
				oGrid.SetTextBinding(curRow, LBL, this, null, trf, "Label");
				oGrid.SetIntegerBinding(curRow, PHS, this, null, trf, "PhaseShift", "0");
				oGrid.SetDecimalBinding(curRow, MVA, this, null, trf, "MVARating", "0");

				// The bus label comes from ParentDiagramControl, which must be set before any
				// resync that lists a transformer. The bus id is cast to EFaultLocation for the
				// lookup.
				oGrid.SetCellValue(curRow, LOC, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)trf.FromBusId));

				oGrid.SetChoiceDatasourceBinding(curRow, CONFIG, this, null, trf, "PrimConfig", oWCL, "Display", "Value");
				oGrid.SetDecimalBinding(curRow, TAP, this, null, trf, "PriTapinPU", "0.000");

				// The block's first row holds R1, X1, R0 and X0, which the three-winding layout
				// labels P-S, and the RnHV/XnHV neutral values.
				oGrid.SetDecimalBinding(curRow, PS, this, null, trf, "R1", "0.000");
				oGrid.SetDecimalBinding(curRow, PSX, this, null, trf, "X1", "0.000");
				oGrid.SetDecimalBinding(curRow, ZSR, this, null, trf, "R0", "0.000");
				oGrid.SetDecimalBinding(curRow, ZSX, this, null, trf, "X0", "0.000");

				oGrid.SetDecimalBinding(curRow, N, this, null, trf, "RnHV", "0.000");
				oGrid.SetDecimalBinding(curRow, NX, this, null, trf, "XnHV", "0.000");

				// The second row holds the to-bus, the secondary config and tap, and the RnLV/XnLV
				// neutral values.
				oGrid.SetCellValue(curRow + 1, LOC, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)trf.ToBusId));

				oGrid.SetChoiceDatasourceBinding(curRow + 1, CONFIG, this, null, trf, "SecConfig", oWCL, "Display", "Value");
				oGrid.SetDecimalBinding(curRow + 1, TAP, this, null, trf, "SecTapinPU", "0.000");

				oGrid.SetDecimalBinding(curRow + 1, N, this, null, trf, "RnLV", "0.000");
				oGrid.SetDecimalBinding(curRow + 1, NX, this, null, trf, "XnLV", "0.000");

				// A three-winding transformer fills a third row and puts its S-T impedances on the
				// second row, matching the P-S, S-T and T-P labels written above.
				if (trf is PowerModel3Xformer)
				{
					for (int i = 0; i < 3; i++)
					{
						oGrid.HideRows[s_ixRow1stData + i] = false;
					}

					for (int i = 0; i < 2; i++)
					{
						oGrid.HideRows[s_ixRow1stData + i] = false;
					}

					// Undoes the invisible style from the two-winding case, so the S-T impedances
					// bound next on row 5 show.
					oGrid.SetBaseStyle(EGridBaseStyle.Normal, GridRangeInfo.Cells(5, PS, 5, ZSX));

					oGrid.SetDecimalBinding(curRow + 1, PS, this, null, trf, "R1ST", "0.000");
					oGrid.SetDecimalBinding(curRow + 1, PSX, this, null, trf, "X1ST", "0.000");
					oGrid.SetDecimalBinding(curRow + 1, ZSR, this, null, trf, "R0ST", "0.000");
					oGrid.SetDecimalBinding(curRow + 1, ZSX, this, null, trf, "X0ST", "0.000");

					// TerBusId exists only on PowerModel3Xformer, hence the cast. The third row
					// carries the tertiary bus, config and tap, the T-P impedances and the
					// RnTV/XnTV neutral values.
					oGrid.SetCellValue(curRow + 2, LOC, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)(trf as PowerModel3Xformer).TerBusId));

					oGrid.SetChoiceDatasourceBinding(curRow + 2, CONFIG, this, null, trf, "TerConfig", oWCL, "Display", "Value");
					oGrid.SetDecimalBinding(curRow + 2, TAP, this, null, trf, "TerTapinPU", "0.000");

					oGrid.SetDecimalBinding(curRow + 2, PS, this, null, trf, "R1PT", "0.000");
					oGrid.SetDecimalBinding(curRow + 2, PSX, this, null, trf, "X1PT", "0.000");
					oGrid.SetDecimalBinding(curRow + 2, ZSR, this, null, trf, "R0PT", "0.000");
					oGrid.SetDecimalBinding(curRow + 2, ZSX, this, null, trf, "X0PT", "0.000");

					oGrid.SetDecimalBinding(curRow + 2, N, this, null, trf, "RnTV", "0.000");
					oGrid.SetDecimalBinding(curRow + 2, NX, this, null, trf, "XnTV", "0.000");
				}

				// Set the transformer number
				firstRow++;
				// Moves down by the block size so the next transformer starts right after this
				// one, matching the lastRow arithmetic above.
				curRow += bHasTwoWinding ? 2 : 3;
			}
		}

		/// <summary>
		/// The cell change function
		/// </summary>
		/// <param name="oSrcGrid"></param>
		/// <param name="ixRow"></param>
		/// <param name="ixCol"></param>
		/// <param name="oDataSource"></param>
		/// <param name="sDataMember"></param>
		/// <param name="oTag"></param>
		/// <param name="oNewValue"></param>
		/// <param name="oOldValue"></param>
		public void CellChanged(BoundGrid oSrcGrid, Int32 ixRow, Int32 ixCol, Object oDataSource, String sDataMember,
								Object oTag, Object oNewValue, Object oOldValue)
		{
			// Controlled grid has changed, update the model
			NotifyModelChanged(true);
		}

		#endregion

		#region Initialization
		/// <summary>
		/// Initialize and configure the grid
		/// </summary>
		private void InitializeGrid()
		{
			// Initialize some general grid behaviors
			grid1.RowSelectionMode = EGridRowSelectionMode.None;

			// Replaces the false value that InitializeComponent set earlier.
			grid1.ForceGridToExactSize = true;
			grid1.HeaderRowCount = 3;
			// The hide and freeze changes are grouped between BeginUpdate and EndUpdate.
			grid1.BeginUpdate();

			// Hide first column
			grid1.HideCols[0] = grid1.HideCols[NUM-1] = grid1.HideRows[RBNR-1] = true;

			// Needed to see grid lines in the two header rows
			grid1.Rows.FrozenCount = s_ixRow1stData-1;
			// Both counts are 3, one less than the first data row 4, so header rows 1–3 stay fixed
			// above the data.
			grid1.HeaderRowCount = s_ixRow1stData-1;

			grid1.EndUpdate();

			grid1.Location = new Point(1, 1);
		}

		/// <summary>
		/// Initialize grid text.
		/// </summary>
		private void InitializeLiterals()
		{
			//Initial column setup
			grid1[RBNR, RHDR2].Text = "Transformers";
			// Row 1, column 13 is the banner cell that InitializeComponent merges across columns
			// 13 to 17.
			grid1[RBNR, CBNR2].Text = "All units in pu";

			//Initial column header setup
			grid1[RHDR2, NUM].Text = "#";
			grid1[RHDR2, LBL].Text = "Label";
			grid1[RHDR2, LOC].Text = "Location (Bus)";
			grid1[RHDR2, WCONFIG].Text = "Winding";
			grid1[RHDR2, CONFIG].Text = "Config";
			grid1[RHDR2, PHS].Text = "Phase Shift";
			grid1[RHDR2, MVA].Text = "MVA Rating";
			grid1[RHDR2, TAP].Text = "Tap (pu)";
			grid1[RHDR2, N].Text = "Neutral (pu)";
			grid1[RHDR2, WDG].Text = "Winding Pair";
			grid1[RHDR2, PS].Text = "Positive Sequence (pu)";
			grid1[RHDR2, ZS].Text = "Zero Sequence (pu)";
			// Row 3 sub-headers sit under row-2 headers that span two columns, such as Neutral
			// over columns 10 and 11.
			grid1[RHDR3, NR].Text = "Resistance";
			grid1[RHDR3, NX].Text = "Reactance";
			grid1[RHDR3, PSR].Text = "Resistance";
			grid1[RHDR3, PSX].Text = "Reactance";
			grid1[RHDR3, ZSR].Text = "Resistance";
			grid1[RHDR3, ZSX].Text = "Reactance";
		}

		/// <summary>
		/// Size the control so that it holds the whole grid.
		/// </summary>
		private void DoLayout()
		{
			// Adds a 20-pixel margin each way: a grid of 900 by 130 pixels gives a control of 920
			// by 150.
			Size = new Size(GridExactSize.Width + 20, GridExactSize.Height + 20);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates grid1 with 17 columns of fixed widths, merged header ranges and header styles,
		/// and sizes both the grid and the control to 926 by 130 pixels. InitializeGrid runs
		/// afterwards and replaces some of these settings, such as ForceGridToExactSize and
		/// Location.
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.FocusGrid;
			this.grid1.ColCount = 17;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 43),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 51),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 45),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 45),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 49),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 7),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 57),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 57)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 2, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 16, 2, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 13, 3, 13),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 13, 1, 17)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(0, 0);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle3.StyleInfo.Text = "$Transformer Parameters";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 13);
			gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle4.StyleInfo.Font.Size = 7F;
			gridRangeStyle4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridRangeStyle4.StyleInfo.Text = "($All units in pu)  ";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "#";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Label";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Bus";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Winding";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Config";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Phase Shift";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.StyleInfo.Text = "$MVA Rating";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle12.StyleInfo.Text = "$TAP (pu)";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 11);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle13.StyleInfo.Text = "$Neutral (pu)";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 12, 4, 12);
			gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle15.StyleInfo.Text = "$Winding Pair";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 2, 15);
			gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle16.StyleInfo.Text = "$Positive Sequence (pu)";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 16, 2, 17);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle17.StyleInfo.Text = "$Zero Sequence (pu)";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 6);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle18.StyleInfo.Text = "";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle19.StyleInfo.Text = "$Primary";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
			gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle20.StyleInfo.Text = "$Resistance";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
			gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle21.StyleInfo.Text = "$Reactance";
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
			gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
			gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle23.StyleInfo.Text = "$Resistance";
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
			gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle24.StyleInfo.Text = "$Reactance";
			gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 16);
			gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle25.StyleInfo.Text = "$Resistance";
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 17);
			gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle26.StyleInfo.Text = "$Reactance";
			gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
			gridRangeStyle27.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 5);
			gridRangeStyle28.StyleInfo.BaseStyle = "ReadOnly";
			gridRangeStyle28.StyleInfo.Text = "$Primary";
			gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 6);
			gridRangeStyle29.StyleInfo.CellType = "ComboBox";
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
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29});
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 4;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 23)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeStyles;
			this.grid1.Size = new System.Drawing.Size(926, 130);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 0;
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
			// TransformerControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.Controls.Add(this.grid1);
			this.Name = "TransformerControl";
			this.Size = new System.Drawing.Size(926, 130);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
