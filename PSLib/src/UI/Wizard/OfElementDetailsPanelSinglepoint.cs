/*
 * A panel that shows one test point in a grid (current, expected operation and expected time) and
 * a check box for a method-level flag. The constructor stores the method info and its parent
 * element, builds the controls, narrows the grid to a single point row and then hooks the check
 * box. ResyncToModel copies model data back into the controls, and ResyncGridToModel rebuilds and
 * binds the point row. Edits flow back through CellChanged and the check box handler, and both
 * call NotifyModelChanged. m_bIgnoreCheckChange keeps the model-to-control copy from being echoed
 * back.
 */
using System;
using System.ComponentModel;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// This class implements the panel that allows user to enter
    /// the overcurrent element test points.
    /// </summary>
    public class OfElementDetailsPanelSinglepoint : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// First row in the test points grid
        /// </summary>
        private const int s_ixRow1stPoint = 4;

        /// <summary>
        /// Internal pointer to the overcurrent method
        /// </summary>
        private readonly WizMethodInfoBase m_oMethodInfo;

        /// <summary>
        /// Index of the test point insert mark column
        /// </summary>
        private const int INS = 1;

        /// <summary>
        /// Index of the test point number column
        /// </summary>
        private const int NUM = 2;

        /// <summary>
        /// Column index of the test point's current column
        /// </summary>
        private const int CUR = 3;

        /// <summary>
        /// Column index of the test point's operation column
        /// </summary>
        private const int OPR = 4;

        /// <summary>
        /// Column index of the test point's time column
        /// </summary>
        private const int TIM = 5;

        /// <summary>
        /// Column index of the test point's delete button column
        /// </summary>
        private const int DEL = 6;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Rows 1 to 3 hold the headers and row 4 holds the single test point.
        /// </summary>
        private BoundGrid grid1;
        /// <summary>
        /// Shows the base class Title on every resync.
        /// </summary>
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// Mirrors UseMultipleOfSetting of the method info.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseMultiple;

        /// <summary>
        /// Class constructor.  It will initialize some needed libraries,
        /// and will guarantee that the grid resizes properly.
        /// </summary>
        public OfElementDetailsPanelSinglepoint() : this(null) { }

        /// <summary>
        /// Class constructor.  It will initialize some needed libraries,
        /// and will guarantee that the grid resizes properly.
        /// </summary>
        public OfElementDetailsPanelSinglepoint(WizMethodInfoBase oMethodInfo)
        {
            m_oMethodInfo = oMethodInfo;
            // The parameterless constructor passes null here, so the element lookup is skipped for
            // that case.
            if (oMethodInfo != null)
                m_oElement = (WizOfElement)oMethodInfo.ParentElement;
            InitializeComponent();
            // This must follow InitializeComponent, because grid1 is created there.
            InitializeGrid();
            InitializeLiterals();
            // This is hooked after the designer setup, so the initial Checked value there raises
            // no model change.
            chkUseMultiple.CheckedChanged += this.chkUseMultiple_CheckedChanged;
        }

        private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
        {
            // ResyncToModel sets this flag while it copies the model value in, so that
            // programmatic change is not written back or notified a second time.
            if (m_bIgnoreCheckChange) return;

            m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
            // The repage flag is true because GetTestPointsValueFormat takes this setting, so the
            // current cell's format changes with it.
            NotifyModelChanged(true);
        }
        
        /// <summary>
        /// Sets some initial properties of the element detail grid: row/col count,
        /// row/col freeze count, etc.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // The grid gets three header rows plus point row 4; row 0 is hidden on the next line.
            grid1.RowCount = s_ixRow1stPoint;
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ColWidths[INS] = Preferences.StylePreferences.GridButtonCellWidth;
            // Insert and delete marks have no use with a single point, so both columns are hidden.
            grid1.HideCols[INS] = grid1.HideCols[DEL] = true;
            grid1.Rows.FrozenCount = 3;
            grid1.UseNewLayoutApproach = true;
            grid1.EndUpdate();
            grid1.Location = new System.Drawing.Point(20, 40);
            // The width is read after EndUpdate, once the column settings above are in effect,
            // plus a 30-pixel margin.
            grid1.Width = grid1.ExactWidth + 30;
        }

        private void InitializeLiterals()
        {
        }
        
        /// <summary>
        /// Event handler for the <see cref="WizardPanelBase.ResyncToModel"/> event
        /// in the base class.  It will resynchronize the control with data in the model.
        /// </summary>
        protected override void ResyncToModel()
        {
            ResyncSingleGridToModel(grid1);
            lblTitle.Text = Title;

            if (m_oMethodInfo != null) {
                // The flag brackets the assignment, so chkUseMultiple_CheckedChanged returns early
                // instead of writing the same value back.
                m_bIgnoreCheckChange = true;
                chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
                m_bIgnoreCheckChange = false;
            }
        }

        /// <summary>
        /// Resyncs the element details grid (grid1) to the model.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Dropping to the three header rows first discards the old point rows before the count
            // is added back. For example, one test point gives 3 + 1 = 4 rows.
            grid1.RowCount = s_ixRow1stPoint - 1;
            int ixRows = m_oMethodInfo.TestPoints.Count;
            grid1.RowCount += ixRows;//add testpoints to the bottom of the grid w overlapping parameters
            // This requires at least one test point, and only this first one is bound, at row 4.
            WizTestPoint oTp = m_oMethodInfo.TestPoints[0];

            if (m_oElement.HasCharacteristic)
            {
                // With a characteristic, the operation and time cells are read-only and are filled
                // from ResyncSingleExpectedValue instead.
                grid1.SetBaseStyle(EGridBaseStyle.ReadOnlyZeroAllowed, GridRangeInfo.Cells(s_ixRow1stPoint, OPR, s_ixRow1stPoint, TIM));
                ResyncSingleExpectedValue(m_oMethodInfo);
            }

            this.grid1.SetCellValue(s_ixRow1stPoint, NUM, 1);

            // Passing this as listener routes edits of the cell to CellChanged.
            grid1.SetDecimalBinding(s_ixRow1stPoint, CUR, this, null, oTp, EWizTestPointColumn.Value, GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting));

            // Here the operation is shown as localized text; otherwise it is an editable enum
            // binding.
            if (m_oElement.HasCharacteristic)
                this.grid1.SetCellValue(s_ixRow1stPoint, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oTp.Operation));
            else
                grid1.SetEnumBinding(s_ixRow1stPoint, OPR, this, null, oTp, EWizTestPointColumn.Operation, F6Shared.Localizer, typeof(EResultExpected));

            // Time is only bound when the operation expects a value. Operation changes request a
            // repage in CellChanged, so this choice is made again.
            if (oTp.Operation != EResultExpected.Value)
                this.grid1.SetCellValue(s_ixRow1stPoint, TIM, string.Empty);
            else
                grid1.SetDecimalBinding(s_ixRow1stPoint, TIM, this, null, oTp, EWizTestPointColumn.ExpectedTime, GetTestPointsTimeFormat());
        }
        #region ICellChangeListener Members

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Asks for the relay to be repaged when the current changes and a characteristic
            // exists, because that is when the expected values derived from the current go stale,
            // and when the operation changes, so the time cell is bound or blanked anew.
            bool bRepageRelay = (sDataMember == EWizTestPointColumn.Value && m_oElement.HasCharacteristic) || sDataMember == EWizTestPointColumn.Operation;
            NotifyModelChanged(bRepageRelay);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it can be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GridRangeStyle styleInsertCol = new GridRangeStyle();
            GridRangeStyle styleNumberCol = new GridRangeStyle();
            GridRangeStyle styleDeleteCol = new GridRangeStyle();
            GridRangeStyle styleTopLeft = new GridRangeStyle();
            GridRangeStyle styleBanner = new GridRangeStyle();
            GridRangeStyle styleTopRight = new GridRangeStyle();
            GridRangeStyle styleNumberHeader = new GridRangeStyle();
            GridRangeStyle styleCurrentHeader = new GridRangeStyle();
            GridRangeStyle styleExpectedHeader = new GridRangeStyle();
            GridRangeStyle styleExpectedHeader2 = new GridRangeStyle();
            GridRangeStyle styleOpHeader = new GridRangeStyle();
            GridRangeStyle styleTimeHeader = new GridRangeStyle();
            GridRangeStyle styleFirstNumber = new GridRangeStyle();
            this.grid1 = new BoundGrid();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkUseMultiple = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = (GridCellActivateAction)10;
            this.grid1.ClickedOnDisabledCellBehavior = (GridClickedOnDisabledCellBehavior)2;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 10),
                new GridColWidth(1, 22),
                new GridColWidth(2, 46),
                new GridColWidth(3, 93),
                new GridColWidth(4, 80),
                new GridColWidth(5, 81),
                new GridColWidth(6, 25)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(1, 2, 1, 5),
                GridRangeInfo.Cells(2, 2, 3, 2),
                GridRangeInfo.Cells(2, 3, 3, 3),
                GridRangeInfo.Cells(2, 4, 2, 5)});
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
            this.grid1.Location = new System.Drawing.Point(33, 49);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            styleInsertCol.Range = GridRangeInfo.Col(1);
            styleInsertCol.StyleInfo.BaseStyle = "InvisibleEnabled";
            styleInsertCol.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
            styleNumberCol.Range = GridRangeInfo.Col(2);
            styleNumberCol.StyleInfo.BaseStyle = "DeadCell";
            styleNumberCol.StyleInfo.Enabled = false;
            styleDeleteCol.Range = GridRangeInfo.Col(6);
            styleDeleteCol.StyleInfo.BaseStyle = "InvisibleEnabled";
            styleDeleteCol.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
            styleTopLeft.Range = GridRangeInfo.Cells(1, 1, 2, 1);
            styleTopLeft.StyleInfo.BaseStyle = "Invisible";
            styleBanner.Range = GridRangeInfo.Cell(1, 2);
            styleBanner.StyleInfo.BaseStyle = "TableBanner";
            styleBanner.StyleInfo.Text = "$Test Points";
            styleTopRight.Range = GridRangeInfo.Cells(1, 6, 3, 6);
            styleTopRight.StyleInfo.BaseStyle = "Invisible";
            styleNumberHeader.Range = GridRangeInfo.Cell(2, 2);
            styleNumberHeader.StyleInfo.BaseStyle = "ColumnHeader2";
            styleNumberHeader.StyleInfo.Text = "#";
            styleCurrentHeader.Range = GridRangeInfo.Cell(2, 3);
            styleCurrentHeader.StyleInfo.BaseStyle = "ColumnHeader2";
            styleCurrentHeader.StyleInfo.Text = "$Current";
            styleExpectedHeader.Range = GridRangeInfo.Cell(2, 4);
            styleExpectedHeader.StyleInfo.BaseStyle = "ColumnHeader2";
            styleExpectedHeader.StyleInfo.Text = "Expected";
            styleExpectedHeader2.Range = GridRangeInfo.Cell(2, 5);
            styleExpectedHeader2.StyleInfo.BaseStyle = "ColumnHeader2";
            styleOpHeader.Range = GridRangeInfo.Cell(3, 4);
            styleOpHeader.StyleInfo.BaseStyle = "ColumnHeader3";
            styleOpHeader.StyleInfo.Text = "Op";
            styleTimeHeader.Range = GridRangeInfo.Cell(3, 5);
            styleTimeHeader.StyleInfo.BaseStyle = "ColumnHeader3";
            styleTimeHeader.StyleInfo.Text = "Time";
            styleFirstNumber.Range = GridRangeInfo.Cell(4, 2);
            styleFirstNumber.StyleInfo.BaseStyle = "";
            styleFirstNumber.StyleInfo.Text = "1";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
                styleInsertCol,
                styleNumberCol,
                styleDeleteCol,
                styleTopLeft,
                styleBanner,
                styleTopRight,
                styleNumberHeader,
                styleCurrentHeader,
                styleExpectedHeader,
                styleExpectedHeader2,
                styleOpHeader,
                styleTimeHeader,
                styleFirstNumber});
            this.grid1.ResizeColsBehavior = (GridResizeCellsBehavior)118;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 4;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 10)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(366, 140);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 35;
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
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(29, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(52, 18);
            this.lblTitle.TabIndex = 37;
            this.lblTitle.Text = "<title>";
            // 
            // chkUseMultiple
            // 
            this.chkUseMultiple.AutoSize = true;
            this.chkUseMultiple.Location = new System.Drawing.Point(40, 360);
            this.chkUseMultiple.Name = "chkUseMultiple";
            this.chkUseMultiple.Size = new System.Drawing.Size(218, 22);
            this.chkUseMultiple.TabIndex = 44;
            this.chkUseMultiple.Text = "$Use multiple of setting value";
            this.chkUseMultiple.UseVisualStyleBackColor = true;
            // 
            // OfElementDetailsPanelSinglepoint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkUseMultiple);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grid1);
            this.Name = "OcElementDetailsSinglePointPanel";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
