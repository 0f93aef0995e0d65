/*
 * A WinForms user control that lists the test points of a transducer test in one bound grid. Row 0
 * and column 0 are hidden, rows 1–3 hold the banner and two header rows, each point fills one row
 * from row 4 on, and the last two rows are the footer with the total test time. OnLoad lays out
 * the grid and its captions, and ResyncGridToModel later rebuilds the point rows from the base
 * class's test and results. Selection events keep the highlight on a point row, and CellChanged
 * routes edits by their data member to navigation, revert or value handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.Preferences;

namespace Obsaro.F6.UI
{
  /// <summary>
  /// Overview grid of the test points of a transducer test.
  /// </summary>
  public class TransducerPointsOverviewGrid : TransducerPointsGridBase
  {
    /// <summary>
    /// Command raised when the F6 view wishes to navigate the
    /// test points.  Typically, we will want to switch to the user form that
    /// allows us to see detailed information about the test point and do manual
    /// data entry.
    /// </summary>
    private const string NAVIGATE_POINTS = "NavigatePoints";
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Grid row of point 0, so point i sits in grid row i + 4; rows 1–3 are banner and headers.
    /// </summary>
    private const int s_ixRow1stPoint = 4;

    private const int BNR = 1;      // the bound row for captions
    private const int HD1 = 2;      // column headers
    private const int HD2 = 3;
    private const int SEL = 1;      // the column containing the row selection tick
    private const int TINP = 2;
    private const int TOUT = 3;
    private const int MINP = 4;
    private const int MOUT = 5;
    /// <summary>
    /// PF and NAV share column 6: on point rows it shows the pass/fail image, in row 1 it holds the
    /// navigate button.
    /// </summary>
    private const int PF   = 6;      // P/f column
    private const int NAV  = 6;      // navigation column

    /// <summary>
    /// Number of footer rows after the last point row, used to find that row from RowCount.
    /// </summary>
    private const int TOTL = 2;     // footer
    private Obsaro.UI.Grid.BoundGrid grid1;

    // Index of the currently selected test point.  Mapping is one for one with the underlying
    // List of test points, but note that there are possibly 4 overhead rows in the grid.
    public int SelectedTestPoint
    {
      // Header rows map to -1; otherwise e.g. grid row 6 gives point 2.
      get { return (grid1.SelectedRow < s_ixRow1stPoint) ? (-1) : (grid1.SelectedRow - s_ixRow1stPoint); }
      // A value from 0 to RowCount - 4 selects row value + 4; any other value passes -1 to
      // SelectRow.
      set { grid1.SelectRow( (value >= 0 && value <= grid1.RowCount - s_ixRow1stPoint) ? (value + s_ixRow1stPoint) : -1 ); }
    }

    public int    PreferredHeight
    {
      get { return 20 + grid1.ExactHeight; }
    }

    public int    PreferredWidth
    {
      get { return 20 + grid1.ExactWidth; }
    }

    public TransducerPointsOverviewGrid()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // m_oGrid hands the grid to the base class; the handlers can only be attached after
      // InitializeComponent has created grid1.
      m_oGrid = grid1;
      this.grid1.SizeChanged += new EventHandler(this.grid1_SizeChanged);
      this.grid1.SelectedRowChanged += new SelectedRowChangedEventHandler(this.grid1_SelectedRowChanged);
    }

    public void HandleValueChange(Object oDataSource)
    {
      // -1 stands for no specific point row.
      HandleValueChange(oDataSource, -1);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Layout is set before the literals so the captions land in the final header cells.
      InitializeGrid();
      InitializeLiterals();
      StyledGrid.ExpandTableBanners(new StyledGrid[] { grid1 });
      grid1.Properties.BackgroundColor = this.BackColor;
    }

    // SRS 652.120
    // Logic is in the SelectedRowChanged event
    private void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
    {
      // A move to no row from a point row puts the old row back; any move onto rows 0–3 goes to
      // the first point row instead. Only a move between point rows reaches OnSelectionChanged.
      if (e.NewRow < 0 && e.OldRow >= s_ixRow1stPoint)
      {
        // In this case, someone is trying to deselect the current test point. Police that
        // by restoring the selection.
        grid1.SelectRow(e.OldRow);
        return;
      }
      else if (e.NewRow < s_ixRow1stPoint)
      {
        // Selection may not land on the header rows.
        grid1.SelectRow(s_ixRow1stPoint);
        return;
      }
      OnSelectionChanged();
    }

    /// <summary>
    /// Width is computed on initial creation, but the width of the grid can change later.  The
    /// initial computed width actually can differ by one or two pixels.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void grid1_SizeChanged(object sender, EventArgs e)
    {
      // Adds the grid's left margin twice plus 30 pixels, e.g. Left 3 and ExactWidth 348 give a
      // width of 384.
      Width = 2 * grid1.Left + grid1.ExactWidth + 30;
    }

    protected override void ResyncToModel()
    {
      ResyncSingleGridToModel(grid1, true);
      SetTitle();
    }

    // Sync grid control with underlying test point contents of the relay test object.
    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      // Remove what we have and rebuild.  This will be okay here, since we're not binding
      // together the grid rows with the underlying object.  See ResyncRow(), however.

      int NUM_POINTS = NumPoints;
      grid1.TrimRows(s_ixRow1stPoint, TOTL);

      // History usage reads the history test, otherwise the latest one; only an analog test can
      // count as manual entry.
      TransducerTestBase oTest = m_bIsHistoryUsage ? ((TransducerTestBase)HistoryTest) : ((TransducerTestBase)LatestTest);
      bool bManualEntry = oTest is TransducerTestAnalog && oTest.IsManualEntry;
      InitializeGridOutputRange(bManualEntry);

      // Reinsert rows on bottom.
      if (NUM_POINTS != 0)
      {
        grid1.Rows.InsertRange(s_ixRow1stPoint, NUM_POINTS);

        // Points are inserted from row 4, ahead of the two footer rows, so row is the last point
        // row, e.g. three points fill rows 4–6 and row is 6.
        int row = grid1.RowCount - TOTL;

        // The target output cells get the standard style unless the test is analog and its
        // characteristic type is None.
        if (oTest is TransducerTestAnalog == false || ((AnalogMeteringInfo)LatestTest.MeteringInfo).CharacteristicType != ETransducerCharacteristic.None)
        {
          grid1.SetBaseStyle(EGridBaseStyle.Standard, GridRangeInfo.Cells(s_ixRow1stPoint, TOUT, row, TOUT));
        }
        grid1.HideCols[TOUT] = bManualEntry;
        // Called again because it sizes the last two rows by RowCount, which the insert just
        // changed.
        InitializeGridOutputRange(bManualEntry);
        if (oTest is TransducerTestDigital)
        {
          // Digital tests get wider output columns, 110 pixels each for target and measured.
          grid1.ColWidths[TOUT] = grid1.ColWidths[MOUT] = 110;
        }
        grid1.SetBaseStyle( EGridBaseStyle.Standard, GridRangeInfo.Cells( s_ixRow1stPoint, MINP, row, PF ) );
        for (int i = 0; i < NUM_POINTS; i++)
        {
          ResyncRow(i);
        }
        
      }
      
      // The total time goes in the last row, in the measured output column.
      SetTotalTestTime(grid1, grid1.RowCount, MOUT );
    }

    // Note: This is critical. ixPoint is the bound number of interest here,
    // not the grid row index. Similarly, the grid row is ixPoint + 4.
    protected void ResyncRow(int ixPoint)
    {
      TestPoint          oPoint         = GetTestPoint(ixPoint);
      ResultInfoTransducerPointValue oResult = GetTransducerResult(ixPoint);

      // Same mapping as SelectedTestPoint: point 0 is row 4.
      int row = s_ixRow1stPoint + ixPoint;

      ExpectedValue oExpect = oPoint.Expected;

      grid1.SetCellReadOnly(row, TINP, IsHistory || ReadOnly);
      SetupTargetCells(row, TINP, TOUT, this, oPoint, oResult, (LatestTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor));
      SetupActualCell(row, MINP, MOUT, this, oResult);
      // In history the tolerance type comes from the stored result, otherwise from the expected
      // value; a missing one counts as Undefined.
      ETolerance      eTolType = IsHistory ? (oResult == null ? ETolerance.Undefined : oResult.ToleranceType) : (oExpect == null ? ETolerance.Undefined : oExpect.ToleranceType);
      bool bPercent = (eTolType == ETolerance.Percent);
      double dTarget = 0.0;
      string sFormat = !bPercent ? GetFormatString(LatestTest.OutputRangeUnits) : null;
      // The pass/fail image depends on whether the tolerance is a percentage; dTarget is passed by
      // reference and starts at 0.
      grid1.SetImageIndex(row, PF, GetPassFailImage(oResult, oPoint, bPercent, ref dTarget));
    }

    protected override void SetTitle()
    {
      bool hideColumn;

      // In history the column is shown; otherwise it is hidden unless the overlay preference is on
      // and a test run exists with a real timestamp.
      if (m_bIsHistoryUsage == false) 
      {
        if (TestPlanBase.SessionF6Preferences.OverlayLatestResult && m_oTestRun != null)
        {
          hideColumn = (m_oTestRun.TimeStamp_utc == DateTime.MinValue);
        }
        else
        {
          hideColumn = true;
        }
      }
      else
      {
        hideColumn = false;
      }
    }
    public void InitializeGridOutputRange(bool bManualEntry)
    {
      grid1.HideRows[TOUT] = bManualEntry;
      // In manual entry the last two rows, the footer, shrink to zero height; otherwise they
      // return to the default height.
      grid1.RowHeights[grid1.RowCount - 1] = bManualEntry ? 0 : grid1.DefaultRowHeight;
      grid1.RowHeights[grid1.RowCount] = bManualEntry ? 0 : grid1.DefaultRowHeight;
      TweakMeasurementColumns( bManualEntry, grid1, s_ixRow1stPoint );
    }
    #region ICellChangeListener Members

    public override void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
                                      string sDataMember, object oTag, object oNewValue, object oOldValue)
    {
      bool bConfirm = false;

      // Elements of the footer do no go back to the underlying model.
      int ixPoint = ixRow - s_ixRow1stPoint;

      // Navigation and value edits return early, so neither reaches NotifyModelChanged; only a
      // revert confirms, and any other member notifies without confirming.
      switch (sDataMember)
      {
        case NAVIGATE_POINTS:
          OnNavigateTestPoints();
          return;

        case BTN_REVERT:
          RevertHistoryToOriginals(LatestTest.ValueForPercentTolerance);
          bConfirm = true;
          break;

        case "Value":
          // Revert to old behavior
          if (IsHistory)
          {
            // The index check skips header and footer rows, whose ixPoint falls outside the
            // results list.
            if (m_cResults != null && ixPoint >= 0 && ixPoint < m_cResults.Count)
            {
              EvaluateResult(GetTransducerResult(ixPoint), 0.0, LatestTest.ValueForPercentTolerance);
            }
          }

          HandleValueChange(oDataSource, ixPoint);
          return;

        default:
          break;

      }

      NotifyModelChanged(bConfirm);
      OnValuesChanged();
    }

    #endregion ICellChangeListener Members

    private void InitializeGrid()
    {
      Obsaro.UI.Grid.StyledGrid oG1 = this.grid1;

      grid1.BeginUpdate();
      // Hides the hidden-by-default row 0 and column 0 that the layout never uses.
      grid1.HideRows[0] = grid1.HideCols[0] = true;
      oG1.MarkerColumn = SEL;       // SRS 616.209.01

      // The overlay column (i.e. results) may not be present depending on the
      // session configuration.  We need to handle that from the outset.
      grid1.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
      grid1.ColWidths[NAV] = StylePreferences.GridButtonCellWidth;

      grid1.ColWidths[NAV] = StylePreferences.GridButtonCellWidth;

      // Allows visible row selection.
      oG1.RowSelectionMode = EGridRowSelectionMode.SingleRow;

      // Three rows for each of the two captions, then margins
      // at the top and bottom of the table.
      oG1.HeaderRowCount = 3;       
      oG1.FooterRowCount = 2;

      // No need to scroll off the the header rows.
      grid1.Rows.FrozenCount = 3;

      oG1.UseNewLayoutApproach = true;

      // Set button bindings for "navigation"
      grid1.SetButtonBinding(SEL, NAV, this, string.Empty, ECustomCellModel.NavigateButton, new string[] { NAVIGATE_POINTS });
      // The navigate button is bound to row 1, column 6, and that cell gets the Invisible base
      // style that the designer also gives the whole of column 6.
      oG1.SetBaseStyle( EGridBaseStyle.Invisible, GridRangeInfo.Cell( 1, NAV));
      
      // Pass/fail image cells...
      oG1.MakeImageCells(GridRangeInfo.Col(NAV), GeneralImagesHelper.PassFailImageList, -1);
    
      oG1.EndUpdate(false);
    }

    /// <summary>
    /// Sets the localized captions of the grid.
    /// </summary>
    private void InitializeLiterals()
    {
      // These localized captions replace the designer's placeholder text in the same cells.
      grid1[BNR, TINP].CellValue = SR.TransdPt_Title;		// "Test Points";

      grid1[HD1, TINP].CellValue = SR.TransdPt_Target;		// "Target Value";
      grid1[HD2, TINP].CellValue = SR.TransdPt_Input;		// "Input";
      grid1[HD2, TOUT].CellValue = SR.TransdPt_Output;		// "Output";

      grid1[HD1, MINP].CellValue = SR.TransdPt_Meas;		// "Measured Value";
      grid1[HD2, MINP].CellValue = SR.TransdPt_Input;		// "Input";
      grid1[HD2, MOUT].CellValue = SR.TransdPt_Output;		// "Output";

      // The footer caption goes in the last row at column index 2, the start of the covered total
      // range.
      grid1[grid1.RowCount, HD1].Text = SR.TransdPt_Total;		// "Total";

      grid1.SetCellTipText(SEL, NAV, SR.TestPointsGrid_Edit_TT);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Designer layout: columns 0–6 and rows 0–9, covered ranges merging the banner, the two value
    /// headers, the P/F header and the total caption, and row 8 as a 5-pixel spacer above the total
    /// row.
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnDisplayedText;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 23)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 4)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultDoubleBindingValue = 0;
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
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Results";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle4.StyleInfo.CellType = "";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Target Value";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "";
            gridRangeStyle6.StyleInfo.Text = "";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Measured Value";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "P/F";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "";
            gridRangeStyle9.StyleInfo.Font.Bold = true;
            gridRangeStyle9.StyleInfo.Font.Size = 10F;
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$Input";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "$Output";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Input";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Output";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle14.StyleInfo.BaseStyle = "";
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Total Test Time";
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
            gridRangeStyle16});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcelMinimum | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RightToLeftCells) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeInvisibleCells) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeDisabledCells)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 9;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeOnlyBoundValues;
            this.grid1.Size = new System.Drawing.Size(404, 224);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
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
            // TransducerPointsOverviewGrid
            // 
            this.Controls.Add(this.grid1);
            this.Name = "TransducerPointsOverviewGrid";
            this.Size = new System.Drawing.Size(450, 278);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion Component Designer generated code

  }
}
