/*
 * A WinForms control that lists one test's run history in a fixed-layout grid: a title and column
 * headers, an optional block for the interim run, then one row per historical run. SetModel
 * supplies the test, and ResyncToModel rebuilds the rows through ResyncGridToModel and then
 * restores a selection. Row selection, whether it comes from the mouse, the arrow keys or the
 * SelectedTestRun setter, maps a grid row back to a TestRun. It records the run that follows it in
 * time and raises SelectedTestRunChanged. Button and text cells report through CellChanged, keyed
 * by data-member strings, to delete runs, clear or apply the interim run, add overlays or edit
 * comments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using CysaRo;
using Obsaro.Infrastructure;
using Obsaro.Util;

using Obsaro.UI.LeafPanels;
using System.ComponentModel;
using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Preferences;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Grid that lists the test run history of a test and links through to its results.
    /// </summary>
    public class HistoryBrowserGrid : Obsaro.UI.LeafPanels.LeafControlBase, ICellChangeListener
    {
        #region Private constants
        /// <summary>
        /// Data-member keys passed to SetButtonBinding; CellChanged switches on them to tell which
        /// kind of cell raised the change.
        /// </summary>
        private const string DROP_RESULT = "dropResult";
        private const string DROP_INTERIM_RESULT = "dropInterimResult";
        private const string OVERLAY = "overlay";
        private const string DRILL_TXT = "drill_text";

        /// <summary>
        /// Row 4 is the one selectable row of the interim block; row 3 above it (subtitle and
        /// interim overlay button) and row 5 below it (a 5-pixel spacer) are hidden together with
        /// it when there is no interim run.
        /// </summary>
        const int s_ixRowInterim = 4;

        /// <summary>
        /// History rows start here, so TestRuns[i] sits on row 7 + i; row 6 is the history header,
        /// which also carries the overlay-all button.
        /// </summary>
        const int s_ixRow1stRun = 7;

        // Grid column indexes:
        private const int SEL = 1, RUN = 2, STA = 3, PF = 4, OPR = 5, COM = 6, TXT = 7, DEL = 8, ITR = 9, OVL = 9;
        #endregion

        #region Private Data
        /// <summary>
        /// Set only through SetModel; most members dereference it without a null check, so it must
        /// be set before titles, selection or cell actions are used.
        /// </summary>
        private HistorizedTestBase m_oTest;
        /// <summary>
        /// Both are updated together in gridSummary_SelectedRowChanged, so NextTestRun always
        /// describes the run after the current selection.
        /// </summary>
        private TestRun m_oSelectedTestRun, m_oNextTestRun;
        private IContainer components;
        private Label lblNoConditions;
        private Label lblNoResults;
        private BoundGrid gridSummary;
        #endregion

        #region Public Properties
        /// <summary>
        /// The currently selected TestRun, whether historical or Interim.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TestRun SelectedTestRun
        {
            get { return m_oSelectedTestRun; }
            set { SelectTestRun(value); }
        }

        /// <summary>
        /// The TestRun that follows the selected one in time, or null if there is none.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TestRun NextTestRun
        {
            get { return m_oNextTestRun; }
        }

        /// <summary>
        /// Gives callers an upper time bound for the selected run; with no later run it is
        /// DateTime.MaxValue, so the selected run counts as open-ended.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime NextTestRunTimeStamp
        {
            get
            {
                if (m_oNextTestRun != null)
                {
                    return m_oNextTestRun.TimeStamp_utc;
                }
                else
                {
                    return DateTime.MaxValue;
                }
            }
        }


        /// <summary>
        /// Read when rows are rebuilt, to add delete buttons and show or hide the delete column,
        /// and again in CellChanged before a run is removed; change it before a resync for it to
        /// take effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteRuns { get; set; }

        /// <summary>
        /// Passed to the comment dialog and also blocks writing the dialog text back into the grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCommentReadonly { get; set; }

        /// <summary>
        /// Adds a fixed 20-pixel margin to the grid's exact size, so a host can size this control
        /// around the grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PreferredWidth
        {
            get { return (20 + gridSummary.ExactWidth); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PreferredHeight
        {
            get { return (20 + gridSummary.ExactHeight); }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// A new test run may have been selected from the page as a whole
        /// </summary>
        /// <param name="oSelectedTestRun">The currently selected test run</param>
        public delegate void SelectedTestRunChangedEventHandler(TestRun oSelectedTestRun);
        /// <summary>
        /// Raised on a real change of selection and after the interim run is applied, with the run
        /// that is now selected or current.
        /// </summary>
        public event SelectedTestRunChangedEventHandler SelectedTestRunChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public HistoryBrowserGrid()
        {
            InitializeComponent();

            InitializeGrid();
            InitializeLiterals();

            CanDeleteRuns = true;
            IsCommentReadonly = false;
            gridSummary.CellButtonClicked += gridSummary_CellButtonClicked;
            
            gridSummary.SelectedRowChanged += gridSummary_SelectedRowChanged;
            gridSummary.KeyDown += gridSummary_KeyDown;

            Dock = DockStyle.Fill;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Stores the test only and does not rebuild the grid; the rows appear on the next
        /// ResyncToModel.
        /// </summary>
        public void SetModel(HistorizedTestBase oTest)
        {
            m_oTest = oTest;
        }

        /// <summary>
        /// Called (only) when the model is finally ready to valuate. This GUI can only correctly
        /// initialize itself to show test number and type once the model is present.
        /// </summary>
        public void SetTitle(int iTest, string sTestType)
        {
            // Replaces the placeholder title written by InitializeLiterals; it reads
            // m_oTest.Label, so SetModel must come first.
            gridSummary[1, 2].Text = SR.HistorySum_Title(iTest, m_oTest.Label, sTestType);
        }

        /// <summary>
        /// Select the latest/interim or previous result.
        /// </summary>
        public void SelectCurrentRun()
        {
            // Prefers the interim row when an interim run exists; otherwise row 7, which holds
            // TestRuns[0].
            int ixRowClickMe = (m_oTest.HasInterimTestRun) ? s_ixRowInterim : s_ixRow1stRun;

            gridSummary.SelectRow(ixRowClickMe);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Occurs after the control is loaded (ie. on Show)
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs InitializeGrid a second time now that the control is loaded, reapplying the
            // grid settings and the interim-row buttons.
            InitializeGrid();

            // From now on the grid sizes against the host container instead of this control.
            gridSummary.SizingParent = Parent;
            ExpandTableBanners(gridSummary);
        }

        /// <summary>
        /// While Layout is occuring: center the grid control
        /// </summary>
        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
        {
            base.OnLayout(e);
            // With the new layout approach the grid is fitted into the control, leaving 15 pixels
            // at the bottom.
            if (gridSummary.UseNewLayoutApproach)
            {
                gridSummary.FitExactWithinSize(Width, Height - 15);
            }
            // Centers the grid horizontally but keeps it at least 1 pixel from the left edge; for
            // example a width of 700 and an exact width of 600 gives Left = 50, and a grid wider
            // than the control gives Left = 1.
            gridSummary.Left = System.Math.Max(1, (Width - gridSummary.ExactWidth) / 2);
        }

        void gridSummary_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
        {
            // ITR and OVL are both column 9; on the interim row that cell is the "▼" push button,
            // which applies the interim run.
            if (e.RowIndex == s_ixRowInterim && e.ColIndex == ITR)
            {
                // You can only commit/apply the current interim test run from the UI
                m_oTest.ApplyInterimTestRun();
                // Signals a model change and then reports the test's current run as the new
                // selection.
                this.NotifyModelChanged(true);
                FireSelectedTestRunChanged(m_oTest.CurrentTestRun);
            }
        }

        /// <summary>
        /// Runs alongside the selection change raised by the grid, hopping directly between rows 4
        /// and 7 so the hidden spacer and the header rows in between are skipped.
        /// </summary>
        void gridSummary_KeyDown(object sender, KeyEventArgs e)
        {
            // The interim block is more than one row-high but occupies only one selectable row, so take special action to 
            // allow the user to "hop" over the gap between the latest history and the interim block.
            if (e.KeyCode == Keys.Up && gridSummary.SelectedRow == s_ixRow1stRun)
            {
                gridSummary.SelectRow(s_ixRowInterim);
            }
            else if (e.KeyCode == Keys.Down && gridSummary.SelectedRow == s_ixRowInterim)
            {
                gridSummary.SelectRow(s_ixRow1stRun);
            }
        }

        void gridSummary_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // A negative row means nothing is selected, for example after ResyncGridToModel calls
            // SelectRow(-1); nothing is raised in that case.
            if (e.NewRow < 0)
            {
                return;
            }

            // You can't select the divider band
            int ixSelectRow = (e.NewRow != s_ixRowInterim && e.NewRow < s_ixRow1stRun) ? e.OldRow : e.NewRow;

            // Rows 0 to 3, 5 and 6 cannot hold a selection, so the previous row is selected again;
            // for example moving from row 4 to row 5 puts the selection back on row 4 and returns,
            // leaving that second selection change to do the work.
            if (ixSelectRow != e.NewRow)  // Arrows in separator region actually move you from top to bottom or vice versa
            {
                gridSummary.SelectRow(ixSelectRow);
                return;
            }

            // The interim run has no successor, so oNextTestRun stays null for it.
            TestRun oNewRun = null, oNextTestRun = null;
            if (ixSelectRow == s_ixRowInterim)
            {
                oNewRun = m_oTest.InterimTestRun;
                // Nothing can be later than the interim results
            }
            else if (ixSelectRow >= s_ixRow1stRun)
            {
                int ixRun = ixSelectRow - s_ixRow1stRun;
                oNewRun = m_oTest.TestRuns[ixRun];
                // TestRuns runs from newest to oldest, so the run after TestRuns[i] is TestRuns[i
                // - 1]; for TestRuns[0] it is the interim run, which may be null.
                oNextTestRun = (ixRun == 0) ? m_oTest.InterimTestRun : m_oTest.TestRuns[ixRun - 1]; // If no interim, we have what we need in the history.
            }

            // Only a different run, compared by reference, updates the fields and raises the
            // event, so selecting the same row again raises nothing.
            if (oNewRun != null && !ReferenceEquals(oNewRun, m_oSelectedTestRun))
            {
                m_oSelectedTestRun = oNewRun;
                m_oNextTestRun = oNextTestRun;
                FireSelectedTestRunChanged(oNewRun);
            }
        }

        /// <summary>
        /// Raising the event is skipped when nothing has subscribed.
        /// </summary>
        private void FireSelectedTestRunChanged(TestRun oNewRun)
        {
            if (SelectedTestRunChanged != null)
            {
                SelectedTestRunChanged(oNewRun);
            }
        }

        /// <summary>
        /// Sets the entire grid according to the model. New ratings/units may become
        /// available at any time.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Captured before the rebuild, because ResyncGridToModel clears the selection and
            // trims the grid back to its six fixed rows.
            int ixForceSelectRow = gridSummary.SelectedRow;

            if (m_oTest == null)
            {
                return;
            }

            ResyncSingleGridToModel(gridSummary, true);

            // Put the focus back on the unchanged previously selected history item
            if (ixForceSelectRow < s_ixRow1stRun || ixForceSelectRow >= s_ixRow1stRun + m_oTest.TestRuns.Count)
            {
                // A row outside the current history range (header rows, or a row past the end
                // after runs were removed) falls back to the interim row; for example row 10 with
                // only 2 runs (rows 7 and 8) becomes row 4.
                ixForceSelectRow = s_ixRowInterim; // Start at the top of the table.
            }
            // The interim row is hidden when there is no interim run, so with history present the
            // selection moves to the newest historical run.
            if (ixForceSelectRow == s_ixRowInterim && m_oTest.HasHistory && !m_oTest.HasInterimTestRun)
            {
                ixForceSelectRow = s_ixRow1stRun;
            }
            gridSummary.SelectRow(ixForceSelectRow);

            // And put the "None Available" visualization(s) in, or not
            lblNoResults.Visible = !m_oTest.HasAnyResults;
            // The no-conditions label shows only when results exist but the selection gave no run;
            // the two labels are never visible together.
            lblNoConditions.Visible = !lblNoResults.Visible && SelectedTestRun == null;
        }

        /// <summary>
        /// Rebuilds all variable content: it cuts the grid down to its fixed rows, adds one row per
        /// historical run, fills each row, and adds the delete and overlay buttons allowed by
        /// CanDeleteRuns and the test.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Avoid assumption about automatic deselect whwn unused rows show.
            gridSummary.SelectRow(-1);

            // Start by removing visible rows from any previous usage of the grid
            gridSummary.RowCount = 6; // headers, interim block and history header only

            // With no model, or no results, the grid keeps only its fixed rows.
            if (m_oTest == null)
            {
                return;
            }

            lblNoResults.Visible = !m_oTest.HasAnyResults;

            if (lblNoResults.Visible)
            {
                return;
            }

            // Now add 1 row per historical test run
            List<TestRun> oTestRuns = m_oTest.TestRuns;
            int iNRuns = oTestRuns.Count;
            // Updates RowCount and keeps the new value as the last row index; for example 3 runs
            // give 6 + 3 = 9, so the runs fill rows 7 to 9.
            int ixLastRow = gridSummary.RowCount += iNRuns;

            // Pass and fail images
            if (iNRuns > 0)
            {
                // Only history rows get image cells here; the interim PF cell was made an image
                // cell in InitializeGrid.
                gridSummary.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stRun, PF, ixLastRow, PF), GeneralImagesHelper.PassFailImageList, -1);
            }

            // Set the last (topmost) interim row cells
            if (m_oTest.HasInterimTestRun)
            {
                // Fills the interim row only when an interim run exists; with none, that row is
                // hidden just below.
                ResyncHistoryRow(s_ixRowInterim, m_oTest.InterimTestRun);
            }

            // Hide the rows of the interim block when there is no interim result.
            for (int ixRow = s_ixRowInterim - 1; ixRow <= s_ixRowInterim + 1; ixRow++)
            {
                // Covers rows 3, 4 and 5: the interim subtitle, the interim run and the spacer.
                gridSummary.HideRows[ixRow] = !m_oTest.HasInterimTestRun;
            }

            // Set the rows content
            for (int ixHist = 0; ixHist < iNRuns; ixHist++)
            {
                TestRun oTestRun = oTestRuns[ixHist];
                int ixRow = ixHist + s_ixRow1stRun;
                ResyncHistoryRow(ixRow, oTestRun);

                // Drop history rows button
                if (CanDeleteRuns)
                {
                    // The run is bound as the button's tag; CellChanged reads it back to know
                    // which run to delete.
                    gridSummary.SetButtonBinding(ixRow, DEL, this, oTestRun, ECustomCellModel.BitmapButtonCell, DROP_RESULT);
                }

                // Overlay button
                if (m_oTest.CanOverlayResults)
                {
                    // A per-row overlay button; CellChanged finds the run from the row index
                    // instead of a tag.
                    SetUpOverlayButton(ixRow, false);
                }
            }

            // Keep the delete column display and content consistent with the rest of the table
            gridSummary.HideCols[DEL] = !CanDeleteRuns;

            // Overlay all historical results in graphic
            if (m_oTest.CanOverlayResults)
            {
                // No point in overlaying "all" for a single run
                if (m_oTest.TestRuns.Count > 1)
                {
                    // Placed on row 6, the history header; CellChanged treats a click on that row
                    // as overlay-all.
                    SetUpOverlayButton(s_ixRow1stRun - 1, true);
                }

                if (m_oTest.HasInterimTestRun)
                {
                    // Placed on row 3, the interim subtitle, since row 4 column 9 is already the
                    // apply button.
                    SetUpOverlayButton(s_ixRowInterim - 1, false);
                }
            }
        }

        /// <summary>
        /// bIsCopyAll is bound as the button's tag and also chooses the tooltip: all runs versus a
        /// single run.
        /// </summary>
        private void SetUpOverlayButton(int ixRow, bool bIsCopyAll)
        {
            gridSummary.SetButtonBinding(ixRow, OVL, this, bIsCopyAll, ECustomCellModel.OverlayButtonCell, OVERLAY);
            gridSummary.SetCellTipText(ixRow, OVL, (bIsCopyAll ? SR.HistorySum_OverlayAll_TT : SR.HistorySum_Overlay_TT));
        }

        private void ResyncHistoryRow(int ixRow, TestRun oTestRun)
        {
            // The TestStatus enum value is used directly as the index into the pass/fail image
            // list.
            int iStatusIndicator = (oTestRun == null) ? -1 : (int)oTestRun.TestStatus;
            gridSummary.SetCellValue(ixRow, RUN, oTestRun.TimestampString_Local);
            gridSummary.SetCellValue(ixRow, STA, CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), oTestRun.TestStatus));
            gridSummary.SetImageIndex(ixRow, PF, iStatusIndicator);
            gridSummary.SetCellValue(ixRow, OPR, oTestRun.InstrumentInfo.Operator);
            // Binds the comment cell to the run's Comment member with this control as listener, so
            // edits come back through CellChanged under the "Comment" key.
            gridSummary.SetTextBinding(ixRow, COM, this, oTestRun, oTestRun, "Comment", false);
            gridSummary.SetTextTrimming(ixRow, COM, StringTrimming.EllipsisCharacter, false);
            // The button beside the comment carries the run as its tag and opens the full comment
            // dialog through the DRILL_TXT case.
            gridSummary.SetButtonBinding(ixRow, TXT, this, oTestRun, ECustomCellModel.DataBoundTextButton, DRILL_TXT);
        }

        /// <summary>
        /// Handlers all data change events raised by grid cells.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Delete and clear-interim actions set bDidChange; comment edits reach the final
            // notify with it false; overlay, dialog and unknown keys return early without
            // notifying.
            TestRun oTestRun;
            bool bDidChange = false;

            switch (sDataMember)
            {
                case DROP_RESULT:
                    // The run is removed only when deletes are allowed and VerifyGridRowDelete
                    // returns false; otherwise the method returns with no notification.
                    if (CanDeleteRuns && !VerifyGridRowDelete(oSrcGrid))
                    {
                        oTestRun = oTag as TestRun;
                        // The run comes from the button's tag, so the correct run is removed even
                        // if rows have shifted since binding.
                        m_oTest.TestRuns.Remove(oTestRun);
                        // Remove all test conditions from model that was associated with the deleted run
                        m_oTest.Relay.IOHelper.RemoveTestConditions(m_oTest, oTestRun);
                        
                        // Since that alters the model, we need to cause the load status to update since it
                        // may have seen test conditions added that weren't saved at app close time.
                        bDidChange = true;
                    }
                    else
                    {
                        return;
                    }
                    break;
                // The clear-interim button was bound in InitializeGrid with a null tag; clearing
                // happens only if an interim run exists, but bDidChange is set either way.
                case DROP_INTERIM_RESULT:
                    if (!VerifyGridRowDelete(oSrcGrid))
                    {
                        if (m_oTest.HasInterimTestRun)
                        {
                            m_oTest.ClearInterimTestRun();
                        }
                        bDidChange = true;
                    }
                    else
                    {
                        return;
                    }
                    break;
                case OVERLAY:
                    // Assumes the dispatcher is an F6Dispatcher; its test plan descriptor supplies
                    // the relay and plan name for the overlay entry.
                    TestPlanDescriptor oTPDesc = ((F6Dispatcher)Dispatcher).TestPlanDescriptor;
                    // The row index picks the overlay: 7 or above is the historical run at
                    // TestRuns[row - 7], row 3 is the interim run, row 6 is every historical run.
                    if (ixRow >= s_ixRow1stRun)
                    {
                        // Historical 
                        TestResultOverlayContainer.SingletonInstance.AddGRTResult(m_oTest, m_oTest.TestRuns[ixRow - s_ixRow1stRun], oTPDesc.Relay, oTPDesc.Name, m_oTest.Label);
                    }
                    else if (ixRow == s_ixRowInterim - 1)
                    {
                        // Interim
                        TestResultOverlayContainer.SingletonInstance.AddGRTResult(m_oTest, m_oTest.InterimTestRun, oTPDesc.Relay, oTPDesc.Name, m_oTest.Label);
                    }
                    else if (ixRow == s_ixRow1stRun-1)
                    {
                        // All historical
                        TestResultOverlayContainer.SingletonInstance.AddAllGRTResult(m_oTest, oTPDesc.Relay, oTPDesc.Name, m_oTest.Label);
                    }
                    // Adding an overlay does not change the test model, so no change notification
                    // is sent.
                    return;
                // Comment edits fall through to the notify below with bDidChange still false.
                case "Comment":
                    break;
                case DRILL_TXT:
                    oTestRun = (TestRun)oTag;
                    // The dialog is disposed when the using block ends, whatever the result.
                    using (SimpleTextDialog dlgComments = new SimpleTextDialog("Test Run Comments", oTestRun.Comment, this.IsCommentReadonly))
                    {
                        DialogResult return_val = dlgComments.ShowDialog(TopLevelControl);
                        if (!this.IsCommentReadonly)
                        {
                            if (return_val == DialogResult.OK)
                            {
                                // The edited text is written back through the grid binding only
                                // for an editable comment confirmed with OK; a cancelled or
                                // read-only dialog leaves the comment unchanged.
                                gridSummary.RefreshBinding(ixRow, COM, dlgComments.SimpleText);
                            }
                        }
                    }
                    return;
                default:
                    return;
            }

            // bDidChange is true only for deletions and interim clears; other keys that reach this
            // point pass false.
            this.NotifyModelChanged(bDidChange);
        }
        #endregion

        #region Private methods
        private void InitializeGrid()
        {
            // The settings are batched between BeginUpdate and EndUpdate.
            gridSummary.BeginUpdate();
            gridSummary.UseNewLayoutApproach = true;

            gridSummary.Top = 5;

            // Row 0 and column 0 are hidden, so visible content starts at row 1 and column 1.
            gridSummary.HideRows[0] = gridSummary.HideCols[0] = true; // no header row or marker column
            gridSummary.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth; // marker column other than drop-down button
            gridSummary.ColWidths[OVL] = gridSummary.ColWidths[DEL] = StylePreferences.GridButtonCellWidth; // topmost pair of buttons: dro-button and overlay-button

            // The first three rows form the header: title, column headers and interim subtitle.
            gridSummary.HeaderRowCount = 3; // freeze the table row descriptor row
            // Rows 1 to 6 stay frozen, so only history rows scroll.
            gridSummary.Rows.FrozenCount = 6; // Don't slide the interim/latest test result rows

            gridSummary.MarkerColumn = SEL; // where the "selection" triangle goes.
            gridSummary.RowSelectionMode = EGridRowSelectionMode.SingleRow;
            gridSummary.Properties.BackgroundColor = BackColor;

            // the interim row's apply and clear buttons are a bit special
            gridSummary[s_ixRowInterim, OVL].Description = "▼";
            // The interim delete button has a null tag; CellChanged clears the interim run
            // directly from the model.
            gridSummary.SetButtonBinding(s_ixRowInterim, DEL, this, null, ECustomCellModel.BitmapButtonCell, DROP_INTERIM_RESULT);
            gridSummary.SetCellTipText(s_ixRowInterim, DEL, SR.HistorySum_ClearInterim_TT);
            gridSummary.SetCellTipText(s_ixRowInterim, OVL, SR.HistorySum_Apply_TT);

            // Columns 2 to 5 (run time, status, pass/fail and operator) get the Invisible base
            // style.
            gridSummary.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cols(RUN, OPR));

            // Uses -1 as the starting image index; ResyncHistoryRow sets the real index once an
            // interim run exists.
            gridSummary.MakeImageCells(GridRangeInfo.Cell(s_ixRowInterim, PF), GeneralImagesHelper.PassFailImageList, -1);

            // Ends the batch opened by BeginUpdate.
            gridSummary.EndUpdate(true);
        }

        private void InitializeLiterals()
        {
            // Placeholder title until SetTitle supplies the test number, label and type.
            gridSummary[1, 2].Text = SR.HistorySum_SimpleTitle;
            gridSummary[2, 2].Text = SR.HistorySum_Run;
            gridSummary[2, 3].Text = SR.HistorySum_Status;
            gridSummary[2, 5].Text = SR.HistorySum_Op;
            gridSummary[2, 6].Text = SR.HistorySum_Comm;

            gridSummary[3, 2].Text = SR.HistorySum_InterimSubtitle; 

            // Row 6 is the history header.
            gridSummary[s_ixRow1stRun - 1, 2].Text = SR.HistorySum_SimpleTitle;

            lblNoResults.Text = SR.HistorySum_None;
            lblNoConditions.Text = SR.HistorySum_NoConditions;
        }

        /// <summary>
        /// Finds the row by reference: the interim run first, then each history entry in order; a
        /// run that is not found leaves the selection unchanged.
        /// </summary>
        private void SelectTestRun(TestRun oTestRun)
        {
            int ixFoundAt = -1;
            // Checked before history, so a run held as the interim run is always selected on row
            // 4.
            if (ReferenceEquals(oTestRun, m_oTest.InterimTestRun))
            {
                ixFoundAt = s_ixRowInterim;
            }
            else
            {
                for (int ixHist = 0; ixHist < m_oTest.TestRuns.Count; ixHist++)
                {
                    if (ReferenceEquals(oTestRun, m_oTest.TestRuns[ixHist]))
                    {
                        ixFoundAt = ixHist + s_ixRow1stRun;
                        break;
                    }
                }
            }

            // Selecting the row raises SelectedRowChanged, which updates the fields and fires the
            // event.
            if (ixFoundAt >= 0)
            {
                gridSummary.SelectRow(ixFoundAt);
            }
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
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

            this.lblNoConditions = new System.Windows.Forms.Label();
            this.lblNoResults = new System.Windows.Forms.Label();
            gridSummary = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).BeginInit();
            this.SuspendLayout();

            // lblNoConditions
            // 
            this.lblNoConditions.AutoSize = true;
            this.lblNoConditions.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.lblNoConditions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblNoConditions.Location = new System.Drawing.Point(49, 308);
            this.lblNoConditions.Name = "lblNoConditions";
            this.lblNoConditions.Size = new System.Drawing.Size(226, 21); 
            this.lblNoConditions.TabIndex = 34;
            this.lblNoConditions.Text = "$No TestConditions Available";
            // 
            // lblNoResults
            // 
            this.lblNoResults.AutoSize = true;
            this.lblNoResults.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoResults.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblNoResults.Location = new System.Drawing.Point(49, 325);
            this.lblNoResults.Name = "lblNoResults";
            this.lblNoResults.Size = new System.Drawing.Size(171, 21);
            this.lblNoResults.TabIndex = 33;
            this.lblNoResults.Text = "$No Results Available"; 
            // 
            // gridSummary
            // 
            this.gridSummary.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll)));
            this.gridSummary.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.gridSummary.ColCount = 9;
            this.gridSummary.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 12),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 160),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 87),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 25)});
            this.gridSummary.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 7)});
            this.gridSummary.DefaultColWidth = 100;
            this.gridSummary.DefaultRowHeight = 23;
            this.gridSummary.ForceGridToExactSize = false;
            this.gridSummary.ForceVerticalFitToParent = false;
            this.gridSummary.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridSummary.HighlightFrozenLine = false;
            this.gridSummary.HMargin = 10;
            this.gridSummary.HorizontalThumbTrack = true;
            this.gridSummary.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSummary.HScrollPixel = true;
            this.gridSummary.Location = new System.Drawing.Point(0, 26);
            this.gridSummary.MaxRows = -1;
            this.gridSummary.Name = "gridSummary";
            this.gridSummary.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle3.StyleInfo.BaseStyle = "";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(7, 8);
            gridRangeStyle4.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle5.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle5.StyleInfo.Font.Bold = true;
            gridRangeStyle5.StyleInfo.Font.Facename = "Arial Black";
            gridRangeStyle5.StyleInfo.Font.Size = 12F;
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle6.StyleInfo.Text = "";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 6);
            gridRangeStyle7.StyleInfo.Text = "";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 2, 9);
            gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Test Run";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Status";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Operator";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Comment";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle14.StyleInfo.Font.Size = 9F;
            gridRangeStyle14.StyleInfo.Text = "$Latest Test Run (not yet applied to History)";
            gridRangeStyle14.StyleInfo.TextColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 6);
            gridRangeStyle15.StyleInfo.Font.Size = 9F;
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 9);
            gridRangeStyle17.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle17.StyleInfo.BorderMargins.Left = 2;
            gridRangeStyle17.StyleInfo.BorderMargins.Top = 2;
            gridRangeStyle17.StyleInfo.CellType = "PushButton";
            gridRangeStyle17.StyleInfo.Description = "";
            gridRangeStyle17.StyleInfo.Font.Bold = true;
            gridRangeStyle17.StyleInfo.Font.Facename = "Arial Black";
            gridRangeStyle17.StyleInfo.Font.Size = 12F;
            gridRangeStyle17.StyleInfo.Text = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2Selected";
            gridRangeStyle19.StyleInfo.Font.Size = 9F;
            gridRangeStyle19.StyleInfo.Text = "Test History";
            gridRangeStyle19.StyleInfo.TextColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 8);
            gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
            this.gridSummary.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle21});
            this.gridSummary.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside)));
            this.gridSummary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridSummary.RowCount = 8;
            this.gridSummary.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
            this.gridSummary.Size = new System.Drawing.Size(686, 206);
            this.gridSummary.SizingParent = this;
            this.gridSummary.SmartSizeBox = false;
            this.gridSummary.TabIndex = 32;
            this.gridSummary.ThemesEnabled = true;
            this.gridSummary.UseNewLayoutApproach = false;
            this.gridSummary.UseRightToLeftCompatibleTextBox = true;
            this.gridSummary.VerticalThumbTrack = true;
            this.gridSummary.VMargin = 10;
            this.gridSummary.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridSummary.VScrollPixel = true;
            this.gridSummary.WatermarkString = null;
            this.gridSummary.WrapByColumns = false;
            // 
            // HistoryBrowserGrid
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.lblNoConditions);
            this.Controls.Add(this.lblNoResults);
            this.Controls.Add(this.gridSummary);

            this.Name = "HistoryBrowserGrid";
            this.Size = new System.Drawing.Size(689, 373);

            ((System.ComponentModel.ISupportInitialize)(this.gridSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
