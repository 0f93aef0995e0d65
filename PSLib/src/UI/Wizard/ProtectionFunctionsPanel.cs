/*
 * Shows a grid of protection functions to test, with check boxes tied to wizard model properties
 * and GO buttons that move the wizard to one function's page. The constructor builds the grid from
 * designer code, then widens columns and replaces the placeholder texts with localized strings.
 * ResyncGridToModel binds every check box and button with this panel as listener and greys each GO
 * button whose function is not included. Grid edits come back through CellChanged, which either
 * advances the wizard or reports a model change. DoLayout recentres and refits the grid on every
 * layout pass and after each resync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;

using Obsaro.Preferences;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
  /// <summary>
  /// Implementing ICellChangeListener lets every binding registered with this panel report back
  /// through CellChanged.
  /// </summary>
  public class ProtectionFunctionsPanel
    :
    WizardInnerPanelBase
    ,
    Obsaro.UI.Grid.ICellChangeListener
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The single grid; its row 0 and column 0 are hidden, so all indices below start at 1.
    /// </summary>
    private Obsaro.UI.Grid.BoundGrid grid1;
    /// <summary>
    /// Row and column indices must match the covered ranges and range styles set up in
    /// InitializeComponent.
    /// </summary>
    private const int BNR=1; // banner row index
    private const int HDR=2; // item header row index

    // item row indices
    private const int OC=3;
    /// <summary>
    /// OC owns rows 3 to 6, OV rows 7 to 8 and UV rows 9 to 10. A top row keeps its check box in
    /// CH1 and its label in the covered cells 2 to 3, while a sub-row keeps its check box in CH2
    /// and its label in RW3.
    /// </summary>
    private const int OCD=4;
    private const int OCN=5;
    private const int OCFO=6;
    private const int OV=7;
    private const int OVN=8;
    private const int UV=9;
    private const int UVN=10;
    private const int OF=11;
    private const int UF=12;
    private const int DIS=13;
    private const int DIF=14;
    private const int AR=15;

    private const int CH1=1; // first check box column
    private const int CH2=2; // second check box column
    /// <summary>
    /// RW2 and CH2 are both 2: top rows put labels in column 2 where sub-rows put check boxes.
    /// </summary>
    private const int RW2=2; // column for row header column header labels and check boxes
    private const int RW3=3; // column for check box labels
    private const int PRG=4; // progress bar column

    private const int BTN=5; // button column

    /// <summary>
    /// Serves both as the button data member and as the marker CellChanged compares against, so one
    /// value keeps the two in step.
    /// </summary>
    private static readonly string GO = "GO";

    public ProtectionFunctionsPanel()
    {
      InitializeComponent();
      // The grid must be created before it is configured and before the literals overwrite the
      // designer's placeholder texts.
      InitializeGrid();
      InitializeLiterals();
      // Stops users dragging cell edges, which would undo the widths InitializeGrid sets.
      grid1.AllowColumnResizeUsingCellBoundaries=false;
    }

    protected override void OnLayout(
        LayoutEventArgs e)
    {
      base.OnLayout (e);
      // Runs after the base layout so the grid is recentred whenever the panel is resized.
      DoLayout();
    }

    protected override void ResyncToModel()
    {
      // The grid is resynced before layout so the layout measures the rebuilt grid.
      ResyncSingleGridToModel(grid1);
      DoLayout();
    }

    /// <summary>
    /// Writes to grid1 directly; ResyncToModel passes grid1 as oGrid.
    /// </summary>
    protected override void ResyncGridToModel(
      BoundGrid oGrid)
    {
      // checkboxes
      grid1.SetCheckBoxBinding(OC,CH1,this,null,Model,"IncludeOcElements");
      grid1.SetCheckBoxBinding(OCD,CH2,this,null,Model,"IncludeOcDirectional");
      // Negative sequence rows bind to the Enabled property of the group object taken from the
      // model's group table, not to a flag on the model itself.
      grid1.SetCheckBoxBinding(OCN,CH2,this,null,Model.OcGroups[EWizGroup.NegSequence],"Enabled");
      grid1.SetCheckBoxBinding(OV,CH1,this,null,Model,"IncludeOvElements");
      grid1.SetCheckBoxBinding(OVN,CH2,this,null,Model.OvGroups[EWizGroup.NegSequence],"Enabled");
      grid1.SetCheckBoxBinding(UV,CH1,this,null,Model,"IncludeUvElements");
      grid1.SetCheckBoxBinding(UVN,CH2,this,null,Model.UvGroups[EWizGroup.NegSequence],"Enabled");
      grid1.SetCheckBoxBinding(OF,CH1,this,null,Model,"IncludeOfElements");
      grid1.SetCheckBoxBinding(UF,CH1,this,null,Model,"IncludeUfElements");

      // buttons
      grid1.SetButtonBinding(OC,BTN,this,EWizProtectionFunction.OC,ECustomCellModel.HOTSPOT,GO);
      // The tag is the function value that CellChanged casts back to pick the wizard page.
      grid1.SetButtonBinding(OV,BTN,this,EWizProtectionFunction.OV,ECustomCellModel.HOTSPOT,GO);
      grid1.SetButtonBinding(UV,BTN,this,EWizProtectionFunction.UV,ECustomCellModel.HOTSPOT,GO);
      grid1.SetButtonBinding(OF,BTN,this,EWizProtectionFunction.OF,ECustomCellModel.HOTSPOT,GO);
      grid1.SetButtonBinding(UF,BTN,this,EWizProtectionFunction.UF,ECustomCellModel.HOTSPOT,GO);

      // enable or disable these buttons
      grid1.SetCellDisabled(OC,BTN,!Model.IncludeOcElements);
      // Button state is set only here, so with IncludeOvElements false the OV button is disabled
      // until a later resync re-enables it.
      grid1.SetCellDisabled(OV,BTN,!Model.IncludeOvElements);
      grid1.SetCellDisabled(UV,BTN,!Model.IncludeUvElements);
      grid1.SetCellDisabled(OF,BTN,!Model.IncludeOfElements);
      grid1.SetCellDisabled(UF,BTN,!Model.IncludeUfElements);
    }

    /// <summary>
    /// Called by the grid for each bound cell edit or button press.
    /// </summary>
    public void CellChanged(
      BoundGrid oSrcGrid,
      int ixRow,
      int ixColumn,
      object oDataSource,
      string sDataMember,
      object oTag,
      object oNewValue,
      object oOldValue)
    {
      // Only the GO buttons carry GO as their data member, and their tag is the function to jump
      // to; every other change comes from a check box bound to the model.
      if (sDataMember==GO)
        m_oWizard.AdvanceToProtectionFunction((EWizProtectionFunction)oTag);
      else
        NotifyModelChanged(true);
    }

    /// <summary>
    /// Replaces the designer's texts that begin with $, so it must follow InitializeComponent.
    /// </summary>
    private void InitializeLiterals()
    {
      grid1[BNR,CH1].Text=SR.ProtectionFunctionsPanel_ProtFuncToTest;
      // The header's covered range ends at column 3, so the progress column needs its own text.
      grid1[HDR,CH1].Text=SR.ProtectionFunctionsPanel_ProtFuncToTest;
      grid1[HDR,PRG].Text=SR.ProtectionFunctionsPanel_Progress;

      // Top-level labels go to RW2, whose covered range spans into column 3; sub-row labels sit in
      // RW3 beside their CH2 check box.
      grid1[OC,RW2].Text=SR.ProtectionFunctionsPanel_OC;
      grid1[OCD,RW3].Text=SR.ProtectionFunctionsPanel_OC_Directional;
      grid1[OCN,RW3].Text=SR.ProtectionFunctionsPanel_OC_NegSeq;
      grid1[OCFO,RW3].Text=SR.ProtectionFunctionsPanel_OC_FuncOp;
      grid1[OV,RW2].Text=SR.ProtectionFunctionsPanel_OV;
      grid1[OVN,RW3].Text=SR.ProtectionFunctionsPanel_OV_NegSeq;
      grid1[UV,RW2].Text=SR.ProtectionFunctionsPanel_UV;
      grid1[UVN,RW3].Text=SR.ProtectionFunctionsPanel_UV_NegSeq;
      grid1[OF,RW2].Text=SR.ProtectionFunctionsPanel_OF;
      grid1[UF,RW2].Text=SR.ProtectionFunctionsPanel_UF;
      grid1[DIS,RW2].Text=SR.ProtectionFunctionsPanel_Distance;
      grid1[DIF,RW2].Text=SR.ProtectionFunctionsPanel_Differential;
      grid1[AR,RW2].Text=SR.ProtectionFunctionsPanel_AutoReclose;
    }

    /// <summary>
    /// Overrides designer values, namely column widths 52, 56 and 28 and UseNewLayoutApproach
    /// false, so it must run after InitializeComponent.
    /// </summary>
    private void InitializeGrid()
    {
      // hide the first row and first column of headers
      grid1.HideCols[0]=grid1.HideRows[0]=true;

      // make sure the preferred button cell width is being used
      grid1.ColWidths[BTN+1]=StylePreferences.GridButtonCellWidth;
      // Button cell width is applied to both check box columns and the button column, so the
      // designer widths for these columns are overridden here.
      grid1.ColWidths[CH1]=grid1.ColWidths[CH2]=grid1.ColWidths[BTN+0]=StylePreferences.GridButtonCellWidth;

      // don't autogrow the grid, because the parent container should
      // take care of that for us.
      grid1.UseNewLayoutApproach=true;
    }

    private void DoLayout()
    {
      // Layout is skipped unless the new layout approach is on; InitializeGrid turns it on after
      // the designer sets it off.
      if (grid1.UseNewLayoutApproach)
      {
        // The grid is centred horizontally; with a 569-wide grid in an 800-wide panel, Left
        // becomes (800-569)/2 = 115.
        grid1.Left=(Width-grid1.ExactWidth)/2;
        // Vertical room keeps the grid's top offset as an equal margin below, plus 5 pixels; with
        // Top 16 the grid gets Height-37.
        Int32 _height=(grid1.Top*2)+5;
        // Only height is constrained: a 380-high panel with Top 16 leaves 343.
        grid1.FitExactWithinSize(
          grid1.ExactWidth,
          Height-_height);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The grid is a child control, so the base Control disposal releases it along with the
      // panel.
      if( disposing && (null != components) ) components.Dispose();
      base.Dispose(disposing);
    }


    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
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
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
      this.grid1 = new Obsaro.UI.Grid.BoundGrid();
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
      this.SuspendLayout();
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
      this.grid1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ClickToActivateCell;
      this.grid1.ColCount = 5;
      this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 52),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 56),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 284),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 111),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 28)});
      this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 2, 11, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 2, 12, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 2, 13, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 2, 14, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 2, 15, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 3)});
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
      this.grid1.Location = new System.Drawing.Point(116, 16);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
      gridRangeStyle1.StyleInfo.BaseStyle = "ReadOnly";
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
      gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle3.StyleInfo.Text = "$Protection Functions to Test";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridRangeStyle4.StyleInfo.Text = "$Protection Functions to Test";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 2, 5);
      gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle7.StyleInfo.Text = "$Protection Functions to Test";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle8.StyleInfo.CellType = "";
      gridRangeStyle8.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle8.StyleInfo.Text = "$Function/Options";
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle9.StyleInfo.Text = "$Progress";
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
      gridRangeStyle10.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle10.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle10.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle10.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle10.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle10.StyleInfo.Text = "False";
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
      gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle11.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle11.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle11.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle11.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle11.StyleInfo.CellType = "";
      gridRangeStyle11.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle11.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle11.StyleInfo.Text = "$Over Current (50/51)";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
      gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle12.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle12.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle12.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle12.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle12.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
      gridRangeStyle13.StyleInfo.BorderMargins.Bottom = 5;
      gridRangeStyle13.StyleInfo.BorderMargins.Left = 5;
      gridRangeStyle13.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle13.StyleInfo.BorderMargins.Top = 5;
      gridRangeStyle13.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle13.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle13.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle13.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle13.StyleInfo.CellType = "ProgressBar";
      gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle13.StyleInfo.TextMargins.Left = 1;
      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 1);
      gridRangeStyle14.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle14.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle14.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle14.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
      gridRangeStyle15.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle15.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle15.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle15.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle15.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle15.StyleInfo.Text = "False";
      gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
      gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle16.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle16.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle16.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle16.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle16.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle16.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle16.StyleInfo.Text = "$Include directional (67)";
      gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 5, 4);
      gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
      gridRangeStyle18.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle18.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle18.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle18.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle18.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle18.StyleInfo.Text = "True";
      gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 3);
      gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle19.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle19.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle19.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle19.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle19.StyleInfo.Text = "$Include negative sequences (46)";
      gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
      gridRangeStyle20.StyleInfo.BaseStyle = "";
      gridRangeStyle20.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle20.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle20.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle20.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle20.StyleInfo.Text = "";
      gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
      gridRangeStyle21.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle21.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle21.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle21.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle21.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
      gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle22.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle22.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle22.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle22.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle22.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle22.StyleInfo.Text = "$Include Functional Operation";
      gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
      gridRangeStyle23.StyleInfo.BorderMargins.Bottom = 5;
      gridRangeStyle23.StyleInfo.BorderMargins.Left = 5;
      gridRangeStyle23.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle23.StyleInfo.BorderMargins.Top = 5;
      gridRangeStyle23.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle23.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle23.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle23.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle23.StyleInfo.CellType = "Static";
      gridRangeStyle23.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
      gridRangeStyle24.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle24.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle24.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle24.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle24.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle24.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle24.StyleInfo.Text = "True";
      gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
      gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle25.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle25.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle25.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle25.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle25.StyleInfo.CellType = "";
      gridRangeStyle25.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle25.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle25.StyleInfo.Text = "$Over Voltage (59)";
      gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 3);
      gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle26.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle26.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle26.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle26.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle26.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle26.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
      gridRangeStyle27.StyleInfo.BorderMargins.Bottom = 5;
      gridRangeStyle27.StyleInfo.BorderMargins.Left = 5;
      gridRangeStyle27.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle27.StyleInfo.BorderMargins.Top = 5;
      gridRangeStyle27.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle27.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle27.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle27.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle27.StyleInfo.CellType = "ProgressBar";
      gridRangeStyle27.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
      gridRangeStyle28.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle28.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle28.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle28.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle28.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
      gridRangeStyle29.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle29.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle29.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle29.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle29.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
      gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle30.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle30.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle30.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle30.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle30.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle30.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle30.StyleInfo.Text = "$Include negative sequences (47)";
      gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
      gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle31.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
      gridRangeStyle32.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle32.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle32.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle32.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle32.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle32.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle32.StyleInfo.Text = "True";
      gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
      gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle33.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle33.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle33.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle33.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle33.StyleInfo.CellType = "";
      gridRangeStyle33.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle33.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle33.StyleInfo.Text = "$Under Voltage (27)";
      gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
      gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle34.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle34.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle34.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle34.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle34.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle34.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 4);
      gridRangeStyle35.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle35.StyleInfo.BorderMargins.Bottom = 5;
      gridRangeStyle35.StyleInfo.BorderMargins.Left = 5;
      gridRangeStyle35.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle35.StyleInfo.BorderMargins.Top = 5;
      gridRangeStyle35.StyleInfo.CellType = "ProgressBar";
      gridRangeStyle35.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
      gridRangeStyle36.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle36.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle36.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle36.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle36.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
      gridRangeStyle37.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle37.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle37.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle37.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle37.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle37.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle37.StyleInfo.Text = "True";
      gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 3);
      gridRangeStyle38.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle38.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle38.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle38.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle38.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle38.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle38.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle38.StyleInfo.Text = "$Include negative sequences (47)";
      gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 4);
      gridRangeStyle39.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle39.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 15, 1);
      gridRangeStyle40.StyleInfo.BaseStyle = "Checkbox";
      gridRangeStyle40.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle40.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle40.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle40.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle40.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
      gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle41.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle41.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle41.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle41.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle41.StyleInfo.CellType = "";
      gridRangeStyle41.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle41.StyleInfo.Text = "$Over Frequency (81)";
      gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 3, 15, 3);
      gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle42.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle42.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle42.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle42.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle42.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle42.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 15, 4);
      gridRangeStyle43.StyleInfo.BorderMargins.Bottom = 5;
      gridRangeStyle43.StyleInfo.BorderMargins.Left = 5;
      gridRangeStyle43.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle43.StyleInfo.BorderMargins.Top = 5;
      gridRangeStyle43.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle43.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle43.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle43.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle43.StyleInfo.CellType = "ProgressBar";
      gridRangeStyle43.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
      gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle44.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle44.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle44.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle44.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle44.StyleInfo.CellType = "";
      gridRangeStyle44.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle44.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle44.StyleInfo.Text = "$Under Frequency (81)";
      gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 2);
      gridRangeStyle45.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle45.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle45.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle45.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle45.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle45.StyleInfo.CellType = "";
      gridRangeStyle45.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle45.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle45.StyleInfo.Text = "$Distance (21)";
      gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
      gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle46.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle46.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle46.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle46.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle46.StyleInfo.CellType = "";
      gridRangeStyle46.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle46.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle46.StyleInfo.Text = "$Differential (87)";
      gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 2);
      gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle47.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle47.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle47.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle47.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.MediumLight);
      gridRangeStyle47.StyleInfo.CellType = "";
      gridRangeStyle47.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
      gridRangeStyle47.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
      gridRangeStyle47.StyleInfo.Text = "$Auto Reclose (79)";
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
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47});
      this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsLocked | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.BestFitOnSelection) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOuter) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandard) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.NoSpecial)));
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 15;
      this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 11)});
      this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.NoData;
      this.grid1.Size = new System.Drawing.Size(569, 348);
      this.grid1.SizingParent = this;
      this.grid1.SmartSizeBox = false;
      this.grid1.TabIndex = 38;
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
      // ProtectionFunctionsPanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.grid1);
      this.Name = "ProtectionFunctionsPanel";
      this.Size = new System.Drawing.Size(800, 380);
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
