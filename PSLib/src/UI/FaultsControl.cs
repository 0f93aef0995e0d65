/*
 * Shows the faults of the current test's power model as an editable grid with one row per fault
 * below three header rows. ResyncToModel takes the test from the dispatcher, ResyncGridToModel
 * rebuilds the data rows, and DoLayout then sizes the control around the grid. Each data cell is
 * bound to a property of its fault object and names this control as its change listener, so edits
 * arrive in CellChanged. There, a change of fault type resets the fault's two resistances to suit
 * that type, and every edit is then reported to the model. The test must be set by a resync before
 * the model properties are read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Drawing;

using Obsaro.Infrastructure;
using Obsaro.ETAModel;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.Reporting.Services;
using CysaRo;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using EFaultPhases = Obsaro.Infrastructure.EFaultPhases;

namespace Obsaro.PSLib.UI
{
    public class FaultsControl : LeafControlBase, ICellChangeListener
    {
        #region Constants
        // Row and column indices for the 'Faults' section:

        const int s_ixRow1stData = 4;

        /// <summary>
        /// Column indices used by the data rows, 1 to 9, matching ColCount 9 and the header
        /// literals in rows 2 and 3.
        /// </summary>
        const int TYP = 1;         // Fault Type, ie. Phase-to-ground
        const int FOT = 2;         // F/C fault opening time (sec)
        const int FCT = 3;         // F/C fault closing time (sec)
        const int PHN = 4;         // Fault phase-to-neutral resistance
        const int NGN = 5;         // Fault neutral-to-ground resistance
        const int ANG = 6;         // Fault inception angle
        const int PHA = 7;         // Fault clearing tolernace Phase A 
        const int PHB = 8;         // Fault clearing tolernace Phase B
        const int PHC = 9;         // Fault clearing tolernace Phase C

        // Reporting templates:
        const int RBNR = 1;
        const int RHD2 = 2;
        const int RHD3 = 3;
        #endregion Constants

        /// <summary>
        /// Replaced on every ResyncToModel and null before the first one, so TransmissionLineModel
        /// must not be read before that.
        /// </summary>
        protected TestBase m_oTest;

        private System.ComponentModel.IContainer components;
        private BoundGrid grid1;
        
        #region Properties
        /// <summary>
        /// The cast throws InvalidCastException if the current test is of another type.
        /// </summary>
        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            get
            {
                return (PowerModelPlaybackTest)m_oTest;
            }
        }

        protected PowerSystemModelBase TransmissionLineModel
        {
            get
            {
                // A null PowerModelInput yields null here, and ResyncGridToModel checks for that
                // case.
                return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;
            }
        }

        /// <summary>
        /// DoLayout reads this size; it tracks the grid's contents because InitializeGrid turns on
        /// ForceGridToExactSize.
        /// </summary>
        public System.Drawing.Size GridExactSize
        {
            get
            {
                return new System.Drawing.Size(
                    grid1.ExactWidth,
                    grid1.ExactHeight);
            }
        }
        #endregion Properties
        
        // Saved data for restoring cell selections:
        private List<int> m_oSavedSelections = new List<int>();

        /// <summary>
        /// The order matters: InitializeComponent creates grid1, and the two later calls would
        /// dereference null without it.
        /// </summary>
        public FaultsControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            
            // Initialize everything else:
            this.InitializeGrid();
            this.InitializeLiterals();
        }

        // (Event Handler)
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This seems to be necessary in order to keep old rows from hanging 
            // around after new ones are removed:
            grid1.Properties.BackgroundColor = this.BackColor;
        }

        // (Event handler)
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Resizes the control after every layout pass so it keeps fitting the grid's current
            // exact size.
            this.DoLayout();
        }


        protected override void ResyncToModel()
        {


            // Takes the test afresh from the dispatcher so that the rows reflect whatever test is
            // current.
            m_oTest = ((F6Dispatcher)Dispatcher).Test;
            ResyncSingleGridToModel(grid1, true);
            this.DoLayout();
        }

        protected override void ResyncGridToModel(
            BoundGrid oGrid,
            bool bPreserveColumnWidths)
        {
            #region Fault
            // Reset to the header rows only:
            grid1.RowCount = 3;

            // Convenience:
            PowerSystemModelBase oModel = this.TransmissionLineModel;
            // A missing model, like a model with no faults below, leaves only the three header
            // rows.
            if (oModel == null)
            {
                return;
            }

            int cntFaults = oModel.Faults.Count;
            if (cntFaults == 0)
            {
                return;
            }

            // Adjust the row count accordingly
            int ixRow = grid1.RowCount + cntFaults;
            // Header rows are 1 to 3, so for example two faults give RowCount 5 and data rows 4
            // and 5.
            this.grid1.RowCount = ixRow;

            // Fault frequency to use
            double dFltFreq = m_oTest.RelayNominalFrequency;

            // ixRow is reused here: it held the row count and now starts at the first data row.
            ixRow = s_ixRow1stData; //starts from the first data row

            foreach (PowerModelConstFault f in oModel.Faults)
            {
                    // The drop-down lists the fault phase values, and their display text goes
                    // through the localizer.
                    grid1.SetEnumBinding(ixRow, TYP, this, null, f,
                        "FaultType", CysaRo.CysaRo.Localizer, typeof(EFaultPhases));

                    //convert seconds to cycles or seconds(depending on cycles flag from session.preferences)
                    grid1.SetTimeUnitsBinding(ixRow, FOT, this, null,
                       f, "PreFaultTime", ETimeBindingUnits.TimeUnitsConverterInfer,
                       TabPanelBase.SessionPreferences, dFltFreq);

                    //convert seconds to cycles or seconds(depending on cycles flag from session.preferences)
                    grid1.SetTimeUnitsBinding(ixRow, FCT, this, null,    
                        f, "FaultDuration", ETimeBindingUnits.TimeUnitsConverterInfer,
                        TabPanelBase.SessionPreferences, dFltFreq);

                    // Both resistance columns show six decimals, so the 0.000001 that CellChanged
                    // can set stays visible.
                    grid1.SetDecimalBinding(ixRow, PHN, this, null, f,
                        "FaultResPhaseNeutral", "0.000000");

                    grid1.SetDecimalBinding(ixRow, NGN, this, null, f,
                        "FaultResNeutralGround", "0.000000");


                    // The angle and the three tolerance columns show three decimals.
                    grid1.SetDecimalBinding(ixRow, ANG, this, null, f,
                       "FaultInceptionAngle", "0.000");

                    grid1.SetDecimalBinding(ixRow, PHA, this, null, f,
                      "TolerancePhaseAOpening", "0.000");

                    grid1.SetDecimalBinding(ixRow, PHB, this, null, f,
                     "TolerancePhaseBOpening", "0.000");

                    grid1.SetDecimalBinding(ixRow, PHC, this, null, f,
                     "TolerancePhaseCOpening", "0.000");

                // Moves to the next fault's row, keeping rows in the same order as the model's
                // Faults collection.
                ixRow++;
            }

            #endregion
        }

        #region Member functions
        // (ICellChangeListener interface)
        public void CellChanged(
            BoundGrid oSrcGrid,
            int ixRow,
            int ixCol,
            object oDataSource,
            String sDataMember,
            object oTag,
            object oNewValue,
            object oOldValue)
        {
            //when Fault Type changes hold the on-fault resistances at appropriate values
            if (sDataMember == "FaultType")
            {
                // Safe to cast because every binding made in ResyncGridToModel passes a fault as
                // its data source.
                PowerModelConstFault oFault = (PowerModelConstFault)oDataSource;

                switch ((EFaultPhases)oNewValue)
                {
                    case EFaultPhases.ABN:
                    case EFaultPhases.BCN:
                    case EFaultPhases.CAN:
                    case EFaultPhases.ABCN:
                        // Types that include neutral with two or three phases set only the
                        // neutral-to-ground resistance and leave the phase-to-neutral value as it
                        // was.
                        oFault.FaultResNeutralGround.CurrentValue = 1000; //infinity value
                        break;

                    case EFaultPhases.AN:
                    case EFaultPhases.BN:
                    case EFaultPhases.CN:
                    case EFaultPhases.AB:
                    case EFaultPhases.BC:
                    case EFaultPhases.CA:
                    case EFaultPhases.ABC:
                        // Single-phase-to-neutral types and phase-to-phase types get a near-zero
                        // phase-to-neutral resistance and zero neutral-to-ground resistance.
                        oFault.FaultResPhaseNeutral.CurrentValue = 0.000001;
                        oFault.FaultResNeutralGround.CurrentValue = 0;
                        break;

                    case EFaultPhases.None:
                    default:
                        // None, and any value not listed above, sets both resistances to 1000.
                        oFault.FaultResPhaseNeutral.CurrentValue = 1000; //infinity value
                        oFault.FaultResNeutralGround.CurrentValue = 1000; //infinity value
                        break;
                }
            }

            // Runs for an edit in any column, not just the type column, so every change is
            // reported to the model.
            NotifyModelChanged(true);
        }
        #endregion Member functions

        #region Initialization
        /// <summary>
        /// Must run after InitializeComponent. Its ForceGridToExactSize setting replaces the false
        /// set there, which keeps the grid sized to its rows.
        /// </summary>
        private void InitializeGrid()
        {
            // First, we obtain a handle to the grid:
            BoundGrid oGrid = this.grid1;

            // We allow for full row selection:
            oGrid.RowSelectionMode = EGridRowSelectionMode.FullRowsSingleSelect;

            // ...Force the grid to exactly match its contents. We then manually size
            //   the client area 'borrowing' from this fact (this neatly avoids 
            //   scrollbars):
            oGrid.ForceGridToExactSize = true;

            oGrid.HeaderRowCount = 3;

            // Now, we do all the stuff that requires that we call BeginUpdate():
            oGrid.BeginUpdate();

            // Headers:
            // 1. Set the HIDECOLS and HIDEROWS boolean properties for column zero and row zero to true.
            //	Column zero and row zero are then set to invisible in the current view. Column and row zero are typically 
            //	reserved for row and column headers respectively and consequently are not intended to hold data.
            this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;

            // 2. Freeze the header rows and columns so that the headers appear at all times in the visible part of our
            //	grid no matter how far you scroll the grid
            this.grid1.Rows.FrozenCount = 3;

            // 3. Setup a number of rows to be so-called headers.
            this.grid1.HeaderRowCount = 3;

            // Setup size for drop-down lists:

            oGrid.DropDownRowCount = 25;

            // Closes the BeginUpdate above; the calls must stay paired so the grid resumes
            // painting.
            oGrid.EndUpdate();

            // Relocate so that we have a bit of a border:

            oGrid.Location = new Point(1, 1);
        }

        // This function inserts the literals into the grid.  We break this one out separately because
        // we only need to do it once      
        void InitializeLiterals()
        {
            // These texts replace the range-style texts set in InitializeComponent. The banner in
            // row 1 is a covered range across columns 1 to 9. The tolerance header in row 2 spans
            // columns 7 to 9, with the phase labels beneath it in row 3. The other headers span
            // rows 2 and 3. ResyncGridToModel never cuts RowCount below 3, so these texts, written
            // once, stay in place.
            this.grid1[1, 1].Text = "Fault Details";
            this.grid1[2, 1].Text = "Type";

            this.grid1[2, 2].Text = "Prefault Time (s)";
            this.grid1[2, 3].Text = "Fault Duration (s)";

            this.grid1[2, 4].Text = "Resistance (Ph-N, Ω)";
            this.grid1[2, 5].Text = "Resistance (N-Gnd, Ω)";

            this.grid1[2, 6].Text = "Inception Angle (º)";
            this.grid1[2, 7].Text = "Fault Clearing Tolerance (pu)";
            this.grid1[3, 7].Text = "Phase A";
            this.grid1[3, 8].Text = "Phase B";
            this.grid1[3, 9].Text = "Phase C";
        }


        // Does the actual layout. 
        private void DoLayout()
        {
            // Adds 20 pixels to each dimension around the grid, which the constructor and
            // ResyncToModel place at (1, 1).
            this.Size = new System.Drawing.Size(this.GridExactSize.Width + 20, this.GridExactSize.Height + 20);
        }

        #endregion Initialization

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets fixed column widths and merges the header cells through covered ranges. Both
        /// scrollbars are disabled, so sizing depends on DoLayout. It also adds header range styles
        /// whose texts InitializeLiterals then overwrites.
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
            this.grid1 = new BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            //
            // grid1
            //
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).ClickedOnDisabledCellBehavior = (Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)2;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).ColCount = 9;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 127),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 69),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 69),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 50)});
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3)});
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).DefaultColWidth = 100;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).DefaultRowHeight = 23;
            ((System.Windows.Forms.Control)this.grid1).Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            ((System.Windows.Forms.Control)this.grid1).ForeColor = System.Drawing.SystemColors.ControlText;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            ((Syncfusion.Windows.Forms.ScrollControl)this.grid1).HorizontalThumbTrack = true;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).HScrollPixel = true;
            ((System.Windows.Forms.Control)this.grid1).Location = new System.Drawing.Point(0, 0);
            this.grid1.MaxRows = -1;
            ((System.Windows.Forms.Control)this.grid1).Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Fault Details";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Type";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Type";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.Text = "$Prefault Time (s)";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.Text = "$Fault Duration (s)";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Resistance (Ph-N, Ω)";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Resistance (N-Gnd, Ω)";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Inception Angle (º)";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle9.StyleInfo.Text = "$Tolerance, Opening (pu)";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle10.StyleInfo.Text = "$";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle12.StyleInfo.Text = "$Resistance (Ph-N, Ω)";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$PH A";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Ph B";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Ph C";
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).ResizeColsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)118;
            ((System.Windows.Forms.Control)this.grid1).RightToLeft = System.Windows.Forms.RightToLeft.No;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).RowCount = 4;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 13)});
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            ((Syncfusion.Windows.Forms.ScrollControl)this.grid1).Size = new System.Drawing.Size(664, 150);
            this.grid1.SizingParent = this;
            ((Syncfusion.Windows.Forms.ScrollControl)this.grid1).SmartSizeBox = false;
            ((Syncfusion.Windows.Forms.ScrollControl)this.grid1).TabIndex = 0;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            ((Syncfusion.Windows.Forms.Grid.GridControl)this.grid1).UseRightToLeftCompatibleTextBox = true;
            ((Syncfusion.Windows.Forms.ScrollControl)this.grid1).VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            ((Syncfusion.Windows.Forms.Grid.GridControlBase)this.grid1).VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // FaultsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "FaultsControl";
            this.Size = new System.Drawing.Size(664, 150);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
