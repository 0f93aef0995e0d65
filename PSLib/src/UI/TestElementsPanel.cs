/*
 * Shows a grid of test elements for one of two characteristics picked in a combo box, with fault
 * groups as row blocks and levels as columns. Each rebuild trims the grid back to its two header
 * rows and six fixed columns. It then appends level columns with AddLevel and fault blocks with
 * AddFault. In each block, a bit mask sets which level cells get the DoubleIn style. Changing the
 * combo stores the new index and reports a model change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.UI.Grid;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
    public class TestElementsPanel : PSLeafPanelBase
    {
        /// <summary>
        /// Row indices: row 1 is the banner and row 2 the column headers, so fault rows start at
        /// row 3.
        /// </summary>
        private static int BANNER = 1;
        private static int HEADER = 2;
        /// <summary>
        /// Column indices; columns 3 and 6 are narrow spacers styled Invisible in
        /// InitializeComponent, which is why level columns start at FIRSTEL = 7.
        /// </summary>
        private static int FAULTGROUP = 1;
        private static int FAULTNAME = 2;
        private static int RUN = 4;
        private static int TRIGGER = 5;
        private static int FIRSTEL = 7;

        /// <summary>
        /// Combo index: 0 builds the two-level layout and any other value the four-level one.
        /// </summary>
        private int m_iCharacteristic;

        private System.ComponentModel.IContainer components;
        private BoundGrid grdElements;
        private Label lblCharacteristic;
        private ComboBox cmbCharacteristic;
        private Panel panel1;

        public TestElementsPanel():base()
        {
            // Must run first, because InitializeGrids and InitializeLiterals use grdElements and
            // lblCharacteristic and overwrite the designer's "$" texts with SR strings.
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
        }

        /// <summary>
        /// Overrides OnLoad to fill the combo and set the initial positions
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            cmbCharacteristic.Items.AddRange(new[] {"Characteristic 1", "Characteristic 2"});
            // Moving the index from -1 to 0 raises SelectedIndexChanged, so m_iCharacteristic is
            // set and a model change is reported during load.
            cmbCharacteristic.SelectedIndex = 0;

            grdElements.Top = cmbCharacteristic.Bottom + 5;

            grdElements.SizingParent = this.Parent;
        }

        /// <summary>
        /// Overrides OnLayout to center the grid horizontally
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            SuspendLayout();
            // Centers by halving the spare width, e.g. Width 911 and grid width 846 give Left 32;
            // panel1 is centered the same way, 5 px below the grid.
            grdElements.Left = (Width - grdElements.Width) / 2;
            panel1.Location = new Point((Width - panel1.Width)/2,
                                       grdElements.Bottom + 5);
            ResumeLayout(true);
        }

        /// <summary>
        /// Initialize the grids; add static rows and columns
        /// </summary>
        private void InitializeGrids()
        {
            grdElements.BeginUpdate();

            // Row 0 and column 0 are the grid's own header row and column, hidden so the banner
            // sits on top.
            grdElements.HideRows[0] = true;
            grdElements.HideCols[0] = true;

            grdElements[BANNER, 1].Text = SR.TestElements_TestElements;
            grdElements.EndUpdate(false);
        }

        private void InitializeLiterals()
        {
            lblCharacteristic.Text = SR.TestElements_Characteristic;
            
            grdElements[HEADER, FAULTGROUP].Text = SR.TestElements_Fault;
            grdElements[HEADER, RUN].Text = SR.TestElements_Run;
            grdElements[HEADER, TRIGGER].Text = SR.TestElements_Trigger;
        }

        protected override void ResyncToModel()
        {
            ResyncSingleGridToModel(grdElements, false, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Resets to ColCount 6 and RowCount 2, which drops the level columns and fault rows of
            // the previous build before they are added again.
            grdElements.ColCount = FIRSTEL - 1;
            grdElements.RowCount = HEADER;
            
            if (m_iCharacteristic == 0)
            {
                AddLevel(SR.TestElementsLevel_I1);
                AddLevel(SR.TestElementsLevel_I2);
                // Mask bit 0 stands for the first level column; 0x3 marks both I1 and I2, and 0x1
                // below marks only I1.
                AddFault(SR.TestElementsFault_PhN, 0x3,
                    SR.TestElementsFault_AN, SR.TestElementsFault_BN,
                    SR.TestElementsFault_CN);
                AddFault(SR.TestElementsFault_3I0, 0x1);
            }
            else
            {
                AddLevel(SR.TestElementsLevel_I1);
                AddLevel(SR.TestElementsLevel_I2);
                AddLevel(SR.TestElementsLevel_I3);
                AddLevel(SR.TestElementsLevel_Dir);
                AddFault(SR.TestElementsFault_PhN, 0xf,
                    SR.TestElementsFault_AN, SR.TestElementsFault_BN,
                    SR.TestElementsFault_CN);
                // With four levels, 0x9 is binary 1001, so only the I1 and Dir columns are marked.
                AddFault(SR.TestElementsFault_PhPh3Ph, 0x9,
                    SR.TestElementsFault_AB, SR.TestElementsFault_BC,
                    SR.TestElementsFault_CA, SR.TestElementsFault_ABC);
                AddFault(SR.TestElementsFault_3I0, 0x3);
                AddFault(SR.TestElementsFault_3I2, 0x3);
            }

            grdElements.UpdateGridSize();
        }

        private void AddLevel(string sLevel)
        {
            GridControl oGrid = grdElements;
            // Appends one column after the current last one, so the first call after a reset
            // writes its header in column 7.
            int iLeft = oGrid.ColCount + 1;

            oGrid.ColCount++;
            oGrid[HEADER, iLeft].Text = sLevel;
        }

        private void AddFault(string sFaultGroup, int iMask, params string[] asDetails)
        {
            GridControl oGrid = grdElements;

            // The block starts below the current last row and spans one row per detail, or one row
            // if there are none; e.g. with RowCount 2 and three details, iTop is 3, iBottom is 5
            // and RowCount becomes 5.
            int iTop = oGrid.RowCount + 1;
            int iCount; // Our count of rows

            // If there are no sub-faults, show a single row
            iCount = asDetails.Length;
            if (iCount == 0)
                iCount = 1;
            int iBottom = iTop + iCount - 1;

            // Several details merge the group cell down the block, and no details merges the group
            // and name cells on its single row; exactly one detail adds no merge.
            oGrid.RowCount += iCount;

            // If we have sub-faults, merge their label
            if (iCount > 1)
                oGrid.CoveredRanges.Add(GridRangeInfo.Cells(iTop, FAULTGROUP, iBottom, FAULTGROUP));
            else if (asDetails.Length == 0)
                oGrid.CoveredRanges.Add(GridRangeInfo.Cells(iTop, FAULTGROUP, iTop, FAULTNAME));
            
            // Store our label
            oGrid[iTop, FAULTGROUP].Text = sFaultGroup;
            this.grdElements.SetCellReadOnly(iTop, FAULTGROUP,true);

            // Store our sub-labels
            for (int i = 0; i < asDetails.Length; i++)
            {
                int iIndex = iTop + i;
                oGrid[iIndex, FAULTNAME].Text = asDetails[i];
                this.grdElements.SetCellReadOnly(iIndex, FAULTNAME, true);
            }

            for (int j = iTop; j <= iBottom; j++)
            {
                // Every row in the block gets a checked Run checkbox and a combo-ellipsis Trigger
                // cell.
                oGrid[j, RUN].CellType = "CheckBox";
                this.grdElements.SetBaseStyle(EGridBaseStyle.ComboBoxIn, GridRangeInfo.Cell(j, TRIGGER));

                oGrid[j, RUN].CellValue = true;
                oGrid[j, TRIGGER].CellType = ComboEllipsisCellModel.CELL_TYPE;
            }

            // Spin through each level
            {
                // Bit mask that doubles each column; only as many bits are tested as there are
                // level columns, and higher bits are ignored.
                int i = 0x1;

                for (int iLeft = FIRSTEL; iLeft <= oGrid.ColCount; iLeft++)
                {
                    // Each level cell is merged over the whole block, and the style goes on its
                    // top cell, which stands for the merged range.
                    oGrid.CoveredRanges.Add(GridRangeInfo.Cells(iTop, iLeft, iBottom, iLeft));

                    if ((iMask & i) != 0)
                    {
                    	this.grdElements.SetBaseStyle(EGridBaseStyle.DoubleIn, GridRangeInfo.Cell(iTop, iLeft));
                    }

                    i <<= 1;
                }
            }
        }

        private void cboCharacteristic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the index before notifying, so the rebuild that follows reads the new layout
            // choice.
            m_iCharacteristic = cmbCharacteristic.SelectedIndex;
            NotifyModelChanged(true);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: a grid with six columns and two rows, with the banner covering row 1
        /// from column 1 to 6 and the Fault header covering columns 1 and 2 of row 2.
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
            this.grdElements = new BoundGrid();
            this.cmbCharacteristic = new ComboBox();
            this.lblCharacteristic = new Label();
            this.panel1 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.grdElements)).BeginInit();
            this.SuspendLayout();
            // 
            // grdElements
            // 
            this.grdElements.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grdElements.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NoCellClickEvent;
            this.grdElements.ColCount = 6;
            this.grdElements.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 58),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 67),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 133),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 5)});
            this.grdElements.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6)});
            this.grdElements.DefaultColWidth = 100;
            this.grdElements.DefaultRowHeight = 23;
            this.grdElements.ForceGridToExactSize = false;
            this.grdElements.ForceVerticalFitToParent = false;
            this.grdElements.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdElements.HighlightFrozenLine = false;
            this.grdElements.HMargin = 10;
            this.grdElements.HorizontalThumbTrack = true;
            this.grdElements.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdElements.HScrollPixel = true;
            this.grdElements.Location = new System.Drawing.Point(35, 33);
            this.grdElements.MaxRows = -1;
            this.grdElements.Name = "grdElements";
            this.grdElements.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grdElements.Properties.MarkColHeader = false;
            this.grdElements.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle4.StyleInfo.Text = "$Test Elements";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle6.StyleInfo.Text = "$Fault";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.Text = "$Run?";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle8.StyleInfo.Text = "$Trigger";
            this.grdElements.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
            this.grdElements.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameBorderSameTable | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllBorders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedWidth;
            this.grdElements.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdElements.RowCount = 2;
            this.grdElements.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grdElements.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeCoveredCells;
            this.grdElements.Size = new System.Drawing.Size(846, 163);
            this.grdElements.SizingParent = this;
            this.grdElements.SmartSizeBox = false;
            this.grdElements.TabIndex = 1;
            this.grdElements.ThemesEnabled = true;
            this.grdElements.UseNewLayoutApproach = false;
            this.grdElements.UseRightToLeftCompatibleTextBox = true;
            this.grdElements.VerticalThumbTrack = true;
            this.grdElements.VMargin = 10;
            this.grdElements.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdElements.VScrollPixel = true;
            this.grdElements.WatermarkString = null;
            this.grdElements.WrapByColumns = false;
            // 
            // cmbCharacteristic
            // 
            this.cmbCharacteristic.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCharacteristic.FormattingEnabled = true;
            this.cmbCharacteristic.Location = new System.Drawing.Point(159, 3);
            this.cmbCharacteristic.Name = "cmbCharacteristic";
            this.cmbCharacteristic.Size = new System.Drawing.Size(247, 21);
            this.cmbCharacteristic.TabIndex = 2;
            this.cmbCharacteristic.SelectedIndexChanged += new System.EventHandler(this.cboCharacteristic_SelectedIndexChanged);
            // 
            // lblCharacteristic
            // 
            this.lblCharacteristic.AutoSize = true;
            this.lblCharacteristic.Location = new System.Drawing.Point(32, 6);
            this.lblCharacteristic.Name = "lblCharacteristic";
            this.lblCharacteristic.Size = new System.Drawing.Size(88, 15);
            this.lblCharacteristic.TabIndex = 3;
            this.lblCharacteristic.Text = "$Characteristic";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Location = new System.Drawing.Point(35, 214);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(826, 346);
            this.panel1.TabIndex = 4;
            // 
            // TestElementsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCharacteristic);
            this.Controls.Add(this.cmbCharacteristic);
            this.Controls.Add(this.grdElements);
            this.Name = "TestElementsPanel";
            this.Size = new System.Drawing.Size(911, 634);
            ((System.ComponentModel.ISupportInitialize)(this.grdElements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
