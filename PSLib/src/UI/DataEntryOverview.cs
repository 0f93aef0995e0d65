/*
 * Shows and edits one data-entry test step in two modes that share a single screen position. When
 * no test is running, the details control edits the step's item definitions and resolves item
 * selection and insert positions. When a test is running, gridRuntime is rebuilt from the step's
 * items and the current run's parallel result list, and each value and rating cell is bound back
 * to that result. CellChanged receives edits from the bound cells and updates the item and the
 * step rating. It then refreshes the needs-entry markers, the overall rating row and gridOverlay,
 * a one-cell banner that warns about incomplete entry. SetTestRunning switches between the two
 * modes, and ResyncToModel redraws whichever mode is current.
 */
namespace Obsaro.PSLib.UI
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Windows.Forms;
  using Syncfusion.Windows.Forms.Grid;
  using Obsaro.F6.Model;
  using Obsaro.Infrastructure;
  using Obsaro.Preferences;
  using Obsaro.PSLib.LocalizedStrings;
  using CysaRo;
  using CysaRo = global::CysaRo;
  using Obsaro.Util;
  using Obsaro.UI.Grid;
  using Obsaro.UI.LeafPanels;
  using Obsaro.UI.OuterTabPanels;
  using Obsaro.UI.Shared;

  /// <summary>
  /// UserControl derivative that is not directly resident on a baseform, but rather
  /// is placed in a form hosted within IG's workspace.  Displays data entry information
  /// via two grids.
  /// </summary>
  public partial class DataEntryOverview : PSLeafPanelBase, ICellChangeListener
  {
    #region KEY ATTRIBUTES

    /// <summary>
    /// Singleton test delegate accessor
    /// </summary>
    private DataEntryStep DataEntryStep
    {
      // Hard cast: if m_oTest holds any other test type, this throws InvalidCastException, so
      // every caller must first be on a plain data-entry step.
      get { return (DataEntryStep)m_oTest; }
    }

    /// <summary>
    /// Returns null when the step has no current run. Otherwise it returns the first test point's
    /// primary result, whose ResultItems run parallel to DataEntryStep.Items by index.
    /// </summary>
    private ResultInfoDataEntryStep CurrentResult
    {
      get { return DataEntryStep.CurrentTestRun == null ? null : (ResultInfoDataEntryStep)DataEntryStep.CurrentTestRun.TestPointResults[0].PrimaryResult; }
    }

    /// <summary>
    /// Builds the full SelectedItems list on every call and only checks whether it is empty.
    /// </summary>
    public bool HasSelectedItem
    {
      get { return SelectedItems.Count > 0; }
    }

    /// <summary>
    /// Give the previous item an index of 0 and the next item an index of 1.  Now return
    /// the item to insert before.
    /// </summary>
    public int InsertBeforeTarget
    {
      // Example: items 0 to 4 with items 2 and 3 selected gives Min(5, 2, 3) = 2, so the insert
      // goes in front of item 2.
      get
      {
        // The first selected item in the step wins. With no item row selected, the item count
        // comes back, which inserts at the end.
        int ixTarget = DataEntryStep.Items.Count;

        // Rows whose tag is not a DataEntryItem, such as the second or third row of an item, are
        // skipped, so they have no effect on the target.
        foreach(int ixRow in ctrlDetails.Grid.SelectedRows)
        {
          // An item's first row holds the item in its tag. Items take two or three grid rows
          // each, so the row number alone does not give the item's index.
          if(ctrlDetails.Grid[ixRow, 0].Tag is DataEntryItem)
            ixTarget = Math.Min(ixTarget, DataEntryStep.Items.IndexOf((DataEntryItem)ctrlDetails.Grid[ixRow, 0].Tag));
        }

        return ixTarget;
      }
    }

    /// <summary>
    /// Essentially the same stuff as InsertBeforeTarget, for the item to insert after.
    /// </summary>
    public int InsertAfterTarget
    {
      // Example: items 0 to 4 with items 1 and 3 selected gives Max(-1, 1, 3) = 3, and the result
      // is 4, the slot right after item 3.
      get
      {
        // The last selected item in the step wins, plus one. With no item row selected, 0 comes
        // back, which inserts at the start.
        int ixTarget = -1;

        foreach(int ixRow in ctrlDetails.Grid.SelectedRows)
        {
          // Only tagged first rows count here. Unlike SelectedItems, a selected lower row does not
          // map back to its item.
          if(ctrlDetails.Grid[ixRow, 0].Tag is DataEntryItem)
            ixTarget = Math.Max(ixTarget, DataEntryStep.Items.IndexOf((DataEntryItem)ctrlDetails.Grid[ixRow, 0].Tag));
        }

        return 1 + ixTarget;
      }
    }

    public List<DataEntryItem> SelectedItems
    {
      get
      {
        List<DataEntryItem> alSelectedItems = new List<DataEntryItem>();
        // Collected once up front. The loop below then tests each row against these ranges.
        GridRangeInfoList selRows = ctrlDetails.Grid.Selections.GetSelectedRows(false, true);

        if(selRows.Count > 0)
        {
          // Selecting an item's first row, or the row below it, selects that item. The row below
          // maps back to the tagged row above it. The Contains check keeps an item from being
          // added twice when both rows are selected. Items come out in grid row order.
          for(int ixRow = s_ixRow1stItem; ixRow <= ctrlDetails.Grid.RowCount; ixRow++)
          {
            if(selRows.AnyRangeContains(GridRangeInfo.Row(ixRow)))
            {
              if(ctrlDetails.Grid[ixRow, 0].Tag is DataEntryItem)
                alSelectedItems.Add((DataEntryItem)ctrlDetails.Grid[ixRow, 0].Tag);
              else if(ctrlDetails.Grid[ixRow - 1, 0].Tag is DataEntryItem &&
                      !alSelectedItems.Contains((DataEntryItem)ctrlDetails.Grid[ixRow - 1, 0].Tag))
                alSelectedItems.Add((DataEntryItem)ctrlDetails.Grid[ixRow - 1, 0].Tag);
            }
          }
        }
        return alSelectedItems;
      }
    }

    public override string HelpContext
    {
      get { return "281"; }
    }

    #endregion

    /// <summary>
    /// Const.  Where do items start in a I.G. according to our template.
    /// </summary>
    private const int s_ixRow1stItem = 3;

    /// <summary>
    /// Const. A runtime grid should have '1 stuff' in column one. Then 
    /// a 'row of style' starting here and then the 1st item should come
    /// shortly thereafter.
    /// </summary>
    private const int s_ixRow1stRuntimeItem = 3;

    #region COLUMN ENUMERATOR

    /// <summary>
    /// Column indexes in gridRuntime. Column 1 gets the 1-based item number and is the first column
    /// of the row-header and spacer ranges. Column 2 holds the item label and is bolded. Column 3
    /// holds the item text.
    /// </summary>
    private const int BNR = 1;

    private const int HDR = 2;

    private const int RNUM = 1;

    private const int RLBL = 2;

    private const int RTXT = 3;

    /// <summary>
    /// Column 4 holds the value editor, and the overall row shows its caption there. Column 5 holds
    /// the rating, shown as a choice list or as read-only text. Column 6 holds the pass/fail image,
    /// indexed by the EPassFail value. Column 7 shows "!" while the row still needs entry.
    /// </summary>
    private const int RVAL = 4;

    private const int RPFE = 5;

    private const int RPFI = 6;

    private const int RREQ = 7;

    #endregion

    /// <summary>
    /// True while a test run is live. It selects which grid ResyncToModel shows and which control
    /// LayoutControls sizes the panel to. It also gates the cue update when a cell is left.
    /// </summary>
    private bool m_bShowLiveData;
    private System.ComponentModel.IContainer components;
    private BoundGrid gridRuntime;
    private BoundGrid gridOverlay;
    private Panel panel1;
    private Label lblTitle;
    private TextBox txtTitle;
    private HintPanelButton btnText;
    private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
    private DataEntryDetailsControl ctrlDetails;

    #region CONSTRUCTION

    public DataEntryOverview()
    {
      this.InitializeComponent();
      this.InitializeGrid();
      this.InitializeLiterals();

      // gridRuntime starts hidden because the panel opens in the editing mode.
      // SetTestRunning(true) followed by a resync makes it visible.
      gridRuntime.Visible = false;
      this.PreferredLocation = new Point(5, 50);

      txtTitle.Validated += new System.EventHandler(this.txtTitle_Validated);
      btnText.Click += new EventHandler(this.btnText_Click);

      gridRuntime.CurrentCellActivated += new EventHandler(this.gridRuntime_CurrentCellActivated);
      gridRuntime.CurrentCellDeactivating += new CancelEventHandler(this.gridRuntime_CurrentCellDeactivating);
      gridRuntime.KeyDown += new KeyEventHandler(this.gridRuntime_OnKeyDown);

      // Enter moves the current cell down, and with WrapRow the move runs on past the end of a
      // row. gridRuntime_OnKeyDown overrides this on the rating column so the move jumps straight
      // to the next editable value.
      gridRuntime.Model.Options.WrapCellBehavior |= GridWrapCellBehavior.WrapRow;
      gridRuntime.Model.Options.EnterKeyBehavior = GridDirectionType.Down;
    }

    /// <summary>
    /// A test stopping forces focus off the runtime editors and hides the incomplete banner. If the
    /// panel is not showing, the redraw is put off by setting NeedsResync instead of being done
    /// now.
    /// </summary>
    public void SetTestRunning(bool bIsRunning)
    {
      if(!bIsRunning)
      {
        ctrlDetails.Focus(); //work around: c# can't seem to lose focus once it has it; this takes the heat off the textboxes and allows to lose focus properly.
        gridOverlay.Visible = false;
      }

      m_bShowLiveData = bIsRunning;

      if(IsShowing)
        this.ResyncToModel();
      else
        NeedsResync = true;
    }

    #endregion

    #region OVERRIDES

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Both grids sit at the same point 15 pixels below the title box. Only one is visible at a
      // time, so they never overlap on screen.
      ctrlDetails.Location = new System.Drawing.Point(5, txtTitle.Bottom + 15);
      ctrlDetails.Grid.SizingParent  = Parent;
      gridRuntime.Location = new System.Drawing.Point(5, txtTitle.Bottom + 15);
      gridRuntime.SizingParent = Parent;
      // The banner is pinned to the top edge of gridRuntime, 100 pixels in from its right edge,
      // and raised above it. It starts empty and hidden until UpdateIncompleteDataCue decides what
      // it should say.
      gridOverlay.Location = new System.Drawing.Point(gridRuntime.Right - gridOverlay.Width - 100, gridRuntime.Top);
      gridOverlay.BringToFront();
      
      gridOverlay[1, 1].Text = string.Empty;
      gridOverlay.Visible = false;

      StyledGrid.ExpandTableBanners(ctrlDetails.Grid, gridRuntime, gridOverlay);
    }


    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      // Runs after every layout pass so the panel's size keeps following whichever grid is
      // visible.
      LayoutControls();
    }

    #endregion

    #region EVENT HANDLERS

    /// <summary>
    /// For StationBatteryTest the box edits the current run's comment. With no current run the text
    /// is dropped, although ResyncToModel makes the box read-only in that case. Every other step
    /// stores the box text as the step's own text.
    /// </summary>
    private void txtTitle_Validated(object sender, EventArgs e)
    {
      //IF item is stationBatteryTest we need to save the comment to the currenttestrun
      if(this.m_oTest is StationBatteryTest)
      {
        var testRun = ((HistorizedTestBase)this.m_oTest).CurrentTestRun;
        if(testRun != null)
          testRun.Comment = txtTitle.Text;
      }
      else
      {
        this.DataEntryStep.Text = txtTitle.Text;
      }
    }

    private void btnText_Click(object sender, EventArgs e)
    {
      // The ... button is only visible when ResyncToModel found a current run, so testRun is
      // expected to be non-null here.
      if(this.m_oTest != null)
      {
        TestRun testRun = ((HistorizedTestBase)this.m_oTest).CurrentTestRun;
        using(var dialog = new SimpleTextDialog("Test Run Comments", testRun.Comment, false))
        {
          if(DialogResult.OK == dialog.ShowDialog(this.TopLevelControl))
          {
            // On OK the dialog text goes to both the run comment and the title box, which keeps
            // the two in step without a resync.
            testRun.Comment = txtTitle.Text = dialog.SimpleText;
          }
        }
      }
    }

    /// <summary>
    /// While a cell is being entered the incomplete-data cue is put away; it is shown again, for
    /// the values as they then stand, when the cell is left.
    /// </summary>
    void gridRuntime_CurrentCellActivated(object sender, EventArgs e)
    {
      gridOverlay.Visible = false;
    }

    void gridRuntime_CurrentCellDeactivating(object sender, CancelEventArgs e)
    {
      // When no test is running, or there is no result to check, the cue stays as it is.
      if(m_bShowLiveData && CurrentResult != null)
        UpdateIncompleteDataCue();
    }

    void gridRuntime_OnKeyDown(object sender, KeyEventArgs e)
    {
      // Enter on the rating column, or Enter on the value column when that row's rating is
      // read-only, moves to the next row below whose value cell is editable. Setting Handled stops
      // the default move down. If no such row exists, the default move down happens instead.
      if(e.KeyCode == Keys.Return && (gridRuntime.CurrentCell.ColIndex == RPFE || 
        (gridRuntime.CurrentCell.ColIndex == RVAL && gridRuntime[gridRuntime.CurrentCell.RowIndex, RPFE].ReadOnly)))
      {
        // The bound is RowCount exclusive, so the overall-rating row at the very bottom is never a
        // target.
        for(int ix = (gridRuntime.CurrentCell.RowIndex + 1); ix < gridRuntime.RowCount; ix++)
        {
          if(!gridRuntime[ix, RVAL].ReadOnly)
          {
            gridRuntime.CurrentCell.MoveTo(ix, RVAL, GridSetCurrentCellOptions.SetFocus);
            e.Handled = true;
            break;
          }
        }
      }
    }

    #endregion

    #region RES/RESP

    protected override void ResyncToModel()
    {
      // This compares against the old m_oTest, so it has to run before m_oTest is reassigned a few
      // lines below. Moving to a different test clears the undo and redo stacks.
      if(m_oTest != this.PSDispatcher.Test)
        this.ResetActionStacks();

      gridRuntime.Visible = m_bShowLiveData;

      if(m_bShowLiveData)
      {
        ctrlDetails.Hide();
      }
      else
      {
        ctrlDetails.Show();
      }

      m_oTest = this.PSDispatcher.Test;
      
      //check for electrician specific madness
      if(this.m_oTest is StationBatteryTest)
      {
        // With no current run there is no comment to edit, so the box is cleared and locked and
        // the ... button is hidden.
        lblTitle.Text = SR.DEStep_TitleElectrician;
        if(((HistorizedTestBase)m_oTest).CurrentTestRun == null)
        {
          txtTitle.Text = String.Empty;
          txtTitle.ReadOnly = true;
          btnText.Visible = false;
        }
        else
        {
          txtTitle.Text = ((HistorizedTestBase)m_oTest).CurrentTestRun.Comment;
          txtTitle.ReadOnly = false;
          btnText.Visible = true;
        }
      }
      else // check if general
      {
        // Plain steps show the step text in the box under one of two captions, picked by whether a
        // run is live.
        lblTitle.Text = m_bShowLiveData ? SR.DEStep_Title : SR.DEStep_AskTitle;
        txtTitle.Text = DataEntryStep.Text;
        txtTitle.ReadOnly = false;
        btnText.Visible = false;
      }

      if(this.m_oTest is StationBatteryTest)
      {
        // The Details tab's last hint control is enabled from
        // CanEnableResumePreviousDataEntryButton. The second argument passed to it is true only
        // when no test is running.
        var ctrls = ((OuterTabPanelBase) Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details)).HintControls;
        ctrls[ctrls.Length - 1].Enabled = CanEnableResumePreviousDataEntryButton((HistorizedTestBase)m_oTest, !m_bShowLiveData);
      }

      if(m_bShowLiveData)
      {
        // The cue must be updated after the rebuild, because GetDataEntryStatus reads the
        // NeedsEntry flags that the rebuild may clear.
        this.ResyncSingleGridToModel(gridRuntime, true);
        this.UpdateIncompleteDataCue();
      }
      else
        ctrlDetails.SetModel(m_oTest, EPSTestStepType.DataEntry);

      LayoutControls();
    }

    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      // The runtime grid is always rebuilt from scratch, and bPreserveColumnWidths is not used on
      // that path. Any other grid hands the work to the details control.
      if(oGrid == gridRuntime)
      {
        ResyncRuntimeGrid();
        return;
      }

      ctrlDetails.Resync();
    }

    private void ResyncRuntimeGrid()
    {
      // Cuts the grid back to its two header rows, which throws away every row from the last
      // build. One row per item is then added back.
      gridRuntime.RowCount = s_ixRow1stRuntimeItem- 1;

      //start at row 1 bc of headers, row 0 is always hidden
      int ixGridRow = -1;

      //go throug the items
      int ixItem;
      // The loop indexes CurrentResult.ResultItems with the same index, so the result must hold at
      // least as many entries as the step has items.
      int cItems = DataEntryStep.Items.Count;

      gridRuntime.RowCount += cItems;
      // Image and row-header styles are applied once to the whole item block, from row 3 to the
      // last item row, before the rows are filled in.
      gridRuntime.MakeImageCells(GridRangeInfo.Cells(3, RPFI, gridRuntime.RowCount, RPFI), GeneralImagesHelper.PassFailImageList, -1);
      gridRuntime.SetBaseStyle(EGridBaseStyle.RowHeader, GridRangeInfo.Cells(3, BNR, gridRuntime.RowCount, RTXT));

      //set the 2 orides to the gridcontrols text (bypass binding)
      this.Text = this.DataEntryStep.Text;

      //Iterate over ALL items
      for(ixItem = 0; ixItem < cItems; ixItem++)
      {
        DataEntryItem oItem = DataEntryStep.Items[ixItem];
        DataEntryResultItem oData = CurrentResult.ResultItems[ixItem];

        // A stored value with a rating other than NA clears the item's flag. Nothing in this
        // method sets the flag back to true.
        if(!string.IsNullOrEmpty(oData.Value) && oData.Rating != EPassFail.NA)
        {
          oItem.NeedsEntry = false;
        }

        //Make the fat items, set to bold
        ixGridRow = ixItem + s_ixRow1stRuntimeItem;
        // Example: item 0 goes on grid row 3 and shows the number 1. Item 4 goes on row 7.
        gridRuntime.SetCellValue(ixGridRow, BNR, ixItem + 1);
        gridRuntime.SetCellValue(ixGridRow, RLBL, oItem.Label);
        gridRuntime.SetCellValue(ixGridRow, RTXT, oItem.Text);
        gridRuntime[ixGridRow, HDR].Font.Bold = gridRuntime[ixGridRow, RTXT].Font.Bold = true;
        // Each item's text cell is bolded, one point larger, and padded 5 pixels above and below,
        // so it stands out from the label.
        gridRuntime[ixGridRow, RTXT].Font.Size = gridRuntime[ixGridRow, RTXT].Font.Size + 1;

        gridRuntime[ixGridRow, RTXT].TextMargins.Top       = 
        gridRuntime[ixGridRow, RTXT].TextMargins.Bottom    = 5;

        //depending on the type we have to set the v column correctly
        switch(oItem.DataType)
        {
          //Text
          case EDataEntryData.InputText:
            gridRuntime.SetTextBinding(ixGridRow, RVAL, this, oItem, oData, "Value");
            break;

          //Integer
          case EDataEntryData.InputInteger:
            gridRuntime.SetIntegerBinding(ixGridRow, RVAL, this, oItem, oData, "ValueInt", "0");
            break;

          //Double
          case EDataEntryData.InputDouble:
            gridRuntime.SetDecimalBinding(ixGridRow, RVAL, this, oItem, oData, "ValueDouble", "0.###");
            break;

          //Choice
          case EDataEntryData.InputChoice:
          case EDataEntryData.NumberedList:
            // Choices are split on commas with no trimming, so "Low, High" yields "Low" and "
            // High". Null choices give an empty list.
            StringCollection choices = new StringCollection();
            if(oItem.Choices != null)
              choices.AddRange(oItem.Choices.Split(','));

            EGridBaseStyle eBase = (oItem.DataType == EDataEntryData.NumberedList) ? EGridBaseStyle.ChoiceNumberedList : EGridBaseStyle.Choice;
            gridRuntime.SetBaseStyle(ixGridRow, RVAL, eBase);
            gridRuntime.SetChoiceListBinding(ixGridRow, RVAL, this, oItem, oData, "Value", choices);
            break;

          //Boolean
          case EDataEntryData.InputYesNo:
            gridRuntime.SetCheckBoxBinding(ixGridRow, RVAL, this, oItem, oData, "ValueBool");
            break;

          default:
            // Items whose data type has no input editor get no value binding, and their value cell
            // is styled as not selectable.
            gridRuntime.SetBaseStyle(ixGridRow, RVAL, EGridBaseStyle.RowNotSelectable);
            break;
        }

        //Now we need to decide what to do with the rating
        switch(oItem.RatingPrompt)
        {
          case EDataEntryRatingPrompt.DontShow:
            gridRuntime.SetBaseStyle(ixGridRow, RPFE, EGridBaseStyle.RowNotSelectable);
            break;

          case EDataEntryRatingPrompt.Evaluate:
            // Evaluated ratings are shown as localized read-only text. CellChanged writes a new
            // rating here after each value edit.
            gridRuntime.SetCellReadOnly(ixGridRow, RPFE, true);
            gridRuntime.SetCellValue(ixGridRow, RPFE, ((EnumLocalizer)CysaRo.CysaRo.Localizer).EnumString(typeof(EPassFail), oData.Rating, "MANUAL"));
            break;

          case EDataEntryRatingPrompt.Prompt:
            gridRuntime.SetBaseStyle(ixGridRow, RPFE, EGridBaseStyle.ChoiceNumberedList);
            gridRuntime.SetEnumBinding(ixGridRow, RPFE, this, oItem, oData, "Rating", (EnumLocalizer)CysaRo.CysaRo.Localizer, 
                                       typeof(EPassFail), "MANUAL", EPassFail.None);
            gridRuntime.SetImageIndex(ixGridRow, RPFI, (int)oData.Rating);
            break;
        }

        // The flag is set after both bindings, so it reflects the rating as the cell will show it.
        SetNeedsEntryFlag(ixGridRow, TestNeedsEntry(oItem, oData));

        //for all cases
        gridRuntime.SetImageIndex(ixGridRow, RPFI, (int) (oData.Rating));
      }

      //For ok the manual overall final rating
      //Add 2 to account for the spacer row
      gridRuntime.RowCount += 2;
      // Example: 4 items gives 2 + 4 = 6 rows, then 8. Row 7 becomes a 5-pixel spacer and row 8
      // becomes the overall-rating row that UpdateOverallRating finds at RowCount.
      ixGridRow = gridRuntime.RowCount;

      //set the last row to small. Set the row above the spacer to its default color and truncate...
      gridRuntime.RowHeights[ixGridRow - 1] = 5;
      gridRuntime.SetBaseStyle(EGridBaseStyle.Spacer, GridRangeInfo.Row(ixGridRow - 1));
      gridRuntime.SetBaseStyle(EGridBaseStyle.Spacer, GridRangeInfo.Cells(ixGridRow, BNR, ixGridRow, RTXT));
      gridRuntime.SetCellBackColor(BackColor, GridRangeInfo.Row(ixGridRow - 1));
      gridRuntime.SetCellBackColor(BackColor, GridRangeInfo.Cells(ixGridRow, BNR, ixGridRow, RTXT));

      //The overall rating always wants choice list to eval to n/a
      gridRuntime.SetBaseStyle(ixGridRow, RVAL, EGridBaseStyle.ColumnHeader1);
      gridRuntime.SetCellValue(ixGridRow, RVAL, SR.DEDlg_OvrRating);

      // The overall rating can only be edited when the step itself uses the prompt mode.
      if(DataEntryStep.RatingPrompt != EDataEntryRatingPrompt.Prompt)
        gridRuntime.SetCellReadOnly(ixGridRow, RPFE, true);

      //same old same old
      gridRuntime.MakeImageCell(ixGridRow, RPFI, GeneralImagesHelper.PassFailImageList, -1);

      UpdateOverallRating();

      //Autofit the desciption and text rows, since we dont need to wrap desc text
      gridRuntime.RowHeights.ResizeToFit(GridRangeInfo.Cols(RLBL, RTXT), GridResizeToFitOptions.NoShrinkSize);

      //Hack: de-dup borders
      gridRuntime.ClearCellBorders(GridRangeInfo.Cells(s_ixRow1stRuntimeItem, RPFI, ixGridRow, 7));
    }
    #endregion

    #region GRID CHANGE EVENTS

    /// <summary>
    /// Called when one of the grids changes.  Snag the new value/rating for the item
    /// in question and update the underlying item.
    /// </summary>
    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, Object oDataSource, 
                            String sDataMember, Object oTag, Object oNewValue, Object oOldValue)
    {
      // These stay null for the overall-rating case, which skips the per-row flag update and the
      // step evaluation below.
      DataEntryItem oItem = null;
      DataEntryResultItem oData = null;

      switch(sDataMember)
      {
        case "Rating":
          oData = (DataEntryResultItem) oDataSource;
          oItem = (DataEntryItem) oTag;
          // A manual rating change only needs its image refreshed. The flag and the step rating
          // are handled after the switch.
          oSrcGrid.SetImageIndex(ixRow, RPFI, (int)oData.Rating);
          break;

        case "Value":
        case "ValueDouble":
        case "ValueInt":
        case "ValueBool":
          oData = (DataEntryResultItem) oDataSource;
          oItem = (DataEntryItem) oTag;
          // Any edited value counts as entered, even if the value was cleared.
          oItem.NeedsEntry = false;
          if(oItem.RatingPrompt == EDataEntryRatingPrompt.Evaluate)
          {
            oItem.EvaluatePassFail(oData);
            // The rating cell is read-only for evaluated items, so the grid is told to ignore that
            // for the one write and then restored.
            oSrcGrid.IgnoreReadOnly = true;
            oSrcGrid.SetCellValue(ixRow, RPFE, ((EnumLocalizer)CysaRo.CysaRo.Localizer).EnumString(typeof(EPassFail), oData.Rating, "MANUAL"));
            oSrcGrid.SetImageIndex(ixRow, RPFI, (int)oData.Rating);
            oSrcGrid.IgnoreReadOnly = false;
          }

          break;

        //This is the overall final rating
        case "OverallRating":
          break;

        default:
          // Unknown members return before the cue and the overall row are refreshed.
          return;
      }

      if(oItem != null && oData != null)
      {
        SetNeedsEntryFlag(ixRow, TestNeedsEntry(oItem, oData));
        // The step's pass/fail is worked out again from the whole current result after each item
        // change, before the overall row reads it back.
        DataEntryStep.EvaluatePassFail(this.CurrentResult);
      }
      UpdateIncompleteDataCue();
      UpdateOverallRating();
    }

    #endregion

    #region GRID RENDERING

    private void InitializeGrid()
    {
      //RUNTIME GRID
      gridRuntime.BeginUpdate();
      // Row 0 and column 0 are hidden. Row 1 holds the banner and row 2 holds the column headings,
      // and both are frozen as headers.
      gridRuntime.HideCols[0] = gridRuntime.HideRows[0] = true;
      gridRuntime.DropDownRowCount = 30;

      gridRuntime.HeaderRowCount = gridRuntime.Rows.FrozenCount = s_ixRow1stRuntimeItem - 1;

      gridRuntime.ForceVerticalFitToParent = true;
      gridRuntime.ColWidths[RPFI] = StylePreferences.GridButtonCellWidth;
      gridRuntime.ColWidths[RREQ] = 10;
      gridRuntime.VMargin = 40;
      gridRuntime.EndUpdate();

      //OVERLAY GRID
      gridOverlay.BeginUpdate();
      gridOverlay.HideCols[0] = gridOverlay.HideRows[0] = true;
      gridOverlay.RowSelectionMode = EGridRowSelectionMode.None;
      gridOverlay.ForceGridToExactSize = true;
      gridOverlay.EndUpdate();
    }

    private void InitializeLiterals()
    {
      lblTitle.Text = SR.DEStep_AskTitle;
      // Fills the banner and column headings with localized text. The literal texts set in
      // InitializeComponent are replaced here.
      gridRuntime.SetCellValue(1, 1, SR.DEDlg_GridTitle);
      gridRuntime.SetCellValue(2, 2, SR.DEDlg_Label);
      gridRuntime.SetCellValue(2, 3, SR.DEDlg_Detail);
      gridRuntime.SetCellValue(2, 4, SR.DEDlg_Value);
      gridRuntime.SetCellValue(2, 5, SR.DEDlg_ItemRating);
    }

    private void UpdateOverallRating()
    {
      // The overall rating always sits in the grid's last row, as laid out by ResyncRuntimeGrid.
      int ixRow = gridRuntime.RowCount;

      // In prompt mode the cell is a choice bound to CurrentResult.PassFail. Otherwise it shows
      // the computed rating as text.
      if(DataEntryStep.RatingPrompt == EDataEntryRatingPrompt.Prompt)
        gridRuntime.SetEnumBinding(ixRow, RPFE, this, null, CurrentResult, "PassFail",
          (EnumLocalizer)CysaRo.CysaRo.Localizer, typeof(EPassFail), "MANUAL", EPassFail.None, EPassFail.NA);
      else
        gridRuntime.SetCellValue(ixRow, RPFE, ((EnumLocalizer)CysaRo.CysaRo.Localizer).EnumString(typeof(EPassFail), CurrentResult.PassFail, "MANUAL"));

      // The overall row is flagged only while a prompted overall rating is still None.
      bool bNeedsEntry = CurrentResult.PassFail == EPassFail.None && DataEntryStep.RatingPrompt == EDataEntryRatingPrompt.Prompt;
    
      SetNeedsEntryFlag(ixRow, bNeedsEntry);
      gridRuntime.SetImageIndex(ixRow, RPFI, (int)CurrentResult.PassFail);
    }

    #endregion

    #region NEWSTUFF

    /// <summary>
    /// Sets/clears the checkered flag at the front of a row; which indicates that someone need to specify a value.
    /// </summary>
    private void SetNeedsEntryFlag(int ixRow, bool bNeedsEntry)
    {
      gridRuntime.SetCellValue(ixRow, RREQ, bNeedsEntry ? "!" : string.Empty);
    }

    /// <summary>
    /// Determine whether the indicated item needs a value.  Mostly it, uh, comes down to
    /// whether or not the evaluation process determined that it is missing.
    /// </summary>
    private bool TestNeedsEntry(DataEntryItem oItem, DataEntryResultItem oData)
    {
      // Example: an Evaluate item rated NA needs entry even if its flag is false. A Prompt item
      // depends only on whether its rating is NA, and ignores the flag.
      switch(oItem.RatingPrompt)
      {
        case EDataEntryRatingPrompt.DontShow:
          return oItem.NeedsEntry;

        case EDataEntryRatingPrompt.Evaluate:
          return oData.Rating == EPassFail.NA ? true : oItem.NeedsEntry;

        case EDataEntryRatingPrompt.Prompt:
          return oData.Rating == EPassFail.NA;
      }
      return oItem.NeedsEntry;
    }

    /// <summary>
    /// Determines where the data entry status is complete, incomplete, or incomplete required.
    /// </summary>
    private EDataEntryStatus GetDataEntryStatus()
    {
      // Example: a DontShow item that needs entry only sets this. A later Prompt item rated NA
      // returns IncompleteRequiredData at once. If only the DontShow item needs entry, the result
      // is IncompleteData.
      bool bNeedsSomething = false;

      int cItems = DataEntryStep.Items.Count;
      for(int i = 0; i < cItems; i++)
      {
        DataEntryItem oItem = DataEntryStep.Items[i];
        DataEntryResultItem oData = this.CurrentResult.ResultItems[i];

        if(TestNeedsEntry(oItem, oData))
        {
          bNeedsSomething = true;
          if(oItem.RatingPrompt != EDataEntryRatingPrompt.DontShow)
            return EDataEntryStatus.IncompleteRequiredData;
        }
      }
      return bNeedsSomething ? EDataEntryStatus.IncompleteData : EDataEntryStatus.OK;
    }

    /// <summary>
    /// Updates the incomplete data indicator.
    /// </summary>
    private void UpdateIncompleteDataCue()
    {
      // The banner text and its visibility are set together for each status. Any other value
      // leaves the banner as it was.
      switch(GetDataEntryStatus())
      {
        case EDataEntryStatus.OK:
          gridOverlay[1, 1].Text = string.Empty;
          gridOverlay.Visible = false;
          break;

        case EDataEntryStatus.IncompleteData:
          gridOverlay[1, 1].Text = SR.DEStep_Incomplete;
          gridOverlay.Visible = true;
          break;

        case EDataEntryStatus.IncompleteRequiredData:
          gridOverlay[1, 1].Text = SR.DEStep_IncompleteReq;
          gridOverlay.Visible = true;
          break;
      }
    }

    #endregion

    void LayoutControls()
    {
      // Adds a 5-pixel margin to the right and a 10-pixel margin below whichever grid is showing.
      Width = 5 + (m_bShowLiveData ? gridRuntime.Right : ctrlDetails.Right);
      Height = 10 + (m_bShowLiveData ? gridRuntime.Bottom : ctrlDetails.Bottom);
    }

    protected override bool SupportsUndoRedo
    {
      // Turns on undo and redo for this panel. ResyncToModel clears the stacks whenever the test
      // changes.
      get { return true; }
    }
    protected override void Dispose(bool disposing)
    {
      // Only managed components are released, and only when called from Dispose rather than from a
      // finalizer.
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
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
      this.gridRuntime = new Obsaro.UI.Grid.BoundGrid();
      this.gridOverlay = new Obsaro.UI.Grid.BoundGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblTitle = new System.Windows.Forms.Label();
      this.txtTitle = new System.Windows.Forms.TextBox();
      this.btnText = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.ctrlDetails = new DataEntryDetailsControl();
      ((System.ComponentModel.ISupportInitialize)(this.gridRuntime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridOverlay)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
      this.SuspendLayout();
      // 
      // gridRuntime
      // 
      this.gridRuntime.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.gridRuntime.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MakeNextEnabledCellCurrent;
      this.gridRuntime.ColCount = 7;
      this.gridRuntime.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 18),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 112),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 404),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 209),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 23)});
      this.gridRuntime.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6)});
      this.gridRuntime.DefaultColWidth = 100;
      this.gridRuntime.DefaultRowHeight = 23;
      this.gridRuntime.ForceGridToExactSize = false;
      this.gridRuntime.ForceVerticalFitToParent = false;
      this.gridRuntime.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridRuntime.HighlightFrozenLine = false;
      this.gridRuntime.HMargin = 10;
      this.gridRuntime.HorizontalThumbTrack = true;
      this.gridRuntime.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridRuntime.HScrollPixel = true;
      this.gridRuntime.Location = new System.Drawing.Point(17, 234);
      this.gridRuntime.MaxRows = -1;
      this.gridRuntime.Name = "gridRuntime";
      this.gridRuntime.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridRuntime.Properties.MarkColHeader = false;
      this.gridRuntime.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
      gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
      gridRangeStyle2.StyleInfo.BaseStyle = "ReadOnly";
      gridRangeStyle2.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
      gridRangeStyle2.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
      gridRangeStyle2.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
      gridRangeStyle2.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
      gridRangeStyle2.StyleInfo.Font.Bold = false;
      gridRangeStyle2.StyleInfo.Font.Facename = "Times New Roman";
      gridRangeStyle2.StyleInfo.Font.Italic = false;
      gridRangeStyle2.StyleInfo.Font.Size = 10F;
      gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
      gridRangeStyle2.StyleInfo.TextColor = System.Drawing.Color.Red;
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle3.StyleInfo.Text = "$DataEntry Items";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "#";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "$Label";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Detail";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.StyleInfo.Text = "$Value";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle8.StyleInfo.Text = "$P/F Rating*";
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
      gridRangeStyle9.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
      gridRangeStyle9.StyleInfo.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.gridRuntime.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
      this.gridRuntime.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeHeader
                  | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeTableBanner)
                  | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Multiple)));
      this.gridRuntime.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridRuntime.RowCount = 3;
      this.gridRuntime.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
      this.gridRuntime.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeHiddenState;
      this.gridRuntime.Size = new System.Drawing.Size(906, 114);
      this.gridRuntime.SizingParent = this;
      this.gridRuntime.SmartSizeBox = false;
      this.gridRuntime.TabIndex = 4;
      this.gridRuntime.ThemesEnabled = true;
      this.gridRuntime.UseNewLayoutApproach = false;
      this.gridRuntime.UseRightToLeftCompatibleTextBox = true;
      this.gridRuntime.VerticalThumbTrack = true;
      this.gridRuntime.VMargin = 10;
      this.gridRuntime.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridRuntime.VScrollPixel = true;
      this.gridRuntime.WatermarkString = null;
      this.gridRuntime.WrapByColumns = false;
      // 
      // gridOverlay
      // 
      this.gridOverlay.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.gridOverlay.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MakeNextEnabledCellCurrent;
      this.gridOverlay.ColCount = 1;
      this.gridOverlay.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 18),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 253)});
      this.gridOverlay.DefaultColWidth = 100;
      this.gridOverlay.DefaultRowHeight = 23;
      this.gridOverlay.ForceGridToExactSize = false;
      this.gridOverlay.ForceVerticalFitToParent = false;
      this.gridOverlay.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridOverlay.HighlightFrozenLine = false;
      this.gridOverlay.HMargin = 10;
      this.gridOverlay.HorizontalThumbTrack = true;
      this.gridOverlay.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOverlay.HScrollPixel = true;
      this.gridOverlay.Location = new System.Drawing.Point(995, 234);
      this.gridOverlay.MaxRows = -1;
      this.gridOverlay.Name = "gridOverlay";
      this.gridOverlay.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridOverlay.Properties.MarkColHeader = false;
      this.gridOverlay.Properties.MarkRowHeader = false;
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
      gridRangeStyle10.StyleInfo.Text = "$Required data entry incomplete";
      this.gridOverlay.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle10});
      this.gridOverlay.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcludeHeader
                  | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeTableBanner)
                  | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Multiple)));
      this.gridOverlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridOverlay.RowCount = 1;
      this.gridOverlay.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
      this.gridOverlay.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeHiddenState;
      this.gridOverlay.Size = new System.Drawing.Size(304, 54);
      this.gridOverlay.SizingParent = this;
      this.gridOverlay.SmartSizeBox = false;
      this.gridOverlay.TabIndex = 5;
      this.gridOverlay.ThemesEnabled = true;
      this.gridOverlay.UseNewLayoutApproach = false;
      this.gridOverlay.UseRightToLeftCompatibleTextBox = true;
      this.gridOverlay.VerticalThumbTrack = true;
      this.gridOverlay.VMargin = 10;
      this.gridOverlay.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOverlay.VScrollPixel = true;
      this.gridOverlay.WatermarkString = null;
      this.gridOverlay.WrapByColumns = false;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.lblTitle);
      this.panel1.Controls.Add(this.txtTitle);
      this.panel1.Controls.Add(this.btnText);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(1320, 34);
      this.panel1.TabIndex = 7;
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(250, 9);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(47, 14);
      this.lblTitle.TabIndex = 7;
      this.lblTitle.Text = "lblTitle";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtTitle
      // 
      this.txtTitle.Location = new System.Drawing.Point(302, 5);
      this.txtTitle.Name = "txtTitle";
      this.txtTitle.Size = new System.Drawing.Size(732, 22);
      this.txtTitle.TabIndex = 8;
      // 
      // btnText
      // 
      this.btnText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnText.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnText.Location = new System.Drawing.Point(1039, 5);
      this.btnText.Name = "btnText";
      this.btnText.Size = new System.Drawing.Size(30, 23);
      this.btnText.TabIndex = 9;
      this.btnText.Text = "...";
      this.btnText.UseVisualStyleBackColor = false;
      // 
      // flowLayout1
      // 
      this.flowLayout1.ContainerControl = this.panel1;
      this.flowLayout1.TopMargin = 5;
      // 
      // ctrlDetails
      // 
      this.ctrlDetails.IsHistory = false;
      this.ctrlDetails.Location = new System.Drawing.Point(17, 41);
      this.ctrlDetails.Name = "ctrlDetails";
      this.ctrlDetails.Size = new System.Drawing.Size(1291, 187);
      this.ctrlDetails.TabIndex = 8;
      // 
      // DataEntryOverview
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.ctrlDetails);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.gridOverlay);
      this.Controls.Add(this.gridRuntime);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "DataEntryOverview";
      this.Size = new System.Drawing.Size(1320, 465);
      ((System.ComponentModel.ISupportInitialize)(this.gridRuntime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridOverlay)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }//end of class DataEntryOverview
}//end of namespace Obsaro.PSLib.UI
