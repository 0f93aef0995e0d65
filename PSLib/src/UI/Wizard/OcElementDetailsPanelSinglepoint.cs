/*
 * Provides a wizard panel for editing one test point of an element's method: a grid shows the
 * point number, current, expected operation and expected time, and a checkbox sets the
 * UseMultipleOfSetting flag. The constructor keeps the method info and its parent element, builds
 * the controls, adjusts the grid and only then hooks the checkbox. ResyncToModel refreshes the
 * grid through the base single-grid resync, then the title and checkbox. Grid edits return through
 * CellChanged and checkbox edits through chkUseMultiple_CheckedChanged. Both call
 * NotifyModelChanged, passing true when the view must be rebuilt.
 */
#region Using directives
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.F6;
using Obsaro.Preferences;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.Infrastructure;
#endregion

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary ><para>Summary description for OcElementDetailsPanelSinglepoint.</para></summary>
    public class OcElementDetailsPanelSinglepoint : WizardInnerPanelBase, ICellChangeListener
    {
        #region Form Locals

        /// <summary>
        /// Grid row of the bound test point; rows 1 to 3 are the banner and header rows.
        /// </summary>
        private const int s_ixRow1stPoint = 4;
        private readonly WizMethodInfoBase m_oMethodInfo;
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private Label lblTitle;
        /// <summary>
        /// Grid column indices matching the designer layout: INS and DEL are hidden, and NUM, CUR,
        /// OPR and TIM hold the point's cells.
        /// </summary>
        private const int  INS = 1;
        private const int  NUM = 2;
        private const int  CUR = 3;
        private const int  OPR = 4;
        private const int  TIM = 5;
        private const int  DEL = 6;
        private CheckBox chkUseMultiple;

        #endregion

        #region Construction

        /// <summary ><para>Constructor</para></summary>
        public OcElementDetailsPanelSinglepoint() : this(null)
        {
        }

        /// <summary>
        /// The parameterless constructor passes null here, which leaves m_oElement unassigned by
        /// this constructor. InitializeComponent must run first because it creates grid1,
        /// chkUseMultiple and lblTitle. The handler is attached last, so the designer's initial
        /// Checked value raises no model change.
        /// </summary>
        public OcElementDetailsPanelSinglepoint(WizMethodInfoBase oMethodInfo) : base()
        {
            m_oMethodInfo = oMethodInfo;
            if (oMethodInfo != null)
                m_oElement = oMethodInfo.ParentElement;

            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            chkUseMultiple.CheckedChanged += chkUseMultiple_CheckedChanged;
        }

        private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreCheckChange)
                return;
            // Passes true so the model change leads to a resync that reapplies the current format.
            m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
            NotifyModelChanged(true);
        }

        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // With s_ixRow1stPoint of 4, the grid starts with the three header rows plus one point
            // row.
            grid1.RowCount = s_ixRow1stPoint;
            int ixStart = 0;
            // Hides the grid's own header row and column (index 0). Rows 1 to 3 hold the
            // designer-built banner and column headers.
            grid1.HideRows[ixStart] = grid1.HideCols[ixStart] = true;
            ++ixStart;

            grid1.ColWidths[INS] = StylePreferences.GridButtonCellWidth;
            grid1.HideCols[INS] = grid1.HideCols[DEL] = true;
            ++ixStart;

            // Keeps the three header rows fixed above the point row.
            grid1.Rows.FrozenCount = 3;

            // Set inside BeginUpdate and EndUpdate so the layout is recomputed once; the designer
            // leaves it false.
            grid1.UseNewLayoutApproach = true;
            grid1.EndUpdate();

            // adjust location and size
            grid1.Location = new System.Drawing.Point(20, 40);
            // Set after EndUpdate so ExactWidth already reflects the hidden INS and DEL columns.
            grid1.Width = grid1.ExactWidth + 30;
        }

        private void InitializeLiterals()
        {
        }
        #endregion

        #region Overrides

        protected override void ResyncToModel()
        {
            // The base method refreshes the grid first, then the title and checkbox are updated.
            ResyncSingleGridToModel(grid1);

            lblTitle.Text = Title;
            if (m_oMethodInfo != null)
            {
                // Suppresses chkUseMultiple_CheckedChanged while the box is synced from the model,
                // so a resync does not write the flag back or raise another model change.
                m_bIgnoreCheckChange = true;
                chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
                m_bIgnoreCheckChange = false;
            }
        }

        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Row count is rebuilt from the model: three header rows plus one row per test point,
            // so a single point lands on row 4 (s_ixRow1stPoint). Only TestPoints[0] is bound; an
            // empty list throws at the indexing below.
            grid1.RowCount = s_ixRow1stPoint - 1;
            // Example: with one test point, RowCount is 3 + 1 = 4, so the point row is the last
            // row.
            int nCount = m_oMethodInfo.TestPoints.Count;
            grid1.RowCount += nCount;
            WizTestPoint oPoint;
            // An element counts as timed if it has a characteristic or its test info is
            // definite-time; this one flag drives both the dead Op and Time range and the
            // plain-text operation.
            bool bIsTimed = m_oElement.HasCharacteristic || m_oElement.TestInfo is IDefiniteTimeTestInfo;

            oPoint = m_oMethodInfo.TestPoints[0];

            // Timed elements get a dead Op/Time range. The operation is then shown as plain text
            // rather than an editable enum.
            if (bIsTimed)
            {
                this.grid1.SetBaseStyle(EGridBaseStyle.Dead,
                    GridRangeInfo.Cells(s_ixRow1stPoint, OPR, s_ixRow1stPoint, TIM));

                ResyncSingleExpectedValue(m_oMethodInfo);
            }
            // The number column always shows 1, because only one point is shown.
            grid1.SetCellValue(s_ixRow1stPoint, NUM, 1);
            // The display format follows UseMultipleOfSetting, so toggling the checkbox needs a
            // resync to reformat this cell.
            grid1.SetDecimalBinding(s_ixRow1stPoint, CUR,
                this, null, oPoint, "Value", 
                GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting));

            if (bIsTimed)
            {
                // The operation is written once as localized text, so edits to it cannot reach
                // CellChanged.
                grid1.SetCellValue(s_ixRow1stPoint, OPR, F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EResultExpected), oPoint.Operation));
            }
            else
            {

                grid1.SetEnumBinding(s_ixRow1stPoint, OPR, this, null, oPoint, "Operation", F6Shared.Localizer, typeof(Obsaro.F6.Model.EResultExpected));

            }
            // Without an expected-time result the time cell is blanked and left unbound, and the
            // read-only step below is skipped.
            if (oPoint.Operation != EResultExpected.Value)
            {
                grid1.SetCellValue(s_ixRow1stPoint, TIM, string.Empty);
                return;
            }
            // The expected time is bound in seconds, using the session preferences and the model's
            // nominal frequency.
            grid1.SetTimeUnitsBinding(s_ixRow1stPoint, TIM, this, null, oPoint, "ExpectedTime",
                Obsaro.Infrastructure.ETimeBindingUnits.Seconds, 
                ((SessionPreferences)ProtSuite.SessionF6Preferences), Model.NominalFrequency.Value, false);

            // With a characteristic the expected time is computed, so the user may only edit it
            // for definite-time elements.
            grid1.SetCellReadOnly(s_ixRow1stPoint, TIM, m_oElement.HasCharacteristic);
        }
        #endregion // Overrides

        #region Private Methods

        /// <summary>
        /// Example: a Value edit on an element without a characteristic passes false, so no resync
        /// is requested.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
                object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // A current change on an element with a characteristic passes true, because that can
            // change the computed expected time; an operation change passes true to rebind the time cell.
            bool bIsValue = ((sDataMember == "Value") && m_oElement.HasCharacteristic) || (sDataMember == "Operation");
            this.NotifyModelChanged(bIsValue);
        }
        #endregion // Private methods

        /// <summary>
        /// Only designer components held in components are disposed here; the rest is left to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. Six columns, with a banner covering columns 2 to 5 in row 1;
        /// the # and Current headers span rows 2 and 3; Expected spans columns 4 and 5 above Op and
        /// Time. Column 2 is disabled. The checkbox sits below the grid.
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkUseMultiple = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellButtonOrEnterKey;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.OpenButtons;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 46),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5)});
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
            this.grid1.Location = new System.Drawing.Point(33, 49);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle2.StyleInfo.Enabled = false;
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle5.StyleInfo.Text = "$Test Points";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "#";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Current";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "Expected";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "Op";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "Time";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle13.StyleInfo.BaseStyle = "";
            gridRangeStyle13.StyleInfo.Text = "1";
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
            gridRangeStyle13});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeaders)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 4;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(366, 140);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 35;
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
            // OcElementDetailsPanelSinglepoint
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
    }
}
