/*
 * Shows the harmonics of one generated signal in one state of a playback test as an editable grid,
 * with combo boxes and previous/next buttons to pick the signal and state. SetupPanel stores the
 * test and indices, refills the selectors on request and rebuilds the grid, binding each row's
 * cells to one HarmonicInfo's Harmonic, Enabled, Percent and Phase members. Cell edits and the
 * plus/minus buttons arrive through CellChanged, which inserts or removes a harmonic in the model
 * and the grid together, then recomputes the THD shown in the last row. Selector changes, Close
 * and model edits are only reported to the listener, and the grid changes signal or state only
 * when SetupPanel is called again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.UI
    {
    public class EditHarmonicsPanel : UserControl, ICellChangeListener
        {
        /// <summary>
        /// Tags bound to the plus and minus button cells; CellChanged matches them on sDataMember
        /// to add a harmonic after the clicked row or to drop the clicked row's harmonic.
        /// </summary>
        const string     ADD_HARMONIC        = "addharmonic"; 
        const string     DROP_HARMONIC       = "dropharmonic";     
        /// <summary>
        /// Row 1 holds the column headers, so harmonic i sits in grid row 2 + i; the two rows after
        /// the harmonics are a thin spacer and the THD row.
        /// </summary>
        private const int s_ixRow1stHarmonic = 2;

        /// <summary>
        /// Column indices of a harmonic row: 1 plus button, 2 harmonic number, 3 enable box, 4
        /// amplitude, 5 phase, 6 minus button.
        /// </summary>
        const int        ADD                 = 1;
        const int        HAR                 = 2;
        const int        ENB                 = 3;
        const int        AMP                 = 4;
        const int        PHA                 = 5;
        const int        DEL                 = 6;
        /// <summary>
        /// Columns of the THD row, the grid's last row: 4 holds the label and 5 the read-only
        /// value.
        /// </summary>
        const int        HDH                 = 4;
        const int        THD                 = 5;

        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid          grid1;
        private System.Windows.Forms.Panel       pnlBottom;
        public System.Windows.Forms.Button       btnNextState;
        public System.Windows.Forms.Button       btnPrevState;
        public System.Windows.Forms.ComboBox     cmbStates;
        private System.Windows.Forms.Label       lblState;
        public System.Windows.Forms.Button       btnNextSignal;
        public System.Windows.Forms.Button       btnPrevSignal;
        public System.Windows.Forms.ComboBox     cmbSignals;
        private System.Windows.Forms.Label       lblSignal;
        private HintPanelButton btnClose;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Signal and state whose harmonics are shown; both stay as set by SetupPanel even while
        /// the combos move to other items.
        /// </summary>
        private int        m_ixSignal;
        private int        m_ixState;
        /// <summary>
        /// Set by every cell change and not cleared in this class, so ModelChanged tells whether
        /// anything was edited since construction.
        /// </summary>
        bool               m_bModelChanged;
        /// <summary>
        /// True while SetupPanel clears and selects the combos, so that programmatic selection is
        /// not reported back to the listener.
        /// </summary>
        bool               m_bIgnoreComboEvents;
        /// <summary>
        /// Upper bound of the harmonic-number spin cell and its validation; the lower bound is
        /// 0.01.
        /// </summary>
        double             m_dMaxHarmonic;
        IPlaybackTest      m_oTest;

        IHarmonicsEditorChangeListener m_oListener;

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditHarmonicsPanel));
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnNextState = new System.Windows.Forms.Button();
            this.btnPrevState = new System.Windows.Forms.Button();
            this.cmbStates = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.btnNextSignal = new System.Windows.Forms.Button();
            this.btnPrevSignal = new System.Windows.Forms.Button();
            this.cmbSignals = new System.Windows.Forms.ComboBox();
            this.lblSignal = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell
                        | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            this.grid1.BreakGroupColsModulo = 2;
            this.grid1.BreakGroupRowsModulo = 5;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectOnly;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 102),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
            this.grid1.CountBreakColGroups_L2R = null;
            this.grid1.CountBreakRowGroups_B2T = null;
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(5, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Harmonic number";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Enable";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Amplitude";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Phase Shift";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 3);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.StyleInfo.Text = "";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.Text = "$THD";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 5);
            gridRangeStyle11.StyleInfo.BaseStyle = "ReadOnly";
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
            gridRangeStyle11});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 34),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(4, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(458, 135);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 7;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.AliceBlue;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnNextState);
            this.pnlBottom.Controls.Add(this.btnPrevState);
            this.pnlBottom.Controls.Add(this.cmbStates);
            this.pnlBottom.Controls.Add(this.lblState);
            this.pnlBottom.Controls.Add(this.btnNextSignal);
            this.pnlBottom.Controls.Add(this.btnPrevSignal);
            this.pnlBottom.Controls.Add(this.cmbSignals);
            this.pnlBottom.Controls.Add(this.lblSignal);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBottom.Location = new System.Drawing.Point(0, 154);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(466, 121);
            this.pnlBottom.TabIndex = 25;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(292, 81);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 29);
            this.btnClose.TabIndex = 33;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnNextState
            // 
            this.btnNextState.Image = ((System.Drawing.Image)(resources.GetObject("btnNextState.Image")));
            this.btnNextState.Location = new System.Drawing.Point(365, 48);
            this.btnNextState.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.btnNextState.Name = "btnNextState";
            this.btnNextState.Size = new System.Drawing.Size(24, 24);
            this.btnNextState.TabIndex = 32;
            this.btnNextState.UseVisualStyleBackColor = true;
            // 
            // btnPrevState
            // 
            this.btnPrevState.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevState.Image")));
            this.btnPrevState.Location = new System.Drawing.Point(340, 48);
            this.btnPrevState.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.btnPrevState.Name = "btnPrevState";
            this.btnPrevState.Size = new System.Drawing.Size(24, 24);
            this.btnPrevState.TabIndex = 31;
            this.btnPrevState.UseVisualStyleBackColor = true;
            // 
            // cmbStates
            // 
            this.cmbStates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStates.FormattingEnabled = true;
            this.cmbStates.Location = new System.Drawing.Point(159, 48);
            this.cmbStates.Margin = new System.Windows.Forms.Padding(4);
            this.cmbStates.Name = "cmbStates";
            this.cmbStates.Size = new System.Drawing.Size(171, 24);
            this.cmbStates.TabIndex = 30;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(71, 50);
            this.lblState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(80, 20);
            this.lblState.TabIndex = 29;
            this.lblState.Text = "$State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNextSignal
            // 
            this.btnNextSignal.Image = ((System.Drawing.Image)(resources.GetObject("btnNextSignal.Image")));
            this.btnNextSignal.Location = new System.Drawing.Point(365, 14);
            this.btnNextSignal.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
            this.btnNextSignal.Name = "btnNextSignal";
            this.btnNextSignal.Size = new System.Drawing.Size(24, 24);
            this.btnNextSignal.TabIndex = 28;
            this.btnNextSignal.UseVisualStyleBackColor = true;
            // 
            // btnPrevSignal
            // 
            this.btnPrevSignal.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevSignal.Image")));
            this.btnPrevSignal.Location = new System.Drawing.Point(340, 14);
            this.btnPrevSignal.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.btnPrevSignal.Name = "btnPrevSignal";
            this.btnPrevSignal.Size = new System.Drawing.Size(24, 24);
            this.btnPrevSignal.TabIndex = 27;
            this.btnPrevSignal.UseVisualStyleBackColor = true;
            // 
            // cmbSignals
            // 
            this.cmbSignals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignals.FormattingEnabled = true;
            this.cmbSignals.Location = new System.Drawing.Point(159, 14);
            this.cmbSignals.Margin = new System.Windows.Forms.Padding(4);
            this.cmbSignals.Name = "cmbSignals";
            this.cmbSignals.Size = new System.Drawing.Size(171, 24);
            this.cmbSignals.TabIndex = 26;
            // 
            // lblSignal
            // 
            this.lblSignal.Location = new System.Drawing.Point(71, 16);
            this.lblSignal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Size = new System.Drawing.Size(80, 20);
            this.lblSignal.TabIndex = 25;
            this.lblSignal.Text = "$Signal";
            this.lblSignal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EditHarmonicsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EditHarmonicsPanel";
            this.Size = new System.Drawing.Size(466, 275);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        public bool ModelChanged
            {
            get { return m_bModelChanged; }
            }

        /// <summary>
        /// The index from the last SetupPanel call, which can differ from the state combo's current
        /// selection.
        /// </summary>
        public int CurrentState { get { return m_ixState; } }
            
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because the grid setup, the literals and the handler
        /// hookups all use the controls it creates. Each pair of Prev and Next buttons shares one
        /// handler that tells signal from state by the sender.
        /// </summary>
        public EditHarmonicsPanel(IHarmonicsEditorChangeListener oListener)
            {
            m_oListener = oListener;
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            
            grid1.SizeChanged               += new EventHandler(grid1_SizeChanged);
            btnClose.Click                  += new EventHandler(btnClose_Click);
            cmbSignals.SelectedIndexChanged += new EventHandler(cmbSignals_SelectedIndexChanged);
            cmbStates.SelectedIndexChanged  += new EventHandler(cmbStates_SelectedIndexChanged);
            btnPrevSignal.Click             += new EventHandler(btnPrev_Click);
            btnPrevState.Click              += new EventHandler(btnPrev_Click);
            btnNextSignal.Click             += new EventHandler(btnNext_Click);
            btnNextState.Click              += new EventHandler(btnNext_Click);
            }

        #endregion

        #region Public methods

        /// <summary>
        /// The indices must be valid for GeneratedSignals, States and the signal's
        /// HarmonicComponents, since RebuildGrid indexes them directly. Combo items are added in
        /// model order, so a combo index equals a model index.
        /// </summary>
        public void SetupPanel(IPlaybackTest oTest, int ixSignal, int ixState, double dMaxHarmonic, bool bRebuildSelectors)
            {
            m_oTest                = oTest;
            m_ixSignal             = ixSignal;
            m_ixState              = ixState;
            // Clearing the items and setting SelectedIndex below raise SelectedIndexChanged; this
            // flag keeps those from reaching the listener and is reset before the grid is rebuilt.
            m_bIgnoreComboEvents   = true;
            m_dMaxHarmonic         = dMaxHarmonic;
            
            if (bRebuildSelectors)
                {
                cmbSignals.Items.Clear();
                cmbStates.Items.Clear();
                foreach (GeneratedSignal oSignal in m_oTest.SignalGenerator.GeneratedSignals)
                    cmbSignals.Items.Add(oSignal.IDPlusLabel);

                foreach (State oState in m_oTest.States)
                    cmbStates.Items.Add(oState.Description);
                }

            // When bRebuildSelectors is false the existing items are kept, so the indices must
            // still fit them.
            cmbSignals.SelectedIndex = ixSignal;
            cmbStates.SelectedIndex  = ixState;
            m_bIgnoreComboEvents     = false;
            
            RebuildGrid();
            AdjustLayout();
            AdjustPrevNextButtons();
            }

        #endregion

        protected override void OnLoad(EventArgs e)
            {
            base.OnLoad(e);
            grid1.Properties.BackgroundColor = this.BackColor;
            }

        #region Event overrides

        /// <summary>
        /// With ForceGridToExactSize the grid's size follows its rows, so adding or dropping a
        /// harmonic resizes the grid and this refits the panel around it.
        /// </summary>
        public void grid1_SizeChanged(object sender, EventArgs e)
            {
            AdjustLayout();
            }

        private void btnClose_Click(object sender, EventArgs e)
            {
            m_oListener.ClosePopup();
            }

        /// <summary>
        /// Only reports the new index, leaving the grid on m_ixState; the buttons are updated even
        /// while combo events are ignored.
        /// </summary>
        private void cmbStates_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (!m_bIgnoreComboEvents)
                m_oListener.StateSelectionChanged(cmbStates.SelectedIndex);

            AdjustPrevNextButtons();
            }

        /// <summary>
        /// Passes the current state selection as well, since the harmonics shown depend on both
        /// signal and state.
        /// </summary>
        private void cmbSignals_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (!m_bIgnoreComboEvents)
                m_oListener.SignalSelectionChanged(cmbSignals.SelectedIndex, cmbStates.SelectedIndex);

            AdjustPrevNextButtons();
            }

        /// <summary>
        /// Next is disabled at the last item, so the increment stays in range; the new
        /// SelectedIndex raises the combo's handler, which informs the listener.
        /// </summary>
        private void btnNext_Click(object oSender, EventArgs e)
            {
            ComboBox oCombo  = (oSender == btnNextState) ? cmbStates  : cmbSignals;
            oCombo.SelectedIndex += 1;
            }

        private void btnPrev_Click(object oSender, EventArgs e)
            {
            ComboBox oCombo  = (oSender == btnPrevState) ? cmbStates  : cmbSignals;
            oCombo.SelectedIndex -= 1;
            }

        #endregion

        #region Private methods

        /// <summary>
        /// Keeps header row 1 and the last two rows (spacer and THD) and replaces everything
        /// between them with one row per harmonic. RemoveRange takes a first and last row: with 7
        /// rows it removes rows 2 to 5, leaving 3, then n rows go in at row 2 so the THD row lands
        /// at 3 + n.
        /// </summary>
        private void RebuildGrid()
            {
            grid1.BeginUpdate();
            if (grid1.RowCount > s_ixRow1stHarmonic + 1)
                grid1.Rows.RemoveRange(s_ixRow1stHarmonic, grid1.RowCount - s_ixRow1stHarmonic);

            FormulaOwnerCollection<HarmonicInfo> oHarmonics = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].Harmonics;
            int                nHarmonics = oHarmonics.Count;
            
            if (nHarmonics > 0)
                {
                grid1.Rows.InsertRange(s_ixRow1stHarmonic, nHarmonics);
                for (int i = 0; i < nHarmonics; i++)
                    {
                    HarmonicInfo oInfo = oHarmonics[i];
                    int ix = s_ixRow1stHarmonic + i;
                    SetHarmonicEntry(i, oInfo, ix);
                    }
                }

            CalculateTHD();
            grid1.EndUpdate();
            }

        /// <summary>
        /// Bound cells report here; the grid argument is dropped because grid1 is the only grid
        /// bound to this listener.
        /// </summary>
        void ICellChangeListener.CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
            {
            CellChanged(ixRow, ixColumn, oDataSource, sDataMember, oTag, oNewValue, oOldValue);
            }

        /// <summary>
        /// Value cells need no case of their own; every change, including amplitude edits, ends
        /// with a THD refresh.
        /// </summary>
        public void CellChanged(int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
            {
            m_bModelChanged = true;
            switch (sDataMember)
                {
                case ADD_HARMONIC:
                    {
                    GenStateInfo signal = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState];
                    // The header row's plus button gives -1, so a harmonic is inserted at index 0
                    // after number 0. Example: plus on row 3 reads harmonic 1's number (truncated,
                    // 2.5 becomes 2), takes the next unused number after it, and inserts at index
                    // 2 and grid row 4.
                    int ixHarmonic = ixRow - s_ixRow1stHarmonic;
                    int nCurrentHarmonic = (ixHarmonic >= 0) ? (int)signal.Harmonics[ixHarmonic].Harmonic.CurrentValue : 0;
                    int nInsertHarmonic = signal.GetNextUnusedHarmonicAfter(nCurrentHarmonic);
                    HarmonicInfo info = new HarmonicInfo();
                    info.Harmonic.CurrentValue = nInsertHarmonic;
                    // A new harmonic 1 starts at 100 percent amplitude, any other at 0.
                    info.Percent.CurrentValue = (nInsertHarmonic == 1) ? 100 : 0;
                    int ixNewHarmonic = 1 + ixHarmonic;
                    signal.Harmonics.Insert(ixNewHarmonic, info);
                    // Model and grid change together so that harmonic index i keeps matching row 2
                    // + i.
                    grid1.Rows.InsertRange(ixRow + 1, 1);
                    SetHarmonicEntry(ixNewHarmonic, info, ixRow + 1);
                    m_oListener.NotifyModelChanged();
                    }
                    break;
                case DROP_HARMONIC:
                    // First and last row are both ixRow, so RemoveRange drops only the clicked
                    // row.
                    int ixHarmonicToDrop = ixRow - s_ixRow1stHarmonic;
                    m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].Harmonics.RemoveAt(ixHarmonicToDrop);
                    grid1.BeginUpdate();
                    grid1.Rows.RemoveRange(ixRow, ixRow);
                    grid1.EndUpdate();
                    m_oListener.NotifyModelChanged();
                    break;
                }
            CalculateTHD();
            }

        private void SetHarmonicEntry(int ixHarmonic, HarmonicInfo oInfo, int ixRow)
            {
            grid1.SetButtonBinding(ixRow, 1, this, -1, null, null, ECustomCellModel.Plus, null, ADD_HARMONIC);
            // Harmonic numbers may be fractional, from 0.01 to m_dMaxHarmonic, shown with two
            // decimals.
            grid1.MakeDecimalSpinCell(ixRow, HAR, (float)0.01f, (float)m_dMaxHarmonic, 1f, 1f, false, 2);
            grid1.SetDecimalBinding(ixRow, HAR, this, null, oInfo, "Harmonic", "0.00");
            grid1.SetMinMaxValidation(ixRow, HAR, LocalizedStrings.SR.EditHarmonics_HarmNum, string.Empty, 0.01, m_dMaxHarmonic);
            grid1.SetCheckBoxBinding(ixRow, ENB, this, null, oInfo, "Enabled");
            // The escaped percent sign is printed as a literal, so a value of 50 shows as 50.00 %
            // with none of the x100 scaling an unescaped % would apply.
            grid1.SetDecimalBinding(ixRow, AMP, this, null, oInfo, "Percent", "0.00 \\%");
            grid1.SetDecimalBinding(ixRow, PHA, this, null, oInfo, "Phase", "0.00");
            grid1.SetButtonBinding(ixRow, DEL, this, -1, null, null, ECustomCellModel.Minus, null, DROP_HARMONIC);
            }

        private void AdjustPrevNextButtons()
            {
            // Next is enabled below the last index and Prev above 0; an empty combo has
            // SelectedIndex -1, which disables both.
            btnNextState.Enabled  = cmbStates.SelectedIndex  < cmbStates.Items.Count  - 1;
            btnNextSignal.Enabled = cmbSignals.SelectedIndex < cmbSignals.Items.Count - 1;
            btnPrevState.Enabled  = cmbStates.SelectedIndex  > 0;
            btnPrevSignal.Enabled = cmbSignals.SelectedIndex > 0;
            }

        private void CalculateTHD()
            {
            GenStateInfo oState   = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState];
            // Example: a distortion of 0.12345 becomes 12.35 and the text 12.35%; NaN survives the
            // rounding and blanks the cell.
            double       dThd     = Math.Round(oState.TotalHarmonicDistortion * 100, 2);
            string       sThd     = double.IsNaN(dThd) ? string.Empty :  dThd + "%";
            // RowCount is the THD row's index because it is the last row.
            grid1.SetCellValue(grid1.RowCount, THD, sThd);
            }

        private void InitializeGrid()
            {
            grid1.BeginUpdate();
            // The grid's own row and column headers are hidden; row 1 serves as the header row
            // instead.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            grid1.ForceGridToExactSize = true;
            grid1.Cols.FrozenCount = 1;
            // The plus button in header row 1 lets a harmonic be added when none exist; it reaches
            // CellChanged with ixRow 1.
            grid1.SetButtonBinding(1, 1, this, -1, null, null, ECustomCellModel.Plus, null, ADD_HARMONIC);
            grid1.EndUpdate();
            }

        private void InitializeLiterals()
            {
            grid1[ 1, HAR].Text  = LocalizedStrings.SR.EditHarmonics_HarmNum;
            grid1[ 1, ENB].Text  = LocalizedStrings.SR.EditHarmonics_Enable;
            grid1[ 1, AMP].Text  = LocalizedStrings.SR.EditHarmonics_Ampl;
            grid1[ 1, PHA].Text  = LocalizedStrings.SR.EditHarmonics_Phase;

            lblSignal.Text       = LocalizedStrings.SR.EditHarmonics_Signal;
            lblState.Text        = LocalizedStrings.SR.EditHarmonics_State;
            // At construction RowCount is the designer's 5, which is the THD row.
            grid1[grid1.RowCount, HDH].Text
                                 = LocalizedStrings.SR.EditHarmonics_THD_Abrev;
            grid1.SetCellTipText(grid1.RowCount, HDH, LocalizedStrings.SR.EditHarmonics_THD(string.Empty));
            toolTip1.SetToolTip(btnPrevState, LocalizedStrings.SR.EditHarmonics_PrevState_TT);
            toolTip1.SetToolTip(btnNextState, LocalizedStrings.SR.EditHarmonics_NextState_TT);
            toolTip1.SetToolTip(btnPrevSignal, LocalizedStrings.SR.EditHarmonics_PrevSig_TT);
            toolTip1.SetToolTip(btnNextSignal, LocalizedStrings.SR.EditHarmonics_NextSig_TT);
            }

        private void AdjustLayout()
            {
            // Grid.Left counts on both sides for an even margin: a grid at x 5 and width 458 gives
            // a width of 468, and the height is grid bottom plus 5 plus the bottom panel, 140 + 5
            // + 121 = 266 at the designer sizes.
            this.Size = new Size(grid1.Right + grid1.Left, 
                                 grid1.Bottom + 5 + pnlBottom.Height);
            }
        #endregion
        }

    }
