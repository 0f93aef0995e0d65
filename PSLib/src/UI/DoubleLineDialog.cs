/*
 * Lets the user view and edit three 6x6 per-km matrices of a double line (Rperkm, Xperkm and
 * Bperkm) in three stacked grids. The constructor finds the coupled line from the given line's
 * ObjectId, then the double line from that coupled line. It copies each matrix into six
 * PhaseMatrixRow objects and binds every grid cell to one property of one of those objects. pmdtl
 * and the three lists are the state shared between the constructor and DoneButton_Click, which
 * copies the lists back by position. The grid setup must run after InitializeComponent, because it
 * replaces several designer values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Edits a coupled double-circuit line's 6x6 per-km R, X and B matrices. Cell edits change only
    /// the PhaseMatrixRow copies, and the model matrices are overwritten only when the user
    /// confirms.
    /// </summary>
    public class DoubleLineDialog : System.Windows.Forms.Form, ICellChangeListener
    {
        #region Fields

        private Obsaro.ETAModel.TransmissionLine m_oLine;
        private Obsaro.ETAModel.CoupledLine coupledLine;
        /// <summary>
        /// The constructor reads pmdtl's Rperkm, Xperkm and Bperkm, and DoneButton_Click writes
        /// them back. Both index them as [row, column] from 0 to 5, so each matrix must be at least
        /// 6x6 or the indexing throws.
        /// </summary>
        private Obsaro.ETAModel.PowerModelDoubleTransLine pmdtl;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private System.Windows.Forms.Panel pnlGrids;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button doneButton;
        private Obsaro.UI.Grid.BoundGrid gridResistance;
        private Obsaro.UI.Grid.BoundGrid gridAdmittance;
        private Obsaro.UI.Grid.BoundGrid gridReactance;

        /// <summary>
        /// Grid layout: row 1 is the banner, row 2 the column numbers, and rows 3 to 8 the six
        /// matrix rows. Row 0 and column 0 are hidden.
        /// </summary>
        protected const int RBANR = 1;
        /// <summary>
        /// Each row constant is derived from the one before it, so moving RBANR shifts the header
        /// row and first data row with it: 1, 2, 3.
        /// </summary>
        protected const int RHDR1 = RBANR + 1;
        protected const int RFIRSTDATA = RHDR1 + 1;

        /// <summary>
        /// In InitializeComponent the banner is a covered range from column 1 to column 7, so its
        /// text is set on cell (RBANR, CBANR) only.
        /// </summary>
        protected const int CBANR = 1;
        /// <summary>
        /// The banner and the row-number column share column 1.
        /// </summary>
        protected const int CROWNUM = 1;

        /// <summary>
        /// Data columns 2 to 7 map to matrix columns 0 to 5, which is why ColCount is 7.
        /// </summary>
        protected const int C1 = 2;
        protected const int C2 = C1 + 1;
        protected const int C3 = C2 + 1;
        protected const int C4 = C3 + 1;
        protected const int C5 = C4 + 1;
        protected const int C6 = C5 + 1;

        #endregion

        #region Constructors
        /// <summary>
        /// Loads Rperkm, Xperkm and Bperkm into three lists of six rows, each row holding one
        /// matrix row, then binds each list to its grid.
        /// </summary>
        public DoubleLineDialog(Obsaro.ETAModel.TransmissionLine oLine, Obsaro.ETAModel.PowerSystemModelBase oModel)
        {
            // This must run first because it creates the grids and buttons that every later line
            // touches. Text set here is then replaced by the assignments below.
            this.InitializeComponent();

            m_oLine = oLine;
            // If either lookup returns null, the next dereference (coupledLine.DoubleLine_Id or
            // pmdtl.Rperkm) throws NullReferenceException, so the dialog cannot be built.
            coupledLine = oModel.FindCoupledLinebyId(m_oLine.ObjectId);
            // This lookup depends on the one above, because the double line is found through the
            // coupled line's DoubleLine_Id.
            pmdtl = oModel.FindDoubleLinebyId(coupledLine.DoubleLine_Id);

            // Grid shape and the literal texts come before the data rows, because the Populate
            // methods write into rows 3 to 8 of grids already set to 7 columns.
            InitializeGrid();
            InitializeGridLiterals();
            doneButton.Text = ".OK";
            cancelButton.Text = ".Cancel";
            this.Text = ".Double Transmission Line Data";


            // Pressing Enter triggers the same write-back as clicking OK.
            this.AcceptButton = doneButton;
            doneButton.DialogResult = DialogResult.OK;
            doneButton.Click += new EventHandler(this.DoneButton_Click);
            cancelButton.Click += new EventHandler(this.CancelButton_Click);

            // After this loop the list holds exactly six rows, which is the count that
            // DoneButton_Click indexes by position.
            m_cResistanceMatrixRows.Clear();

            for (int n = 0; n < 6; n++)
            {
                PhaseMatrixRow oRow = new PhaseMatrixRow();

                // Row n maps to matrix row n, and properties A to F map to matrix columns 0 to 5.
                oRow.A = pmdtl.Rperkm[n, 0];
                oRow.B = pmdtl.Rperkm[n, 1];
                oRow.C = pmdtl.Rperkm[n, 2];
                oRow.D = pmdtl.Rperkm[n, 3];
                oRow.E = pmdtl.Rperkm[n, 4];
                oRow.F = pmdtl.Rperkm[n, 5];
                m_cResistanceMatrixRows.Add(oRow);
            }
            // Filled the same way as the resistance rows, from Xperkm.
            m_cReactanceMatrixRows.Clear();

            for (int n = 0; n < 6; ++n)
            {
                PhaseMatrixRow cRow = new PhaseMatrixRow();
                cRow.A = pmdtl.Xperkm[n, 0];
                cRow.B = pmdtl.Xperkm[n, 1];
                cRow.C = pmdtl.Xperkm[n, 2];
                cRow.D = pmdtl.Xperkm[n, 3];
                cRow.E = pmdtl.Xperkm[n, 4];
                cRow.F = pmdtl.Xperkm[n, 5];
                m_cReactanceMatrixRows.Add(cRow);
            }
            // Filled the same way from Bperkm, which the grid banner labels as admittance.
            m_cAdmittanceMatrixRows.Clear();

            for (int n = 0; n < 6; ++n)
            {
                PhaseMatrixRow cRow = new PhaseMatrixRow();
                cRow.A = pmdtl.Bperkm[n, 0];
                cRow.B = pmdtl.Bperkm[n, 1];
                cRow.C = pmdtl.Bperkm[n, 2];
                cRow.D = pmdtl.Bperkm[n, 3];
                cRow.E = pmdtl.Bperkm[n, 4];
                cRow.F = pmdtl.Bperkm[n, 5];
                m_cAdmittanceMatrixRows.Add(cRow);
            }

            // The lists must be filled before this point because the grids bind to the row objects
            // themselves. Replacing list items later would leave the grids editing objects that
            // DoneButton_Click never reads.
            this.PopulateResistanceGrid(gridResistance);
            this.PopulateReactanceGrid(gridReactance);
            this.PopulateAdmittanceGrid(gridAdmittance);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these lists already exist when
        /// the constructor clears and fills them, even though they are declared further down.
        /// </summary>
        private List<PhaseMatrixRow> m_cResistanceMatrixRows = new List<PhaseMatrixRow>();
        private List<PhaseMatrixRow> m_cReactanceMatrixRows = new List<PhaseMatrixRow>();
        private List<PhaseMatrixRow> m_cAdmittanceMatrixRows = new List<PhaseMatrixRow>();

        /// <summary>
        /// This must stay a class. The grid bindings and DoneButton_Click then reach the same
        /// instance the list holds. As a struct, each would work on its own copy and edits would be
        /// lost.
        /// </summary>
        class PhaseMatrixRow
        {
            /// <summary>
            /// SetDecimalBinding names these properties by the strings "A" to "F". Renaming one
            /// without updating those strings compiles, but leaves the matching cells unbound to
            /// it.
            /// </summary>
            public double A { get; set; }
            public double B { get; set; }
            public double C { get; set; }
            public double D { get; set; }
            public double E { get; set; }
            public double F { get; set; }
        }
        #endregion

        /// <summary>
        /// Applied to all three grids in the same way. ForceVerticalFitToParent is set to true
        /// here, overriding the false set in InitializeComponent, because that method has already
        /// run.
        /// </summary>
        private void InitializeGrid()
        {
            // Resistance Grid Initialization
            gridResistance.BeginUpdate();

            gridResistance.HideRows[0] = true;
            gridResistance.HideCols[0] = true;
            gridResistance.ForceVerticalFitToParent = true;
            gridResistance.ExpandTableBanners();
            // Keeps rows 1 and 2, the banner and column numbers, in place while the data rows
            // scroll.
            gridResistance.Rows.FrozenCount = 2;
            // ColCount 7 matches C6, so matrix column 5 lands in the last visible grid column and
            // hidden column 0 holds nothing.
            gridResistance.ColCount = 7;
            gridResistance.DefaultColWidth = 100;
            gridResistance.EndUpdate();

            // Reactance Grid Initialization
            gridReactance.BeginUpdate();

            gridReactance.HideRows[0] = true;
            gridReactance.HideCols[0] = true;
            gridReactance.ForceVerticalFitToParent = true;
            gridReactance.ExpandTableBanners();
            gridReactance.Rows.FrozenCount = 2;
            gridReactance.ColCount = 7;
            gridReactance.DefaultColWidth = 100;
            gridReactance.EndUpdate();

            // Admittance Grid Initialization
            gridAdmittance.BeginUpdate();

            gridAdmittance.HideRows[0] = true;
            gridAdmittance.HideCols[0] = true;
            gridAdmittance.ForceVerticalFitToParent = true;
            gridAdmittance.ExpandTableBanners();
            gridAdmittance.Rows.FrozenCount = 2;
            gridAdmittance.ColCount = 7;
            gridAdmittance.DefaultColWidth = 100;
            gridAdmittance.EndUpdate();
        }

        /// <summary>
        /// Replaces the banner texts set by the designer's range styles. string.Format with no
        /// format items returns the text unchanged, so the units are shown exactly as written.
        /// </summary>
        private void InitializeGridLiterals()
        {
            gridResistance[RBANR, CBANR].Text = string.Format("Phase Resistance Matrix (Ω/km)");
            gridReactance[RBANR, CBANR].Text = string.Format("Phase Reactance Matrix (Ω/km)");
            gridAdmittance[RBANR, CBANR].Text = string.Format("Phase Admittance Matrix (mhos/km)");

            // The headers are 1-based labels for 0-based matrix columns: header "1" sits in grid
            // column C1 = 2, over matrix column 0.
            gridResistance[RHDR1, CROWNUM].Text = "#";
            gridResistance[RHDR1, C1].Text = "1";
            gridResistance[RHDR1, C2].Text = "2";
            gridResistance[RHDR1, C3].Text = "3";
            gridResistance[RHDR1, C4].Text = "4";
            gridResistance[RHDR1, C5].Text = "5";
            gridResistance[RHDR1, C6].Text = "6";

            gridReactance[RHDR1, CROWNUM].Text = "#";
            gridReactance[RHDR1, C1].Text = "1";
            gridReactance[RHDR1, C2].Text = "2";
            gridReactance[RHDR1, C3].Text = "3";
            gridReactance[RHDR1, C4].Text = "4";
            gridReactance[RHDR1, C5].Text = "5";
            gridReactance[RHDR1, C6].Text = "6";

            gridAdmittance[RHDR1, CROWNUM].Text = "#";
            gridAdmittance[RHDR1, C1].Text = "1";
            gridAdmittance[RHDR1, C2].Text = "2";
            gridAdmittance[RHDR1, C3].Text = "3";
            gridAdmittance[RHDR1, C4].Text = "4";
            gridAdmittance[RHDR1, C5].Text = "5";
            gridAdmittance[RHDR1, C6].Text = "6";
        }

        private void PopulateResistanceGrid(BoundGrid oGrid)
        {
            // InitializeComponent already set RowCount to 8. Resetting it to the header count and
            // adding six keeps it at 8 whatever it was before.
            oGrid.RowCount = 2; // Header Rows
            // 2 header rows plus 6 data rows gives RowCount 8, so data occupies rows RFIRSTDATA
            // (3) to 8.
            oGrid.RowCount += 6;

            // Covers only the row-number cells in column 1, rows 3 to 8.
            oGrid.SetBaseStyle(EGridBaseStyle.Binding, GridRangeInfo.Cells(RFIRSTDATA, CBANR, oGrid.RowCount, CBANR));

            int iRowNumber = 1;
            // Starts at RFIRSTDATA, so list item 0 lands in grid row 3.
            int nRow = RHDR1 + 1;

            foreach (PhaseMatrixRow row in m_cResistanceMatrixRows)
            {
                // Row numbers 1 to 6 share column 1 with the banner, but they sit in rows 3 to 8,
                // below the banner's covered range in row 1.
                oGrid.SetCellValue(nRow, CROWNUM, iRowNumber++);
                // Each cell is bound to the row object itself plus a property name, with this form
                // passed as the listener. For example, the third list item goes to grid row 5,
                // shows "3" in column 1, and has its D property in column C4 = 5.
                oGrid.SetDecimalBinding(nRow, C1, this, null, row, "A", "0.000000"); 
                oGrid.SetDecimalBinding(nRow, C2, this, null, row, "B", "0.000000");
                oGrid.SetDecimalBinding(nRow, C3, this, null, row, "C", "0.000000");
                oGrid.SetDecimalBinding(nRow, C4, this, null, row, "D", "0.000000");
                oGrid.SetDecimalBinding(nRow, C5, this, null, row, "E", "0.000000");
                oGrid.SetDecimalBinding(nRow, C6, this, null, row, "F", "0.000000");                    

                nRow++;
            }
        }

        /// <summary>
        /// Same layout and six-decimal format as the resistance grid, bound to the reactance rows.
        /// </summary>
        private void PopulateReactanceGrid(BoundGrid oGrid)
        {
            oGrid.RowCount = 2; // Header Rows
            oGrid.RowCount += 6;

            oGrid.SetBaseStyle(EGridBaseStyle.Binding, GridRangeInfo.Cells(RFIRSTDATA, CBANR, oGrid.RowCount, CBANR));

            int iRowNumber = 1;
            int nRow = RHDR1 + 1;

            foreach (PhaseMatrixRow row in m_cReactanceMatrixRows)
            {
                oGrid.SetCellValue(nRow, CROWNUM, iRowNumber++);
                oGrid.SetDecimalBinding(nRow, C1, this, null, row, "A", "0.000000");
                oGrid.SetDecimalBinding(nRow, C2, this, null, row, "B", "0.000000");
                oGrid.SetDecimalBinding(nRow, C3, this, null, row, "C", "0.000000");
                oGrid.SetDecimalBinding(nRow, C4, this, null, row, "D", "0.000000");
                oGrid.SetDecimalBinding(nRow, C5, this, null, row, "E", "0.000000");
                oGrid.SetDecimalBinding(nRow, C6, this, null, row, "F", "0.000000");

                nRow++;
            }
        }

        /// <summary>
        /// Implements ICellChangeListener with an empty body, so a cell edit does not touch pmdtl
        /// directly.
        /// </summary>
        public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {

        }

        /// <summary>
        /// Same layout as the other two grids, but shows ten decimal places. A value of
        /// 0.0000012345 displays as 0.0000012345 here, while the six-place format used by the other
        /// grids would show 0.000001.
        /// </summary>
        private void PopulateAdmittanceGrid(Obsaro.UI.Grid.BoundGrid oGrid)
        {
            oGrid.RowCount = 2; // Header Rows
            oGrid.RowCount += 6;

            oGrid.SetBaseStyle(EGridBaseStyle.Binding, GridRangeInfo.Cells(RFIRSTDATA, CBANR, oGrid.RowCount, CBANR));

            int iRowNumber = 1;
            int nRow = RHDR1 + 1;

            foreach (PhaseMatrixRow row in m_cAdmittanceMatrixRows)
            {
                oGrid.SetCellValue(nRow, CROWNUM, iRowNumber++);
                oGrid.SetDecimalBinding(nRow, C1, this, null, row, "A", "0.0000000000");
                oGrid.SetDecimalBinding(nRow, C2, this, null, row, "B", "0.0000000000");
                oGrid.SetDecimalBinding(nRow, C3, this, null, row, "C", "0.0000000000");
                oGrid.SetDecimalBinding(nRow, C4, this, null, row, "D", "0.0000000000");
                oGrid.SetDecimalBinding(nRow, C5, this, null, row, "E", "0.0000000000");
                oGrid.SetDecimalBinding(nRow, C6, this, null, row, "F", "0.0000000000");

                nRow++;
            }
        }

        /// <summary>
        /// Handles Cancel button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Nothing is written to the model on this path, so the matrices keep the values they
            // had when the dialog opened.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies all three matrices back into the model in full, including cells the user did not
        /// edit. The loops index rows 0 to 5 and so rely on each list holding exactly the six rows
        /// added in the constructor. The button's DialogResult closes the dialog after this handler
        /// runs.
        /// </summary>
        private void DoneButton_Click(object sender, System.EventArgs e)
        {

            // Grid position maps back through the list index and property. For example, grid row
            // 4, column 6 is list item 1, property E, which is written to Rperkm[1, 4].
            for (int n = 0; n < 6; n++)
            {
                PhaseMatrixRow oRow = m_cResistanceMatrixRows[n];

                pmdtl.Rperkm[n, 0] = oRow.A;
                pmdtl.Rperkm[n, 1] = oRow.B;
                pmdtl.Rperkm[n, 2] = oRow.C;
                pmdtl.Rperkm[n, 3] = oRow.D;
                pmdtl.Rperkm[n, 4] = oRow.E;
                pmdtl.Rperkm[n, 5] = oRow.F;
            }

            // Writes the reactance rows back into Xperkm with the same mapping.
            for (int n = 0; n < 6; n++)
            {
                PhaseMatrixRow oRow = m_cReactanceMatrixRows[n];

                pmdtl.Xperkm[n, 0] = oRow.A;
                pmdtl.Xperkm[n, 1] = oRow.B;
                pmdtl.Xperkm[n, 2] = oRow.C;
                pmdtl.Xperkm[n, 3] = oRow.D;
                pmdtl.Xperkm[n, 4] = oRow.E;
                pmdtl.Xperkm[n, 5] = oRow.F;
            }

            // Writes the admittance rows back into Bperkm with the same mapping.
            for (int n = 0; n < 6; n++)
            {
                PhaseMatrixRow oRow = m_cAdmittanceMatrixRows[n];

                pmdtl.Bperkm[n, 0] = oRow.A;
                pmdtl.Bperkm[n, 1] = oRow.B;
                pmdtl.Bperkm[n, 2] = oRow.C;
                pmdtl.Bperkm[n, 3] = oRow.D;
                pmdtl.Bperkm[n, 4] = oRow.E;
                pmdtl.Bperkm[n, 5] = oRow.F;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, and the grid colours are set after it. This
            // runs when the form is first shown, well after the constructor has bound the data.
            base.OnLoad(e);

            // Matches the grid background to the form colour, so any area below the last row
            // blends into the dialog.
            gridResistance.Properties.BackgroundColor = this.BackColor;
            gridReactance.Properties.BackgroundColor = this.BackColor;
            gridAdmittance.Properties.BackgroundColor = this.BackColor;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose when it is not null, then
        /// lets the base Form dispose its controls.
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
        /// Builds the layout: three 748x191 grids stacked at y 4, 201 and 398, which leaves a
        /// 6-pixel gap between them (4 + 191 + 6 = 201), above a bottom-docked button panel. Each
        /// grid merges row 1 across columns 1 to 7 for its banner and styles row 2 as a header.
        /// Both buttons carry a DialogResult, so clicking either one closes the form when it is
        /// shown with ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            //Table Banner
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            //Header
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

            //Table Banner
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            //Header
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

            //Table Banner
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            //Header
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.doneButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();

            this.pnlGrids = new System.Windows.Forms.Panel();
            this.gridAdmittance = new Obsaro.UI.Grid.BoundGrid();
            this.gridReactance = new Obsaro.UI.Grid.BoundGrid();
            this.gridResistance = new Obsaro.UI.Grid.BoundGrid();

            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdmittance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReactance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResistance)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.pnlGrids.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gradientPanel1.BackColor = System.Drawing.Color.Transparent;
            this.gradientPanel1.Controls.Add(this.pnlBtns);
            this.gradientPanel1.Controls.Add(this.pnlGrids);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(754, 642);
            this.gradientPanel1.TabIndex = 0;
            // 
            // pnlBtns
            // 
            this.pnlBtns.BackColor = System.Drawing.Color.Transparent;
            this.pnlBtns.Controls.Add(this.doneButton);
            this.pnlBtns.Controls.Add(this.cancelButton);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBtns.Location = new System.Drawing.Point(0, 604);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(750, 34);
            this.pnlBtns.TabIndex = 1;
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneButton.Location = new System.Drawing.Point(568, 3);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(76, 28);
            this.doneButton.TabIndex = 1;
            this.doneButton.Text = "$Ok";
            this.doneButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(665, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 28);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "$Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;

            // 
            // pnlGrids
            // 
            this.pnlGrids.Controls.Add(this.gridAdmittance);
            this.pnlGrids.Controls.Add(this.gridReactance);
            this.pnlGrids.Controls.Add(this.gridResistance);
            this.pnlGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrids.Location = new System.Drawing.Point(0, 0);
            this.pnlGrids.Name = "pnlGrids";
            this.pnlGrids.Size = new System.Drawing.Size(750, 638);
            this.pnlGrids.TabIndex = 0;
            // 
            // gridAdmittance
            // 
            this.gridAdmittance.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridAdmittance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAdmittance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NotAllowed;
            this.gridAdmittance.ColCount = 7;
            this.gridAdmittance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.gridAdmittance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
            this.gridAdmittance.DefaultColWidth = 100;
            this.gridAdmittance.DefaultRowHeight = 23;
            this.gridAdmittance.ForceGridToExactSize = false;
            this.gridAdmittance.ForceVerticalFitToParent = false;
            this.gridAdmittance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridAdmittance.HighlightFrozenLine = false;
            this.gridAdmittance.HMargin = 10;
            this.gridAdmittance.HorizontalThumbTrack = true;
            this.gridAdmittance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.gridAdmittance.HScrollPixel = true;
            this.gridAdmittance.Location = new System.Drawing.Point(4, 398);
            this.gridAdmittance.MaxRows = -1;
            this.gridAdmittance.Name = "gridAdmittance";
            this.gridAdmittance.Properties.MarkColHeader = false;
            this.gridAdmittance.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle1.StyleInfo.Text = "$Phase Admittance Matrix";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 7);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            this.gridAdmittance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2});
            this.gridAdmittance.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders;
            this.gridAdmittance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridAdmittance.RowCount = 8;
            this.gridAdmittance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.gridAdmittance.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContent;
            this.gridAdmittance.Size = new System.Drawing.Size(748, 191);
            this.gridAdmittance.SizingParent = this.pnlGrids;
            this.gridAdmittance.SmartSizeBox = false;
            this.gridAdmittance.TabIndex = 2;
            this.gridAdmittance.ThemesEnabled = true;
            this.gridAdmittance.UseNewLayoutApproach = false;
            this.gridAdmittance.UseRightToLeftCompatibleTextBox = true;
            this.gridAdmittance.VerticalThumbTrack = true;
            this.gridAdmittance.VMargin = 10;
            this.gridAdmittance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.gridAdmittance.VScrollPixel = true;
            this.gridAdmittance.WatermarkString = null;
            this.gridAdmittance.WrapByColumns = false;
            // 
            // gridReactance
            // 
            this.gridReactance.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridReactance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridReactance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NotAllowed;
            this.gridReactance.ColCount = 7;
            this.gridReactance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.gridReactance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
            this.gridReactance.DefaultColWidth = 100;
            this.gridReactance.DefaultRowHeight = 23;
            this.gridReactance.ForceGridToExactSize = false;
            this.gridReactance.ForceVerticalFitToParent = false;
            this.gridReactance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridReactance.HighlightFrozenLine = false;
            this.gridReactance.HMargin = 10;
            this.gridReactance.HorizontalThumbTrack = true;
            this.gridReactance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.gridReactance.HScrollPixel = true;
            this.gridReactance.Location = new System.Drawing.Point(4, 201);
            this.gridReactance.MaxRows = -1;
            this.gridReactance.Name = "gridReactance";
            this.gridReactance.Properties.MarkColHeader = false;
            this.gridReactance.Properties.MarkRowHeader = false;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle3.StyleInfo.Text = "$Phase Reactance Matrix";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 7);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            this.gridReactance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle3,
            gridRangeStyle4});
            this.gridReactance.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders;
            this.gridReactance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridReactance.RowCount = 8;
            this.gridReactance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.gridReactance.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContent;
            this.gridReactance.Size = new System.Drawing.Size(748, 191);
            this.gridReactance.SizingParent = this.pnlGrids;
            this.gridReactance.SmartSizeBox = false;
            this.gridReactance.TabIndex = 1;
            this.gridReactance.ThemesEnabled = true;
            this.gridReactance.UseNewLayoutApproach = false;
            this.gridReactance.UseRightToLeftCompatibleTextBox = true;
            this.gridReactance.VerticalThumbTrack = true;
            this.gridReactance.VMargin = 10;
            this.gridReactance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.gridReactance.VScrollPixel = true;
            this.gridReactance.WatermarkString = null;
            this.gridReactance.WrapByColumns = false;
            // 
            // gridResistance
            // 
            this.gridResistance.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridResistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gridResistance.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NotAllowed;
            this.gridResistance.ColCount = 7;
            this.gridResistance.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35)});
            this.gridResistance.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
            this.gridResistance.DefaultColWidth = 100;
            this.gridResistance.DefaultRowHeight = 23;
            this.gridResistance.ForceGridToExactSize = false;
            this.gridResistance.ForceVerticalFitToParent = false;
            this.gridResistance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridResistance.HighlightFrozenLine = false;
            this.gridResistance.HMargin = 10;
            this.gridResistance.HorizontalThumbTrack = true;
            this.gridResistance.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.gridResistance.HScrollPixel = true;
            this.gridResistance.Location = new System.Drawing.Point(4, 4);
            this.gridResistance.MaxRows = -1;
            this.gridResistance.Name = "gridResistance";
            this.gridResistance.Properties.MarkColHeader = false;
            this.gridResistance.Properties.MarkRowHeader = false;
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle5.StyleInfo.Text = "$Phase Resistance Matrix";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 7);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            this.gridResistance.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle5,
            gridRangeStyle6});
            this.gridResistance.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders;
            this.gridResistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridResistance.RowCount = 8;
            this.gridResistance.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.gridResistance.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContent;
            this.gridResistance.Size = new System.Drawing.Size(748, 191);
            this.gridResistance.SizingParent = this.pnlGrids;
            this.gridResistance.SmartSizeBox = false;
            this.gridResistance.TabIndex = 0;
            this.gridResistance.ThemesEnabled = true;
            this.gridResistance.UseNewLayoutApproach = false;
            this.gridResistance.UseRightToLeftCompatibleTextBox = true;
            this.gridResistance.VerticalThumbTrack = true;
            this.gridResistance.VMargin = 10;
            this.gridResistance.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Smart;
            this.gridResistance.VScrollPixel = true;
            this.gridResistance.WatermarkString = null;
            this.gridResistance.WrapByColumns = false;
            // 
            // DoubleLineDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 642);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoubleLineDialog";
            this.Text = "$DoubleLineProperties";
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdmittance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReactance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridResistance)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.pnlBtns.ResumeLayout(false);
            this.pnlGrids.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
