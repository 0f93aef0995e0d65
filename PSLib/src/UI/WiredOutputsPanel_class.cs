/*
 * Shows a test's wired outputs in a grid: one row per output with its number, channel, label and
 * enable cells, and one toggle cell per state to the right. ResyncToModel rebuilds the whole grid
 * from the dispatcher's current test. Button clicks and bound edits arrive through CellChanged,
 * which turns them into undoable actions run by DoAction and then calls NotifyModelChanged. The
 * add and move menus are built once on the first resync. The move menu's bar item Tag carries the
 * chosen output index from its popup handler to its click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Obsaro;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Util;
using Obsaro.F6.UI;
using Obsaro.Pdf;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.UI.Shared;
using Obsaro.F6.Util;

namespace Obsaro.PSLib.UI
{
  public partial class WiredOutputsPanel : PSLeafPanelBase, ICellChangeListener
  {
    // Constants
    const int s_ixRowFirstOuput = 4; // NOTE: 0 is hidden, 1 is the banner, 2-3 are column headers, 4... are output rows...
    /// <summary>
    /// State s is shown in column s_ixColFirstState + s, so state 0 is in column 10.
    /// </summary>
    const int s_ixColFirstState = 10; // NOTE: 0 is rowheader, 1 is button, 2-7 are setup columns, 8 is delete button, 9 right border...
   
    // Enumerated Button tags
    const string ADD_OUTPUT = "AddWiredOutput";
    /// <summary>
    /// CellChanged switches on these strings, which the button bindings pass back as the data
    /// member.
    /// </summary>
    const string DEL_OUTPUT = "DelWiredOutput";
    const string TGL_OUTPUT = "ToggleOutput";

    // index of button and menu submenu captions
    const int ADD = 1;
    const int ROW = 2;
    const int CHN = 3;
    const int CMT = 4;
    const int LBL = 5;
    const int ENB = 6;
    const int INV = 7;
    const int DEL = 8;

    // For the move item
    private PopupMenu m_oMenuMoveItem;
    // For the Add Output
    PopupMenu m_oMenuAddOutput;

    #region GridClickHandling

    #region MoveOutput

    /// <summary>
    /// Cancels the menu with fewer than two outputs, since there is nowhere to move one. Otherwise
    /// it stores the output index (grid row minus s_ixRowFirstOuput) for moveItemMenu_Click. Up is
    /// disabled on the first output row and Down on the last, which is row RowCount. To is allowed
    /// only with three or more outputs.
    /// </summary>
    void moveItemMenu_BeforePopup(Object oSender, System.ComponentModel.CancelEventArgs e)
    {
      if (m_oTest.DefaultWiredOutputs.Count < 2)
      {
        e.Cancel = true;
        return;
      }
      m_oMenuMoveItem.ParentBarItem.Tag = gridOutputs.CurrentCell.RowIndex - s_ixRowFirstOuput;
      m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.Up].Enabled = gridOutputs.CurrentCell.RowIndex > s_ixRowFirstOuput;
      m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.Down].Enabled = gridOutputs.CurrentCell.RowIndex < gridOutputs.RowCount;
      m_oMenuMoveItem.ParentBarItem.Items[(int)EItemMove.To].Enabled = m_oTest.DefaultWiredOutputs.Count > 2;
    }

    void moveItemMenu_Click(Object oSender, EventArgs e)
    {
      EItemMove eMove = (EItemMove)((BarItem)oSender).Tag;
      // This is the index stored by moveItemMenu_BeforePopup; from index 2, Up gives 1 and Down
      // gives 3.
      int ixFrom = (int)m_oMenuMoveItem.ParentBarItem.Tag;
      int ixTo = ixFrom + (eMove == EItemMove.Up ? -1 : 1);
      if (eMove == EItemMove.To)
      {
        ixTo = MoveToPositionDialog.Show(Dispatcher.MainForm, ixFrom, m_oTest.DefaultWiredOutputs.Count);
        // A negative result means the dialog was dismissed, so nothing moves.
        if (ixTo < 0)
        {
          return;
        }
      }

      m_oTest.MoveWiredOutputAtTo(EFaultType.AllFaults, ixFrom, ixTo);
      NotifyModelChanged(true);
    }

    #endregion // MoveOutput

    #region RenameAnalogSignal

    protected override void logicOutputRenameMenu_Click(Object oSender, EventArgs e)
    {
      bool bNotify = false;
      GridCurrentCell oCC = gridOutputs.CurrentCell;
      // Column 0 of each output row is hidden, and its Tag holds the WiredOutput assigned in
      // ResyncGridToModel.
      WiredOutput oOutput = (WiredOutput)gridOutputs[oCC.RowIndex, 0].Tag;
      // The old ID is read before HandleChannelRenamed runs, so the undo action can restore it.
      string sOldID = oOutput.ChannelID;
      string sRename = (string)((BarItem)oSender).Tag;
      bNotify = HandleChannelRenamed(m_oTest.DefaultWiredOutputs, oOutput, sOldID, sRename, true, true);
      UndoRedoAction oAction = new ChannelIdGridAction(gridOutputs, oCC.RowIndex, oCC.ColIndex, oOutput, "ChannelID", sOldID, sRename, true, this);
      DoAction(oAction);
      NotifyModelChanged(bNotify);
    }

    #endregion //RenameAnalogSignal

    #region AddLogicOutput
    void addLogicOutputMenu_click(Object oSender, EventArgs e)
    {
      // A Tag of 0 adds one plain output; any other item asks QueryGooseChannelsToAdd for channel
      // numbers.
      if ((int)((BarItem)oSender).Tag == 0)
      {
        // A null output and index -1 make the action create the output itself through NewEntry.
        WiredOutputInsertDeleteAction oIDA = new WiredOutputInsertDeleteAction(gridOutputs, gridOutputs.CurrentCell.RowIndex, null, -1, (RunnableTestBase)m_oTest);
        ClearSimDetailsStack(m_oTest);
        DoAction(oIDA);
        NotifyModelChanged(true);
        return;
      }
      List<int> lsNewGOOOutputs = QueryGooseChannelsToAdd(gridOutputs);
      ClearSimDetailsStack(m_oTest);
      // A null list adds nothing and sends no notification.
      if (lsNewGOOOutputs != null)
      {
        foreach (int oInt in lsNewGOOOutputs)
        {
          WiredOutputInsertDeleteAction oIDA = new WiredOutputInsertDeleteAction(gridOutputs, gridOutputs.CurrentCell.RowIndex, null, -1, (RunnableTestBase)m_oTest);
          DoAction(oIDA);
          // NewEntry appends through AddNewWiredOutput, so the output just added is the last one.
          // For example, numbers 3 and 5 give two new outputs renamed GP3 and GP5.
          WiredOutput oOutput = m_oTest.DefaultWiredOutputs[m_oTest.DefaultWiredOutputs.Count - 1];
          HandleChannelRenamed(m_oTest.DefaultWiredOutputs, oOutput, oOutput.ChannelID, string.Format("GP{0}", oInt), true, true);
        }
        NotifyModelChanged(true);
      }
    }
    #endregion // AddLogicOutput

    #endregion // GridClickHandling

    #region Creation

    public WiredOutputsPanel()
    {
      // InitializeComponent must run first because the next two calls configure the grid it
      // creates.
      InitializeComponent();
      InitializeGrid();
      InitializeGridLiterals();
      Dock = DockStyle.Fill;
    }

    #region Initialization

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Parent is not set during construction, so the sizing parent is assigned here.
      gridOutputs.SizingParent = Parent;
    }

    private void InitializeGrid()
    {
      gridOutputs.BeginUpdate();
      gridOutputs.Location = new System.Drawing.Point(5, 50);

      // GridBase properties
      gridOutputs.HideRows[0] = gridOutputs.HideCols[0] = true;
      gridOutputs.ColWidths[1] = StylePreferences.GridButtonCellWidth;
      gridOutputs.ForceVerticalFitToParent = true;
      // Freezes the hidden row and the banner and caption rows so they stay above the output rows.
      gridOutputs.Rows.FrozenCount = s_ixRowFirstOuput - 1;
      gridOutputs.Cols.FrozenCount = s_ixColFirstState - 1;
      gridOutputs.DropDownRowCount = 18;

      //Add Output button
      gridOutputs.SetButtonBinding(s_ixRowFirstOuput - 1, 1, this, -1, ECustomCellModel.BUTTON_RIGHTMIDDLE, ADD_OUTPUT);

      gridOutputs.EndUpdate(true);
    }

    private void InitializeGridLiterals()
    {
      // Row 1 is the banner and row 2 holds the column captions, both set from localized strings.
      gridOutputs.SetCellValue(1, 2, SR.WiredOutput_Setup);

      gridOutputs.SetCellValue(s_ixRowFirstOuput - 2, 3, SR.WiredOutput_Channel);
      gridOutputs.SetCellValue(s_ixRowFirstOuput - 2, 4, SR.WiredOutput_ComtradeChnl);
      gridOutputs.SetCellValue(s_ixRowFirstOuput - 2, 5, SR.WiredOutput_Label);
      gridOutputs.SetCellValue(s_ixRowFirstOuput - 2, 6, SR.WiredOutput_Enable);
      gridOutputs.SetCellValue(s_ixRowFirstOuput - 2, 7, SR.WiredOutput_Invert);
    }
    #endregion // Initialization

    #endregion // Creation

    #region DataModelOperations

    protected override void ResyncToModel()
    {
      // Undo history belongs to one test, so the stacks are cleared only when the dispatcher holds
      // a different test. This check must come before m_oTest is reassigned below.
      if (m_oTest != PSDispatcher.Test)
      {
        ResetActionStacks();
      }

      if (m_oMenuMoveItem == null)
      {
        BuildMoveItemPopupMenu();
      }
      if (m_oMenuAddOutput == null)
      {
        BuildAddOutputMenu();
      }

      m_oTest = PSDispatcher.Test;
      ResyncSingleGridToModel(gridOutputs, false);
    }

    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      // Check if m_oTest is TransientPlayback and only show comtrade and invert is playback
      // is so...
      RunnableTestBase oTest = (RunnableTestBase)m_oTest;

      // Columns 4 and 7 are shown only for a TransientPlaybackTest, the only case that binds the
      // invert check box.
      oGrid.HideCols[4] = oGrid.HideCols[7] = !(m_oTest is TransientPlaybackTest);
      // The covered range is computed from the current ColCount. It is removed before ColCount
      // shrinks and re-added after it grows, so add and remove use matching ranges.
      CoverBannerCells(false);
      // This resets the grid to its header rows and setup columns; with no states the grid stays
      // that way and the banner stays uncovered.
      oGrid.RowCount = s_ixRowFirstOuput - 1;
      oGrid.ColCount = s_ixColFirstState - 1;
      int nStates = oTest.StatesCount;
      if (nStates < 1)
      {
        return;
      }
      SuspendLayout();

      int nOutputs = m_oTest.DefaultWiredOutputs.Count;

      // For example, 3 outputs and 2 states give RowCount 6 (outputs in rows 4 to 6) and ColCount
      // 11 (states in columns 10 and 11).
      oGrid.RowCount += nOutputs;

      oGrid.ColCount += nStates;
      CoverBannerCells(true);
      if (nStates > 0)
      {
        oGrid.SetBaseStyle(EGridBaseStyle.BrightText, GridRangeInfo.Cells(s_ixRowFirstOuput - 2
          , s_ixColFirstState, s_ixRowFirstOuput - 1, s_ixColFirstState + nStates - 1));
      }
      if (nOutputs > 0)
      {
        oGrid.SetBaseStyle(EGridBaseStyle.BrightYellow, GridRangeInfo.Cells(s_ixRowFirstOuput, 1, oGrid.RowCount, 1));
        oGrid.SetBaseStyle(EGridBaseStyle.FixedValueTextControlGridPopUpText, GridRangeInfo.Cells(s_ixRowFirstOuput, 3, oGrid.RowCount, 3));
        oGrid.SetBaseStyle(EGridBaseStyle.FixedValueTextControlGridText, GridRangeInfo.Cells(s_ixRowFirstOuput, 6, oGrid.RowCount, 7));
        oGrid.MakeImageCells(GridRangeInfo.Cells(s_ixRowFirstOuput, s_ixColFirstState, oGrid.RowCount, oGrid.ColCount), imageList1, 0);
        oGrid.SetCellDisabled(GridRangeInfo.Cells(s_ixRowFirstOuput, s_ixColFirstState, oGrid.RowCount, oGrid.ColCount), false);
      }
      for (int ixR1 = 0; ixR1 < nStates; ixR1++)
      {
        // Here ixR1 is a state index and ixR0 its column; row 2 gets the state label and row 3
        // gets "state n of m".
        int ixR0 = s_ixColFirstState + ixR1;
        oGrid.ColWidths[ixR0] = 125;
        oGrid.SetCellValue(s_ixRowFirstOuput - 2, ixR0, oTest.GetStateLabel(ixR1));
        oGrid.SetCellValue(s_ixRowFirstOuput - 1, ixR0, Obsaro.F6.LocalizedStrings.SR.StateNofM(ixR1 + 1, nStates));
      }
      for (int ixR1 = 0; ixR1 < nOutputs; ixR1++)
      {
        int ixR0 = s_ixRowFirstOuput + ixR1;
        WiredOutput oOutput = m_oTest.DefaultWiredOutputs[ixR1];
        oGrid[ixR0, 0].Tag = oOutput;
        oGrid.SetItemNumberBtnPopup(ixR0, 2, this, ixR1, m_oMenuMoveItem, ixR1);
        oGrid.SetPopupMenuBinding(ixR0, 3, this, null, oOutput, "ChannelID", OutputsMenu);
        oGrid.SetTextBinding(ixR0, 5, this, ixR1, oOutput, "Label");
        oGrid.SetCheckBoxBinding(ixR0, 6, this, ixR1, oOutput, "Enabled");
        if (m_oTest is TransientPlaybackTest)
        {
          oGrid.SetCheckBoxBinding(ixR0, 7, this, ixR1, oOutput, "IsInvert");
        }
        // The delete button sits in column s_ixColFirstState - 2 and is tagged with the output
        // index, which CellChanged receives as oTag.
        oGrid.SetButtonBinding(ixR0, s_ixColFirstState - 2, this, ixR1, ECustomCellModel.BUTTON_RIGHTQUICK, DEL_OUTPUT);
        for (int ixS1 = 0; ixS1 < nStates; ixS1++)
        {
          int ixS0 = s_ixColFirstState + ixS1;
          // Levels are read and written for EFaultType.AllFaults only.
          ELogicOut eState = oTest.GetStateWiredOutputValue(ixS1, ixR1, EFaultType.AllFaults);
          oGrid.SetImageIndex(ixR0, ixS0, eState == ELogicOut.HIGH ? (int)OutputImages.OUTPUT_LOW : (int)OutputImages.OUTPUT_HIGH);
          // The Point carries (output index, state index), so the toggle action finds the value
          // without working it out from the cell position.
          oGrid.SetButtonBinding(ixR0, ixS0
            , this
            , new Point(ixR1, ixS1)
            , null
            , null
            , ECustomCellModel.BUTTON_WRAPPER
            , TGL_OUTPUT);
        }
      }
      ResumeLayout();
    }

    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue)
    {
      // Only a delete passes true to NotifyModelChanged; toggles and plain edits pass false.
      bool bNotify = false;
      UndoRedoAction oAction = null;
      RunnableTestBase oTest = (RunnableTestBase)m_oTest;

      switch (sDataMember)
      {
        // The add button only opens the add menu, so no action is recorded here.
        case ADD_OUTPUT:
          oSrcGrid.ShowPopupMenu(ixRow, ixColumn, m_oMenuAddOutput);
          return;
        case DEL_OUTPUT:
          // A true result stops the delete before any action is built.
          if (VerifyGridRowDelete(oSrcGrid))
          {
            return;
          }
          int ixOutput = (int)oTag;
          WiredOutput oOutput = ((TestBase)oTest).DefaultWiredOutputs[ixOutput];
          oAction = new WiredOutputInsertDeleteAction(oSrcGrid, ixRow, oOutput, ixOutput, oTest);
          ClearSimDetailsStack(m_oTest);
          bNotify = true;
          break;
        case TGL_OUTPUT:
          Point oPoint = (Point)oTag;
          oAction = new ToggleOutputGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, oPoint, oTest);
          break; // Filter notify
        // No action is built here for channel edits; logicOutputRenameMenu_Click records its own
        // ChannelIdGridAction.
        case "ChannelID":
          break;
        default:
          // Other bound edits, such as Label and Enabled, are recorded with their old value for
          // undo.
          oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
          break;
      }
      DoAction(oAction);
      NotifyModelChanged(bNotify);
    }
    #endregion // DataModelOperations

    #region Helpers

    /// <summary>
    /// Row s_ixRowFirstOuput - 3 is the banner row; covering merges its cells from column 2 to the
    /// last column.
    /// </summary>
    private void CoverBannerCells(bool bCover)
    {
      if (bCover)
      {
        gridOutputs.CoveredRanges.Add(GridRangeInfo.Cells(s_ixRowFirstOuput - 3, 2, s_ixRowFirstOuput - 3, gridOutputs.ColCount));
      }
      else
      {
        gridOutputs.CoveredRanges.Remove(GridRangeInfo.Cells(s_ixRowFirstOuput - 3, 2, s_ixRowFirstOuput - 3, gridOutputs.ColCount));
      }
    }

    private void BuildMoveItemPopupMenu()
    {
      // Add submenu
      m_oMenuMoveItem = new PopupMenu();
      m_oMenuMoveItem.ParentBarItem = F6.UI.CommonMenuElements.BuildMoveItemSubmenu(new EventHandler(moveItemMenu_Click));
      // BeforePopup sets the items' enabled state and the index Tag before each showing.
      m_oMenuMoveItem.BeforePopup += moveItemMenu_BeforePopup;
    }

    private void BuildAddOutputMenu()
    {
      m_oMenuAddOutput = F6MenuHelper.BuildAddLogicOutputPopupMenu(new EventHandler(addLogicOutputMenu_click));
    }

    /// <summary>
    /// Reads one output's level in one state, stores the opposite level for all fault types and
    /// updates that cell's image. X is the output index and Y is the state index.
    /// </summary>
    private void ToggleOutputCleanup(Point oPoint, int ixRow, int ixColumn)
    {
      int ixWiredOutput = oPoint.X;
      int ixState = oPoint.Y;
      RunnableTestBase oTest = (RunnableTestBase)m_oTest;
      ELogicOut eVal = oTest.GetStateWiredOutputValue(ixState, ixWiredOutput, EFaultType.AllFaults);
      eVal = (eVal == ELogicOut.HIGH) ? ELogicOut.LOW : ELogicOut.HIGH;
      oTest.SetStateWiredOutputValue(ixState, ixWiredOutput, eVal, EFaultType.AllFaults);
      gridOutputs.SetImageIndex(ixRow, ixColumn, eVal == ELogicOut.HIGH ? (int)OutputImages.OUTPUT_LOW : (int)OutputImages.OUTPUT_HIGH);

    }


    protected override bool SupportsUndoRedo { get { return true; } }
    #endregion // Helpers
    #region Action Helpers

    /// <summary>
    /// Undoable insert or delete of one output row. For an insert it gets a null output and index
    /// -1, and NewEntry creates the output and records its index. For a delete it gets the output
    /// and its index. InsertEntry puts the output back at m_ixChannel only if the list lacks it, so
    /// a repeated insert adds no duplicate.
    /// </summary>
    protected class WiredOutputInsertDeleteAction : GridRowInsertDeleteAction<WiredOutput>
    {
      int m_ixChannel;
      RunnableTestBase m_oTest;

      internal WiredOutputInsertDeleteAction(BoundGrid oGrid, int ixRow, WiredOutput oOutput, int ixChannel, RunnableTestBase oTest) :
        base(oGrid, ixRow, 0, oOutput)
      {
        m_oTest = oTest;
        m_ixChannel = ixChannel;
      }
      protected override void InsertEntry(int ixPosition, WiredOutput oOutput, EUndoRedoAction eAction)
      {
        if (!m_oTest.DefaultWiredOutputs.Contains(oOutput))
        {
          m_oTest.DefaultWiredOutputs.Insert(m_ixChannel, oOutput);
          m_oTest.ProcessNewWiredOutput(oOutput, EFaultType.AllFaults);
        }
      }
      protected override void DeleteEntry(WiredOutput oOutput, EUndoRedoAction eAction)
      {
        m_oTest.RemoveWiredOutputAt(EFaultType.AllFaults, m_ixChannel);
      }
      protected override WiredOutput NewEntry()
      {
        WiredOutput oOutput = m_oTest.AddNewWiredOutput();
        // The new output was appended, so its index is the last one; DeleteEntry and InsertEntry
        // later use this index.
        m_ixChannel = m_oTest.DefaultWiredOutputs.Count - 1;
        return oOutput;
      }
    }
    #endregion // Action Helpers
    /// <summary>
    /// Undoable click on a state cell. Act flips the stored level whatever eAction is, so doing,
    /// undoing and redoing each toggle it once. Only the clicked cell's image is updated.
    /// </summary>
    private class ToggleOutputGridAction : GridCellChangeAction
    {
      private Point m_oPoint;
      private RunnableTestBase m_oTest;

      public override bool SuppressNotify
      {
        get //Because we are not doing a full repaint
        {
          return true;
        }
      }
      public ToggleOutputGridAction(BoundGrid oGrid, int ixRow, int ixCol, Object oDataSource, string sDataMember, Object oOldValue, Point oPoint, RunnableTestBase oTest) :
        base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
      {
        m_oTest = oTest;
        m_oPoint = oPoint;
      }
      public override string Description
      {
        get { return "$output change"; }
      }

      public override void Act(UndoRedoAction.EUndoRedoAction eAction)
      {
        base.Act(eAction);
        int ixWiredOutput = m_oPoint.X;
        int ixState = m_oPoint.Y;
        ELogicOut eVal = m_oTest.GetStateWiredOutputValue(ixState, ixWiredOutput, EFaultType.AllFaults);
        eVal = (eVal == ELogicOut.HIGH) ? ELogicOut.LOW : ELogicOut.HIGH;
        m_oTest.SetStateWiredOutputValue(ixState, ixWiredOutput, eVal, EFaultType.AllFaults);
        m_oGrid.SetImageIndex(m_ixRow, m_ixCol, eVal == ELogicOut.HIGH ? (int)OutputImages.OUTPUT_LOW : (int)OutputImages.OUTPUT_HIGH);
      }
    }
  }
}
