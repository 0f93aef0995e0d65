/*
 * Shows and edits the first test point of a wizard method in a bound grid, with a checkbox for the
 * method's UseMultipleOfSetting flag. The constructor keeps the method and its parent element,
 * builds the designer controls, then lays out the grid and hooks the checkbox. ResyncToModel
 * refills the data row from the model and sets the checkbox under a guard flag, so that this write
 * is not taken as a user edit. User edits come back through CellChanged and the checkbox handler,
 * and both report through NotifyModelChanged.
 */
using System;
using System.Windows.Forms;

using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OvElementDetailsPanelSinglepoint : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Index of the single data row; rows 1 to 3 are headers (row 0 is hidden), so header rows
        /// end at this value minus 1.
        /// </summary>
        const int s_ixRow1stPoint = 4;

        /// <summary>
        /// The overvoltage method to edit at this panel.
        /// </summary>
        private readonly WizMethodInfoBase m_oMethodInfo;

        // Grid column indices for test points grid.
        private const int INS = 1;
        private const int NUM = 2;
        private const int CUR = 3;
        private const int OPR = 4;
        private const int TIM = 5;
        private const int DEL = 6;
        /// <summary>
        /// Constructor.
        /// </summary>
        public OvElementDetailsPanelSinglepoint() : this(null)
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oMethodInfo">The method to edit</param>
        public OvElementDetailsPanelSinglepoint(WizMethodInfoBase oMethodInfo)
        {
            m_oMethodInfo = oMethodInfo;
            if (oMethodInfo != null)
                m_oElement = (WizOvElement)oMethodInfo.ParentElement;
            // InitializeComponent must run first because it creates grid1, lblTitle and
            // chkUseMultiple, which the later calls use.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            // Subscribed after the designer has set up the checkbox, so no change made during
            // construction reaches the handler.
            chkUseMultiple.CheckedChanged += chkUseMultiple_CheckedChanged;
        }
        private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
        {
            // Set by ResyncToModel while it copies the model value into the checkbox, so that copy
            // is not written back.
            if (m_bIgnoreCheckChange)
                return;
            m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
            // Passes true because the current cell's display format depends on
            // UseMultipleOfSetting through GetTestPointsValueFormat.
            this.NotifyModelChanged(true);
        }
       /// <summary>
        /// Initializes the physical structure of the test points grid (not from model).
        /// </summary>
        private void InitializeGrid()
        {
            /*
             * Initialize grid1
             */

            grid1.BeginUpdate();

            // 4 rows -- 3 for headers + 1 more set at a time
            grid1.RowCount = s_ixRow1stPoint;
            // Hide marker columns.
            grid1.HideRows[0] = grid1.HideCols[0] = true;

            // Make bound column narrow.
            grid1.ColWidths[1] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            // Insert and delete columns are hidden, so only number, current, operation and time
            // remain visible.
            grid1.HideCols[INS] = grid1.HideCols[DEL] = true;

            // Frozen at headers.
            grid1.Rows.FrozenCount = s_ixRow1stPoint - 1;

            grid1.UseNewLayoutApproach = true;
            grid1.EndUpdate();

            grid1.Location = new System.Drawing.Point(20, 40);
            // Width is read after EndUpdate so it reflects the hidden columns, plus a 30-pixel
            // margin.
            grid1.Width = grid1.ExactWidth + 30;
        }
        /// <summary>
        /// Initializes the literal texts of the panel (not from model).
        /// </summary>
        private void InitializeLiterals()
        {
        }
        /// <summary>
        /// Resets the panel to its base values, as given by the model.
        /// </summary>
        protected override void ResyncToModel()
        {
            ResyncSingleGridToModel(grid1);
  
            lblTitle.Text = Title;

            if (m_oMethodInfo != null)
            {
                // Guard on, assign, guard off; chkUseMultiple_CheckedChanged returns early while
                // the guard is set.
                m_bIgnoreCheckChange = true;
                chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
                m_bIgnoreCheckChange = false;
            }
        }
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Cuts the grid back to its 3 header rows, then adds one row per point: with one test
            // point the RowCount is 4.
            grid1.RowCount = s_ixRow1stPoint - 1;

            // One row per test point.
            int cTestPoints = m_oMethodInfo.TestPoints.Count;
            grid1.RowCount = grid1.RowCount+cTestPoints;

            // Assumes at least one test point; only this first point is bound, into row
            // s_ixRow1stPoint.
            var oPoint = m_oMethodInfo.TestPoints[0];

            if (m_oElement.HasCharacteristic)
            {
                // With a characteristic, the operation and time cells take the reference style,
                // and their expected values come from ResyncSingleExpectedValue.
                grid1.SetBaseStyle(EGridBaseStyle.reference,
                    Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stPoint, OPR, s_ixRow1stPoint, TIM));
                ResyncSingleExpectedValue(m_oMethodInfo);
            }

            grid1.SetCellValue(s_ixRow1stPoint, NUM, 1);
            grid1.SetDecimalBinding(s_ixRow1stPoint, CUR, this,null, oPoint,
                "Value",GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting));

            if (m_oElement.HasCharacteristic)
            {
                // With a characteristic the operation is only shown as localized text; otherwise
                // it is an editable enum binding.
                grid1.SetCellValue(s_ixRow1stPoint, OPR,
                    Obsaro.F6.F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EResultExpected), oPoint.Operation));
            }
            else
            {
                grid1.SetEnumBinding(s_ixRow1stPoint, OPR, this, null, 
                oPoint, "Operation", Obsaro.F6.F6Shared.Localizer, typeof(Obsaro.F6.Model.EResultExpected));
            }

            // A non-default operation leaves the time cell blank; the default one binds
            // ExpectedTime, converted using session preferences and the model's nominal frequency.
            if (oPoint.Operation != default(Obsaro.F6.Model.EResultExpected))
            {
                grid1.SetCellValue(s_ixRow1stPoint, TIM, string.Empty);
            }
            else
            {
                grid1.SetTimeUnitsBinding(s_ixRow1stPoint, TIM, this, null, oPoint,
"ExpectedTime", default(Obsaro.Infrastructure.ETimeBindingUnits),
ProtSuite.SessionF6Preferences, Model.NominalFrequency.Value, false);
                grid1.SetCellReadOnly(s_ixRow1stPoint, TIM, m_oElement.HasCharacteristic);
            }
        }
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // If a characteristic, let base class re-evaluate references.
            bool bRefresh = sDataMember == "Value" && m_oElement.HasCharacteristic;

			this.NotifyModelChanged(bRefresh);
        }

		#region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox chkUseMultiple;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the base class then handles its own
            // cleanup.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
 
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkUseMultiple = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ResetCurrentCell;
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
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle6.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle6.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle7.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle7.StyleInfo.Enabled = false;
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle8.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle10.StyleInfo.Text = "$Test Points";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "#";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Current";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "Expected";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle17.StyleInfo.Text = "Op";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle19.StyleInfo.Text = "Time";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "";
            gridRangeStyle24.StyleInfo.Text = "1";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle19,
            gridRangeStyle24});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 4;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IgnoreEmptyCells;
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
            // OvElementDetailsPanelSinglepoint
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
		#endregion
    }
}
