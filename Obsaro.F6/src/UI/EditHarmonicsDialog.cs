/*
 * Edits the list of harmonics of one generated signal in one state of a playback test, shown in a
 * bound grid. SetupPanel stores the test and the signal and state indexes, fills the two selector
 * combos, rebuilds the grid rows from the model and fits the layout. The grid calls back through
 * CellChanged when an add or delete button is pressed; the dialog then changes the model's
 * harmonic collection, mirrors the change in the grid rows, renumbers them, recomputes THD and
 * notifies the listener. Combo changes are only forwarded to the listener, so a new selection is
 * shown only once SetupPanel is called again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using System.Drawing;


using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.LocalizedStrings;


namespace Obsaro.F6.UI
{
    public partial class EditHarmonicsDialog : Form, ICellChangeListener
    {
        #region Constants

        /// <summary>
        /// Tags passed to the grid's button bindings; CellChanged receives them back as sDataMember
        /// to tell add from delete.
        /// </summary>
        private const String ADD_HARMONIC = "addharmonic";
        private const String DROP_HARMONIC = "dropharmonic";
        /// <summary>
        /// Grid row 0 is hidden and row 1 holds the headers and the add button, so harmonic n of
        /// the collection is shown on grid row 2 + n.
        /// </summary>
        private const int s_ixRow1stHarmonic = 2;
        /// <summary>
        /// Column indexes that match the header cells set in the designer: 3 harmonic number, 4
        /// enable, 5 amplitude, 6 phase shift.
        /// </summary>
        private const int ADD = 1; 
        private const int NUM = 2;
        private const int HAR = 3;
        private const int ENB = 4;
        private const int AMP = 5;
        private const int PHA = 6;
        private const int DEL = 7;
        #endregion
        #region Fields (6) 
        private int m_ixSignal; 
        private int m_ixState;
        /// <summary>
        /// Set while SetupPanel assigns combo indexes so the change handlers don't report those
        /// assignments to the listener.
        /// </summary>
        private bool m_bIgnoreComboEvents;
        double m_dMaxHarmonic;
        IPlaybackTest m_oTest;
        private IHarmonicsEditorChangeListener m_oListener;
        #endregion Fields 

        #region Properties (1) 
        /// <summary>
        /// Holds the state index from the last SetupPanel call, not the live combo selection.
        /// </summary>
        public int CurrentState
        {
            get { return m_ixState; }
        }
        #endregion Properties 

        #region Constructors (1) 
        public EditHarmonicsDialog(IHarmonicsEditorChangeListener oListener)
        {
            m_oListener = oListener; 
            // The grid and literal setup below use the designer controls, so they must run after
            // InitializeComponent; handlers are attached last so this setup does not trigger them.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals(); 
            this.grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.cmbSignals.SelectedIndexChanged += new EventHandler(cmbSignals_SelectedIndexChanged);
            this.cmbStates.SelectedIndexChanged += new EventHandler(cmbStates_SelectedIndexChanged);
            this.btnPrevSignal.Click += new EventHandler(btnPrev_Click);
            this.btnPrevState.Click += new EventHandler(btnPrev_Click);
            this.btnNextSignal.Click += new EventHandler(btnNext_Click);
            this.btnNextState.Click += new EventHandler(btnNext_Click);
        }
        #endregion Constructors 

        #region Methods 

        /// <summary>
        /// ixSignal and ixState must be valid indexes into the combo items and the model, since
        /// both are used to set SelectedIndex and to index GeneratedSignals and HarmonicComponents.
        /// With bRebuildSelectors false the existing combo items are kept.
        /// </summary>
        public void SetupPanel(IPlaybackTest oTest, int ixSignal, int ixState, double dMaxHarmonic, bool bRebuildSelectors)
        {
            m_oTest = oTest;
            m_ixSignal = ixSignal;
            m_ixState = ixState;
            m_bIgnoreComboEvents = true;
            m_dMaxHarmonic = dMaxHarmonic;
            if (bRebuildSelectors)
            {
                this.cmbSignals.Items.Clear();
                this.cmbStates.Items.Clear();
                foreach ( GeneratedSignal oSignal in m_oTest.SignalGenerator.GeneratedSignals )
                {
                    this.cmbSignals.Items.Add(oSignal.IDPlusLabel); 
                }
                foreach ( State oState in m_oTest.States )
                {
                    this.cmbStates.Items.Add(oState.Description); 
                }
            }
            this.cmbSignals.SelectedIndex = ixSignal;
            this.cmbStates.SelectedIndex = ixState; 
            m_bIgnoreComboEvents = false;
            RebuildGrid();
            DoLayout(); 
            AdjustPrevNextButtons();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            grid1.Properties.BackgroundColor = this.BackColor; 
            // Width equal to the grid's right edge plus its left offset gives the same margin on
            // both sides, e.g. 17 + 484 + 17 = 518.
            this.Size = new Size(grid1.Right + grid1.Left, 500); 
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            DoLayout();
        }

        public void grid1_SizeChanged(object sender, EventArgs e)
        {
            DoLayout(); 
        }

        #region Event handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the same instance can be shown again and refilled
            // through SetupPanel.
            this.Hide(); 
        }
        private void cmbStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ( ! m_bIgnoreComboEvents )       // don't want to be triggered during setup
            {
                m_oListener.StateSelectionChanged( cmbStates.SelectedIndex );
            }
            AdjustPrevNextButtons();
        }

        private void cmbSignals_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bIgnoreComboEvents)       // don't want to be triggered during setup
            {
                m_oListener.SignalSelectionChanged(cmbSignals.SelectedIndex, cmbStates.SelectedIndex);
            }
            AdjustPrevNextButtons();
        }

        private void btnNext_Click(object oSender, EventArgs e)
        {
            // The same handler serves both next buttons; setting SelectedIndex raises
            // SelectedIndexChanged, which passes the new selection to the listener. The button is
            // disabled at the last item by AdjustPrevNextButtons.
            ComboBox oCombo = oSender == btnNextState ? cmbStates : cmbSignals;
            int ixCurr = oCombo.SelectedIndex;
            oCombo.SelectedIndex = ixCurr + 1;
        }

        private void btnPrev_Click(object oSender, EventArgs e)
        {
            ComboBox oCombo = oSender == btnPrevState ? cmbStates : cmbSignals;
            int ixCurr = oCombo.SelectedIndex;
            oCombo.SelectedIndex = ixCurr - 1;
        }
        #endregion 

        #region Grid Manipulation
        private void RebuildGrid()
        {
            grid1.BeginUpdate();
            // Keeps only the header row, then adds one row per harmonic; with 3 harmonics RowCount
            // becomes 4 and they fill rows 2 to 4.
            grid1.RowCount = 1;

            FormulaOwnerCollection<HarmonicInfo> oCollection = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].Harmonics;
            int iRowsForHarmonics = oCollection.Count;
            if ( iRowsForHarmonics > 0 )
            {
                grid1.RowCount += iRowsForHarmonics;
                for (int ixHarmonics = 0; ixHarmonics < iRowsForHarmonics; ixHarmonics++)
                {
                    HarmonicInfo oHar = oCollection[ixHarmonics];
                    int i = s_ixRow1stHarmonic + ixHarmonics;
                    SetHarmonicEntry(ixHarmonics, oHar, i);
                }
            }
            CalculateTHD(); 
            grid1.EndUpdate();
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            switch ( sDataMember )
            {
                case ADD_HARMONIC:
                    GenStateInfo oGenStateInfo = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState];
                    // Pressing add on the header row gives ixRow 1 and so ixHarmonic -1, which
                    // uses 0 as reference and inserts at collection index 0; pressing add on row 3
                    // uses the value of harmonic 1 and inserts at collection index 2, grid row 4.
                    int ixHarmonic = ixRow - s_ixRow1stHarmonic; 
                    int iRefHarmonic = ixHarmonic >= 0 ? (int) oGenStateInfo.Harmonics[ixHarmonic].Harmonic.CurrentValue : 0; 
                    int iHarmonic = oGenStateInfo.GetNextUnusedHarmonicAfter(iRefHarmonic);

                    // Add new harmonic info after the one selected. 
                    //
                    HarmonicInfo oNewHarmonic = new HarmonicInfo();
                    oNewHarmonic.Harmonic.CurrentValue = iHarmonic;
                    // A new first harmonic starts at 100 percent amplitude and any other at 0.
                    oNewHarmonic.Percent.CurrentValue = iHarmonic == 1 ? 100 : 0; 

                    int ixCollection = 1 + ixHarmonic; 
                    oGenStateInfo.Harmonics.Insert(ixCollection, oNewHarmonic);

                    // Update the grid rows. 
                    grid1.Rows.InsertRange(ixRow + 1, 1);
                    // Writes a provisional number for the new row; UpdateRowNumbers then renumbers
                    // every row because all rows below the insertion shift by one.
                    SetHarmonicEntry(ixCollection, oNewHarmonic, ixRow + 1);

                    // Update displayed sequence entries
                    //
                    UpdateRowNumbers(); 
                    break;
                case DROP_HARMONIC:
                    // The clicked grid row maps back to its collection index by the same offset of
                    // 2 used when rows are built.
                    int ixHarmonicToDelete = ixRow - s_ixRow1stHarmonic; 
                    m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].Harmonics.RemoveAt(ixHarmonicToDelete); 
                    grid1.BeginUpdate();
                    grid1.Rows.RemoveRange(ixRow, ixRow);
                    UpdateRowNumbers();
                    grid1.EndUpdate();
                    break;
            }
            // Runs after either change so the THD label always reflects the edited collection
            // before the listener is told.
            CalculateTHD(); 
            m_oListener.NotifyModelChanged(); 
        }

        /// <summary>
        /// Not using Grid's model because we need to set up several bindings to the same object
        /// for a single row. 
        /// </summary>
        private void SetHarmonicEntry(int ixHarmonic, HarmonicInfo oInfo, int ixRow)
        {
            // Each row binds several cells to the same HarmonicInfo, one per property, with the
            // button cells carrying the add or delete tag.
            grid1.SetButtonBinding(ixRow, ADD, this, -1, null, null, ECustomCellModel.AddControl, null, ADD_HARMONIC);
            grid1.SetCellValue(ixRow, NUM, ixHarmonic + 1);
            grid1.SetDecimalBinding(ixRow, HAR, this, null, oInfo, "Harmonic", "0.00#");
            // The harmonic number is limited to between 0.0009 and the maximum passed to
            // SetupPanel.
            grid1.SetMinMaxValidation(ixRow, HAR, SR.EditHarmonics_HarmNum, String.Empty, 0.0009f, m_dMaxHarmonic);
            grid1.SetCheckBoxBinding(ixRow, ENB, this, null, oInfo, "Enabled");
            // The escaped percent sign is shown as a literal, so the stored percent value is not
            // multiplied by 100.
            grid1.SetDecimalBinding(ixRow, AMP, this, null, oInfo, "Percent", "0.00 \\%");
            grid1.SetDecimalBinding(ixRow, PHA, this, null, oInfo, "Phase", "0.00");
            grid1.SetButtonBinding(ixRow, DEL, this, -1, null, null, ECustomCellModel.ConfirmDeleteSmall, null, DROP_HARMONIC);
        }
        #endregion

        #region Other UI logic

        private void AdjustPrevNextButtons()
        {
            // With 3 items, index 2 disables next and index 0 disables previous.
            this.btnNextState.Enabled = cmbStates.SelectedIndex < (cmbStates.Items.Count - 1);
            this.btnNextSignal.Enabled = cmbSignals.SelectedIndex < (cmbSignals.Items.Count - 1);
            this.btnPrevState.Enabled = cmbStates.SelectedIndex > 0;
            this.btnPrevSignal.Enabled = cmbSignals.SelectedIndex > 0;
        }

        private void CalculateTHD()
        {
            // The distortion ratio is scaled to percent and rounded to two decimals, e.g. 0.123456
            // becomes 12.35 and is shown as "12.35%"; NaN or infinite results are shown as "*".
            double dTHD = Math.Round(m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].TotalHarmonicDistortion * 100, 2);
            lblTHD.Text = SR.EditHarmonics_THD(double.IsNaN( dTHD ) || double.IsInfinity( dTHD ) ? "*" : (dTHD + "%") );
        }
        private void UpdateRowNumbers()
        {
            // The number column is read-only, so read-only checks are lifted while writing and the
            // previous setting is restored afterwards.
            bool bIgnoreReadonly = grid1.IgnoreReadOnly;
            grid1.IgnoreReadOnly = true;        // Workaround to allow grid to update read-only checkbox
            int cEntries = m_oTest.SignalGenerator.GeneratedSignals[m_ixSignal].HarmonicComponents[m_ixState].Harmonics.Count; 
            for (int i = 0; i < cEntries; i++)
            {
                grid1.SetCellValue(s_ixRow1stHarmonic + i, NUM, i + 1);
            }
            grid1.IgnoreReadOnly = bIgnoreReadonly; 
        }


        /// <summary>
        /// Initialize the global grid settings. 
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Hides the grid's built-in header row and column; row 1 serves as the visible header
            // instead and is frozen below.
            grid1.HideCols[0] = grid1.HideRows[0] = true; 
            grid1.UseNewLayoutApproach = true;

            grid1.Rows.FrozenCount = 1; // Freeze headers

            // The line with the "add" button is not part of the harmonics,
            // hence we need to hard-code it here rather than in SetHarmonicEntry
            //
            grid1.SetButtonBinding(1, ADD, this, -1, null, null, ECustomCellModel.AddControl, null, ADD_HARMONIC);
            grid1.EndUpdate();
        }

        private void InitializeLiterals()
        {
            Text = SR.EditHarmonics_Title;
            // Replaces the placeholder header and label texts set in the designer with localized
            // strings.
            grid1[1, 3].Text = SR.EditHarmonics_HarmNum;
            grid1[1, 4].Text = SR.EditHarmonics_Enable;
            grid1[1, 5].Text = SR.EditHarmonics_Ampl;
            grid1[1, 6].Text = SR.EditHarmonics_Phase;
            lblSignal.Text = SR.EditHarmonics_Signal;
            lblState.Text = SR.EditHarmonics_State;
            toolTip1.SetToolTip(btnPrevState, SR.EditHarmonics_PrevState_TT); 
            toolTip1.SetToolTip(btnNextState, SR.EditHarmonics_NextState_TT); 
            toolTip1.SetToolTip(btnPrevSignal, SR.EditHarmonics_PrevSig_TT); 
            toolTip1.SetToolTip(btnNextSignal, SR.EditHarmonics_NextSig_TT); 
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose; 
        }

        // Force grid resize 
        private void DoLayout()
        {
            // The grid may fill the panel width and grow down to 20 pixels above the THD label,
            // which is anchored to the bottom so the limit follows when the dialog is resized.
            grid1.FitExactWithinSize(new Size(pnlCenter.Width, lblTHD.Top - 20 )); 
        }
        #endregion
        #endregion Methods 
    }
}
