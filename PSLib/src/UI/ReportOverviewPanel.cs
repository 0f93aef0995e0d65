/*
 * Lists one grid row for each test in each test plan of a set of relay files, showing nameplate
 * fields, plan and test names, the retest interval, and the dates and operators of the latest
 * pass, the prior pass and the latest run. SetFileList stores the relay descriptors, falling back
 * to the dispatcher's open relay when given null, and flags the panel for resync. ResyncToModel
 * then rebuilds every data row through ResyncGridToModel. A change in the grid's size resizes the
 * panel around it through DoLayout, and the Excel hint button exports the grid through
 * BuildReport.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.Infrastructure;
using Obsaro.IO;
using Obsaro.Reporting.Services;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.PSLib.LocalizedStrings;
using Syncfusion.Windows.Forms.Grid;

#endregion

namespace Obsaro.PSLib.UI
  {
  /// <summary>
  /// <see cref="Panel"/> that displays an overview of the test history of the relays.
  /// </summary>
  public class ReportOverviewPanel : PSLeafPanelBase, IReportPanel
    {
    #region Constants

    /// <summary>
    /// Rows 1 and 2 hold the two header lines and row 0 is hidden, so data starts at row 3.
    /// </summary>
    const int s_ixRow1stData = 3;
    /// <summary>
    /// Column indexes must match the designer's layout of 23 columns; INTV's value also sets
    /// VMargin in InitializeGrid.
    /// </summary>
    const int COMP = 1;
    const int DIV = 2;
    const int LOC = 3;
    const int STA = 4;
    const int RELAY = 5;
    const int DESC = 6;
    const int MFR = 7;
    const int MODEL = 8;
    const int SN = 9;
    const int ASST = 10;
    const int SPID = 11;
    const int FUNC = 12;
    const int CRKT = 13;
    const int PLAN = 14;
    const int INTV = 15;
    const int TEST = 16;
    /// <summary>
    /// In header row 1, PASS and USER share one covered cell, as do PREV and USER2; row 2 labels
    /// each column of a pair separately.
    /// </summary>
    const int PASS = 17;
    const int USER = 18;
    const int PREV = 19;
    const int USER2 = 20;
    const int LAST = 21;
    /// <summary>
    /// Holds the image for the latest run's pass/fail status rather than text; the designer gives
    /// this column the Invisible base style and a width of 29.
    /// </summary>
    const int STAT = 22;
    /// <summary>
    /// Follows STAT, so the latest run's date and operator sit on either side of the status column;
    /// row 1 covers columns 21 to 23 under one header.
    /// </summary>
    const int USER3 = 23;

    #endregion

    #region Fields

    /// <summary>
    /// Relay files whose tests are listed; only SetFileList changes it, and each resync reads it in
    /// full.
    /// </summary>
    private List<RelayDescriptor> m_cFileDescriptors = new List<RelayDescriptor>();
    /// <summary>
    /// Set only while DoLayout changes the panel's size.
    /// </summary>
    private bool m_bInLayout = false;
    private IContainer components;
    /// <summary>
    /// Row 0 and column 0 are hidden, and rows 1 and 2 are the two custom header lines.
    /// </summary>
    private BoundGrid grid1;

    #endregion

    #region Properties

    /// <summary>
    /// Help topic ID
    /// </summary>
    public override string HelpContext { get { return "404"; } }

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the <see cref="ReportOverviewPanel"/> class.
    /// </summary>
    public ReportOverviewPanel()
      : base()
      {
      InitializeComponent();
      InitializeGrid();
      // Must run after InitializeComponent, because the designer's range styles put placeholder
      // header text that this replaces.
      InitializeLiterals();

      PreferredLocation = new Point(5, 50);

      HintControls = new Control[]
        {
        new HintPanelButton(
          CysaRo.LocalizedStrings.SR.Reports_ToExcel, new EventHandler(hintBtn_Clicked), EReportOutput.Excel
          ),
        };

      // Every resize of the grid refits the panel around it.
      grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
      }

    #endregion

    #region Event Handling

    protected override void OnLoad(EventArgs e)
      {
      // The base load runs first, so the panel has its parent before SizingParent is reassigned.
      base.OnLoad(e);
      // Parent is only known once loaded, so the designer's SizingParent of this panel is replaced
      // here.
      grid1.SizingParent = Parent;
      }

    protected void grid1_SizeChanged(Object oSender, EventArgs e)
      {
      DoLayout();
      }

    public void hintBtn_Clicked(Object oSender, EventArgs args)
      {
      BuildReport(EReportOutput.Excel);
      }

    #endregion

    #region Methods

    /// <summary>
    /// Each given descriptor is unwrapped from its MRU wrapper and cast to RelayDescriptor, so an
    /// inner descriptor of another type throws. An empty array leaves the list empty, and the grid
    /// then shows only its headers.
    /// </summary>
    internal void SetFileList(IFileDescriptor[] aoFiles)
      {
      // Remembered so ResyncToModel can tell when the dispatcher's relay has changed.
      m_oRelay = PSDispatcher.Relay;
      // Clearing makes each call replace the list rather than add to it.
      m_cFileDescriptors.Clear();
      if (aoFiles != null)
        {
        foreach (IFileDescriptor f in aoFiles)
          m_cFileDescriptors.Add((RelayDescriptor)MRUDescriptor.GetInnerFileDescriptor(f));
        }
      else
        {
        RelayDescriptor o = m_oRelay.IOHelper.RelayDescriptor;
        // With no open relay descriptor, the list stays empty.
        if (o != null) m_cFileDescriptors.Add(o);
        }

      // The grid is rebuilt on the next resync, not here.
      NeedsResync = true;
      foreach (var oHintControl in HintControls)
        {
        HintPanelButton btn = (HintPanelButton)oHintControl;
        // Only hint buttons whose Tag is EReportOutput.Excel are enabled; any others are disabled.
        btn.Enabled = (EReportOutput)btn.Tag == EReportOutput.Excel;
        }
      }

    /// <summary>
    /// Updates the overview display.
    /// </summary>
    protected override void ResyncToModel()
      {
      // A changed relay drops any chosen files and shows the new open relay.
      if (m_oRelay != PSDispatcher.Relay)
        SetFileList(null);
      ResyncSingleGridToModel(grid1, false);
      }

    /// <summary>
    /// Rows come from a walk of relay, then plan, then test, so one relay with two plans of three
    /// tests each gives six rows. The nameplate columns repeat on every row of that relay. The
    /// grid1 parameter shadows the field of the same name.
    /// </summary>
    protected override void ResyncGridToModel(BoundGrid grid1, bool bPreserveColumnWidths)
      {
      // Keeps only the header rows, so every resync rebuilds all data rows.
      grid1.RowCount = 2;
      foreach (RelayDescriptor info in m_cFileDescriptors)
        foreach (TestPlanDescriptor i in info.Catalog.PlanDescriptors)
          foreach (TestDescriptor j in i.TestDescriptors)
            {
            // Each stays null when the test has no runs or no pass of that kind, which leaves its
            // cells empty and, for oLast, sets the image index to -1.
            TestRunDescriptor oLast = null;
            TestRunDescriptor oPass = null;
            TestRunDescriptor oPrior = null;
            if (j.TestRuns != null)
              {
              // Example: for runs Fail, Pass, Fail, Pass, Pass, the latest run is index 0 (Fail),
              // the latest pass is index 1, and the prior pass is index 3, where the loop stops.
              int nRun = j.TestRuns.Count;
              // Index 0 is shown as the latest run and the first two passes found as latest and
              // prior pass, so the list is read as newest first.
              for (int i1 = 0; i1 < nRun; i1++)
                {
                var oRun = j.TestRuns[i1];
                if (i1 == 0)
                  oLast = oRun;
                if (oRun.Status == EPassFail.Pass)
                  {
                  if (oPass == null)
                    oPass = oRun;
                  else
                    {
                    oPrior = oRun;
                    // Two passes found; the latest run was already taken at index 0.
                    break;
                    }
                  }
                }
              }

            grid1.RowCount++;
            // The new row's index equals the count, since row 0 is a hidden header.
            int iRow = grid1.RowCount;
            // A new adapter wraps the nameplate on every row of the same relay.
            RelayNameplateAdapter p = new RelayNameplateAdapter(info.Nameplate);
            grid1[iRow, COMP].Text = p.Company;
            grid1[iRow, DIV].Text = p.Division;
            grid1[iRow, LOC].Text = p.Location;
            grid1[iRow, STA].Text = p.StationName;
            grid1[iRow, RELAY].Text = info.Relay;
            grid1[iRow, DESC].Text = p.Description;
            grid1[iRow, MFR].Text = p.Manufacturer;
            grid1[iRow, MODEL].Text = p.ModelNumber;
            grid1[iRow, SN].Text = p.SerialNumber;
            grid1[iRow, ASST].Text = p.AssetCode;
            grid1[iRow, SPID].Text = p.SpecialID;
            grid1[iRow, FUNC].Text = p.Function;
            grid1[iRow, CRKT].Text = p.Circuit;
            grid1[iRow, PLAN].Text = i.Name;
            // An interval of 24 shows as "24 mo".
            grid1[iRow, INTV].Text = string.Format("{0} mo", i.ComplianceTestInterval_mo);
            grid1[iRow, TEST].Text = j.Name;
            // Dates are local: a run stamped 23:30 UTC shows the next day where local time is at
            // least an hour ahead.
            grid1[iRow, PASS].Text = oPass != null ? oPass.TimeStamp_utc.ToLocalTime().ToString("yyyy-MM-dd") : string.Empty;
            // The operator comes from the same run as the date beside it, so both cells of a pair
            // stay empty together.
            grid1[iRow, USER].Text = oPass == null ? string.Empty : oPass.Operator;
            grid1[iRow, PREV].Text = oPrior != null ? oPrior.TimeStamp_utc.ToLocalTime().ToString("yyyy-MM-dd") : string.Empty;
            grid1[iRow, USER2].Text = oPrior == null ? string.Empty : oPrior.Operator;
            grid1[iRow, LAST].Text = oLast != null ? oLast.TimeStamp_utc.ToLocalTime().ToString("yyyy-MM-dd") : string.Empty;
            grid1[iRow, USER3].Text = oLast == null ? string.Empty : oLast.Operator;
            // -1 when the test never ran; otherwise the EPassFail value is the image index, so the
            // image list order must follow the enum.
            grid1.MakeImageCell(iRow, STAT, GeneralImagesHelper.PassFailImageList, oLast == null ? -1 : (Int32)oLast.Status);
            }
      // Together the two ranges cover every data column except STAT.
      grid1.SetCellReadOnly(GridRangeInfo.Cells(s_ixRow1stData, COMP, grid1.RowCount, LAST), true);
      grid1.SetCellReadOnly(GridRangeInfo.Cells(s_ixRow1stData, USER3, grid1.RowCount, grid1.ColCount), true);
      // Only data rows are fitted to their text; the header rows keep their heights.
      grid1.RowHeights.ResizeToFit(GridRangeInfo.Rows(s_ixRow1stData, grid1.RowCount));
      }

    /// <summary>
    /// Creates the file.
    /// </summary>
    /// <param name="eReportOutput">Type of file to create.</param>
    public void BuildReport(EReportOutput eReportOutput)
      {
      grid1.Tag = "ProtectionSuite - ReportDataOverview";
      // The export receives only this panel's grid, the main form and a default file name.
      new ExcelMgr(new GridControl[] { grid1 }, null, null).Export(Dispatcher.MainForm, "ReportDataOverview.xls");
      }

    #endregion

    #region Helpers

    /// <summary>
    /// Initializes the control
    /// </summary>
    private void InitializeGrid()
      {
      grid1.BeginUpdate();
      // The grid's own header row and column are hidden because rows 1 and 2 and the data columns
      // carry custom headers.
      grid1.HideRows[0] = grid1.HideCols[0] = true;
      // Replaces the designer's false.
      grid1.ForceVerticalFitToParent = true;
      // Keeps both header lines in view.
      grid1.Rows.FrozenCount = 2;
      // Sets the margin to 15, replacing the designer's 10.
      grid1.VMargin = INTV;
      grid1.EndUpdate(false);
      }

    /// <summary>
    /// Internationalizes the literals for this panel.
    /// </summary>
    private void InitializeLiterals()
      {
      // The literal column indexes 1 to 9 match the constants COMP to SN.
      grid1[1, 1].Text = SR.OverviewReport_Company;
      grid1[1, 2].Text = SR.OverviewReport_Div;
      grid1[1, 3].Text = SR.OverviewReport_Location;
      grid1[1, 4].Text = SR.OverviewReport_Station;
      grid1[1, 5].Text = SR.OverviewReport_RelayName;
      grid1[1, 6].Text = SR.OverviewReport_Description;
      grid1[1, 7].Text = SR.OverviewReport_Mfr;
      grid1[1, 8].Text = SR.OverviewReport_Model;
      grid1[1, 9].Text = SR.OverviewReport_SN;
      grid1[1, ASST].Text = SR.OverviewReport_AssetTag;
      grid1[1, SPID].Text = SR.OverviewReport_SpecialID;
      grid1[1, FUNC].Text = SR.OverviewReport_Function;
      grid1[1, CRKT].Text = SR.OverviewReport_Circuit;
      grid1[1, PLAN].Text = SR.OverviewReport_TestPlanName;
      grid1[1, INTV].Text = SR.OverviewReport_RetestInterval;
      grid1[1, TEST].Text = SR.OverviewReport_TestName;
      grid1[1, PASS].Text = SR.OverviewReport_LastPass;
      grid1[1, PREV].Text = SR.OverviewReport_PriorPass;
      grid1[1, LAST].Text = SR.OverviewReport_LastRun;
      // The row 2 labels sit under the covered row 1 headers of the PASS, PREV and LAST groups;
      // the STAT column gets none.
      grid1[2, PASS].Text = SR.OverviewReport_Date;
      grid1[2, USER].Text = SR.OverviewReport_TestedBy;
      grid1[2, PREV].Text = SR.OverviewReport_Date;
      grid1[2, USER2].Text = SR.OverviewReport_TestedBy;
      grid1[2, LAST].Text = SR.OverviewReport_Date;
      grid1[2, USER3].Text = SR.OverviewReport_TestedBy;
      }

    /// <summary>
    /// Sizes the panel to the grid rather than the grid to the panel; the designer disables the
    /// grid's scroll bars, so the panel grows with it.
    /// </summary>
    private void DoLayout()
      {
      // A nested call, such as a SizeChanged raised while Width or Height is set below, returns at
      // once.
      if (m_bInLayout) return;
      m_bInLayout = true;
      // The grid sits at (5, 5), so this keeps a 5-pixel margin on the right and bottom.
      Width = 5 + grid1.Right;
      // Setting Width and Height can raise resize events, which the m_bInLayout guard stops from
      // re-entering.
      Height = 5 + grid1.Bottom;
      m_bInLayout = false;
      }
    #endregion

    #region Designer

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
      }

    /// <summary>
    /// Builds the 23-column grid with its covered header ranges and placeholder header text.
    /// RowCount 3 leaves one empty data row until the first resync sets the count back to 2.
    /// </summary>
    private void InitializeComponent()
      {
      GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle18 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle19 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle20 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle21 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle22 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle23 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle24 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle25 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle26 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle27 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle28 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle29 = new GridRangeStyle();
      GridRangeStyle gridRangeStyle30 = new GridRangeStyle();
      this.grid1 = new BoundGrid();
      ((ISupportInitialize)(this.grid1)).BeginInit();
      this.SuspendLayout();
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = ((GridCellActivateAction)((GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret)));
      this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
      this.grid1.ColCount = 23;
      this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
        new GridColWidth(0, 35),
        new GridColWidth(1, 72),
        new GridColWidth(2, 91),
        new GridColWidth(3, 78),
        new GridColWidth(4, 86),
        new GridColWidth(6, 81),
        new GridColWidth(7, 92),
        new GridColWidth(8, 68),
        new GridColWidth(9, 80),
        new GridColWidth(10, 61),
        new GridColWidth(11, 80),
        new GridColWidth(12, 74),
        new GridColWidth(14, 70),
        new GridColWidth(15, 76),
        new GridColWidth(16, 61),
        new GridColWidth(17, 70),
        new GridColWidth(18, 71),
        new GridColWidth(20, 73),
        new GridColWidth(21, 77),
        new GridColWidth(22, 29),
        new GridColWidth(23, 63)});
      this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
        GridRangeInfo.Cells(1, 21, 1, 23),
        GridRangeInfo.Cells(2, 21, 2, 22),
        GridRangeInfo.Cells(1, 4, 2, 4),
        GridRangeInfo.Cells(1, 3, 2, 3),
        GridRangeInfo.Cells(1, 6, 2, 6),
        GridRangeInfo.Cells(1, 7, 2, 7),
        GridRangeInfo.Cells(1, 8, 2, 8),
        GridRangeInfo.Cells(1, 9, 2, 9),
        GridRangeInfo.Cells(1, 10, 2, 10),
        GridRangeInfo.Cells(1, 11, 2, 11),
        GridRangeInfo.Cells(1, 12, 2, 12),
        GridRangeInfo.Cells(1, 14, 2, 14),
        GridRangeInfo.Cells(1, 15, 2, 15),
        GridRangeInfo.Cells(1, 16, 2, 16),
        GridRangeInfo.Cells(1, 1, 2, 1),
        GridRangeInfo.Cells(1, 2, 2, 2),
        GridRangeInfo.Cells(1, 17, 1, 18),
        GridRangeInfo.Cells(1, 19, 1, 20),
        GridRangeInfo.Cells(1, 13, 2, 13),
        GridRangeInfo.Cells(1, 5, 2, 5)});
      this.grid1.DefaultColWidth = 100;
      this.grid1.DefaultRowHeight = 23;
      this.grid1.ForceGridToExactSize = false;
      this.grid1.ForceVerticalFitToParent = false;
      this.grid1.ForeColor = SystemColors.ControlText;
      this.grid1.HighlightFrozenLine = false;
      this.grid1.HMargin = 10;
      this.grid1.HorizontalThumbTrack = true;
      this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
      this.grid1.HScrollPixel = true;
      this.grid1.Location = new Point(5, 5);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = Color.AliceBlue;
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = GridRangeInfo.Col(22);
      gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle2.Range = GridRangeInfo.Cell(1, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle2.StyleInfo.Text = "$Company";
      gridRangeStyle3.Range = GridRangeInfo.Cell(1, 2);
      gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle3.StyleInfo.Text = "$Division";
      gridRangeStyle4.Range = GridRangeInfo.Cell(1, 3);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "$Location";
      gridRangeStyle5.Range = GridRangeInfo.Cell(1, 4);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "$Station Name";
      gridRangeStyle6.Range = GridRangeInfo.Cell(1, 5);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Device Name";
      gridRangeStyle7.Range = GridRangeInfo.Cell(1, 6);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.StyleInfo.Text = "$Description";
      gridRangeStyle8.Range = GridRangeInfo.Cell(1, 7);
      gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle8.StyleInfo.Text = "$Manufacturer";
      gridRangeStyle9.Range = GridRangeInfo.Cell(1, 8);
      gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle9.StyleInfo.Text = "$Model";
      gridRangeStyle10.Range = GridRangeInfo.Cell(1, 9);
      gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle10.StyleInfo.Text = "Serial Number";
      gridRangeStyle11.Range = GridRangeInfo.Cell(1, 10);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle11.StyleInfo.Text = "$Asset Tag";
      gridRangeStyle12.Range = GridRangeInfo.Cell(1, 11);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle12.StyleInfo.Text = "$Special ID";
      gridRangeStyle13.Range = GridRangeInfo.Cell(1, 12);
      gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle13.StyleInfo.Text = "$Function";
      gridRangeStyle14.Range = GridRangeInfo.Cell(1, 13);
      gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle14.StyleInfo.Text = "$Circuit";
      gridRangeStyle15.Range = GridRangeInfo.Cell(1, 14);
      gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle15.StyleInfo.Text = "$Test Plan Name";
      gridRangeStyle16.Range = GridRangeInfo.Cell(1, 15);
      gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle16.StyleInfo.Text = "$Retest Interval";
      gridRangeStyle17.Range = GridRangeInfo.Cell(1, 16);
      gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle17.StyleInfo.Text = "$Test Name";
      gridRangeStyle18.Range = GridRangeInfo.Cell(1, 17);
      gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle18.StyleInfo.Text = "$Latest Test (passed)";
      gridRangeStyle19.Range = GridRangeInfo.Cell(1, 18);
      gridRangeStyle19.StyleInfo.BaseStyle = "";
      gridRangeStyle19.StyleInfo.Text = "";
      gridRangeStyle20.Range = GridRangeInfo.Cell(1, 19);
      gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle20.StyleInfo.Text = "$Prior Test (Passed)";
      gridRangeStyle21.Range = GridRangeInfo.Cell(1, 20);
      gridRangeStyle21.StyleInfo.BaseStyle = "";
      gridRangeStyle21.StyleInfo.Text = "";
      gridRangeStyle22.Range = GridRangeInfo.Cell(1, 21);
      gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle22.StyleInfo.Text = "$Latest Test Run";
      gridRangeStyle23.Range = GridRangeInfo.Cells(1, 22, 1, 23);
      gridRangeStyle23.StyleInfo.BaseStyle = "";
      gridRangeStyle23.StyleInfo.Text = "";
      gridRangeStyle24.Range = GridRangeInfo.Cell(2, 17);
      gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle24.StyleInfo.Text = "Date";
      gridRangeStyle25.Range = GridRangeInfo.Cell(2, 18);
      gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle25.StyleInfo.Text = "$Tested by";
      gridRangeStyle26.Range = GridRangeInfo.Cell(2, 19);
      gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle26.StyleInfo.Text = "Date";
      gridRangeStyle27.Range = GridRangeInfo.Cell(2, 20);
      gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle27.StyleInfo.Text = "$Tested by";
      gridRangeStyle28.Range = GridRangeInfo.Cell(2, 21);
      gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle28.StyleInfo.Text = "$Date";
      gridRangeStyle29.Range = GridRangeInfo.Cell(2, 22);
      gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle29.StyleInfo.Text = "";
      gridRangeStyle30.Range = GridRangeInfo.Cell(2, 23);
      gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle30.StyleInfo.Text = "$Tested by";
      this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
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
        gridRangeStyle30});
      this.grid1.ResizeColsBehavior = ((GridResizeCellsBehavior)(((((GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.OutlineHeaders)
        | GridResizeCellsBehavior.InsideGrid)
        | GridResizeCellsBehavior.OnlyHeader)
        | GridResizeCellsBehavior.IgnoreHeaders)));
      this.grid1.RightToLeft = RightToLeft.No;
      this.grid1.RowCount = 3;
      this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
        new GridRowHeight(0, 21)});
      this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grid1.Size = new Size(1776, 126);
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
      // ReportOverviewPanel
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.grid1);
      this.Name = "ReportOverviewPanel";
      this.Size = new Size(1862, 535);
      ((ISupportInitialize)(this.grid1)).EndInit();
      this.ResumeLayout(false);
      }

    #endregion
    }
  }
