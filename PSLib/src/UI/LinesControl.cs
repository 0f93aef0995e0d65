/*
 * Shows the transmission lines of the current test's power system model in a bound grid and writes
 * cell edits back to that model. The grid has a banner row and two fixed header rows, followed by
 * one data row per line. ResyncToModel reads the test from the dispatcher, and ResyncGridToModel
 * then trims the grid back to its headers. It hides the tap and zone columns when no line needs
 * them and binds each line's cells according to its type. Edits return through CellChanged, which
 * copies coupled-line values into the shared CoupledLine pair and refreshes the main line's zone
 * end before notifying a model change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Obsaro.F6.Model;
using Obsaro.F6.UI.controls;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.ETAModel;

namespace Obsaro.PSLib.UI
{
    public class LinesControl : LeafControlBase, ICellChangeListener
    {

        #region Private Member Variables
        
        
        #region Grid Layout Constants

        /// <summary>
        /// The first data row comes right after the banner row and the two column header rows.
        /// </summary>
        private const int s_ixRow1stSource = 4;

        #endregion  // grid layout constants

        #endregion  // Private Member Variables

        /// <summary>
        /// Member name given to the dialog button binding. CellChanged receives it as sDataMember
        /// and opens the DoubleLineDialog instead of writing a property.
        /// </summary>
        private const string DOUBLEPROPS = "DoubleLineProps";
        
        /// <summary>
        /// Grid column indexes start at 1 because InitializeGrid hides column 0. Each index matches
        /// a header set in InitializeLiterals; for example, CLEN 6 is "Line Length (km)".
        /// </summary>
        private const int CNUM = 1;
        private const int CLBL = 2;
        private const int CBUSFROM = 3;
        private const int CBUSTO = 4;
        private const int CDIST = 5;
        private const int CLEN = 6;
        private const int CSTRT = 7;
        private const int CEND = 8;
        private const int CPSEQ = 9;
        /// <summary>
        /// CPSR shares column 9 with CPSEQ, and CZSR shares column 12 with CZSEQ. The header text
        /// over each group sits in that first column.
        /// </summary>
        private const int CPSR = 9;
        /// <summary>
        /// Reactance and susceptance columns of the positive sequence group, to the right of the
        /// resistance column CPSEQ.
        /// </summary>
        private const int CPSX = 10;
        private const int CPSB = 11;

        private const int CZSEQ = 12;
        private const int CZSR = 12;
        private const int CZSX = 13;
        private const int CZSB = 14;

        /// <summary>
        /// Column holding the dialog launcher, which ResyncGridToModel creates only on CoupledLine1
        /// rows. Its header cells are styled Invisible.
        /// </summary>
        private const int CBTN = 15;


        /// <summary>
        /// Header row indexes: banner row 1 and column header rows 2 and 3. These match the three
        /// frozen rows and the RowCount of 3 that each resync starts from.
        /// </summary>
        private const int RBNR = 1;
        private const int RHDR2 = 2;
        private const int RHDR3 = 3;

        private const int CBNR = 1;
        /// <summary>
        /// Set on each ResyncToModel and read through TransientPowerModelTest. It is null before
        /// the first resync, so TransmissionLineModel must not be read until then.
        /// </summary>
        protected TestBase m_oTest;

        private System.ComponentModel.IContainer components = null;
        private BoundGrid grid1;

        protected PowerModelPlaybackTest TransientPowerModelTest
        {
            // The cast throws if the dispatcher's test is not a PowerModelPlaybackTest.
            get { return (PowerModelPlaybackTest)m_oTest; }
        }
        /// <summary>
        /// May be null; ResyncGridToModel then leaves only the header rows.
        /// </summary>
        protected PowerSystemModelBase TransmissionLineModel
        {
            get { return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput; }
        }

        /// <summary>
        /// Read by DoLayout after each resync and layout pass to size the control around the grid.
        /// </summary>
        public Size GridExactSize
        {
            get
            {
                return new Size(grid1.ExactWidth, grid1.ExactHeight);
            }
        }

        #region Constructors

        /// <summary>
        /// Must be set before a resync that has lines, because every row fills its bus columns
        /// through GetFaultLocationLabel on this control.
        /// </summary>
        public PsmDiagramControl ParentDiagramControl { get; set; }

        public LinesControl()
        {
            // InitializeGrid runs after this call because it changes the grid that
            // InitializeComponent creates.
            InitializeComponent();
            InitializeGrid();
            // The literals must be set after InitializeComponent, because they overwrite the
            // designer's header texts.
            InitializeLiterals();
        }

        #endregion  // ctor

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives the grid the control's back color, so the margin added by DoLayout shows the
            // same color as the grid.
            this.grid1.Properties.BackgroundColor = this.BackColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs on every layout pass, so the control keeps following the grid's exact size.
            DoLayout();
        }

        #endregion  // Event Handlers

        #region Methods

        

        /// <summary>
        /// For example, a grid of exactly 847 by 120 px gives a control of 867 by 140 px.
        /// </summary>
        private void DoLayout()
        {
            // Adds a 20 px margin in each direction around the grid's exact size.
            Size = new Size(GridExactSize.Width + 20, GridExactSize.Height + 20);
        }

        protected override void ResyncToModel()
        {
            // m_oTest has to be set before the grid resync, because TransmissionLineModel reads
            // through it.
            m_oTest = ((Obsaro.F6.UI.F6Dispatcher)Dispatcher).Test;

            // Passes true for bPreserveColumnWidths and then resizes the control for the rebuilt
            // row count.
            base.ResyncSingleGridToModel(grid1, true);
            DoLayout();
        }

        /// <summary>
        /// Makes two passes over TransLines. The first decides which optional columns are visible;
        /// the second fills one row per line, choosing bindings by LineType.
        /// </summary>
        protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cutting back to the three header rows drops the rows from the last resync. On a null
            // model or an empty line list only the headers remain.
            grid1.RowCount = 3;

            PowerSystemModelBase model = TransmissionLineModel;

            if (model == null) return;

            int numRows = model.TransLines.Count;

            if (numRows  == 0) return;

            
            // The last data row index equals RowCount because row 0 is hidden. For example, 5
            // lines give RowCount 8 and data in rows 4 to 8.
            int rowCount = grid1.RowCount + numRows;
            grid1.RowCount = rowCount;
            // The number and bus columns are filled with plain values rather than bindings, so
            // they get the ValueTerse style across every data row.
            grid1.SetBaseStyle(EGridBaseStyle.ValueTerse,GridRangeInfo.Cells(s_ixRow1stSource,CNUM,rowCount,CNUM));
            grid1.SetBaseStyle(EGridBaseStyle.ValueTerse, GridRangeInfo.Cells(s_ixRow1stSource, CBUSFROM, rowCount, CBUSTO));
            // Gives the whole button column a Text base style; only CoupledLine1 rows receive an
            // actual button later.
            grid1.SetBaseStyle(EGridBaseStyle.Text, GridRangeInfo.Cells(s_ixRow1stSource, CBTN, rowCount, CBTN));
            
            // lineNumber is the 1-based number shown in column 1. Both counters advance once per
            // line, so each row index equals lineNumber + 3.
            int lineNumber = 1;
            int ixRow = s_ixRow1stSource;

            // hasLengthDefinedLine is set by TapLine lines and hasCoupledLine by either coupled
            // type; both decide column visibility before any row is filled.
            bool hasLengthDefinedLine = false;
            bool hasCoupledLine = false;

            foreach (TransmissionLine tl in model.TransLines)
            {
                if (tl.LineType == eTransLineType.TapLine)
                    hasLengthDefinedLine = true;

                if (tl.LineType == eTransLineType.CoupledLine1 || tl.LineType == eTransLineType.CoupledLine2)
                    hasCoupledLine = true;
            }

            // The tap distance column is shown only when at least one line is a Transformer.
            if (!hasLengthDefinedLine)
                grid1.Model.HideCols[CDIST] = true;
            else
                grid1.Model.HideCols[CDIST] = false;

            // The zone start and end columns are shown only when a coupled line exists.
            if (!hasCoupledLine)
            {
                grid1.Model.HideCols[CSTRT] = true;
                grid1.Model.HideCols[CEND] = true;
            }
            else
            {
                grid1.Model.HideCols[CSTRT] = false;
                grid1.Model.HideCols[CEND] = false;
            }

            // Second pass: fills the rows in the same order as TransLines, starting at row 4.
            foreach (TransmissionLine tl in model.TransLines)
            {
                this.grid1.SetCellValue(ixRow, CNUM, lineNumber);
                this.grid1.SetTextBinding(ixRow, CLBL, this, tl, tl, "Label");
                // Bus ids are cast to EFaultLocation so the diagram control supplies their labels.
                this.grid1.SetCellValue(ixRow, CBUSFROM, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)tl.FromBusId));
                this.grid1.SetCellValue(ixRow, CBUSTO, ParentDiagramControl.GetFaultLocationLabel((EFaultLocation)tl.ToBusId));
                this.grid1.SetDecimalBinding(ixRow, CLEN, this, tl, tl, "Length_km", "0.0");
                // Tap lines bind TapLocation with a percent sign escaped into the format. Other
                // rows get a ValueTerse style in the tap column, which is hidden when no tap line
                // exists.
                if (tl.LineType == eTransLineType.TapLine)
                {
                    this.grid1.SetDecimalBinding(ixRow, CDIST, this, tl, tl, "TapLocation", "0.0" + Units.UnitsConverterBase.EscapedFormatString("%"));
                }
                else
                {
                    this.grid1.SetBaseStyle(ixRow, CDIST, EGridBaseStyle.ValueTerse);
                }

                if (tl.LineType == eTransLineType.CoupledLine1)
                {
                    this.grid1.SetBaseStyle(ixRow, CEND, EGridBaseStyle.ValueTerse);
                }

                // Coupled lines bind their zone limits, and their sequence impedance cells are
                // left unbound. Other lines bind the per-km R, X and B instead.
                if (tl.LineType == eTransLineType.CoupledLine1 || tl.LineType == eTransLineType.CoupledLine2)
                {
                    this.grid1.SetDecimalBinding(ixRow, CSTRT, this, tl, tl, "CoupledStart", "0.0" + Units.UnitsConverterBase.EscapedFormatString("%"));
                    this.grid1.SetDecimalBinding(ixRow, CEND, this, tl, tl, "CoupledEnd", "0.0" + Units.UnitsConverterBase.EscapedFormatString("%"));
                    // The main line's zone end is bound but read only; CellChanged keeps it in
                    // step with the pair's Line1End_percent.
                    if (tl.LineType == eTransLineType.CoupledLine1)
                        this.grid1.SetBaseStyle(ixRow, CEND, EGridBaseStyle.ReadOnly);
                    this.grid1.SetBaseStyle(ixRow, CPSEQ, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CPSX, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CPSB, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CZSEQ, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CZSX, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CZSB, EGridBaseStyle.ValueTerse);


                }
                else
                {
                    // Lines that are not coupled get a ValueTerse style in the zone columns. R and
                    // X are then bound with four decimals and B with eight; for example, 0.0321
                    // shows as 0.0321 and 0.000004 as 0.00000400.
                    this.grid1.SetBaseStyle(ixRow, CSTRT, EGridBaseStyle.ValueTerse);
                    this.grid1.SetBaseStyle(ixRow, CEND, EGridBaseStyle.ValueTerse);
                    this.grid1.SetDecimalBinding(ixRow, CPSEQ, this, tl, tl, "R1perkm", "0.0000");
                    this.grid1.SetDecimalBinding(ixRow, CPSX, this, tl, tl, "X1perkm", "0.0000");
                    this.grid1.SetDecimalBinding(ixRow, CPSB, this, tl, tl, "B1perkm", "0.00000000");
                    this.grid1.SetDecimalBinding(ixRow, CZSEQ, this, tl, tl, "R0perkm", "0.0000");
                    this.grid1.SetDecimalBinding(ixRow, CZSX, this, tl, tl, "X0perkm", "0.0000");
                    this.grid1.SetDecimalBinding(ixRow, CZSB, this, tl, tl, "B0perkm", "0.00000000");
                }




                if (tl.LineType == eTransLineType.CoupledLine1)
                {
                    // The button binding carries DOUBLEPROPS, which CellChanged matches in order
                    // to open the dialog for this line.
                    oGrid.SetButtonBinding(ixRow, CBTN, this, tl, ECustomCellModel.DialogLauncher, new string[] { DOUBLEPROPS });
                }

                lineNumber++;
                ixRow++;
            }

            
        }


        /// <summary>
        /// Called by the grid after a bound cell is edited. oTag is the TransmissionLine passed to
        /// the binding and sDataMember is the bound property name, or DOUBLEPROPS for the dialog
        /// button.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
                       object oDataSource, string sDataMember, object oTag,
                       object oNewValue, object oOldValue)
        {

            this.grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));

            // Every binding made in ResyncGridToModel passes the row's TransmissionLine as its
            // tag. The cast throws for any other tag.
            TransmissionLine tl = (TransmissionLine)oTag;

            bool notifyModelChanged = true;

            if (tl.LineType == eTransLineType.CoupledLine1)
            {
                // The CoupledLine is found by the line's ObjectId, and the cases below use it
                // without a null check. Each CoupledLine1 in the grid therefore needs a matching
                // pair in the model.
                CoupledLine cl = TransmissionLineModel.FindCoupledLinebyId(tl.ObjectId);

                switch (sDataMember)
                {
                    
                    // Only main coupled lines get this button, so the dialog is opened from this
                    // branch alone. It is modal and disposed when closed.
                    case DOUBLEPROPS:

                        using (DoubleLineDialog d = new DoubleLineDialog(tl, TransmissionLineModel))
                        {
                            d.ShowDialog();
                        }
                        break;

                    case "CoupledStart":
                        // The unboxing cast requires the new value to arrive as a boxed double;
                        // any other type throws.
                        cl.Line1Start_percent = (double)oNewValue;
                        // The zone end of a main coupled line is read back from the coupled pair,
                        // so changing its start or its length also refreshes the shown end.
                        tl.CoupledEnd.CurrentValue = cl.Line1End_percent;
                        break;
                    case "Length_km":
                        cl.Line1Length_km = (double)oNewValue;
                        tl.CoupledEnd.CurrentValue = cl.Line1End_percent;
                        break;
                    default:
                        break;
                }
            }

            // Edits to a parallel coupled line go to the Line2 fields of the shared CoupledLine.
            if (tl.LineType == eTransLineType.CoupledLine2)
            {
                CoupledLine cl = TransmissionLineModel.FindCoupledLinebyId(tl.ObjectId);
                // Label edits and unmatched members fall through without touching the pair, but
                // the main line's CoupledEnd is still refreshed below.
                switch (sDataMember)
                {
                    case "CoupledStart":
                        cl.Line2Start_percent = (double)oNewValue;
                        break;
                    case "CoupledEnd":
                        cl.Line2End_percent = (double)oNewValue;
                        break;
                    case "Length_km":
                        cl.Line2Length_km = (double)oNewValue;
                        break;
                }

                // The pair's Line1 end is copied onto the main line's CoupledEnd after any edit to
                // the parallel line, so both rows of the pair stay consistent.
                TransmissionLine mainLine = TransmissionLineModel.FindTransmissionLinebyLineId(tl.ParentLineId);
                // The parallel line reaches its main line through ParentLineId. The lookup result
                // is used without a null check.
                mainLine.CoupledEnd.CurrentValue = cl.Line1End_percent;

            }

            // Runs after every edit, including unmatched members and a closed dialog, because
            // notifyModelChanged is never cleared.
            NotifyModelChanged(notifyModelChanged);

        }
    
    
        #endregion  // Methods

        #region Initialization / layout functions

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the property changes so the grid applies them as one
        /// batch.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // GridExactSize, and so DoLayout, depends on this being on.
            grid1.ForceGridToExactSize = true;

            // Hiding row 0 and column 0 makes all visible indexes start at 1, which the constants
            // above rely on.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            // This replaces the button column width set by the designer.
            grid1.ColWidths[CBTN] = StylePreferences.GridButtonCellWidth;

            // Keeps the three header rows fixed.
            grid1.Rows.FrozenCount = 3;

            grid1.EndUpdate();

            // Replaces the designer location of (3,3), placing the grid 1 px inside the control.
            grid1.Location = new Point(1,1);
        }

        /// <summary>
        /// Texts go into the top-left cell of each covered range from InitializeComponent. For
        /// example, [2,9] heads columns 9 to 11, and [2,1] spans rows 2 and 3 of column 1.
        /// </summary>
        private void InitializeLiterals()
        {
            this.grid1[1, 1].Text = "Transmission Lines";
            this.grid1[1, 9].Text = "All units in physical units";
            this.grid1[2, 1].Text = "#";
            this.grid1[2, 2].Text = "Label";
            this.grid1[2, 3].Text = "Location (From Bus)";
            this.grid1[2, 4].Text = "Location (To Bus)";
            this.grid1[2, 5].Text = "Tap Distance (%)";
            this.grid1[2, 6].Text = "Line Length (km)";
            this.grid1[2, 7].Text = "Zone Start (%)";
            this.grid1[2, 8].Text = "Zone End (%)";
            this.grid1[2, 9].Text = "Positive Sequence";
            this.grid1[2, 12].Text = "Zero Sequence";
            this.grid1[3, 9].Text = "Resistance (Ω/km)";
            this.grid1[3, 10].Text = "Reactance (Ω/km)";
            this.grid1[3, 11].Text = "Susceptance (mho/km)";
            this.grid1[3, 12].Text = "Resistance (Ω/km)";
            this.grid1[3, 13].Text = "Reactance (Ω/km)";
            this.grid1[3, 14].Text = "Susceptance (mho/km)";
        }
        #endregion  // Initialization / layout functions

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with 15 columns, 5 rows, covered header ranges and range styles. Both
        /// scrollbars are disabled, which leaves DoLayout to size the control to the grid.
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
            GridRangeStyle gridRangeStyle22 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle23 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle24 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle25 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle26 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle27 = new GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((GridCellActivateAction)((GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret)));
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.Default;
            this.grid1.ColCount = 15;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
            new GridColWidth(0, 15),
            new GridColWidth(1, 24),
            new GridColWidth(2, 72),
            new GridColWidth(3, 61),
            new GridColWidth(4, 61),
            new GridColWidth(5, 55),
            new GridColWidth(6, 48),
            new GridColWidth(7, 46),
            new GridColWidth(8, 47),
            new GridColWidth(9, 63),
            new GridColWidth(10, 65),
            new GridColWidth(11, 70),
            new GridColWidth(12, 63),
            new GridColWidth(13, 65),
            new GridColWidth(14, 70),
            new GridColWidth(15, 25)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
            GridRangeInfo.Cells(2, 9, 2, 11),
            GridRangeInfo.Cells(2, 1, 3, 1),
            GridRangeInfo.Cells(2, 2, 3, 2),
            GridRangeInfo.Cells(2, 3, 3, 3),
            GridRangeInfo.Cells(2, 4, 3, 4),
            GridRangeInfo.Cells(2, 6, 3, 6),
            GridRangeInfo.Cells(2, 5, 3, 5),
            GridRangeInfo.Cells(2, 7, 3, 7),
            GridRangeInfo.Cells(2, 8, 3, 8),
            GridRangeInfo.Cells(2, 12, 2, 14),
            GridRangeInfo.Cells(1, 1, 1, 8),
            GridRangeInfo.Cells(1, 9, 1, 14)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = GridRangeInfo.Col(15);
            gridRangeStyle1.StyleInfo.BaseStyle = "";
            gridRangeStyle2.Range = GridRangeInfo.Row(1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Lines";
            gridRangeStyle4.Range = GridRangeInfo.Cells(1, 9, 1, 14);
            gridRangeStyle4.StyleInfo.Font.Size = 7F;
            gridRangeStyle4.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
            gridRangeStyle4.StyleInfo.Text = "($All units in physical units)  ";
            gridRangeStyle5.Range = GridRangeInfo.Cell(1, 15);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.StyleInfo.Font.Size = 7F;
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "#";
            gridRangeStyle7.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Label";
            gridRangeStyle8.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Location (From Bus)";
            gridRangeStyle9.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Location (To Bus)";
            gridRangeStyle10.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Tap Distance (%)";
            gridRangeStyle11.Range = GridRangeInfo.Cell(2, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Line Length (km)";
            gridRangeStyle12.Range = GridRangeInfo.Cell(2, 7);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "Zone Start (%)";
            gridRangeStyle13.Range = GridRangeInfo.Cell(2, 8);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "Zone End (%)";
            gridRangeStyle14.Range = GridRangeInfo.Cell(2, 9);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Positive Sequence ";
            gridRangeStyle15.Range = GridRangeInfo.Cell(2, 11);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.Range = GridRangeInfo.Cell(2, 12);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Zero Sequence";
            gridRangeStyle17.Range = GridRangeInfo.Cell(2, 15);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.Range = GridRangeInfo.Cell(3, 4);
            gridRangeStyle18.StyleInfo.Text = "";
            gridRangeStyle19.Range = GridRangeInfo.Cell(3, 7);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.Range = GridRangeInfo.Cell(3, 9);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.Text = "$Resistance (Ω/km)";
            gridRangeStyle21.Range = GridRangeInfo.Cell(3, 10);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.Text = "$Reactance (Ω/km)";
            gridRangeStyle22.Range = GridRangeInfo.Cell(3, 11);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Susceptance (mhos/km)";
            gridRangeStyle23.Range = GridRangeInfo.Cell(3, 12);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle23.StyleInfo.Text = "$Resistance (Ω/km)";
            gridRangeStyle24.Range = GridRangeInfo.Cell(3, 13);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Reactance (Ω/lm)";
            gridRangeStyle25.Range = GridRangeInfo.Cell(3, 14);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Susceptance (mhos/km)";
            gridRangeStyle26.Range = GridRangeInfo.Cell(3, 15);
            gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle26.StyleInfo.Text = "";
            gridRangeStyle27.Range = GridRangeInfo.Cells(4, 15, 5, 15);
            gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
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
            gridRangeStyle27});
            this.grid1.ResizeColsBehavior = ((GridResizeCellsBehavior)(((((GridResizeCellsBehavior.AllowDragOutside | GridResizeCellsBehavior.ResizeSingle)
                        | GridResizeCellsBehavior.InsideGrid)
                        | GridResizeCellsBehavior.OutlineHeaders)
                        | GridResizeCellsBehavior.OutlineBounds)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
            new GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(867, 164);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 0;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // LinesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "LinesControl";
            this.Size = new System.Drawing.Size(886, 167);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
