/*
 * A dialog for editing a complex trigger's two groups of input triggers: a grid with one row for
 * each of eight wired inputs, each with Enable and Invert checkboxes for the left and right
 * groups. The constructor builds the controls, binds the template combo to the trigger's
 * LogicOperator, sets the header texts, and then loads the model into the grid with ResyncGrid.
 * Each checkbox edit comes back through CellChanged. CellChanged adds or removes an input trigger
 * in the matching group and then rebuilds every binding from the model.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

using LocalizedStrings = Obsaro.F6.LocalizedStrings;

namespace Obsaro.PSLib.UI {
    public class ControlPanelExpressionDialog : Form, ICellChangeListener {
        /// <summary>
        /// Grid row of input 0. Inputs 0 to 7 fill rows 4 to 11, which line up with the read-only
        /// LN1 to LN8 label cells set in InitializeComponent.
        /// </summary>
        private const int s_ixRow1stInput = 4;

        private CPComplexTrigger m_oTrigger;
        private System.ComponentModel.IContainer components;
        private BoundGrid grid1;
        private HintPanelButton btnOK;
        private HintPanelButton btnCancel;
        /// <summary>
        /// Holds the left and right Enable flags that the Enable checkboxes bind to by property
        /// name. The flags are rebuilt from the model on every resync.
        /// </summary>
        private class BoolPair { public bool Left { get { return m_bLeft; } set { m_bLeft = value; } }   private bool m_bLeft;
                                 public bool Right { get { return m_bRight; } set { m_bRight = value; } }  private bool m_bRight; }
        /// <summary>
        /// One entry for each input row. ResyncGrid reads it, so every entry must exist before the
        /// first resync. WiredInputs must have at least eight entries.
        /// </summary>
        private BoolPair[] m_aoBoolPair = new BoolPair[8];

        public ControlPanelExpressionDialog(CPComplexTrigger oTrigger) {
            m_oTrigger = oTrigger;
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            for (int ix = 0; ix < 8; ++ix)
                m_aoBoolPair[ix] = new BoolPair();

            // Centres the grid horizontally. This runs after InitializeComponent so that Width and
            // grid1.Width are already set.
            grid1.Left = (Width - grid1.Width) / 2;

            ResyncGrid();
        }

        private void ResyncGrid() {
            grid1.BeginUpdate();
            for (int ixInput = 0; ixInput < 8; ++ixInput) {
                int iRow = s_ixRow1stInput + ixInput;
                // The flag true selects the left group (LogicGroup1), matching CellChanged. A null
                // result means the input is not in that group.
                CPInputTrigger oLeftTrigger = m_oTrigger.FindItem(true, m_oTrigger.ParentTest.WiredInputs[ixInput] );
                m_aoBoolPair[ixInput].Left = (oLeftTrigger != null);
                // The tag is the boxed input index when no trigger exists, so that checking the
                // box can look up WiredInputs[index]. Otherwise the tag is the trigger itself, so
                // that unchecking can remove it. For example, an unchecked input 2 sits in row 6
                // with tag 2.
                grid1.SetCheckBoxBinding(iRow, 2, this, oLeftTrigger == null ? (object)ixInput : oLeftTrigger, m_aoBoolPair[ixInput], "Left");

                // Invert binds to the trigger's Negate, so with no trigger the cell is disabled
                // and emptied.
                grid1.SetCellDisabled(iRow, 3, oLeftTrigger == null);
                if (oLeftTrigger == null) {
                    grid1[iRow, 3].CellType = string.Empty;
                    grid1.SetCellValue(iRow, 3, null);
                }
                else
                    grid1.SetCheckBoxBinding(iRow, 3, this, oLeftTrigger, oLeftTrigger, "Negate");

                CPInputTrigger oRightTrigger = m_oTrigger.FindItem(false, m_oTrigger.ParentTest.WiredInputs[ixInput]);
                m_aoBoolPair[ixInput].Right = (oRightTrigger != null);
                grid1.SetCheckBoxBinding(iRow, 6, this, oRightTrigger == null ? (object)ixInput : oRightTrigger, m_aoBoolPair[ixInput], "Right");

                grid1.SetCellDisabled(iRow, 7, oRightTrigger == null);
                if (oRightTrigger == null) {
                    grid1[iRow, 7].CellType = string.Empty;
                    grid1.SetCellValue(iRow, 7, null);
                }
                else
                    grid1.SetCheckBoxBinding(iRow, 7, this, oRightTrigger, oRightTrigger, "Negate");

            }

            grid1.SetCellValue(15, 1, m_oTrigger.ExpressionString, true);
            
            grid1.EndUpdate();
        }

        #region ICellChangeListener Members

        /// <summary>
        /// Casting oTag is valid only because ResyncGrid tags unchecked boxes with an int and
        /// checked boxes with a trigger. Negate edits match no case and only resync. The resync is
        /// required because adding or removing a trigger changes the tags.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
            switch (sDataMember) {
                case "Left":
                    if ((bool)oNewValue)
                        m_oTrigger.AddNewLogicItem(true, m_oTrigger.ParentTest.WiredInputs[(int)oTag]);
                    else
                        m_oTrigger.LogicGroup1.Remove((CPInputTrigger)oTag);
                    break;
                case "Right":
                    if ((bool)oNewValue)
                        m_oTrigger.AddNewLogicItem(false, m_oTrigger.ParentTest.WiredInputs[(int)oTag]);
                    else
                        m_oTrigger.LogicGroup2.Remove((CPInputTrigger)oTag);
                    break;
            }
            ResyncGrid();
        }

        #endregion

        private void InitializeGrid() {
            grid1.BeginUpdate();
            // Hides header column 0 and header row 0.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            grid1.ForceGridToExactSize = true;
            grid1.SetBaseStyle(13, 3, EGridBaseStyle.FileComboBox);
            grid1.SetEnumBinding(13, 3, this, null, m_oTrigger, "LogicOperator",
                F6Shared.Localizer, typeof(ELogicOperator));
            // Overrides the resize flags set in InitializeComponent, so column widths stay fixed.
            grid1.ResizeColsBehavior = GridResizeCellsBehavior.None;
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);
            grid1.EndUpdate();
            grid1.ExpandTableBanners();
        }

        private void grid1_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e) {
            GridCurrentCell oCell = grid1.CurrentCell;
            // Widens the template dropdown to cover columns 3 through ColCount, matching the
            // covered range 13,3 to 13,7.
            if ((oCell.RowIndex == 13) && (oCell.ColIndex == 3))
                e.Size = new System.Drawing.Size(grid1.ColWidths.GetTotal(3, grid1.ColCount), e.Size.Height);
        }

        /// <summary>
        /// Replaces the texts set by the range styles with localized resource strings.
        /// </summary>
        private void InitializeLiterals() {
            grid1[1, 1].Text = LocalizedStrings.SR.CPExpDlg_Title;
            grid1[2, 1].Text = LocalizedStrings.SR.CPExpDlg_Left;
            grid1[2, 5].Text = LocalizedStrings.SR.CPExpDlg_Right;
            grid1[3, 1].Text = LocalizedStrings.SR.CPExpDlg_Channel;
            grid1[3, 2].Text = LocalizedStrings.SR.CPExpDlg_Enbl;
            grid1[3, 3].Text = LocalizedStrings.SR.CPExpDlg_Invert;
            grid1[3, 5].Text = LocalizedStrings.SR.CPExpDlg_Channel;
            grid1[3, 6].Text = LocalizedStrings.SR.CPExpDlg_Enbl;
            grid1[3, 7].Text = LocalizedStrings.SR.CPExpDlg_Invert;
            grid1[13, 1].Text = LocalizedStrings.SR.CPExpDlg_Template;
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A null sText leaves the text unset. An empty string sets an empty text, as used for cell
        /// 15,1.
        /// </summary>
        private static GridRangeStyle MakeRangeStyle(GridRangeInfo oRange, string sBaseStyle, string sText) {
            GridRangeStyle oStyle = new GridRangeStyle();
            oStyle.Range = oRange;
            oStyle.StyleInfo.BaseStyle = sBaseStyle;
            if (sText != null)
                oStyle.StyleInfo.Text = sText;
            return oStyle;
        }

        /// <summary>
        /// Ivory matches the form and grid backgrounds, so spacer column 4 and rows 12 and 14 do
        /// not stand out.
        /// </summary>
        private static GridRangeStyle MakeIvoryRangeStyle(GridRangeInfo oRange, string sBaseStyle) {
            GridRangeStyle oStyle = MakeRangeStyle(oRange, sBaseStyle, null);
            oStyle.StyleInfo.Interior = new BrushInfo(System.Drawing.Color.Ivory);
            return oStyle;
        }

        /// <summary>
        /// Builds the grid's layout: banner and header rows 1 to 3, channel labels in columns 1 and
        /// 5 of rows 4 to 11, the template in row 13, and the expression text in row 15 across
        /// merged columns 1 to 7.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

            GridRangeStyle oTableStyle = new GridRangeStyle();
            oTableStyle.Range = GridRangeInfo.Table();
            oTableStyle.StyleInfo.Font.Bold = false;
            oTableStyle.StyleInfo.Font.Facename = "Tahoma";
            oTableStyle.StyleInfo.Font.Italic = false;
            oTableStyle.StyleInfo.Font.Size = 9f;
            oTableStyle.StyleInfo.Font.Strikeout = false;
            oTableStyle.StyleInfo.Font.Underline = false;
            oTableStyle.StyleInfo.Font.Unit = System.Drawing.GraphicsUnit.Point;

            List<GridRangeStyle> aoRangeStyles = new List<GridRangeStyle>();
            aoRangeStyles.Add(oTableStyle);
            aoRangeStyles.Add(MakeIvoryRangeStyle(GridRangeInfo.Col(4), "Invisible"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(1, 1), "TableBanner", "$Trigger Expression Tool"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(2, 1), "ColumnHeader2BlueGradient", "$Left Group"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(2, 5), "ColumnHeader2BlueGradient", "$Right Group"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 1), "ColumnHeader3", "$Channel"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 2), "ColumnHeader3", "$Enable"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 3), "ColumnHeader3", "$Invert"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 5), "ColumnHeader3", "$Channel"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 6), "ColumnHeader3", "$Enable"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(3, 7), "ColumnHeader3", "$Invert"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(4, 1), "ReadOnly", "LN1"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(4, 5), "ReadOnly", "LN1"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(5, 1), "ReadOnly", "LN2"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(5, 5), "ReadOnly", "LN2"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(6, 1), "ReadOnly", "LN3"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(6, 5), "ReadOnly", "LN3"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(7, 1), "ReadOnly", "LN4"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(7, 5), "ReadOnly", "LN4"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(8, 1), "ReadOnly", "LN5"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(8, 5), "ReadOnly", "LN5"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(9, 1), "ReadOnly", "LN6"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(9, 5), "ReadOnly", "LN6"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(10, 1), "ReadOnly", "LN7"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(10, 5), "ReadOnly", "LN7"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(11, 1), "ReadOnly", "LN8"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(11, 5), "ReadOnly", "LN8"));
            aoRangeStyles.Add(MakeIvoryRangeStyle(GridRangeInfo.Row(12), "Invisible"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(13, 1), "RowHeader2", "$Template"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(13, 2), "", null));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(13, 3), "ReadOnly", null));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cells(13, 4, 13, 5), "", null));
            aoRangeStyles.Add(MakeIvoryRangeStyle(GridRangeInfo.Cells(13, 6, 13, 7), ""));
            aoRangeStyles.Add(MakeIvoryRangeStyle(GridRangeInfo.Row(14), "Invisible"));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(15, 1), "", ""));
            aoRangeStyles.Add(MakeRangeStyle(GridRangeInfo.Cell(15, 2), "", null));

            this.grid1 = new BoundGrid();
            this.btnOK = new HintPanelButton(this.components);
            this.btnCancel = new HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
            this.grid1.ClickedOnDisabledCellBehavior = (GridClickedOnDisabledCellBehavior)2;
            this.grid1.ColCount = 7;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 12),
                new GridColWidth(1, 85),
                new GridColWidth(2, 60),
                new GridColWidth(3, 60),
                new GridColWidth(4, 99),
                new GridColWidth(5, 85),
                new GridColWidth(6, 60),
                new GridColWidth(7, 60)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(1, 1, 1, 7),
                GridRangeInfo.Cells(2, 5, 2, 7),
                GridRangeInfo.Cells(2, 1, 2, 3),
                GridRangeInfo.Cells(13, 1, 13, 2),
                GridRangeInfo.Cells(15, 1, 15, 7),
                GridRangeInfo.Cells(13, 3, 13, 7)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 25;
            this.grid1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(12, 12);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.Ivory;
            this.grid1.RangeStyles.AddRange(aoRangeStyles.ToArray());
            this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid
                | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.IgnoreHeaders;
            this.grid1.RightToLeft = RightToLeft.No;
            this.grid1.RowCount = 15;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 21),
                new GridRowHeight(14, 13),
                new GridRowHeight(20, 11)});
            this.grid1.SerializeCellsBehavior = (GridSerializeCellsBehavior)2;
            this.grid1.Size = new System.Drawing.Size(532, 393);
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
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(295, 422);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(109, 29);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(419, 422);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 29);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ControlPanelExpressionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(552, 480);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grid1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlPanelExpressionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " ";
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
