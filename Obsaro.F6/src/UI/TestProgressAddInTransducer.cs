/*
 * Collects manual readings for a transducer test, one test point at a time, in a small grid panel.
 * Construction picks the starting point, shows that point's value scaled to primary or secondary
 * units, and leaves input disarmed until a caller invokes EnableInput. Next or Return disarms the
 * panel, converts the bound ActiveTestReading back from UI units, applies the metering adjustment
 * and hands the result to the test with the current point index, then advances that index.
 * Toggling the check box rewrites the shared session preference, the grid binding mode and the
 * dispatcher, then redraws the grid.
 */
using System;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    public class TestProgressAddInTransducer : UserControl, IKeyDownHandler, ICellChangeListener
    {
        #region Private Fields
        /// <summary>
        /// Index of the point being entered: 0 by default, or the selected point for single-point
        /// runs, then one higher after each Next.
        /// </summary>
        private int m_ixActiveTestPoint;
        private TransducerTestBase m_oTransducerTest;
        private DispatcherBase m_oDispatcher;
        private SessionF6Preferences m_oF6Preferences;
        #endregion
        /// <summary>
        /// Bound to grid cell (2,2) by ResyncGrid, so it holds the typed value in UI units; arming
        /// resets it to 0.
        /// </summary>
        public double ActiveTestReading { get; set; }

        #region Organization Method
        public TestProgressAddInTransducer()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }

        public TestProgressAddInTransducer(TransducerTestBase oTransducerTest, DispatcherBase oDispatcher)
            : this()
        {

            m_ixActiveTestPoint = oTransducerTest.IsRunOptionSinglePoint ? 
                oTransducerTest.SelectedPointIndex : m_ixActiveTestPoint;

            m_oTransducerTest = oTransducerTest;
            m_oDispatcher = oDispatcher;
            m_oF6Preferences = TestPlanBase.SessionF6Preferences;

            // The checkbox is synced here before its CheckedChanged handler is attached below, so
            // this initial sync raises no preference change.
            UpdateDisplay();
            Cursor = Cursors.Default;

            // Add event handlers
            btnNext.Click += btnNext_Click;
            chkBoxPrimary.CheckedChanged += ChkBoxPrimary_CheckedChanged;
            grid1.CurrentCellKeyDown += grid1_CurrentCellKeyDown;

            // Starts disarmed, with the cell read-only and Next hidden, until EnableInput is
            // called.
            BasicEnableInput(false);
        }

        /// <summary>
        /// Enables input in grid and make the Next button visible.
        /// </summary>
        public void EnableInput()
        {
            BasicEnableInput(true);
        }
        #endregion

        #region Overriden Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Adjust the vertical placement of the grid
            grid1.Left = (ClientRectangle.Width - grid1.Width) / 2;
            // Centres the grid in the client area, placing it 2 pixels above vertical centre.
            grid1.Top = -2 + (ClientRectangle.Height - grid1.Height) / 2;
            grid1.Focus();
        }
        #endregion
        
        #region Event Handlers
        void grid1_CurrentCellKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Moves the current cell off the grid so the edit cell is left before the reading
                // is taken from ActiveTestReading.
                grid1.CurrentCell.MoveTo(-1, -1);             
                btnNext_Click(this, e);
                e.Handled = true;
            }
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            BasicEnableInput(false);

            // The reading is in UI units, convert it before adjusting it
            double dReading = ActiveTestReading;
            // ResyncGrid multiplies by the same factor, so dividing here undoes it; with a factor
            // of 1000, a typed 5 becomes 0.005.
            dReading /= m_oTransducerTest.MeteringInfo.InputUnitsConverter.UnitsFactor(m_oF6Preferences.PriSecMode);
            double dAdjustedReading = m_oTransducerTest.MeteringInfo.AdjustedManualReading(dReading);
            m_oTransducerTest.ManualResultReceived(dAdjustedReading, m_ixActiveTestPoint);
            // The grid is not redrawn for the new index until the next BasicEnableInput or
            // UpdateDisplay call.
            m_ixActiveTestPoint++;
        }

        void ChkBoxPrimary_CheckedChanged(object sender, EventArgs e)
        {
            // The preference, the grid binding mode and the dispatcher notification are all
            // updated before UpdateDisplay, which reads the preference when rescaling.
            m_oF6Preferences.PriSecMode = chkBoxPrimary.Checked ? EDisplayUnitsPriSec.Primary : EDisplayUnitsPriSec.Secondary;
            GridCellBinding.PriSecMode = m_oF6Preferences.PriSecMode;
            m_oDispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.None,
                EPreferenceItem.PriSecMode, m_oF6Preferences.PriSecMode));
            UpdateDisplay();
        }
        #endregion

        #region IKeyDownHandler Members
        public void HandleKeyDown(KeyEventArgs e)
        {            
            // Return submits like Next but, unlike the grid handler, does not move the current
            // cell first.
            if (e.KeyData == Keys.Return)
            {
                //Handle Enter key when there is anything entered in grid and save the click
                btnNext_Click(this, e);
                e.Handled = true;
            }
            else
            {
                // Only pass numeric keys to the control
                e.Handled = ((e.KeyData >= Keys.D0 && e.KeyData <= Keys.D9) || 
                                (e.KeyData >= Keys.NumPad0 && e.KeyData <= Keys.NumPad9)) ||
                                (e.KeyData == Keys.Decimal || e.KeyData == Keys.Subtract ||
                                    e.KeyData == Keys.OemMinus || e.KeyData == Keys.Oemcomma ||
                                    e.KeyData == Keys.OemPeriod || e.KeyData == Keys.Back) ||
                                (e.KeyData == Keys.Delete);
            }
        }
        #endregion

        #region ICellChangeListener Members
        /// <summary>
        /// Left empty; the reading is read from ActiveTestReading only when Next is pressed.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
            string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            //Do not implement the CellChanged since the Editable Cell is a TextBox
            //and this method is called even when the value is being changed in Grid
            //is a mouse wheel turn.

            //ActiveTestReading parameter IS UI units, so it needs to be convert to primary if necessary.
           
        }
        #endregion

        #region Private and Protected Methods
        private void UpdateDisplay()
        {
            ResyncGrid();
            chkBoxPrimary.Checked = m_oF6Preferences.PriSecMode == EDisplayUnitsPriSec.Primary;
        }

        private void ResyncGrid()
        {
            // Lifts read-only protection while values and bindings are written, since cell (1,2)
            // is styled ReadOnly and (2,2) is made read-only when disarmed.
            grid1.IgnoreReadOnly = true;

            // Three to four decimals and then the units, e.g. 1.23456 shows as "1.2346" followed
            // by the unit text.
            string sFormat = "0.000# {0}";
            // m_ixActiveTestPoint must address an existing entry in TestPoints.
            string sInputFormat = string.Format(sFormat, m_oTransducerTest.TestPoints[m_ixActiveTestPoint].Value.Units);

            // Get the input manual reading:
            double dReadingInUISecondaryUnits = m_oTransducerTest.TestPoints[m_ixActiveTestPoint].Value.CurrentValue 
                * m_oTransducerTest.MeteringInfo.InputUnitsConverter.UnitsFactor(m_oF6Preferences.PriSecMode);
            
            // Set the input reading
            grid1.SetCellValue(1, 2, dReadingInUISecondaryUnits, sInputFormat);

            // Create a binding for the input reading.
            grid1.SetDecimalBinding(2, 2, (ICellChangeListener)this, null, this, "ActiveTestReading",
                                    sInputFormat);
            grid1.IgnoreReadOnly = false;
        }
        
        private void BasicEnableInput(bool bArm)
        {
            // No test point to be affected by the Next button
            if (m_ixActiveTestPoint > m_oTransducerTest.ProtocolPointsCount - 1)
                return;

            // Swtich the name of the button in the last test point
            if (m_ixActiveTestPoint == m_oTransducerTest.ProtocolPointsCount - 1)
                btnNext.Text = LocalizedStrings.SR.TransducerAddIn_Done;

            // Clear the input reading if arming
            if (bArm)
                ActiveTestReading = 0;

            // Update the display
            UpdateDisplay();

            // Programmatically edit cell if arming            
            btnNext.Visible = bArm;
            // Row 2, column 2 is the only cell the user edits.
            grid1.SetCellReadOnly(2, 2, !bArm);
            Refresh();

            if (bArm)
            {
                grid1.Focus();
                // Activation is set to double-click, so the current cell is forced to (2,2) and
                // editing started here to let the user type at once.
                grid1.CurrentCell.MoveTo(2, 2, GridSetCurrentCellOptions.OverrideCurrentCellBehavior);
                grid1.CurrentCell.BeginEdit();
            }
        }                

        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Hides the header row and column 0, leaving the 2x2 label and value cells.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ForceGridToExactSize = true;
            
            grid1.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
            grid1.EndUpdate();
        }

        private void InitializeLiterals()
        {
            // Column 1 holds the row labels: row 1 is the shown input value, row 2 is the editable
            // result.
            grid1[1, 1].Text = LocalizedStrings.SR.TransducerAddIn_Input;
            grid1[2, 1].Text = LocalizedStrings.SR.TransducerAddIn_Result;
            btnNext.Text = LocalizedStrings.SR.TransducerAddIn_Next;
            chkBoxPrimary.Text = LocalizedStrings.SR.TransducerAddIn_Primary;
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; event handlers attached in the
            // constructor are not detached.
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Required Variables
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.CheckBox chkBoxPrimary;
        private BoundGrid grid1;
        #endregion

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.chkBoxPrimary = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).BeginInit();
            this.gradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(248, 218, 122), System.Drawing.Color.FromArgb(255, 255, 192));
            this.gradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientPanel.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Outset;
            this.gradientPanel.Controls.Add(this.grid1);
            this.gradientPanel.Controls.Add(this.chkBoxPrimary);
            this.gradientPanel.Controls.Add(this.btnNext);
            this.gradientPanel.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size(255, 115);
            this.gradientPanel.TabIndex = 8;
            // 
            // chkBoxPrimary
            // 
            this.chkBoxPrimary.AutoSize = true;
            this.chkBoxPrimary.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxPrimary.Location = new System.Drawing.Point(32, 2);
            this.chkBoxPrimary.Name = "chkBoxPrimary";
            this.chkBoxPrimary.Size = new System.Drawing.Size(188, 19);
            this.chkBoxPrimary.TabIndex = 3;
            this.chkBoxPrimary.Text = "$Show values in primary units";
            this.chkBoxPrimary.UseVisualStyleBackColor = false;
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnNext.Location = new System.Drawing.Point(151, 84);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "$Next";
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // boundGrid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectAndDisplayDisabledColor;
            this.grid1.ColCount = 2;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 11),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 108),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 105)});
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
            this.grid1.Location = new System.Drawing.Point(3, 22);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "boundGrid1";
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            new Syncfusion.Windows.Forms.Grid.GridRangeStyle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1), new Syncfusion.Windows.Forms.Grid.GridBaseStyle("RowHeader2", "$Input", null, null)),
            new Syncfusion.Windows.Forms.Grid.GridRangeStyle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2), new Syncfusion.Windows.Forms.Grid.GridBaseStyle("ReadOnly", null)),
            new Syncfusion.Windows.Forms.Grid.GridRangeStyle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1), new Syncfusion.Windows.Forms.Grid.GridBaseStyle("RowHeader2", "$Reading", null, null))});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.BestFitFixed | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeInPixels)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 9)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SaveTextAsIs;
            this.grid1.Size = new System.Drawing.Size(233, 63);
            this.grid1.SizingParent = this.gradientPanel;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 4;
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
            // TestProgressAddInTransducer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gradientPanel);
            this.Name = "TestProgressAddInTransducer";
            this.Size = new System.Drawing.Size(255, 115);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel)).EndInit();
            this.gradientPanel.ResumeLayout(false);
            this.gradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
