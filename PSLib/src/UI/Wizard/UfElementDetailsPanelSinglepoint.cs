/*
 * A wizard panel that edits the first test point of a method in a bound grid, with a checkbox for
 * the method's UseMultipleOfSetting flag. The constructor builds the controls and fixes the header
 * rows. ResyncToModel then rebuilds the data row from the model, binding the current, operation
 * and time cells to that point. Grid edits return through CellChanged and checkbox edits through
 * chkUseMultiple_CheckedChanged, and both call NotifyModelChanged. m_bIgnoreCheckChange stops the
 * handler from reporting the checkbox writes that resync makes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.Preferences;
using Obsaro.Pdf;
using Obsaro.UI.Grid;
using Obsaro.F6.Model.Wizard;



namespace Obsaro.PSLib.UI.Wizard
{
 public class UfElementDetailsPanelSinglepoint : WizardInnerPanelBase, Obsaro.UI.Grid.ICellChangeListener
 {
  /// <summary>
  /// Rows 1 to 3 hold the banner, the headers and the sub-headers, so row 4 is the first data row.
  /// Freezing three rows keeps those headers fixed.
  /// </summary>
  const int s_ixRow1stPoint     = 4;

  readonly Obsaro.F6.Model.Wizard.WizMethodInfoBase m_oMethodInfo;

  /// <summary>
  /// Column indexes into grid1, whose column 0 is hidden. INS and DEL are also hidden by
  /// InitializeGrid.
  /// </summary>
  const int INS = 1;
  const int NUM = 2;
  const int CUR = 3;
  const int OPR = 4;
  const int TIM = 5;
  const int DEL = 6;

  private System.ComponentModel.IContainer components;
  private BoundGrid grid1;
  private System.Windows.Forms.Label lblTitle;
  private System.Windows.Forms.CheckBox chkUseMultiple;


  public UfElementDetailsPanelSinglepoint() : this(null)
  {
  }

  /// <summary>
  /// The checkbox handler and ResyncGridToModel use the method info directly, so a null one (the
  /// parameterless path) only suits design-time use.
  /// </summary>
  public UfElementDetailsPanelSinglepoint(WizMethodInfoBase oMethodInfo)
  {
   m_oMethodInfo = oMethodInfo;

   if (oMethodInfo != null)
    m_oElement = (WizUfElement)oMethodInfo.ParentElement;

   // InitializeComponent creates grid1, so it must run before InitializeGrid.
   InitializeComponent();

   InitializeGrid();
   InitializeLiterals();

   chkUseMultiple.CheckedChanged += new EventHandler(chkUseMultiple_CheckedChanged);
  }

  void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
  {
   if (m_bIgnoreCheckChange)
    return;

   m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
   NotifyModelChanged(true);
  }

  #region Grid Setup
  void InitializeGrid()
  {
   grid1.BeginUpdate();
   // Four rows means three header rows plus one data row. ResyncGridToModel resizes this later.
   grid1.RowCount    = s_ixRow1stPoint;
   grid1.HideRows[0] = grid1.HideCols[0] = true;
   grid1.ColWidths[INS]         = StylePreferences.GridButtonCellWidth;
   grid1.HideCols[INS]=grid1.HideCols[DEL] = true;
   grid1.Rows.FrozenCount = s_ixRow1stPoint-1;

   grid1.UseNewLayoutApproach = true;
   grid1.EndUpdate();
   grid1.Location = new Point(20, 40);
   grid1.Width = grid1.ExactWidth + 30;
  }

  void InitializeLiterals()
  {
  }

  #endregion

  #region ResyncToModel implementation


  protected override void ResyncToModel()
  {
   ResyncSingleGridToModel(grid1);
   lblTitle.Text = this.Title;

   if (m_oMethodInfo != null)
   {
    // The flag keeps this write from reaching chkUseMultiple_CheckedChanged as a user edit.
    m_bIgnoreCheckChange      = true;
    chkUseMultiple.Checked    = m_oMethodInfo.UseMultipleOfSetting;
    m_bIgnoreCheckChange      = false;
   }
  }

  protected override void ResyncGridToModel(BoundGrid oGrid)
  {
   
   // The grid is cut back to the headers and then one row is added per point. For example, two
   // points give a RowCount of 5, but only row 4 is filled. Indexing point 0 needs a non-empty
   // list.
   grid1.RowCount = s_ixRow1stPoint - 1;

   System.Collections.Generic.List<WizTestPoint> oTestPoints = m_oMethodInfo.TestPoints;
   int  nPoints = oTestPoints.Count;

   grid1.RowCount += nPoints;

   WizTestPoint oWizPoint =
    (WizTestPoint)(oTestPoints[0]);

   // With a characteristic, the operation is shown as fixed localized text instead of an editable
   // enum, and ResyncSingleExpectedValue fills the expected values.
   if (m_oElement.HasCharacteristic)
   {
    this.grid1.SetBaseStyle(EGridBaseStyle.Unformatted, GridRangeInfo.Cells(s_ixRow1stPoint, OPR, s_ixRow1stPoint, TIM));
    ResyncSingleExpectedValue(m_oMethodInfo);
   }
   grid1.SetCellValue(s_ixRow1stPoint, NUM, 1);
   // The value format is picked from UseMultipleOfSetting when the cell is bound.
   grid1.SetDecimalBinding(s_ixRow1stPoint, CUR, this, null, oWizPoint, "Value", GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting));

   if (m_oElement.HasCharacteristic)
    grid1.SetCellValue(s_ixRow1stPoint, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oWizPoint.Operation));
   else
    grid1.SetEnumBinding(s_ixRow1stPoint, OPR, this, null, oWizPoint, "Operation",
     F6Shared.Localizer, typeof(EResultExpected));

   // Time is bound only for Value; any other operation shows an empty, unbound time cell, so
   // the model's ExpectedTime stays untouched.
   if (oWizPoint.Operation != EResultExpected.Value)
    grid1.SetCellValue(s_ixRow1stPoint, TIM, string.Empty);
   else
    grid1.SetDecimalBinding(s_ixRow1stPoint, TIM, this, null, oWizPoint, "ExpectedTime",
     GetTestPointsTimeFormat());
  }

  public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, 
   string sDataMember, object oTag, object oNewValue, object oOldValue)
  {
   // A current change counts as a characteristic change only when the element has one, since the
   // expected values then depend on the current; an operation change rebinds the time cell.
   bool  bChangedCharacteristic = (sDataMember == "Value" && m_oElement.HasCharacteristic) || sDataMember == "Operation";

   NotifyModelChanged(bChangedCharacteristic);
  }

  #endregion

  #region Component Designer generated code
  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   if( disposing )
   {
    if(components != null)
     components.Dispose();
   }
   base.Dispose( disposing );
  }

  #region Component Designer generated code
  /// <summary>
  /// The covered ranges merge the banner across columns 2 to 5 and stretch "#" and the current
  /// header over rows 2 to 3. They also place "Expected" over the "Op" and "Time" sub-headers.
  /// </summary>
  private void InitializeComponent()
  {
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
   this.grid1 = new Obsaro.UI.Grid.BoundGrid();
   this.lblTitle = new System.Windows.Forms.Label();
   this.chkUseMultiple = new System.Windows.Forms.CheckBox();
   ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
   this.SuspendLayout();
   // 
   // grid1
   // 
   this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
   this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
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
   this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
   this.grid1.HScrollPixel = true;
   this.grid1.Location = new System.Drawing.Point(33, 49);
   this.grid1.MaxRows = -1;
   this.grid1.Name = "grid1";
   this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(255, 240, 225);
   this.grid1.Properties.MarkColHeader = false;
   this.grid1.Properties.MarkRowHeader = false;
   gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
   gridRangeStyle5.StyleInfo.BaseStyle = "InvisibleEnabled";
   gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
   gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
   gridRangeStyle6.StyleInfo.BaseStyle = "DeadCell";
   gridRangeStyle6.StyleInfo.Enabled = false;
   gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
   gridRangeStyle7.StyleInfo.BaseStyle = "InvisibleEnabled";
   gridRangeStyle7.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
   gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
   gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
   gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
   gridRangeStyle9.StyleInfo.BaseStyle = "TableBanner";
   gridRangeStyle9.StyleInfo.Text = "$Test Points";
   gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
   gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
   gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
   gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
   gridRangeStyle11.StyleInfo.Text = "#";
   gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
   gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
   gridRangeStyle12.StyleInfo.Text = "$Current";
   gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
   gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
   gridRangeStyle13.StyleInfo.Text = "Expected";
   gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
   gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
   gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
   gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
   gridRangeStyle15.StyleInfo.Text = "Op";
   gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
   gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
   gridRangeStyle16.StyleInfo.Text = "Time";
   gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
   gridRangeStyle17.StyleInfo.BaseStyle = "";
   gridRangeStyle17.StyleInfo.Text = "1";
   this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle17});
   this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResetDefault|Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeDisabled|Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCells;
   this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
   this.grid1.RowCount = 4;
   this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
   this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContents;
   this.grid1.Size = new System.Drawing.Size(366, 140);
   this.grid1.SizingParent = this;
   this.grid1.SmartSizeBox = false;
   this.grid1.TabIndex = 35;
   this.grid1.ThemesEnabled = true;
   this.grid1.UseNewLayoutApproach = false;
   this.grid1.UseRightToLeftCompatibleTextBox = true;
   this.grid1.VerticalThumbTrack = true;
   this.grid1.VMargin = 10;
   this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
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
   // OcElementDetailsSinglePointPanel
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
  #endregion
