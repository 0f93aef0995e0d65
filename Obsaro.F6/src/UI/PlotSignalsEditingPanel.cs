/*
 * Lets a user edit a playback test's recorded channels and its state boundaries directly on the
 * signal plot, using the plot's data cursors as markers. An Edit toolbar button and two link
 * labels switch among editing all signals, editing one signal and editing state boundaries; each
 * mode reconfigures the cursors through BasicBeginEditing and registers the panel as a
 * cursor-tracking listener until BasicEndEditing. Menu actions read sample indices from the
 * cursors (0 and 1 bound a source region, 2 marks an insert point), change the channels, shift
 * state boundaries and cursors, then CleanupMenuAction writes the new sample count into the header
 * and plot model and refreshes plot data. Region and value edits first push an UndoWrapper
 * snapshot and clear redo; undo and redo trade snapshots between the two stacks and refresh
 * through UndoRedoCleanup. In state mode, dragging a cursor moves the end sample of the matching
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Interfaces;
using Obsaro.Plotting;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using Obsaro.Plotting.UI.Legend;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Iocomp.Classes;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using Obsaro.Util;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Implements ICursorTrackingListener so the cursor manager can call HandleCursorTrackingChange
    /// while the panel is registered, which lasts from BasicBeginEditing to BasicEndEditing.
    /// </summary>
    public class PlotSignalsEditingPanel : PlotSignalsBase, ICursorTrackingListener
    {
        /// <summary>
        /// Default means no editing; EditSignals acts on every channel; EditOneSignal acts only on
        /// m_oEditingSignal; EditStates turns the cursors into state boundaries. The Begin methods
        /// set the mode, and only BasicEndEditing returns it to Default.
        /// </summary>
        private enum ECursorMode { Default, EditSignals, EditOneSignal, EditStates }

        #region Private Constants

        /// <summary>
        /// Used both as the combo box's first selection and as the fallback when the combo box has
        /// no selected value.
        /// </summary>
        private const EPlotScaling DEFAULT_PLOT_SCALING = EPlotScaling.Secondary;

        #endregion
        #region Private, Protected, and Internal Properties (some with backing variables) ================================

        // controls -----------------------------

        private ECursorMode m_eCursorMode;
        /// <summary>
        /// Built once in OnLoad. Its items are addressed by position in btnEdit_Click and
        /// BeginEditingSignals, so the order in BuildEditMenu must stay in step with those indices.
        /// </summary>
        private PopupMenu m_oEditMenu;
        private LinkLabel m_lnkEditSignals = new LinkLabel();
        private LinkLabel m_lnkEditStates = new LinkLabel();
        private Button btnEdit = new Button();
        private CheckBox chkShowAssigned = new CheckBox();
        private ComboBox cmbPrimary = new ComboBox();


        // data ----------------------------------
        private ComtradeChannelBase m_oEditingSignal;


        /// <summary>
        /// Snapshots taken before each recorded edit; the top snapshot's Description is put into
        /// the Undo menu text. Both stacks are emptied when the panel resyncs to a different test.
        /// </summary>
        private Stack<UndoWrapper> m_cUndoStack = new Stack<UndoWrapper>();
        /// <summary>
        /// Filled by BasicUndo and emptied whenever a new edit is pushed, so redo only replays
        /// undone edits.
        /// </summary>
        private Stack<UndoWrapper> m_cRedoStack = new Stack<UndoWrapper>();
        /// <summary>
        /// Created on the first operation big enough to need it, then hidden and reused.
        /// </summary>
        private SimpleProgress m_oProgress;

        #endregion

        #region Ctor ==========================================================

        public PlotSignalsEditingPanel() : base() { }

        #endregion
        #region Protected and Internal Methods ================================================================

        #region Event Routing Methods



        /// <summary>
        /// Skips all setup while the main form is disposing, so nothing is hooked into a closing
        /// window. The edit menu is built once, no matter how often the panel loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Dispatcher.MainForm.Disposing)
                return;

            base.OnLoad(e);

            if (m_oEditMenu == null)
                BuildEditMenu();

            // Lets cursors snap to state boundaries, which matters in state-editing mode.
            CursorReadoutsForm oCRForm = signalControl1.CursorReadoutsForm;
            if (oCRForm != null)
                oCRForm.EnableSnapToStateBoundaries = true;

            // Hook into the cursor's visible change event so we can cancel editing
            // when a user manually hides the cursor control (via the cursor menu)
            signalControl1.DataCursorMgr.VisibleChanged += DataCursorMgr_VisibleChanged;
        }

        /// <summary>
        /// Runs on any change of cursor visibility but only acts when the cursors have been hidden.
        /// </summary>
        private void DataCursorMgr_VisibleChanged(object sender, EventArgs e)
        {
            if (!signalControl1.DataCursorMgr.CursorsVisible)
            {
                // Only the all-signals and state modes are ended here; the one-signal mode keeps
                // its mode value.
                if (m_eCursorMode == ECursorMode.EditSignals)
                    EndEditingSignals();
                else if (m_eCursorMode == ECursorMode.EditStates)
                    EndEditingStates();
            }
        }

        #endregion

        #region Widget Event-Handling Methods

        /// <summary>
        /// The checkbox value feeds CreatePlotModel, so a resync rebuilds the plot with or without
        /// unassigned signals.
        /// </summary>
        private void m_chkShowAssigned_CheckChanged(object oSender, EventArgs e)
        {
            ResyncToModel();
        }

        /// <summary>
        /// The selected scaling is read through PlotScaling when the plot model is rebuilt.
        /// </summary>
        private void m_cmbPrimary_SelectedIndexChanged(object oSender, EventArgs e)
        {
            ResyncToModel();
        }

        /// <summary>
        /// Sets the checked, enabled and visible state of each menu item from the current mode and
        /// stack sizes just before showing the menu. Positions are 0 all signals, 1 one signal, 2
        /// states, 3 extend state, 4 copy prefault, 5 copy postfault, 6 copy region, 7 move, 8
        /// delete, 9 advanced, 10 region submenu, 11 undo, 12 redo and 13 stop; item 3 is never
        /// disabled here.
        /// </summary>
        private void btnEdit_Click(object oSender, EventArgs e)
        {
            ParentBarItem oParent = m_oEditMenu.ParentBarItem;

            bool bEditingSignals = m_eCursorMode == ECursorMode.EditSignals;
            bool bEditingOneSignal = m_eCursorMode == ECursorMode.EditOneSignal;
            bool bEditingStates = m_eCursorMode == ECursorMode.EditStates;

            // Checks show which of the three editing modes is active; at most one can be true.
            oParent.Items[0].Checked = bEditingSignals;
            oParent.Items[1].Checked = bEditingOneSignal;
            oParent.Items[2].Checked = bEditingStates;

            oParent.Items[4].Enabled = bEditingSignals;
            oParent.Items[5].Enabled = bEditingSignals;
            oParent.Items[6].Enabled = bEditingSignals;

            // Move is offered in both signal modes because editMenuItem_Clicked routes it to
            // MoveOneSignal when one signal is being edited.
            oParent.Items[7].Enabled = bEditingSignals || bEditingOneSignal;
            oParent.Items[8].Enabled = bEditingSignals;
            oParent.Items[9].Enabled = bEditingSignals;

            // The set-value submenu acts on m_oEditingSignal, so it is only usable when a single
            // signal is being edited.
            oParent.Items[10].Enabled = bEditingOneSignal;

            oParent.Items[11].Enabled = m_cUndoStack.Count > 0;
            oParent.Items[12].Enabled = m_cRedoStack.Count > 0;
            // The top snapshot's description is folded into the label; an empty stack passes an
            // empty description.
            oParent.Items[11].Text = SR.SignalsPlot_MenuUndo(m_cUndoStack.Count > 0 ? m_cUndoStack.Peek().Description : "");
            oParent.Items[12].Text = SR.SignalsPlot_MenuRedo(m_cRedoStack.Count > 0 ? m_cRedoStack.Peek().Description : "");

            // Stop is only meaningful while some editing mode is active.
            oParent.Items[13].Enabled = m_eCursorMode != ECursorMode.Default;

            // In one-signal mode the whole-recording actions are hidden, leaving the mode choices,
            // extend state, move, the region submenu, undo, redo and stop.
            foreach (int idx in new int[] { 4, 5, 6, 8, 9 })
                oParent.Items[idx].Visible = m_eCursorMode != ECursorMode.EditOneSignal;

            // Drops the menu just below the button, 10 pixels in from its left edge.
            m_oEditMenu.Show(btnEdit, new Point(10, btnEdit.Height));
        }

        /// <summary>
        /// Rebuilds the analog and digital channel lists each time the one-signal submenu opens, so
        /// they list the signals visible at that moment.
        /// </summary>
        private void signalOneSubMenu_BeforePopup(object oSender, CancelEventArgs e)
        {
            BuildChannelSubmenus((ParentBarItem)oSender);
        }

        /// <summary>
        /// Shared click handler for every menu item. A channel Tag comes from the one-signal
        /// submenu; every other Tag is an EGraphicsAction.
        /// </summary>
        private void editMenuItem_Clicked(object oSender, EventArgs e)
        {
            // Starts at the current sample count; each action adds the number of samples it
            // inserted or removed, and the total becomes the new count. For example, 1000 samples
            // with a 100-sample delete gives 1000 + (-100) = 900.
            int ixLastSample = PlaybackTest.Comtrade.ComtradeHeader.SampleCount;

            object oTag = ((BarItem)oSender).Tag;
            if (oTag is ComtradeChannelBase)
            {
                // Normally the parent's tag is the delegate that should be hooked to the click event,
                // however for the EditOneSignal menu we hook it to its child menus which is handled below.
                BeginEditingSignals((ComtradeChannelBase)oTag);
                return;
            }

            EGraphicsAction nAction = (EGraphicsAction)((BarItem)oSender).Tag;

            DataCursorMgr oMgr = signalControl1.DataCursorMgr;

            switch (nAction)
            {
                // Stop ends whichever mode is active; the menu only enables it outside Default
                // mode.
                case EGraphicsAction.Stop:
                    if (m_eCursorMode == ECursorMode.EditStates)
                        EndEditingStates();
                    else
                        EndEditingSignals();
                    return;
                // Signals toggles all-signals editing. From one-signal mode it switches straight
                // over, since BeginEditingSignals(null) clears the old highlight; from state mode
                // it ends state editing first.
                case EGraphicsAction.Signals:
                    switch (m_eCursorMode)
                    {
                        case ECursorMode.Default:
                        case ECursorMode.EditOneSignal:
                            BeginEditingSignals();
                            break;
                        case ECursorMode.EditSignals:
                            EndEditingSignals();
                            break;
                        case ECursorMode.EditStates:
                            EndEditingStates();
                            BeginEditingSignals();
                            break;
                    }
                    return;
                // States toggles state editing in the same way, ending all-signals editing first
                // when that is active.
                case EGraphicsAction.States:
                    switch (m_eCursorMode)
                    {
                        case ECursorMode.Default:
                        case ECursorMode.EditOneSignal:
                            BeginEditingStates();
                            break;
                        case ECursorMode.EditStates:
                            EndEditingStates();
                            break;
                        case ECursorMode.EditSignals:
                            EndEditingSignals();
                            BeginEditingStates();
                            break;
                    }
                    return;
                case EGraphicsAction.Undo:
                    BasicUndo();
                    return;
                case EGraphicsAction.Redo:
                    BasicRedo();
                    return;
                // Extend state ends any editing mode first. The value returned by
                // HandleResizeStateAction becomes the new sample count. No undo snapshot is pushed
                // for this action.
                case EGraphicsAction.ExtendState:
                    switch (m_eCursorMode)
                    {
                        case ECursorMode.EditSignals:
                        case ECursorMode.EditOneSignal:
                            EndEditingSignals();
                            break;
                        case ECursorMode.EditStates:
                            EndEditingStates();
                            break;
                    }
                    ixLastSample = HandleResizeStateAction(-1, new Point(450, 50));
                    CleanupMenuAction(ixLastSample);
                    return;
            }

            // Overwritten by the actions that need a destination; the delete and value actions
            // leave it at 0.
            int ixDestSample = 0;

            // Snapshot of channels, the edited signal and the states taken before the change. The
            // second argument is the same "editing mode active" test that BasicUndo and BasicRedo
            // pass on as their signals-only flag.
            UndoWrapper oBeforeEdits = new UndoWrapper(nAction, m_eCursorMode != ECursorMode.Default, signalControl1, PlaybackTest.Comtrade.Channels, m_oEditingSignal, m_oTest.States);

            switch (nAction)
            {
                // Ordinary signals cases ------------------------------
                case EGraphicsAction.Copy:
                    {
                        // Cursor 2 is the Insert cursor; the copy lands at its sample.
                        ixDestSample = signalControl1.PlotModel.XAxesInfos[0].GetSampleIndexFromDataCursor(oMgr.GetCursor(2));
                        ixLastSample += BasicCopyRegion(ixDestSample, 1);
                        break;
                    }
                case EGraphicsAction.Advanced:
                    {
                        // The dialog chooses copy or move, a repeat count and an insert sample.
                        // Its description is kept for the undo label, and cancelling returns
                        // before anything is pushed, so a cancelled dialog leaves both stacks
                        // unchanged.
                        AdvancedSignalEditDialog oDlg = new AdvancedSignalEditDialog(PlaybackTest, new Point(450, 50));
                        DialogResult dr = oDlg.ShowDialog(Dispatcher.MainForm);

                        bool bCopy = oDlg.IsCopy;
                        int icRepeats = oDlg.Count;
                        int ixAt = oDlg.InsertAt;

                        oBeforeEdits.Description = oDlg.Description;
                        oDlg.Dispose();
                        if (dr == DialogResult.Cancel)
                            return;

                        if (bCopy)
                            ixLastSample += BasicCopyRegion(ixAt, icRepeats);
                        else
                            ixLastSample += BasicMoveRegion(ixAt, icRepeats);
                        break;
                    }
                case EGraphicsAction.CopyPrefault:
                    {
                        // Copying to sample 0 puts the source region in front of the whole
                        // recording.
                        ixDestSample = 0;
                        ixLastSample += BasicCopyRegion(ixDestSample, 1);
                        break;
                    }
                case EGraphicsAction.CopyPostfault:
                    {
                        // A destination equal to the sample count appends the copy after the last
                        // sample.
                        ixDestSample = ixLastSample;
                        ixLastSample += BasicCopyRegion(ixDestSample, 1);
                        break;
                    }
                case EGraphicsAction.Move:
                    {
                        ixDestSample = signalControl1.PlotModel.XAxesInfos[0].GetSampleIndexFromDataCursor(oMgr.GetCursor(2));
                        // In one-signal mode only that channel moves, so the length and the other
                        // channels stay as they were.
                        if (m_eCursorMode == ECursorMode.EditOneSignal)
                            ixLastSample += MoveOneSignal();
                        else
                            ixLastSample += BasicMoveRegion(ixDestSample, 1);
                        break;
                    }
                case EGraphicsAction.Delete:
                    {
                        ixLastSample += BasicDeleteRegion();
                        break;
                    }

                // Digital only cases -----------------------------------
                case EGraphicsAction.SetTrue:
                case EGraphicsAction.SetFalse:
                case EGraphicsAction.Toggle:
                    {
                        ixLastSample += BasicEditDigital(nAction);
                        break;
                    }

                // Analog only cases -----------------------------------
                case EGraphicsAction.SetValue:
                    {
                        // Only enabled for an analog edited signal. Any result other than OK
                        // returns before a snapshot is pushed.
                        FillAnalogRegionDialog oDlg = new FillAnalogRegionDialog(m_oTest, (AnalogChannel)m_oEditingSignal, new Point(450, 50), TabPanelBase.SessionPreferences);
                        DialogResult dr = oDlg.ShowDialog(TopLevelControl);
                        oDlg.Dispose();
                        if (dr != DialogResult.OK)
                            return;

                        ixLastSample += BasicEditAnalog(oDlg);
                        break;
                    }
            }

            // The snapshot is pushed only after the action ran, and a new edit makes any redo
            // history obsolete.
            m_cUndoStack.Push(oBeforeEdits);
            m_cRedoStack.Clear();

            CleanupMenuAction(ixLastSample);
        }

        /// <summary>
        /// Brings the plot in line with a changed sample count. bFullView is computed before the
        /// count changes, so it tells whether the old recording fitted in the visible span; if it
        /// did, the plot is refitted to the new length. For example, 0.001 s per sample × 1000
        /// samples = 1.0, which fits a span of 1.2.
        /// </summary>
        private void CleanupMenuAction(int icSamples)
        {
            SignalControl oPlot = signalControl1;

            bool bFullView = (oPlot.PlotModel.SampleWidthInTimeDisplayUnits * oPlot.PlotModel.MaxSampleCount) <= oPlot.PlotModel.XAxesInfos[0].XAxis.Span;

            UpdateComtradeSampleCount(icSamples);
            oPlot.PlotModel.MaxSampleCount = icSamples;
            if (bFullView)
                oPlot.ZoomXAxes(SignalControl.EZoom.Fit);
            
            List<SignalInfo> aoInfos = oPlot.PlotModel.Signals;

            // In one-signal mode only the edited signal's plot data is rebuilt; analog signals
            // also get their Y axis and the common Y axis rescaled. The method then returns after
            // NotifyModelChanged(false), skipping the full refresh below.
            if (m_eCursorMode == ECursorMode.EditOneSignal)
            {
                foreach (SignalInfo oInfo in aoInfos)
                {
                    if (oInfo.ColorizableSource == m_oEditingSignal)
                    {
                        if (m_oEditingSignal is AnalogChannel)
                        {
                            SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (AnalogChannel)m_oEditingSignal, PlotScaling, oInfo);
                            oInfo.PlotRegion.RescaleYAxis();
                            oPlot.RecalcCommonYAxisInfo();
                        }
                        else if (m_oEditingSignal is DigitalChannel)
                            SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (DigitalChannel)m_oEditingSignal, oInfo);
                        oInfo.PlotRegion.SetPlotChannelData(oInfo);
                        this.NotifyModelChanged(false);
                        return;
                    }
                }
            }
            else
            {
                // Otherwise every signal is refreshed: analog signals are pointed at their channel
                // data again, and digital and state signals have their plot data recomputed.
                foreach (SignalInfo oInfo in aoInfos)
                {
                    if (oInfo.ColorizableSource is AnalogChannel)
                        oInfo.RawData = ((AnalogChannel)oInfo.ColorizableSource).Data;
                    else if (oInfo.ColorizableSource is DigitalChannel)
                        SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (DigitalChannel)oInfo.ColorizableSource, oInfo);
                    else if (oInfo is SignalInfoState)
                        SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (SignalInfoState)oInfo);
                }
            }

            this.NotifyModelChanged(true);
        }

        #endregion

        #region Menu Action Stuff

        /// <summary>
        /// Copies the region between cursors 0 and 1 into every channel at ixDestSample, icRepeats
        /// times, and returns the number of samples added. The cursors are then moved so they still
        /// mark the same data. For example, a source of 100..150 copied once to 0 adds 50 samples;
        /// the source cursors move to 150..200, and an insert cursor past 0 moves 50 samples right.
        /// </summary>
        private int BasicCopyRegion(int ixDestSample, int icRepeats)
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);
            DataCursor oDstCursor = oMgr.GetCursor(2);

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);
            int ixDest = oXInfo.GetSampleIndexFromDataCursor(oDstCursor);

            IList<ComtradeChannelBase> aoChannels = PlaybackTest.Comtrade.Channels;
            int cChannels = aoChannels.Count;

            // Only shows a dialog when there are at least 70 channels; see ShowProgress.
            ShowProgress(true, cChannels);
            for (int i = 0; i < cChannels; i++)
            {
                aoChannels[i].CopyRange(ixSrcLeft, ixSrcRight, ixDestSample, icRepeats);
                ShowProgress(i + 1);
            }
            // Width is right minus left. For example, 3 repeats of a 100..150 region add 150
            // samples.
            int icCopied = icRepeats * (ixSrcRight - ixSrcLeft);
            
            // Passes the insertion point and the number of inserted samples so state boundaries
            // can follow the inserted data.
            AdjustStateBoundaries(ixDestSample, icCopied);
            double dOffsetTime = icRepeats * (oSrcRight.XReference - oSrcLeft.XReference);
            // The insert cursor can differ from ixDestSample (prefault, postfault, advanced). When
            // the copy lands before it, the cursor shifts right by the copied time so it stays on
            // the same data.
            if (ixDestSample < ixDest)
                oDstCursor.XReference += dOffsetTime;
            // A copy landing before the region's right edge pushes the region's data right, so the
            // source cursors move by the copied time.
            if (ixDestSample < ixSrcRight)
            {
                // When the copy lands inside the region, the offset is replaced by the distance
                // from the left cursor to the destination, so all three cursors shift by that
                // distance. For a region of 100..150 copied to 120, they shift 20 samples right,
                // putting the region on 120..170.
                if (ixDestSample >= ixSrcLeft)
                {
                    // Copied in the middle of the region, move region to the first copy
                    dOffsetTime = signalControl1.PlotModel.XAxesInfos[0].GetXValueFromSampleIndex(ixDestSample) - oSrcLeft.XReference;
                    oDstCursor.XReference += dOffsetTime;
                }
                oSrcRight.XReference += dOffsetTime;
                oSrcLeft.XReference += dOffsetTime;
            }

            // Hides any progress dialog and re-enables the main form.
            ShowProgress(false, -1);

            return icCopied;
        }

        /// <summary>
        /// Moves the region between cursors 0 and 1 to ixDestSample in every channel, icRepeats
        /// times, and returns the net change in length, (icRepeats - 1) × width. A single move
        /// keeps the length; 3 repeats of a 50-sample region add 100 samples.
        /// </summary>
        private int BasicMoveRegion(int ixDestSample, int icRepeats)
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);
            DataCursor oDstCursor = oMgr.GetCursor(2);

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);
            int ixDest = oXInfo.GetSampleIndexFromDataCursor(oDstCursor);

            IList<ComtradeChannelBase> aoChannels = PlaybackTest.Comtrade.Channels;
            int cChannels = aoChannels.Count;

            ShowProgress(true, cChannels);
            for (int i = 0; i < cChannels; i++)
            {
                aoChannels[i].MoveRange(ixSrcLeft, ixSrcRight, ixDestSample, icRepeats);
                ShowProgress(i + 1);
            }
            int icDiff = ixSrcRight - ixSrcLeft;
            // State boundaries follow both halves of the move: the width is removed at the source
            // and repeats × width is inserted at the destination.
            AdjustStateBoundaries(ixSrcLeft, -icDiff);
            AdjustStateBoundaries(ixDestSample, (icRepeats) * icDiff);
            double dRegionWidthTime = oSrcRight.XReference - oSrcLeft.XReference;
            double dDstTime = signalControl1.PlotModel.XAxesInfos[0].GetXValueFromSampleIndex(ixDestSample);

            // For a destination before the region, the source cursors jump to the destination and
            // keep their width. An insert cursor between the destination and the region shifts
            // right; one inside the region shifts left.
            if (ixDestSample < ixSrcLeft)
            {
                if (ixDest > ixDestSample)
                {
                    if (ixDest < ixSrcLeft)
                        oDstCursor.XReference += (icRepeats) * dRegionWidthTime;
                    else if (ixDest < ixSrcRight)
                        oDstCursor.XReference -= (icRepeats) * dRegionWidthTime;
                }

                oSrcLeft.XReference = dDstTime;
                oSrcRight.XReference = dDstTime + dRegionWidthTime;
            }
            else if (ixDestSample >= ixSrcRight)
            {
                if (ixDest < ixDestSample)
                {
                    if (ixDest >= ixSrcRight)
                        oDstCursor.XReference -= (icRepeats) * dRegionWidthTime;
                    else if (ixDest >= ixSrcRight)
                        oDstCursor.XReference += (icRepeats) * dRegionWidthTime;
                }

                oSrcRight.XReference = dDstTime + dRegionWidthTime;
                oSrcLeft.XReference = dDstTime;
            }

            ShowProgress(false, -1);

            return (icRepeats - 1) * icDiff;
        }

        /// <summary>
        /// Removes the region between cursors 0 and 1 from every channel and returns the negative
        /// count removed. An insert cursor at or past the region's right edge slides left by the
        /// region's time width so it stays on the same data.
        /// </summary>
        private int BasicDeleteRegion()
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);
            DataCursor oDstCursor = oMgr.GetCursor(2);

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);
            int ixDest = oXInfo.GetSampleIndexFromDataCursor(oDstCursor);

            IList<ComtradeChannelBase> aoChannels = PlaybackTest.Comtrade.Channels;
            int cChannels = aoChannels.Count;

            ShowProgress(true, cChannels);
            for (int i = 0; i < cChannels; i++)
            {
                aoChannels[i].DeleteRange(ixSrcLeft, ixSrcRight);
                ShowProgress(i + 1);
            }

            int icDeleted = ixSrcRight - ixSrcLeft;

            AdjustStateBoundaries(ixSrcLeft, -icDeleted);
            if (ixDest >= ixSrcRight)
            {
                var dOffsetTime = oSrcRight.XReference - oSrcLeft.XReference;
                oDstCursor.XReference -= dOffsetTime;
            }

            // When the right cursor now lies beyond the shortened recording, it is clamped to the
            // last sample. For example, with 1000 samples and a region of 800..990, 190 are
            // deleted, leaving 810, so the right cursor goes to sample 809.
            int icSamples = PlaybackTest.Comtrade.ComtradeHeader.SampleCount - icDeleted;
            if (ixSrcRight >= icSamples)
                oSrcRight.XReference = signalControl1.PlotModel.XAxesInfos[0].GetXValueFromSampleIndex(icSamples - 1);

            ShowProgress(false, -1);

            return -icDeleted;
        }

        /// <summary>
        /// Moves the region to the insert cursor within the edited channel only. It returns 0
        /// because the length is unchanged, and it leaves state boundaries and cursors untouched.
        /// </summary>
        private int MoveOneSignal()
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);
            DataCursor oDstCursor = oMgr.GetCursor(2);

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);
            int ixDest = oXInfo.GetSampleIndexFromDataCursor(oDstCursor);

            m_oEditingSignal.MoveRange(ixSrcLeft, ixSrcRight, ixDest, 1);

            return 0;
        }

        /// <summary>
        /// Toggles the region of the edited digital channel or sets it all true or all false; the
        /// length is unchanged.
        /// </summary>
        private int BasicEditDigital(EGraphicsAction eAction)
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);

            DigitalChannel oDigital = (DigitalChannel)m_oEditingSignal;
            if (eAction == EGraphicsAction.Toggle)
                oDigital.ToggleRange(ixSrcLeft, ixSrcRight);
            else
                oDigital.SetRange(ixSrcLeft, ixSrcRight, eAction == EGraphicsAction.SetTrue);

            return 0;
        }

        /// <summary>
        /// Overwrites the region of the edited analog channel with a constant (DC) amplitude or
        /// with a waveform built from amplitude, phase and frequency at the header's maximum sample
        /// rate; the length is unchanged.
        /// </summary>
        private int BasicEditAnalog(FillAnalogRegionDialog oDlg)
        {
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];

            DataCursor oSrcLeft = oMgr.GetCursor(0);
            DataCursor oSrcRight = oMgr.GetCursor(1);

            int ixSrcLeft = oXInfo.GetSampleIndexFromDataCursor(oSrcLeft);
            int ixSrcRight = oXInfo.GetSampleIndexFromDataCursor(oSrcRight);

            AnalogChannel oAnalog = (AnalogChannel)m_oEditingSignal;
            if (oDlg.IsDC)
                oAnalog.SetRangeDC(ixSrcLeft, ixSrcRight, oDlg.Amplitude);
            else
            {
                double dMaxSampleRate = PlaybackTest.Comtrade.ComtradeHeader.MaxSampleRate;
                oAnalog.SetRangeAC(ixSrcLeft, ixSrcRight, dMaxSampleRate, oDlg.Amplitude, oDlg.Phase, oDlg.Frequency);
            }

            return 0;
        }

        /// <summary>
        /// Pop throws on an empty stack; the Undo item is disabled when the stack is empty.
        /// MakeRedo captures the current data before Restore overwrites it, which is why it comes
        /// first. The plot then adopts the restored snapshot's sample count.
        /// </summary>
        private void BasicUndo()
        {
            bool bSignalsOnly = m_eCursorMode != ECursorMode.Default;

            UndoWrapper oUndo = m_cUndoStack.Pop();

            UndoWrapper oRedo = oUndo.MakeRedo(bSignalsOnly);
            oUndo.Restore(bSignalsOnly);
            m_cRedoStack.Push(oRedo);

            UndoRedoCleanup(oUndo.SampleCount);
        }

        /// <summary>
        /// Mirror of BasicUndo: the state being replaced is saved onto the undo stack before the
        /// redo snapshot is restored.
        /// </summary>
        private void BasicRedo()
        {
            bool bSignalsOnly = m_eCursorMode != ECursorMode.Default;

            UndoWrapper oRedo = m_cRedoStack.Pop();

            UndoWrapper oUndo = oRedo.MakeRedo(bSignalsOnly);
            oRedo.Restore(bSignalsOnly);
            m_cUndoStack.Push(oUndo);

            UndoRedoCleanup(oRedo.SampleCount);
        }

        private void ClearUndoRedoStacks()
        {
            m_cUndoStack.Clear();
            m_cRedoStack.Clear();
        }

        /// <summary>
        /// Refreshes every signal after a snapshot restore, since a restore can change any channel
        /// or state. When the recording used to fit the view, the rebuild is hinted to recompute
        /// the X total range rather than zoom to fit. In one-signal mode the edited signal is
        /// selected and highlighted again after the rebuild.
        /// </summary>
        private void UndoRedoCleanup(int icSamples)
        {
            SignalControl oPlot = signalControl1;

            bool bFullView = (oPlot.PlotModel.SampleWidthInTimeDisplayUnits * oPlot.PlotModel.MaxSampleCount) <= oPlot.PlotModel.XAxesInfos[0].XAxis.Span;

            UpdateComtradeSampleCount(icSamples);
            oPlot.PlotModel.MaxSampleCount = icSamples;

            List<SignalInfo> aoInfos = oPlot.PlotModel.Signals;
            foreach (SignalInfo oInfo in aoInfos)
            {
                if (oInfo.ColorizableSource is AnalogChannel)
                    oInfo.RawData = ((AnalogChannel)oInfo.ColorizableSource).Data;
                else if (oInfo.ColorizableSource is DigitalChannel)
                    SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (DigitalChannel)oInfo.ColorizableSource, oInfo);
                else if (oInfo is SignalInfoState)
                    SignalPlotModelHelper.FillSignalData(this.PlaybackTest, (SignalInfoState)oInfo);
            }

            if (bFullView)
                oPlot.AddRebuildHints(ERebuildHints.XTotalMinMax);

            oPlot.RebuildPlot();
            if (m_eCursorMode == ECursorMode.EditOneSignal)
            { 
                oPlot.CursorReadoutsForm?.SelectSignal(m_oEditingSignal);
                oPlot.HighlightSignal(m_oEditingSignal);
            }

            NotifyModelChanged(false);
        }

        #endregion Menu Action Stuff
        
        #region Editing Handling

        /// <summary>
        /// When the readout form is already in special editing mode, either link acts as Stop for
        /// the current mode; otherwise the link's Tag picks which mode to begin. Focus goes back to
        /// the plot so its keys keep working.
        /// </summary>
        private void linkLabel_Clicked(object oSender, LinkLabelLinkClickedEventArgs e)
        {
            if (signalControl1.CursorReadoutsForm != null && signalControl1.CursorReadoutsForm.SpecialEditMode)
            {
                if (m_eCursorMode == ECursorMode.EditStates)
                    EndEditingStates();
                else
                    EndEditingSignals();
            }
            else
            {
                if (EGraphicsAction.States == (EGraphicsAction)((LinkLabel)oSender).Tag)
                    BeginEditingStates();
                else
                    BeginEditingSignals();
            }

            signalControl1.Focus();
        }

        /// <summary>
        /// Places one cursor per boundary between consecutive states. Cursor i sits one sample
        /// before state i+1 starts, clamped to the last sample. A state with no positive start uses
        /// the last end sample seen so far, or -1 if there is none. With states starting at 0, 500
        /// and 800 in 1000 samples, the cursors go at 499 and 799. With fewer than two states there
        /// is no boundary, so nothing happens.
        /// </summary>
        public void BeginEditingStates()
        {
            if (m_eCursorMode == ECursorMode.EditStates)
                return;

            if (m_oTest.States.Count < 2)
                return;

            int ixLastSample = PlaybackTest.Comtrade.ComtradeHeader.SampleCount - 1;
            int ixLastEndSample = -1;

            int cLines = m_oTest.States.Count - 1;
            int[] aixTimePos = new int[cLines];
            string[] asLabel = new string[cLines];

            for (int i = 0; i < cLines; i++)
            {
                PlaybackState oState = (PlaybackState)m_oTest.States[1 + i];
                asLabel[i] = SR.StateBoundary(1 + i, 2 + i);
                aixTimePos[i] = Math.Min(oState.StartSample > 0 ? oState.StartSample - 1 : ixLastEndSample, ixLastSample);
                if (oState.EndSample >= 0)
                    ixLastEndSample = oState.EndSample;
            }

            // The mode is set before BasicBeginEditing because that method reads it to hide the
            // state readout.
            m_eCursorMode = ECursorMode.EditStates;
            BasicBeginEditing(aixTimePos, asLabel, SR.SignalsPlot_EditingStateBoundaries, m_lnkEditStates, false);
            signalControl1.DataCursorMgr.NoReorderLabels = true;
        }

        public void EndEditingStates()
        {
            m_lnkEditStates.Text = SR.SignalsPlot_LnkEditStates;
            BasicEndEditing();
        }

        public void BeginEditingSignals()
        {
            BeginEditingSignals(null);
        }

        /// <summary>
        /// Sets up the three cursors source left, source right and insert. Visible cursors keep
        /// their current samples. Otherwise, each hidden one is placed a tenth of the span's sample
        /// index past the previous one, starting at the left edge: with the left edge at 2000 and
        /// the span mapping to 1000, they land at 2100, 2200 and 2300. A null signal means
        /// all-signals mode.
        /// </summary>
        public void BeginEditingSignals(ComtradeChannelBase oSignal)
        {
            int[] aixTimePos = new int[3];
            string[] asLabels = new string[] { SR.SignalsPlot_SrcLeft, SR.SignalsPlot_SrcRight, SR.SignalsPlot_Insert };

            XAxisInfo oXInfo = signalControl1.PlotModel.XAxesInfos[0];
            DataCursorMgr oMgr = signalControl1.DataCursorMgr;
            int ixLeftEdgeInSample = oXInfo.GetSampleIndexFromXValue(oXInfo.XAxis.Min);
            int ixRightEdgeInSample = oXInfo.GetSampleIndexFromXValue(oXInfo.XAxis.Span);
            int ixPrevSample = ixLeftEdgeInSample;
            for (int i = 0; i < 3; i++)
            {
                if (signalControl1.DataCursorMgr.CursorsVisible && i < signalControl1.DataCursorMgr.Count)
                    aixTimePos[i] = oMgr.SampleFromCursor(i);
                else
                    aixTimePos[i] = ixPrevSample + ixRightEdgeInSample / 10;    // Put them nearby, not so close to the edges

                ixPrevSample = aixTimePos[i];
            }

            // Switching away from a previously edited signal removes its highlight and readout
            // selection first.
            if (m_oEditingSignal != null && m_oEditingSignal != oSignal)
            {
                signalControl1.ClearHighlight(m_oEditingSignal);
                CursorReadoutsForm oForm = signalControl1.CursorReadoutsForm;
                if (oForm != null)
                    oForm.SelectSignal(null);
            }
            m_oEditingSignal = oSignal;

            m_eCursorMode = oSignal == null ? ECursorMode.EditSignals : ECursorMode.EditOneSignal;

            String sTitle = oSignal == null ? SR.SignalsPlot_EditingSignals : SR.SignalsPlot_EditingOneSignal(oSignal.IDPlusLabel);
            BasicBeginEditing(aixTimePos, asLabels, sTitle, m_lnkEditSignals, true);

            // Set after the cursors are reconfigured.
            signalControl1.DataCursorMgr.RestrictSort = true;

            // For a single signal, the readout form and plot highlight it, and the region submenu
            // is enabled to match its type: SetValue for analog, and Set1, Set0 and Toggle for
            // digital, in BuildRegionSubmenu's order.
            if (oSignal != null)
            {
                CursorReadoutsForm oForm = signalControl1.CursorReadoutsForm;
                if (oForm != null)
                    oForm.SelectSignal(oSignal);
                signalControl1.HighlightSignal(oSignal);

                bool bAnalog = oSignal is AnalogChannel;
                ParentBarItem oParent = (ParentBarItem)m_oEditMenu.ParentBarItem.Items[10];
                oParent.Items[0].Enabled = bAnalog;
                oParent.Items[1].Enabled = !bAnalog;
                oParent.Items[2].Enabled = !bAnalog;
                oParent.Items[3].Enabled = !bAnalog;
            }
        }

        /// <summary>
        /// Beyond the common teardown, this resets the cursor flags set by both Begin methods and
        /// clears all signal selection and highlighting.
        /// </summary>
        public void EndEditingSignals()
        {
            m_lnkEditSignals.Text = SR.SignalsPlot_LnkEditSignals;
            BasicEndEditing();

            signalControl1.DataCursorMgr.RestrictSort = false;
            signalControl1.DataCursorMgr.NoReorderLabels = false;
            signalControl1.CursorReadoutsForm?.SelectSignal(null);
            signalControl1.ClearAllHighlights();
            m_oEditingSignal = null;
        }

        /// <summary>
        /// Only acts in state mode. A cursor's position in the cursor list equals the index of the
        /// state whose end it marks, because BeginEditingStates built cursor i from the start of
        /// state i+1. The state plot data is recomputed and redrawn only when its region is
        /// visible.
        /// </summary>
        public void HandleCursorTrackingChange(object oSource, bool bCursorsWereRearranged)
        {
            if (m_eCursorMode != ECursorMode.EditStates)
                return;

            if (oSource is DataCursor)
            {
                DataCursor oCursor = (DataCursor)oSource;
                int ixSample = signalControl1.PlotModel.XAxesInfos[0].GetSampleIndexFromDataCursor(oCursor);
                int ixState = signalControl1.DataCursorMgr.DataCursors.IndexOf(oCursor);
                PlaybackTest.MoveEndSampleOfStateTo(ixState, ixSample);

                SignalInfoState oInfo = GetStateSignalInfo();
                if (oInfo != null)
                {
                    SignalPlotModelHelper.FillSignalData(this.PlaybackTest, oInfo);
                    if (oInfo.PlotRegion.IsRegionVisible)
                        signalControl1.RebuildStateChannel(oInfo);
                }

                NotifyModelChanged(false);
            }
        }

        #endregion

        #region Virtual Method Implementations ================================================================

        /// <summary>
        /// Reads the current scaling and the show-assigned checkbox, which is why changing either
        /// one triggers ResyncToModel.
        /// </summary>
        protected override PlotModel CreatePlotModel()
        {
            return SignalPlotModelHelper.CreatePlaybackSignalsModel(this.PlaybackTest, this.signalControl1, PlotScaling, chkShowAssigned.Checked);
        }


        public override void OnActivated()
        {
            base.OnActivated();

            // Give the form focus so that our key strokes can be handled correctly.
            this.Focus();
        }

        /// <summary>
        /// The comparison is made before calling the base, against the dispatcher's current test.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Assume that if the test has changed all bets are off
            // Clear the undo history so that we are not holding a memory reference
            if ((m_oTest != ((F6Dispatcher)this.Dispatcher).Test))
                ClearUndoRedoStacks();

            base.ResyncToModel();
        }

        #endregion

        #endregion
        #region Private and Protected Methods =================================================================

        #region Editing Handling

        /// <summary>
        /// Converts the boundary samples to X values and reconfigures the cursors with the given
        /// labels, with a band shown when editing signals. The target link's text becomes the stop
        /// text, and the readout form enters special editing mode, which linkLabel_Clicked checks.
        /// The panel then registers for cursor tracking and makes the cursors visible. The state
        /// readout is hidden only in state mode, so m_eCursorMode must be set before this call.
        /// </summary>
        private void BasicBeginEditing(int[] aixSample, string[] asLabel, string sTitle, Control oTargetControl, bool bShowCursorBand)
        {
            double[] adTimePos = new double[aixSample.Length];

            XAxisInfo oInfo = signalControl1.PlotModel.XAxesInfos[0];
            for (int i = 0; i < aixSample.Length; i++)
                adTimePos[i] = oInfo.GetXValueFromSampleIndex(aixSample[i]);

            oTargetControl.Text = SR.SignalsPlot_LnkStopEditing;

            CursorReadoutsForm oCRForm = signalControl1.CursorReadoutsForm;
            if (oCRForm != null)
            {
                oCRForm.ShowStateReadout = m_eCursorMode != ECursorMode.EditStates;
            }
            signalControl1.DataCursorMgr.ReconfigureCursors(adTimePos, asLabel, bShowCursorBand);
            oCRForm?.BeginSpecialEditingMode(sTitle, oTargetControl);

            signalControl1.DataCursorMgr.AddCursorTrackingListener(this);
            signalControl1.DataCursorMgr.CursorsVisible = true;

            if (oCRForm != null)
                oCRForm.Visible = true;
        }

        /// <summary>
        /// Undoes BasicBeginEditing: the listener is dropped first, the state readout is shown
        /// again, the cursors return to their normal configuration, and the mode goes back to
        /// Default last.
        /// </summary>
        private void BasicEndEditing()
        {
            signalControl1.DataCursorMgr.DropCursorTrackingListener(this);

            CursorReadoutsForm oCRForm = signalControl1.CursorReadoutsForm;
            if (oCRForm != null)
            {
                oCRForm.ShowStateReadout = true;
            }
            signalControl1.DataCursorMgr.ReconfigureCursors();
            oCRForm?.EndSpecialEditingMode();
            m_eCursorMode = ECursorMode.Default;
        }

        #endregion

        /// <summary>
        /// A null selection falls back to the default scaling instead of failing the cast.
        /// </summary>
        private EPlotScaling PlotScaling
        {
            get
            {
                return cmbPrimary.SelectedValue == null ? DEFAULT_PLOT_SCALING : (EPlotScaling)cmbPrimary.SelectedValue;
            }
        }

        /// <summary>
        /// Returns the first state signal found in any state region, or null when the plot has
        /// none.
        /// </summary>
        private SignalInfoState GetStateSignalInfo()
        {
            foreach (PlotRegionBase oRegion in signalControl1.PlotModel.Regions)
            {
                if (oRegion is PlotRegionState)
                {
                    foreach (SignalInfo oInfo in oRegion.SignalInfos)
                    {
                        if (oInfo is SignalInfoState)
                            return (SignalInfoState)oInfo;
                    }
                }
            }
            return null;
        }

        #region Init Related Methods

        /// <summary>
        /// Adds the Edit button, the show-assigned checkbox and the scaling combo box to the plot
        /// toolbar, and the two edit links to the cursor readout form's toolbar when that form
        /// exists. The base implementation runs last.
        /// </summary>
        protected override void InitializeToolbarAddons()
        {
            // The arrow image is read from an embedded resource, with magenta made transparent.
            Bitmap oBmp = new Bitmap(typeof(PlotSignalsEditingPanel).Assembly.GetManifestResourceStream("Obsaro.F6.image.SmDnArrow.bmp"));
            oBmp.MakeTransparent(Color.Magenta);

            btnEdit.Size = new Size(60, 25);
            btnEdit.Font = new Font("Tahoma", 7.0f);
            btnEdit.Text = SR.SignalsPlot_BtnEdit;
            btnEdit.Image = oBmp;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnEdit.ImageAlign = ContentAlignment.MiddleRight;

            ToolStripControlHost oTcEdit = new ToolStripControlHost(btnEdit);
            oTcEdit.ToolTipText = SR.SignalsPlot_BtnEdit_TT;
            SignalControl.AddToolStripItem(oTcEdit, true);

            // Used only to measure label text for sizing the checkbox and combo box.
            Graphics gfx = Graphics.FromHwnd(Handle);
            Font oFont = new Font("Tahoma", 7);
            // 30 extra pixels leave room for the check box glyph beside the measured text.
            int iWidth = 30 + (int)gfx.MeasureString(SR.PlotShowOnlyAssigned, oFont).Width;
            chkShowAssigned.Font = oFont;
            chkShowAssigned.Size = new Size(iWidth, 22);
            chkShowAssigned.Text = SR.PlotShowOnlyAssigned;
            chkShowAssigned.CheckedChanged += new EventHandler(m_chkShowAssigned_CheckChanged);
            SignalControl.AddToolStripItem(new ToolStripControlHost(chkShowAssigned), true);

            // The combo box width is sized from the Secondary label.
            string sPlsScaling = ObsaroPlot.Localizer.EnumString(typeof(EPlotScaling), EPlotScaling.Secondary);
            iWidth = 30 + (int)gfx.MeasureString(sPlsScaling, oFont).Width;
            oTcEdit = new ToolStripControlHost(cmbPrimary);
            oTcEdit.ToolTipText = SR.PlotSig_PriSecCombo_TT;
            SignalControl.AddToolStripItem(oTcEdit, true);
            ObsaroPlot.Localizer.FillFromEnum(cmbPrimary, typeof(EPlotScaling));
            cmbPrimary.Font = oFont;
            cmbPrimary.Width = iWidth;
            cmbPrimary.DropDownStyle = ComboBoxStyle.DropDownList;
            // The change handler is attached after the initial selection, so setting the default
            // does not trigger a resync.
            cmbPrimary.SelectedValue = DEFAULT_PLOT_SCALING;
            cmbPrimary.SelectedIndexChanged += m_cmbPrimary_SelectedIndexChanged;

            m_lnkEditSignals.Text = SR.SignalsPlot_LnkEditSignals;
            m_lnkEditSignals.Height = 14;
            m_lnkEditSignals.Font = new Font("Tahoma", 9.0f, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            m_lnkEditSignals.Name = "m_lnkEditSignals";
            m_lnkEditSignals.AutoSize = true;
            m_lnkEditSignals.TabStop = true;
            // The Tag tells linkLabel_Clicked which mode this link begins.
            m_lnkEditSignals.Tag = EGraphicsAction.Signals;
            m_lnkEditSignals.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_Clicked);
            SignalControl.CursorReadoutsForm?.AddControlToToolbar(m_lnkEditSignals);

            m_lnkEditStates.Text = SR.SignalsPlot_LnkEditStates;
            m_lnkEditStates.Height = 14;
            m_lnkEditStates.Font = m_lnkEditSignals.Font;
            m_lnkEditStates.Name = "m_lnkEditStates";
            m_lnkEditStates.AutoSize = true;
            m_lnkEditStates.TabStop = true;
            m_lnkEditStates.Tag = EGraphicsAction.States;
            m_lnkEditStates.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_Clicked);
            SignalControl.CursorReadoutsForm?.AddControlToToolbar(m_lnkEditStates);
            base.InitializeToolbarAddons();
        }

        /// <summary>
        /// The order of Add calls fixes the item positions that btnEdit_Click reads by index.
        /// Separators sit at positions 2, 4, 6, 9, 11 and 13, grouping the mode choices, extend
        /// state, prefault/postfault, region actions and undo/redo, with stop set apart.
        /// </summary>
        private void BuildEditMenu()
        {
            m_oEditMenu = new PopupMenu();

            EventHandler evtHandler = new EventHandler(editMenuItem_Clicked);

            ParentBarItem oParent = MenuHelper.CreateParentItem(string.Empty);
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuAllSignals, evtHandler, EGraphicsAction.Signals));
            oParent.Items.Add(BuildEditSignalSubmenu(evtHandler));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuStateBoundaries, evtHandler, EGraphicsAction.States));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuExtendState, evtHandler, EGraphicsAction.ExtendState));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuCopyPrefault, evtHandler, EGraphicsAction.CopyPrefault));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuCopyPostfault, evtHandler, EGraphicsAction.CopyPostfault));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuCopyRegion, evtHandler, EGraphicsAction.Copy));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuMoveRegion, evtHandler, EGraphicsAction.Move));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuDeleteRegion, evtHandler, EGraphicsAction.Delete));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuAdvanced, evtHandler, EGraphicsAction.Advanced));
            oParent.Items.Add(BuildRegionSubmenu(evtHandler));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuUndo(""), evtHandler, EGraphicsAction.Undo));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuRedo(""), evtHandler, EGraphicsAction.Redo));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuStopEditing, evtHandler, EGraphicsAction.Stop));

            oParent.SeparatorIndices.Add(2);
            oParent.SeparatorIndices.Add(4);
            oParent.SeparatorIndices.Add(6);
            oParent.SeparatorIndices.Add(9);
            oParent.SeparatorIndices.Add(11);
            oParent.SeparatorIndices.Add(13);

            m_oEditMenu.ParentBarItem = oParent;
        }

        private ParentBarItem BuildEditSignalSubmenu(EventHandler evtHandler)
        {
            // The popup for a submenu is not created until you mouse over the submenu item.
            // This is a problem when our signal submenus are rebuilt at the time the signal is
            // going to be show AFTER this submenu.  The show occurs first -- populating the popup menu --
            // then the submenu gets rebuit but its popup menu never gets rebuilt.  So we hook
            // the client button to this parent menu and repopulate the submenus.... see BuildChannelSubmenus below.
            ParentBarItem oParent = MenuHelper.CreateParentItem(SR.SignalsPlot_MenuOneSignal);
            ParentBarItem oAnalog = MenuHelper.CreateParentItem(SR.SignalsPlot_ComtradeAnalog);
            ParentBarItem oDigital = MenuHelper.CreateParentItem(SR.SignalsPlot_ComtradeDigital);
            oParent.BeforePopup += new System.ComponentModel.CancelEventHandler(signalOneSubMenu_BeforePopup);
            // The handler is stored in the Tag so BuildChannelSubmenus can attach it to the
            // channel items it creates.
            oParent.Tag = evtHandler;

            oParent.Items.Add(oAnalog);
            oParent.Items.Add(oDigital);

            return oParent;
        }

        /// <summary>
        /// Clears and refills the analog and digital lists from the currently visible signals. Each
        /// item's Tag is its channel, which makes editMenuItem_Clicked begin one-signal editing. A
        /// category with no channels is disabled.
        /// </summary>
        private void BuildChannelSubmenus(ParentBarItem oSignalOneParent)
        {
            BarItems items = oSignalOneParent.Items;
            EventHandler evtHandler = (EventHandler)oSignalOneParent.Tag;
            ParentBarItem oAnalog = (ParentBarItem)items[0];
            ParentBarItem oDigital = (ParentBarItem)items[1];

            oAnalog.Items.Clear();
            oDigital.Items.Clear();

            foreach (SignalInfo oInfo in signalControl1.PlotModel.VisibleSignals)
            {
                if (oInfo.ColorizableSource is AnalogChannel)
                {
                    AnalogChannel oSignal = (AnalogChannel)oInfo.ColorizableSource;
                    oAnalog.Items.Add(MenuHelper.CreateItem(oSignal.IDPlusLabel, evtHandler, oSignal));
                }
                else if (oInfo.ColorizableSource is DigitalChannel)
                {
                    DigitalChannel oSignal = (DigitalChannel)oInfo.ColorizableSource;
                    oDigital.Items.Add(MenuHelper.CreateItem(oSignal.IDPlusLabel, evtHandler, oSignal));
                }
            }

            items[0].Enabled = oAnalog.Items.Count > 0;
            items[1].Enabled = oDigital.Items.Count > 0;
        }

        /// <summary>
        /// Items 0 to 3 are SetValue, Set1, Set0 and Toggle; BeginEditingSignals enables them by
        /// these positions.
        /// </summary>
        private ParentBarItem BuildRegionSubmenu(EventHandler evtHandler)
        {
            ParentBarItem oParent = MenuHelper.CreateParentItem(SR.SignalsPlot_MenuEditSignalRegion);
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuEditSignalSetValue, evtHandler, EGraphicsAction.SetValue));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuEditSignalSet1, evtHandler, EGraphicsAction.SetTrue));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuEditSignalSet0, evtHandler, EGraphicsAction.SetFalse));
            oParent.Items.Add(MenuHelper.CreateItem(SR.SignalsPlot_MenuEditSignalToggle, evtHandler, EGraphicsAction.Toggle));

            return oParent;
        }

        /// <summary>
        /// Below 70 channels no dialog appears and the main form stays enabled. Otherwise the main
        /// form is disabled while the dialog shows. Hiding always re-enables the main form, even
        /// when no dialog was shown.
        /// </summary>
        private void ShowProgress(bool bShow, int icMaximum)
        {
            MainFormBase oForm = base.Dispatcher.MainForm;
            if (bShow)
            {
                if (icMaximum < 70)
                    return;
                if (m_oProgress == null)
                    m_oProgress = new SimpleProgress();
                m_oProgress.ProgressControl.Maximum = icMaximum;
                m_oProgress.ProgressControl.Value = 0;
                oForm.Enabled = false;
                m_oProgress.Show(oForm);
            }
            else
            {
                if (m_oProgress != null)
                    m_oProgress.Hide();
                oForm.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing until a progress dialog has been created.
        /// </summary>
        private void ShowProgress(int icValue)
        {
            if (m_oProgress != null)
                m_oProgress.ProgressControl.Value = icValue;
        }

        /// <summary>
        /// Keeps the recording header and the X axis on the same sample count, since cursor and
        /// sample conversions go through the X axis.
        /// </summary>
        private void UpdateComtradeSampleCount(int icSamples)
        {
            PlaybackTest.Comtrade.ComtradeHeader.SampleCount = icSamples;
            signalControl1.PlotModel.XAxesInfos[0].SampleCount = icSamples;
        }

        /// <summary>
        /// Hides the plot's sample-count display and sets the panel and plot to the same size.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // signalControl1
            // 
            this.signalControl1.SampleCountVisible = false;
            this.signalControl1.Size = new System.Drawing.Size(1500, 810);
            // 
            // PlotSignalsEditingPanel
            // 
            this.Name = "PlotSignalsEditingPanel";
            this.Size = new System.Drawing.Size(1500, 810);
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
