/*
 * Shows and edits symmetrical components in a grid: sequence amplitudes and phases on the left,
 * channel amplitudes and phases on the right, each bound to the SymmetricalCalcModel of the
 * current ControlPanelStep. ResyncToModel takes the current test from the dispatcher, may copy
 * channel data in from the test and recalculate, and then rebinds the grid through
 * ResyncGridToModel. Cell edits arrive in CellChanged and the four grid push buttons in
 * grid1_PushButtonClick. Both call Recalculate in a chosen direction and CopyCalcData to or from
 * the test. The auto-calc and live-sync check boxes decide which of these calls run, and their
 * handlers also store the flags in the model and disable the matching buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Calculators;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Panel that passes itself to every SetDecimalBinding call and receives the grid's reported
    /// edits through CellChanged. The row and column constants below must match the cell layout
    /// built in InitializeComponent.
    /// </summary>
    public class CPSymmetricalComponentsCalculator : F6LeafPanelBase, ICellChangeListener
    {
        #region Fields: literals

        /// <summary>
        /// Row of the "&lt;&lt;" buttons. The "&gt;&gt;" buttons sit one row above, in row 3.
        /// </summary>
        const int s_ixRow1stChan = 4;
        /// <summary>
        /// Voltage rows are 5 to 7 and current rows are 9 to 11. Row 8 is a thin invisible spacer.
        /// </summary>
        const int V1 = 5;
        const int I1 = 9;

        /// <summary>
        /// Sequence amplitude column. Its phase is in the next column, 3.
        /// </summary>
        const int A1 = 2;
        /// <summary>
        /// Channel amplitude column. Its phase is in the next column, 7.
        /// </summary>
        const int A2 = 6;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first because it creates grid1 and the check boxes that
        /// the later setup steps change. InitializeGrids also sets UseNewLayoutApproach to true,
        /// replacing the designer's false.
        /// </summary>
        public CPSymmetricalComponentsCalculator()
        {
            InitializeComponent();
            this.InitializeGrids();
            this.InitializeLiterals();
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAutoCalc.CheckedChanged += new System.EventHandler(this.chkAutoCalc_CheckedChanged);
            this.chkLiveSync.CheckedChanged += new System.EventHandler(this.chkLiveSync_CheckedChanged);
            this.grid1.PushButtonClick += new GridCellPushButtonClickEventHandler(grid1_PushButtonClick);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every handler reaches the model through this cast. If m_oTest is null it returns null,
        /// and the member access that follows then throws. ResyncToModel must therefore have stored
        /// a ControlPanelStep before any button, box or edit is handled.
        /// </summary>
        ControlPanelStep CPTest
        {
            // Throws if the current test is not a ControlPanelStep.
            get { return (ControlPanelStep)(m_oTest); }
        }

        public override string HelpContext
        {
            get { return "430"; }
        }

        #endregion

        #region Methods

        protected override void OnLayout(LayoutEventArgs e)
        {
            // The base layout runs first, so the grid's exact size is current before
            // LayoutThisPanel centers it.
            base.OnLayout(e);
            this.LayoutThisPanel();
            this.grid1.ExpandTableBanners();
        }

        void chkLiveSync_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag goes into the model, so CellChanged and the button handler read it from
            // there, not from the check box.
            this.CPTest.SymmetricalCalcModel.LiveSync = this.chkLiveSync.Checked;
            // While live sync is on, the column 8 copy buttons are disabled, because edits are
            // already copied as they happen.
            this.grid1.SetCellDisabled(
                GridRangeInfo.Cells(s_ixRow1stChan - 1, 8, s_ixRow1stChan, 8), this.chkLiveSync.Checked);
        }

        void chkAutoCalc_CheckedChanged(object sender, System.EventArgs e)
        {
            this.CPTest.SymmetricalCalcModel.AutoCalc = this.chkAutoCalc.Checked;
            // While auto calculation is on, the column 4 conversion buttons are disabled, because
            // each edit already recalculates.
            this.grid1.SetCellDisabled(
                GridRangeInfo.Cells(s_ixRow1stChan - 1, 4, s_ixRow1stChan, 4), this.chkAutoCalc.Checked);
        }

        void grid1_PushButtonClick(object sender, GridCellPushButtonClickEventArgs e)
        {
            if (e.ColIndex == 4) // check button on left channels
            {
                // Row 3 holds the ">>" button and recalculates RightToLeft. Row 4 holds "<<" and
                // recalculates LeftToRight.
                this.CPTest.Recalculate(e.RowIndex == 3
                    ? SymmetricalComponentCalcModel.ECalcDirection.RightToLeft
                    : SymmetricalComponentCalcModel.ECalcDirection.LeftToRight);
                // Only the row 3 recalculation is pushed to the test here. A row 4 recalculation
                // stays in the calculator even while live sync is on.
                if (this.CPTest.SymmetricalCalcModel.LiveSync && e.RowIndex == 3)
                {
                    this.CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.ToTest);
                }
            }
            else if (e.RowIndex == 3)
                this.CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.ToTest);
            else
            {
                // Row 4 of the copy column pulls the channel values from the test. Auto
                // calculation then refreshes the sequence side from those values.
                this.CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.FromTest);
                if (this.CPTest.SymmetricalCalcModel.AutoCalc) this.CPTest.Recalculate(SymmetricalComponentCalcModel.ECalcDirection.LeftToRight);
            }
            // A button click always passes true here, whereas a cell edit passes the auto-calc
            // flag.
            this.NotifyModelChanged(true);
        }

        protected override void ResyncToModel()
        {
            // Captured before m_oTest is replaced, because the comparison below needs the previous
            // test.
            var oldTest = this.CPTest;
            // oldTest was read through the cast, so this comparison is by reference. Reselecting
            // the same test object counts as no change.
            m_oTest = this.F6Dispatcher.Test;
            // With no current test, the grid keeps its old bindings.
            if (m_oTest == null)
                { return; }
            // Pulls the channel values from the test when live sync is on or a different test
            // became current. A new test is always recalculated, so its sequence side matches the
            // channels just copied in.
            if (chkLiveSync.Checked || oldTest != this.CPTest)
                {
                CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.FromTest);
                if (this.chkAutoCalc.Checked || oldTest != this.CPTest)
                    { this.CPTest.Recalculate(SymmetricalComponentCalcModel.ECalcDirection.LeftToRight); }
                }
            // Rebinding comes last, so the grid shows the values just copied and recalculated.
            this.ResyncSingleGridToModel(this.grid1, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Index 0 must be the voltage set and index 1 the current set, and each set needs at
            // least three sequence components and three phase components.
            var SymComponents = CPTest.SymmetricalCalcModel.SymmetricalComponents;
            // j = 0 binds the voltage set and j = 1 the current set. i runs over the three rows of
            // each set, so index 2 of the current set lands on row 11.
            for (var j = 0; j < 2; j++)
            {
                var nRow1 = j == 0 ? V1 : I1; // first row for this set
                // For the voltage set an amplitude of 1.5 is shown as "1.500 V". For the current
                // set it is shown as "1.500 A".
                var sFormat = String.Format(@"0.000 {0}", j == 0 ? "V" : "A");
                for (var i = 0; i < 3; i++)
                {
                    this.grid1.SetDecimalBinding(i + nRow1, A1, this,
                        null, SymComponents[j].SequenceComponents[i], "Amplitude", sFormat);
                    this.grid1.SetDecimalBinding(i + nRow1, A2, this,
                        null, SymComponents[j].PhaseComponents[i], "Amplitude", sFormat);

                    this.grid1.SetDecimalBinding(i + nRow1, A1 + 1, this,
                             null, SymComponents[j].SequenceComponents[i], "Phase", @"0.000°");
                    this.grid1.SetDecimalBinding(i + nRow1, A2 + 1, this,
                             null, SymComponents[j].PhaseComponents[i], "Phase", @"0.000°");

                    // Every amplitude and phase cell gets a minimum validation. The column 1 label
                    // of its row is passed as the name, and channel-side cells use it too.
                    this.grid1.SetMinValidation(i + nRow1, A1, this.grid1[i + nRow1, 1].Text, string.Empty, 0);
                    this.grid1.SetMinValidation(i + nRow1, A1 + 1, this.grid1[i + nRow1, 1].Text, string.Empty, 0);

                    this.grid1.SetMinValidation(i + nRow1, A2, this.grid1[i + nRow1, 1].Text, string.Empty, 0);
                    this.grid1.SetMinValidation(i + nRow1, A2 + 1, this.grid1[i + nRow1, 1].Text, string.Empty, 0);
                }
            }
        }

        GridCellInfo m_oLastCellChanged;
        /// <summary>
        /// execute whatever command a user option/setting
        /// signals when the user has edited a specific cell in the grid
        /// </summary>
        /// <param name="oSrcGrid">the grid that detected the edit</param>
        /// <param name="ixRow">row index of edited cell</param>
        /// <param name="ixCol">column index of edited cell</param>
        /// <param name="oDataSource">object that the grid is bound to</param>
        /// <param name="sDataMember">datamember name of the edited value ... see databinding section of GridDesupp documentation for more info</param>
        /// <param name="oTag">tag very user specific information - this is the value specified via the BoundGrid.SetDecimalBinding(... oTag parameter</param>
        /// <param name="oOldValue">value before change</param>
        /// <param name="oNewValue">value after change</param>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue)
        {
            // Records the edited cell before any recalculation or copy runs.
            m_oLastCellChanged = new GridCellInfo(ixRow, ixCol);
            // Column 4 separates the two sides. An edit in columns 2 or 3 drives sequence to
            // channel, and an edit in columns 6 or 7 drives channel to sequence.
            if (CPTest.SymmetricalCalcModel.AutoCalc)
                CPTest.Recalculate(ixCol < 4 ?
                           SymmetricalComponentCalcModel.ECalcDirection.RightToLeft :
                           SymmetricalComponentCalcModel.ECalcDirection.LeftToRight);
            if (CPTest.SymmetricalCalcModel.LiveSync)
            {
                // A sequence-side edit is pushed to the test only when auto calculation has just
                // refreshed the channels, so channel values that no longer match the sequence
                // values are never copied. Channel-side edits are always pushed.
                if (CPTest.SymmetricalCalcModel.AutoCalc || ixCol > 4)
                    CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.ToTest);
            }
            // Passes true only when auto calculation ran above.
            NotifyModelChanged(CPTest.SymmetricalCalcModel.AutoCalc);
        }

        #region Private Methods

        protected void InitializeGrids()
        {
            this.grid1.BeginUpdate();
            grid1.Top = 50;
            // Hides header row 0 and header column 0, so the visible grid starts at cell 1,1.
            this.grid1.HideRows[0] =grid1.HideCols[0]= true;
               //Adjust the'Row' and 'Col' indices to hide the titles.
            this.grid1.UseNewLayoutApproach = true; 
            // Keeps the title and header rows 1 to 3 in place.
            this.grid1.Rows.FrozenCount = 3;
            // Left-aligns the name columns: column 1 holds the sequence names and column 5 the
            // channel names, for the voltage and current rows alike.
            this.grid1.SetBaseStyle(EGridBaseStyle.LabelLeft, GridRangeInfo.Cells(V1, 1, V1 + 2, 1));
            this.grid1.SetBaseStyle(EGridBaseStyle.LabelLeft, GridRangeInfo.Cells(I1, 1, I1 + 2, 1));
            this.grid1.SetBaseStyle(EGridBaseStyle.LabelLeft, GridRangeInfo.Cells(V1, 5, V1 + 2, 5));
            this.grid1.SetBaseStyle(EGridBaseStyle.LabelLeft, GridRangeInfo.Cells(I1, 5, I1 + 2, 5));
            // BeginUpdate and EndUpdate enclose the changes, so they are applied together.
            this.grid1.EndUpdate(true);
        }

        protected void InitializeLiterals()
        {
            // Replaces the designer's "$" placeholder texts with localized strings.
            this.grid1[1, 1].Text = SR.SeqComp_Title;
            // The section header for the left side is in row 2, column 1, and the one for the
            // right side in row 2, column 5.
            this.grid1[2, 1].Text = SR.SeqComp_Seq;
            this.grid1[2, 5].Text = SR.SeqComp_Sources;
            this.grid1[3, 1].Text = SR.SeqComp_Name;
            this.grid1[3, 2].Text = SR.SeqComp_Ampl;
            this.grid1[3, 3].Text = SR.SeqComp_Phase;
            this.grid1[3, 5].Text = SR.SeqComp_Chan;
            this.grid1[3, 6].Text = SR.SeqComp_Ampl;
            this.grid1[3, 7].Text = SR.SeqComp_Phase;

            // Only the column 1 labels are replaced here. The column 5 channel labels keep the
            // texts set in InitializeComponent.
            this.grid1[V1, 1].Text = SR.SeqComp_Vplus;
            this.grid1[V1 + 1, 1].Text = SR.SeqComp_Vminus;
            this.grid1[V1 + 2, 1].Text = SR.SeqComp_Vzero;

            this.grid1[I1, 1].Text = SR.SeqComp_Iplus;
            this.grid1[I1 + 1, 1].Text = SR.SeqComp_Iminus;
            this.grid1[I1 + 2, 1].Text = SR.SeqComp_Izero;

            this.chkLiveSync.Text = SR.SeqComp_LiveSync;
            this.chkAutoCalc.Text = SR.SeqComp_AutoCalc;

            // Tool tips for the four push buttons: column 4 holds the calculation buttons and
            // column 8 the test copy buttons, with ">>" in row 3 and "<<" in row 4.
            this.grid1.SetCellTipText(s_ixRow1stChan - 1, 4, SR.SeqComp_L2R_TT);
            this.grid1.SetCellTipText(s_ixRow1stChan, 4, SR.SeqComp_R2L_TT);
            this.grid1.SetCellTipText(s_ixRow1stChan - 1, 8, SR.SeqComp_ToTest_TT);
            this.grid1.SetCellTipText(s_ixRow1stChan, 8, SR.SeqComp_FromTest_TT);
        }
        private void LayoutThisPanel()
        {
            // Sizes the grid to its exact content, so the centering below uses the width actually
            // drawn.
            this.grid1.Size = new Size(grid1.ExactWidth, grid1.ExactHeight);
            // Centers the grid but never lets it go left of 1 pixel. A client width of 799 with a
            // grid of 600 gives a left edge of 99.
            this.grid1.Left = Math.Max(1, (ClientRectangle.Width - grid1.Width) / 2);
            // Both check boxes sit 10 pixels below the grid, so they move whenever the grid's
            // height changes.
            this.chkAutoCalc.Top = 10 + this.grid1.Bottom;
            this.chkLiveSync.Top = 10 + this.grid1.Bottom;
            this.chkAutoCalc.Left = 30 + this.grid1.Left;
            // Offset by columns 0 to 4 so this box starts under the channel side of the grid.
            this.chkLiveSync.Left = 30 + this.grid1.Left + this.grid1.ColWidths.GetTotal(0, 4);
        }

        #endregion

        #endregion

        #region Designer

        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        /// <summary>
        /// Owns the image list and the tool tip created with it in InitializeComponent, and Dispose
        /// releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkAutoCalc;
        private System.Windows.Forms.CheckBox chkLiveSync;
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            // Releases the components container only on an explicit dispose, then leaves the
            // remaining cleanup to the base panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an 8-column, 11-row grid. Row 1 holds the title, row 2 the section headers and
        /// rows 3 to 4 the merged column headers, next to the "&gt;&gt;" and "&lt;&lt;" push
        /// buttons in columns 4 and 8. Cells in columns 4 and 8 of the data rows are invisible, and
        /// the whole of row 8 is an invisible 5-pixel spacer. Texts beginning with "$" are
        /// placeholders that InitializeLiterals replaces.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPSymmetricalComponentsCalculator));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.chkAutoCalc = new System.Windows.Forms.CheckBox();
            this.chkLiveSync = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ClearCurrentCell;
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 60)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            GridRangeInfo.Cells(2, 5, 2, 7),
            GridRangeInfo.Cells(2, 1, 2, 3),
            GridRangeInfo.Cells(1, 1, 1, 7),
            GridRangeInfo.Cells(3, 1, 4, 1),
            GridRangeInfo.Cells(3, 2, 4, 2),
            GridRangeInfo.Cells(3, 3, 4, 3),
            GridRangeInfo.Cells(3, 5, 4, 5),
            GridRangeInfo.Cells(3, 6, 4, 6),
            GridRangeInfo.Cells(3, 7, 4, 7)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.DropDownRowCount = -1;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.GridLineColor = System.Drawing.SystemColors.GrayText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(16, 8);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = GridRangeInfo.Col(4);
            gridRangeStyle1.StyleInfo.BaseStyle = "";
            gridRangeStyle2.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$Sequence Component Tool";
            gridRangeStyle3.Range = GridRangeInfo.Cells(1, 8, 2, 8);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridRangeStyle4.StyleInfo.Text = "$Sequnce Components";
            gridRangeStyle5.Range = GridRangeInfo.Cells(2, 2, 2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "  ";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
            gridRangeStyle7.StyleInfo.Text = "$Soources";
            gridRangeStyle8.Range = GridRangeInfo.Cells(2, 6, 2, 7);
            gridRangeStyle8.StyleInfo.BaseStyle = "";
            gridRangeStyle8.StyleInfo.Text = "";
            gridRangeStyle9.Range = GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Name";
            gridRangeStyle10.Range = GridRangeInfo.Cell(3, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Amplitude";
            gridRangeStyle11.Range = GridRangeInfo.Cell(3, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Phase";
            gridRangeStyle12.Range = GridRangeInfo.Cell(3, 4);
            gridRangeStyle12.StyleInfo.BorderMargins.Bottom = 1;
            gridRangeStyle12.StyleInfo.BorderMargins.Left = 5;
            gridRangeStyle12.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle12.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle12.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle12.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle12.StyleInfo.CellType = "PushButton";
            gridRangeStyle12.StyleInfo.Description = ">>";
            gridRangeStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridRangeStyle12.StyleInfo.Text = "";
            gridRangeStyle13.Range = GridRangeInfo.Cell(3, 5);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Channel";
            gridRangeStyle14.Range = GridRangeInfo.Cell(3, 6);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Amplitude";
            gridRangeStyle15.Range = GridRangeInfo.Cell(3, 7);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "$Phase";
            gridRangeStyle16.Range = GridRangeInfo.Cell(3, 8);
            gridRangeStyle16.StyleInfo.BaseStyle = "";
            gridRangeStyle16.StyleInfo.BorderMargins.Bottom = 1;
            gridRangeStyle16.StyleInfo.BorderMargins.Left = 5;
            gridRangeStyle16.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle16.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle16.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle16.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle16.StyleInfo.CellType = "PushButton";
            gridRangeStyle16.StyleInfo.Description = ">>";
            gridRangeStyle16.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridRangeStyle16.StyleInfo.Text = "";
            gridRangeStyle17.Range = GridRangeInfo.Cell(4, 4);
            gridRangeStyle17.StyleInfo.BorderMargins.Left = 5;
            gridRangeStyle17.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle17.StyleInfo.BorderMargins.Top = 1;
            gridRangeStyle17.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle17.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle17.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle17.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle17.StyleInfo.CellType = "PushButton";
            gridRangeStyle17.StyleInfo.Description = "<<";
            gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = GridRangeInfo.Cell(4, 8);
            gridRangeStyle18.StyleInfo.BaseStyle = "";
            gridRangeStyle18.StyleInfo.BorderMargins.Left = 5;
            gridRangeStyle18.StyleInfo.BorderMargins.Right = 5;
            gridRangeStyle18.StyleInfo.BorderMargins.Top = 1;
            gridRangeStyle18.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle18.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle18.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle18.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
            gridRangeStyle18.StyleInfo.CellType = "PushButton";
            gridRangeStyle18.StyleInfo.Description = "<<";
            gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            gridRangeStyle18.StyleInfo.Text = "";
            gridRangeStyle19.Range = GridRangeInfo.Cell(5, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle19.StyleInfo.Text = "V+";
            gridRangeStyle20.Range = GridRangeInfo.Cells(5, 2, 5, 3);
            gridRangeStyle20.StyleInfo.Text = "";
            gridRangeStyle21.Range = GridRangeInfo.Cells(5, 4, 11, 4);
            gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle22.Range = GridRangeInfo.Cell(5, 5);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle22.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle22.StyleInfo.Text = "VA";
            gridRangeStyle23.Range = GridRangeInfo.Cells(5, 8, 11, 8);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle24.Range = GridRangeInfo.Cell(6, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle24.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle24.StyleInfo.Text = "V-";
            gridRangeStyle25.Range = GridRangeInfo.Cell(6, 5);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle25.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle25.StyleInfo.Text = "VB";
            gridRangeStyle26.Range = GridRangeInfo.Cell(7, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle26.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle26.StyleInfo.Text = "Vzero";
            gridRangeStyle27.Range = GridRangeInfo.Cell(7, 5);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle27.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle27.StyleInfo.Text = "VC";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle28.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle29.Range = GridRangeInfo.Cell(8, 1);
            gridRangeStyle29.StyleInfo.BaseStyle = "";
            gridRangeStyle29.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle29.StyleInfo.Text = "";
            gridRangeStyle30.Range = GridRangeInfo.Cell(8, 5);
            gridRangeStyle30.StyleInfo.BaseStyle = "";
            gridRangeStyle30.StyleInfo.Text = "";
            gridRangeStyle31.Range = GridRangeInfo.Cell(9, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle31.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle31.StyleInfo.Text = "I+";
            gridRangeStyle32.Range = GridRangeInfo.Cell(9, 5);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle32.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle32.StyleInfo.Text = "I1";
            gridRangeStyle33.Range = GridRangeInfo.Cell(10, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle33.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle33.StyleInfo.Text = "I-";
            gridRangeStyle34.Range = GridRangeInfo.Cell(10, 5);
            gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle34.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle34.StyleInfo.Text = "I2";
            gridRangeStyle35.Range = GridRangeInfo.Cell(11, 1);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle35.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle35.StyleInfo.Text = "Izero";
            gridRangeStyle36.Range = GridRangeInfo.Cell(11, 5);
            gridRangeStyle36.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle36.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle36.StyleInfo.Text = "I3";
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
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AutoSizeExtendRightHeader;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 11;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeModel;
            this.grid1.Size = new System.Drawing.Size(728, 279);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // chkAutoCalc
            // 
            this.chkAutoCalc.AutoSize = true;
            this.chkAutoCalc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAutoCalc.Location = new System.Drawing.Point(16, 298);
            this.chkAutoCalc.Name = "chkAutoCalc";
            this.chkAutoCalc.Size = new System.Drawing.Size(165, 20);
            this.chkAutoCalc.TabIndex = 3;
            this.chkAutoCalc.Text = "$Auto Calculate (2-way)";
            this.chkAutoCalc.UseVisualStyleBackColor = true;
            this.chkAutoCalc.CheckedChanged += new System.EventHandler(this.chkLiveSync_CheckedChanged);
            // 
            // chkLiveSync
            // 
            this.chkLiveSync.AutoSize = true;
            this.chkLiveSync.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLiveSync.Location = new System.Drawing.Point(397, 298);
            this.chkLiveSync.Name = "chkLiveSync";
            this.chkLiveSync.Size = new System.Drawing.Size(229, 20);
            this.chkLiveSync.TabIndex = 4;
            this.chkLiveSync.Text = "$Live synchronize to sources in test";
            this.chkLiveSync.UseVisualStyleBackColor = true;
            // 
            // CPSymmetricalComponentsCalculator
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.chkLiveSync);
            this.Controls.Add(this.chkAutoCalc);
            this.Controls.Add(this.grid1);
            this.Name = "CPSymmetricalComponentsCalculator";
            this.Size = new System.Drawing.Size(799, 367);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
