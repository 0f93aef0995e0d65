/*
 * Shows the switch parameters of a power-system playback test as one editable row in a bound grid
 * under four frozen header rows. The constructor builds the designer grid, then adjusts its
 * settings, then overwrites its header text. On ResyncToModel the control takes the current test
 * from the dispatcher and cuts the grid back to its headers. When the model's SwitchIndex is 1, it
 * adds row 5 and binds that row to the switch's resistance and closing-time properties. It then
 * sizes itself around the grid. Edits come back through CellChanged, which may reset fault
 * resistances before notifying that the model changed.
 */
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Reporting;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.Model;
using Obsaro.ETAModel;
using EFaultPhases = Obsaro.Infrastructure.EFaultPhases;


namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Implements ICellChangeListener so that CellChanged can take grid edits; each binding call in
	/// ResyncGridToModel passes this control as an argument.
	/// </summary>
	public class SwitchControl : LeafControlBase, ICellChangeListener
	{
		#region Member Variables

		/// <summary>
		/// Null until ResyncToModel assigns it from the dispatcher; both model properties below
		/// read through it.
		/// </summary>
		protected TestBase m_oTest;
		private const int s_ixRow1stData = 5;
		private const int CBNR = 1;
		private const int CBNR2 = 5;
		private const int CBNR3 = 8;
		/// <summary>
		/// Grid column indexes for the data row, matching the row-4 labels: 1 to 4 are resistances,
		/// 5 to 7 are per-phase closing with resistor, and 8 to 10 are per-phase pre-insertion
		/// shorting.
		/// </summary>
		private const int INITIALRES = 1;
		private const int PIR = 2;
		private const int RESOPEN = 3;
		private const int RESCLOSED = 4;
		private const int PHACLRES = 5;
		private const int PHBCLRES = 6;
		private const int PHCCLRES = 7;
		private const int PHACLRESSHORT = 8;
		private const int PHBCLRESSHORT = 9;
		private const int PHCCLRESSHORT = 10;
		/// <summary>
		/// Row indexes of the banner row and the three header rows under it.
		/// </summary>
		private const int RBNR = 1;
		private const int RHDR2 = 2;
		private const int RHDR3 = 3;
		private const int RHDR4 = 4;
		private System.ComponentModel.IContainer components;
        private BoundGrid grid1;
		#endregion

		#region Properties

		/// <summary>
		/// The cast throws InvalidCastException if the test is not a PowerModelPlaybackTest; a null
		/// test gives null.
		/// </summary>
		protected PowerModelPlaybackTest TransientPowerModelTest
		{
			get
			{
				return (PowerModelPlaybackTest)m_oTest;
			}
		}

		/// <summary>
		/// A null PowerModelInput gives null here, which ResyncGridToModel checks before using the
		/// model.
		/// </summary>
		protected PowerSystemModelBase TransmissionLineModel
		{
			get
			{
				return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
			}
		}

        /// <summary>
        /// The grid's exact pixel extent, which DoLayout uses to size the control.
        /// </summary>
        public System.Drawing.Size GridExactSize
        {
            get
            {
                return new System.Drawing.Size(grid1.ExactWidth, grid1.ExactHeight);
            }
        }

		#endregion

		#region Construction and Destruction
		/// <summary>
		/// InitializeComponent must run first because it creates grid1. InitializeLiterals runs
		/// after the designer styles are set, so its text replaces theirs.
		/// </summary>
		public SwitchControl()
		{
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
		}

		#endregion

		#region framework overrides

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Takes the control's back color at load, so the grid blends with the panel it sits
			// in.
			grid1.Properties.BackgroundColor = this.BackColor ;
		}

		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{

			base.OnLayout(e);

			// Every layout pass resizes the control to the grid's current exact size.
			DoLayout();
		}

		/// <summary>
		/// m_oTest must be set before the grid resync, because ResyncGridToModel reaches the model
		/// through it. DoLayout then resizes the control to fit the new row count.
		/// </summary>
		protected override void ResyncToModel()
		{
			
			// The cast throws if Dispatcher is not an F6Dispatcher.
			m_oTest = ((F6Dispatcher)Dispatcher).Test;
			ResyncSingleGridToModel(grid1, true);

			DoLayout();
		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
            // Cut back to the four header rows, so a repeated resync never stacks data rows. On an
            // early return below, only the headers are shown.
            grid1.RowCount = 4;

            PowerSystemModelBase oTL = TransmissionLineModel;
            if (oTL == null) return;

            // The switch row is only shown when SwitchIndex is 1.
            if (oTL.m_oModelInput.SystemData.SwitchIndex != 1)
                return;

 
			PowerModelSwitch oSwitch = oTL.Switch;
            
            // This gives row 5, the same as s_ixRow1stData, directly under the header rows.
            int ixRow = this.grid1.RowCount + 1;
            this.grid1.RowCount = ixRow;
            // Read once per resync and passed to all six time bindings, so a frequency change
            // shows only after the next resync.
            double dNominalFreq = this.m_oTest.RelayNominalFrequency;


            // The "0.00000" format shows five decimals, so 0.1 is shown as 0.10000.
            grid1.SetDecimalBinding(ixRow, INITIALRES, this, null, oSwitch, "InitialResClosed", "0.00000");
            grid1.SetDecimalBinding(ixRow, PIR, this, null, oSwitch, "PIR", "0.00000");
            // The open-state resistance is shown as a whole number, while the other resistances
            // use five decimals.
            grid1.SetDecimalBinding(ixRow, RESOPEN, this, null, oSwitch, "ResOpen", "0");
            grid1.SetDecimalBinding(ixRow, RESCLOSED, this, null, oSwitch, "ResClosed", "0.00000");
            // Closing times are bound in fractions of a cycle, so the relay's nominal frequency is
            // passed in for the conversion.
            grid1.SetTimeUnitsBinding(ixRow, PHACLRES, this, null, oSwitch, "PhAClosingRes", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
            grid1.SetTimeUnitsBinding(ixRow, PHBCLRES, this, null, oSwitch, "PhBClosingRes", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
            grid1.SetTimeUnitsBinding(ixRow, PHCCLRES, this, null, oSwitch, "PhCClosingRes", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
            grid1.SetTimeUnitsBinding(ixRow, PHACLRESSHORT, this, null, oSwitch, "PhAClosingResShorting", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
            grid1.SetTimeUnitsBinding(ixRow, PHBCLRESSHORT, this, null, oSwitch, "PhBClosingResShorting", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
            grid1.SetTimeUnitsBinding(ixRow, PHCCLRESSHORT, this, null, oSwitch, "PhCClosingResShorting", ETimeBindingUnits.FractionCycle, TabPanelBase.SessionPreferences, dNominalFreq);
			
		}

		/// <summary>
		/// Every bound cell edit ends in NotifyModelChanged. Only a FaultType edit also resets the
		/// default fault resistances.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource,
			string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// Update the model singularly using the binding.

			// Update the model with individual cell binding

			if (sDataMember == "FaultType")
			{

				// This cast throws if a FaultType binding is attached to anything other than a
				// PowerModelConstFault.
				PowerModelConstFault oModel = (PowerModelConstFault)oDataSource;

				// oNewValue must be a boxed EFaultPhases or its underlying integer type, or this
				// unboxing cast throws.
				switch ((EFaultPhases)oNewValue)
				{
					// Multi-phase faults to ground get 1000 as the neutral-ground resistance. The
					// phase-neutral resistance is left unchanged.
					case EFaultPhases.ABCN:
					case EFaultPhases.BCN:
					case EFaultPhases.CAN:
					case EFaultPhases.ABN:
						oModel.FaultResNeutralGround.CurrentValue= 1000.0;
						break;
					// Single phase-to-ground faults and the short-circuit-resistance types set the
					// neutral-ground resistance to 0.
					case EFaultPhases.AN:
					case EFaultPhases.BN:
					case EFaultPhases.CN:
					case EFaultPhases.BC:
					case EFaultPhases.CA:
					case EFaultPhases.AB:
					case EFaultPhases.ABC:
						oModel.FaultResNeutralGround.CurrentValue = 0.0;
						break;
					// Three-phase faults and any value not listed above set both resistances to
					// 1000.
					case EFaultPhases.None:
					default:
						// The integer 1000 is converted to 1000.0 for the double property.
						oModel.FaultResPhaseNeutral.CurrentValue = 1000;
						oModel.FaultResNeutralGround.CurrentValue = 1000;
						break;
				}
			}


			NotifyModelChanged(true);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Changes the designer's ForceGridToExactSize from false to true, so the grid's exact size
		/// can drive DoLayout.
		/// </summary>
		private void InitializeGrid()
		{
			grid1.RowSelectionMode = EGridRowSelectionMode.None;

			grid1.ForceGridToExactSize = true;
			grid1.HeaderRowCount = 4;   
			// BeginUpdate and EndUpdate group the hiding and freezing below into one update.
			grid1.BeginUpdate();

			// Column 0 and row 0 are hidden, so the visible grid starts at cell (1,1).
			grid1.HideCols[0] = grid1.HideRows[0] = true;
			

			// The four header rows stay frozen so they remain visible while scrolling.
			grid1.Rows.FrozenCount = 4;
			grid1.HeaderRowCount = 4;

			grid1.EndUpdate();

            // Moves the grid off the control's top-left corner by one pixel.
            grid1.Location = new System.Drawing.Point(1, 1);

		}


		/// <summary>
		/// These texts replace the designer's "$" placeholders. The columns used here match the
		/// binding column constants, 1 to 10.
		/// </summary>
		private void InitializeLiterals()
		{
			// The indexer takes the row first, then the column; row 1 is the banner, and its text
			// sits in the range covering columns 1 to 10.
			grid1[1, 1].Text = "Switch";
			grid1[2, 1].Text = "Resistance, Switch Status (pu)";
			grid1[2, 5].Text = "Switch Closing Timings";
			grid1[3, 5].Text = "Closing with resistor";
			grid1[3, 8].Text = "Pre-insertion shorting";
			grid1[4, 1].Text = "Closed, initial";
			grid1[4, 2].Text = "Pre-inseertion";
			grid1[4, 3].Text = "Opened";
			grid1[4, 4].Text = "Closed";
			grid1[4, 5].Text = "Ph A";
			grid1[4, 6].Text = "Ph B";
			grid1[4, 7].Text = "Ph C";
			grid1[4, 8].Text = "Ph A";
			grid1[4, 9].Text = "Ph B";
			grid1[4, 10].Text = "Ph C";
		}

		/// <summary>
		/// Called both from OnLayout and after each resync, so the control follows the row count
		/// that ResyncGridToModel leaves.
		/// </summary>
		private void DoLayout()
		{
	
			// This adds a 20-pixel margin around the grid. For example, a 600×120 grid gives a
			// 620×140 control.
			this.Size = new System.Drawing.Size( GridExactSize.Width + 20, GridExactSize.Height + 20);

		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes only the container's components; grid1 goes with the control's child
			// controls in base.Dispose.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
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
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowDefaultContextMenu;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 94),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 69),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 52),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 50)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 5, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 10)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(0, 0);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Switch";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
			gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Type";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Resistance, Switch Status (pu)";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3);
			gridRangeStyle4.StyleInfo.Text = "";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Switch closing timings";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9);
			gridRangeStyle8.StyleInfo.Text = "";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$closing with resistor";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 3, 7);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle12.StyleInfo.Text = "$pre-insertion shorting";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 3, 10);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle14.StyleInfo.Text = "$Closed, initial";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle15.StyleInfo.Text = "$Pre-insertion";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
			gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle16.StyleInfo.Text = "$Opened";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 4);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle17.StyleInfo.Text = "$Closed";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 5);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle18.StyleInfo.Text = "$Ph A";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 6);
			gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle19.StyleInfo.Text = "$Ph B";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 7);
			gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle20.StyleInfo.Text = "$Ph C";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 8);
			gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle21.StyleInfo.Text = "$Ph A";
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
			gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle22.StyleInfo.Text = "$Ph B";
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 10);
			gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle23.StyleInfo.Text = "$Ph C";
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
            gridRangeStyle23});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ForceRange | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeRowHeader)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IntelliMouse)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 5;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 23)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.OnlyDirty;
			this.grid1.Size = new System.Drawing.Size(676, 150);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 0;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseNewLayoutApproach = false;
			this.grid1.UseRightToLeftCompatibleTextBox = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			// 
			// SwitchControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid1);
			this.Name = "SwitchControl";
			this.Size = new System.Drawing.Size(676, 150);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
