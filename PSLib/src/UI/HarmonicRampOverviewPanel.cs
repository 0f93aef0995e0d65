/*
 * Shows and edits one harmonics ramp test across four bound grids (test parameters, per-source
 * harmonic state, sense/trigger settings, harmonic content) and a harmonics point grid control,
 * split across the two halves of a split container. ResyncToModel picks the test object, history
 * run or live, and stores it in m_oTest; the per-grid resync methods then rebuild cells and
 * bindings from it, and LayoutThisPanel re-centres the controls. Bound cells report edits back
 * through CellChanged, which applies structural edits such as adding or dropping harmonics and
 * calls NotifyModelChanged. Context-menu items on source rows call bulk operations on the test. In
 * history mode every grid is read-only and some cells show plain values instead of buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.Infrastructure;
using Obsaro.Util;
using Obsaro.F6.UI;
using Obsaro.F6.Util;
using Obsaro.UI.Shared;
using Obsaro.UI.LeafPanels;
using Obsaro.F6.Model;
using Obsaro.Preferences;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Preferences;

namespace Obsaro.PSLib.UI
{
    public partial class HarmonicRampOverviewPanel : SourceEditorLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Casts the base Dispatcher; every use below assumes the panel is hosted by a
        /// PSDispatcher.
        /// </summary>
        private PSDispatcher PSDispatcher { get { return (PSDispatcher)Dispatcher; } }

        /// <summary>
        /// gridStates rows 1 to 3 hold the banner and two header rows, so source index 0 sits in
        /// row 4, index 1 in row 5, and so on.
        /// </summary>
        private const int s_ixRow1stSource = 4;
        /// <summary>
        /// gridHarmonics rows 1 and 2 are the banner and column headers; harmonic index 0 is row 3.
        /// </summary>
        private const int s_ixRow1stHarmonic = 3;
        /// <summary>
        /// Data-member names that CellChanged switches on for the harmonics grid's add and delete
        /// buttons.
        /// </summary>
        private const string ADDH = "AddHarmonic";
        private const string DROPH = "DropHarmonic";

        // Common macro constants
        protected const int CNAM = 1;
        /// <summary>
        /// Column indices in gridStates. ACTN and ENBH share column 5: ACTN labels the header row 2
        /// span covering columns 5 to 8, and ENBH is the per-source checkbox column under it.
        /// </summary>
        protected const int CHI = 2;
        protected const int CLO = 3;
        protected const int ACTN = 5;

        // Advanced harmonic constants
        protected const int ENBH = 5;
        /// <summary>
        /// The context-menu handler tests e.Col against the literals 6, 7 and 8, so AMPL, PHAS and
        /// FREQ must keep these values.
        /// </summary>
        protected const int AMPL = 6;
        protected const int PHAS = 7;
        protected const int FREQ = 8;

        // Sense settings constants
        private const int BNR = 1;
        private const int HD1 = 2;
        private const int HD2 = 3;
        private const int S1 = 4;
        private const int JMPH = 6;
        private const int SCHN = 1;
        private const int CHID = 1;
        /// <summary>
        /// CLBL, SCON, TYPE and DRIL are gridSense columns used with CNAM. ResyncSenseGrid puts the
        /// trigger in row 4 and the jumpers in row 7.
        /// </summary>
        private const int CLBL = 2;
        private const int SCON = 3;
        private const int TYPE = 4;
        private const int DRIL = 5;
        private const int SHDR = 1;
        private const int SDAT = 3;
        private const int JMPV = 7;

        // Test parameter grid
        private const int PNAM = 1;
        /// <summary>
        /// Row indices in gridParameters. Values are bound in column CHI (2), and the names are in
        /// column 1. ZBTW (10) is also used elsewhere as a 10-pixel offset.
        /// </summary>
        private const int PVAL = 2;
        private const int PRED = 3;
        private const int POSD = 4;
        private const int STPD = 5;
        private const int BTWP = 6;
        private const int LIMT = 7;
        private const int MANU = 8;
        private const int STPS = 9;
        private const int ZBTW = 10;

        // Harmonics grid
        private const int HADD = 1;
        /// <summary>
        /// Column indices in gridHarmonics: add button, ordinal, order, enable, initial percent,
        /// phase, step delta, delete button and the reference-marker column.
        /// </summary>
        private const int HNUM = 2;
        private const int HORD = 3;
        private const int HENB = 4;
        private const int HINI = 5;
        private const int HPHA = 6;
        private const int HSTP = 7;
        private const int HDEL = 8;
        private const int HREF = 9;

        /// <summary>
        /// Direct cast of m_oTest, so it is null before the first resync and throws if m_oTest
        /// holds another test type.
        /// </summary>
        private HarmonicsTest HmTest { get { return (HarmonicsTest)m_oTest; } }
        /// <summary>
        /// Set only by the constructor. It decides which test ResyncToModel loads and makes every
        /// grid read-only.
        /// </summary>
        private bool m_bIsHistoryUsage;
        /// <summary>
        /// Reentrancy flag for LayoutThisPanel, set while a layout pass is running.
        /// </summary>
        private bool m_bInLayout;
        protected bool PanelReadOnly { get { return m_bIsHistoryUsage; } }

        private bool m_bOneTimeHack = true;

        public override string HelpContext
        {
            get
            {
                // Null when GRT is unset; otherwise the help ID comes from GRT's ProtestMacro.
                if (GRT != null) { return HelpContextMap.GetProtestMacroHelpID(GRT.ProtestMacro); }
                return null;
            }
        }


        /// <summary>
        /// Parameterless form builds the editable, non-history panel.
        /// </summary>
        public HarmonicRampOverviewPanel() : this(false)
        { }

        /// <summary>
        /// Order matters here. InitializeComponent creates the grids, InitializeGrids configures
        /// them, and InitializeLiterals replaces the designer's placeholder texts with localized
        /// strings. The point grid is told about history mode so it matches the grids' read-only
        /// state.
        /// </summary>
        public HarmonicRampOverviewPanel(bool bIsHistoryUsage)
        {
            m_bIsHistoryUsage = bIsHistoryUsage;
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
            splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
            Dock = System.Windows.Forms.DockStyle.Fill;
            gridParameters.SizeChanged += widget_SizeChanged;
            gridStates.SizeChanged += widget_SizeChanged;
            gridSense.SizeChanged += widget_SizeChanged;
            gridHarmonics.SizeChanged += widget_SizeChanged;
            ctrlHarmonicsPointGrid.SizeChanged += widget_SizeChanged;
            splitContainerAdv1.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(this.splitContainerAdv1_SplitterMoved);
            gridStates.PopupContextMenuCreated += this.gridStates_PopupContextMenuCreated;
            ctrlHarmonicsPointGrid.IsHistory = bIsHistoryUsage;
            PreferredLocation = new Point(5, ZBTW);
        }

        /// <summary>
        /// Nudges the panel width once, the first time the panel is activated, to get the layout
        ///  to display correctly. F6 leaves freeform panels alive in memory and only shows/hides
        ///  them, so later activations skip this.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            if(m_bOneTimeHack)
            {
                // Changing Width raises a layout pass, which reaches LayoutThisPanel through
                // OnLayout.
                int w = Width;
                Width = w + 1;
                m_bOneTimeHack = false;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tweak some sizing problems that crop up when WindowsForms designer starts bungling layout
            ctrlHarmonicsPointGrid.Top = ZBTW;
            gridParameters.Top = pnlNorth.Bottom + 5;
            gridStates.Top = gridSense.Top = ZBTW;
            // Banner expansion runs after the grids are positioned, for all four bound grids.
            StyledGrid.ExpandTableBanners(new StyledGrid[] { gridParameters, gridStates, gridSense, gridHarmonics });
        }

        // General layout handling
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs after the base layout so it can use the final client sizes of the split panels.
            LayoutThisPanel();
        }

        private void widget_SizeChanged(object sender, EventArgs e)
        {
        }

        private void splitContainerAdv1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        {
            // Moving the splitter changes both panels' widths, and the centring in LayoutThisPanel
            // depends on them.
            LayoutThisPanel();

        }


        // "Balance" context menu handling
        private void gridStates_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
        {
            var oContextInfo = new ContextMenuEventInfo();
            // Maps the clicked row to a source index: row 4 gives 0, and header rows give
            // negatives. Negatives and rows past the last source get no menu. StateNum is always 0
            // on this panel.
            oContextInfo.SourceNum = e.Row - s_ixRow1stSource;
            oContextInfo.StateNum = 0;
            if (oContextInfo.SourceNum < 0 || oContextInfo.SourceNum >= HmTest.Sources.Count) { return; }
            var oChannel = HmTest.Sources[oContextInfo.SourceNum];

            // The phase column gets a Balance submenu with forward and reverse items, both wired
            // to BalancePhases with the direction flag.
            if (e.Col == 7) // keep in sync 
            {
                oContextInfo.FieldNum = PHAS;
                var oBalanceMenu = MenuHelper.CreateParentItem(SR.SourceContextMenu_Balance);
                MenuHelper.AddItem(oBalanceMenu, SR.SourceContextMenu_Fwd, PhaseCellContextMenuForward_click, oContextInfo);
                MenuHelper.AddItem(oBalanceMenu, SR.SourceContextMenu_Revers, PhaseCellContextMenuReverse_click, oContextInfo);
                MenuHelper.AddItem(e.Menu.ParentBarItem, oBalanceMenu);
            }
            else if (e.Col == 8) // keep in sync
            {
                oContextInfo.FieldNum = FREQ;
                MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyF, FrequencyCellContextMenu_click, oContextInfo);
            }
            else if (e.Col == 6) // Copy amplitudes
            {
                // Amplitude copying is offered only for voltage or current sources. The menu text
                // says which kind, and the same handler serves both.
                oContextInfo.FieldNum = AMPL;
                if (oChannel.IsVoltageSource)
                {
                    MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyV, AmplitudeCellContextMenu_click, oContextInfo);
                }
                else if (oChannel.IsAnyCurrentSource)
                {
                    MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyI, AmplitudeCellContextMenu_click, oContextInfo);
                } // else nothing for generator source, since no phasor value for that
            }
        }

        protected void PhaseCellContextMenuForward_click(object oSender, EventArgs e)
        {
            // The ContextMenuEventInfo built in gridStates_PopupContextMenuCreated is read back
            // from the clicked BarItem's Tag. The model is notified only when BalancePhases
            // returns true, meaning something changed.
            var contextInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
            if (HmTest.BalancePhases(contextInfo.StateNum, contextInfo.SourceNum, true))
            { // model changed event
                NotifyModelChanged(true);
            }
        }

        protected void PhaseCellContextMenuReverse_click(object oSender, EventArgs e)
        {
            var contextInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
            if (HmTest.BalancePhases(contextInfo.StateNum, contextInfo.SourceNum, false))
            { // model changed event
                NotifyModelChanged(true);
            }
        }

        protected void AmplitudeCellContextMenu_click(object oSender, EventArgs e)
        {
            var contextInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
            // Copies this source's amplitude to the sources of the same kind; notification again
            // depends on the returned flag.
            if (HmTest.CopyAmplitudeToAllLikeSources(contextInfo.StateNum, contextInfo.SourceNum))
            { // model changed event
                NotifyModelChanged(true);
            }
        }

        protected void FrequencyCellContextMenu_click(object oSender, EventArgs e)
        {
            var contextInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
            // Copies this source's frequency to all sources. The third argument is passed as
            // false.
            if (HmTest.CopyFrequencyToAllSources(contextInfo.StateNum, contextInfo.SourceNum, false))
            { // model changed event
                NotifyModelChanged(true);
            }
        }

        // If history usage, then prefer TestConditions.Test, otherwise, use the dispatcher's test, AND reset the undo/redo action stacks
        protected override void ResyncToModel()
        {
            // History mode reads the selected run; otherwise it reads the dispatcher test's
            // current run. If history mode has no selected run, the dispatcher's test is used even
            // in history mode.
            var oTestRun = m_bIsHistoryUsage ? PSDispatcher.SelectedTestRun : ((HarmonicsTest)PSDispatcher.Test).CurrentTestRun;
            var oTest = m_bIsHistoryUsage && (oTestRun != null)
                        ? (HarmonicsTest)oTestRun.TestConditions.Test
                        : (HarmonicsTest)PSDispatcher.Test;
            // A test other than the dispatcher's live one (a history copy) has its own edit
            // history, so the undo/redo stacks are cleared.
            if (oTest != PSDispatcher.Test) { ResetActionStacks(); }
            // m_oTest must be set before the grid resyncs below, because they read it through
            // HmTest.
            m_oTest = oTest;
            ctrlHarmonicsPointGrid.SetConditions(oTestRun, oTest);

            ResyncSingleGridToModel(gridParameters, true);
            ResyncSingleGridToModel(gridSense, false, true);
            ResyncSingleGridToModel(gridStates, true);
            ResyncSingleGridToModel(gridHarmonics, true);
            // Grid sizes change with the row counts rebuilt above, so positions are recomputed
            // before the base class finishes the resync.
            LayoutThisPanel();

            base.ResyncToModel();
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Routes the base class's per-grid resync to the matching rebuild method. ReadOnly is
            // applied afterwards so history mode covers every cell the rebuild created.
            if (oGrid == gridParameters) { ResyncParametersGrid(); }
            else if (oGrid == gridStates) { ResyncStatesGrid(); }
            else if (oGrid == gridSense) { ResyncSenseGrid(); }
            else if (oGrid == gridHarmonics) { ResyncHarmonicsGrid(); }
            oGrid.ReadOnly = m_bIsHistoryUsage;
        }

        /// <summary>
        /// Receives edits and button actions from every cell bound with this panel as listener.
        /// sDataMember names the action or bound property, and oTag carries the index given at
        /// binding time.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
                                object oDataSource, string sDataMember, object oTag,
                                object oNewValue, object oOldValue)
        {
            // The step count is display-only. It is rewritten on every change, whichever cell
            // changed.
            gridParameters.SetCellValue(STPS, CHI, HmTest.MaxSteps); // Take care of the in-place editing form

            bool bAffectsActionStates = false;
            // For the harmonics buttons the tag is a list index. The header add button carries 0,
            // so it inserts at the front. The add button on harmonic row ix carries ix+1, so on
            // row 4 (ix 1) it inserts at index 2, after that harmonic. The delete button carries
            // ix itself.
            int ixAt = (oTag is int) ? (int)oTag : -1;
            switch (sDataMember)
            {
                case ADDH:
                    bAffectsActionStates = true;
                    HmTest.Harmonics.Insert(ixAt, new HarmonicRampInfo());
                    break;
                case DROPH:
                    bAffectsActionStates = true;
                    HmTest.Harmonics.RemoveAt(ixAt);
                    break;
                case "DRILL":
                    ShowJumperTextDialog();
                    // Returns before NotifyModelChanged; ShowJumperTextDialog records the undo
                    // action itself when the dialog is confirmed.
                    return; // Undo is handled at the end of the dialog
                case "NavigateTrigger":
                    F6Dispatcher.ActivateWiredInputsTab();
                    return; // Nothing else to do in main window --
                case "SelectTrigger":
                    var si = HmTest.SenseInput;
                    // The last argument is true only when the tag is not Contact1. The trigger
                    // button bound in ResyncSenseGrid uses Contact1, so it passes false.
                    ShowTriggersMenu(gridSense, ixRow, ixColumn, si, (int)oTag != (int)SenseInput.ETrigger.Contact1);
                    return;
            }
            // Adding or dropping a harmonic changes row structure and passes true; plain value
            // edits pass false.
            NotifyModelChanged(bAffectsActionStates);
        }

        // Propagate appropriate preferences change events
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);
            // Only the percent-units and sequence output sign-mode preferences change what these
            // grids and the point grid display. A panel that is not showing is not refreshed here.
            if ((e.Hint == EPreferenceHint.Session && e.IsItemEqual(EPreferenceItem.UnitsPercent))
               || (e.Hint == EPreferenceHint.F6 && e.IsItemEqual(EPreferenceItemF6.SeqOutputSignMode)))
            {
                if (IsShowing)
                {
                    ResyncToModel();
                    ctrlHarmonicsPointGrid.Resync();
                }
            }
        }

        // Refresh grids when info changes (model helpers unneeded due to layout):

        // Test parameters grid
        private void ResyncParametersGrid()
        {
            // Every value is bound in column CHI. The four durations use the session's time units,
            // and the limit is formatted as a percent.
            var oTest = HmTest;
            var oPrefs = TabPanelBase.SessionPreferences;
            gridParameters.SetFormulaTimeBinding(PRED, CHI, this, null, oTest, "PretestDuration", oPrefs.UnitsTime);
            gridParameters.SetFormulaTimeBinding(POSD, CHI, this, null, oTest, "PosttestDuration", oPrefs.UnitsTime);
            gridParameters.SetFormulaTimeBinding(STPD, CHI, this, null, oTest, "DeltaTime", oPrefs.UnitsTime);
            gridParameters.SetFormulaTimeBinding(BTWP, CHI, this, null, oTest, "BetweenPulsesTime", oPrefs.UnitsTime);
            gridParameters.SetDecimalBinding(LIMT, CHI, this, null, oTest, "LimitValue", "0.0## \\%");
            // The manual-ramp row stays hidden; nothing else binds it.
            gridParameters.HideRows[MANU] = true;
            // The step count is shown from the test and never edited here; CellChanged keeps it
            // current.
            gridParameters.SetCellReadOnly(STPS, CHI, true);
            gridParameters.SetCellValue(STPS, CHI, oTest.MaxSteps);
            gridParameters.SetCheckBoxBinding(ZBTW, CHI, this, null, oTest, "ZeroSourcesBetweenPulses");
        }

        // States content (of table):
        private void ResyncStatesGrid()
        {
            // Resets to the three header rows so earlier source rows are discarded. Each source
            // then adds one row: with 3 sources RowCount becomes 6 and sources fill rows 4 to 6.
            int nRowsTotal = gridStates.RowCount = 3; // Enough for frame rows
            // In history mode this can run before any test has been assigned, leaving only the
            // header rows.
            if (m_oTest == null) { return; }// For historical we may be resyncing prior to being asked to show our object state

            int nSources = m_oTest.Sources.Count;
            if (nSources > 0)
            {
                var oTest = HmTest;
                nRowsTotal = gridStates.RowCount += nSources;
                gridStates.SetBaseStyle(EGridBaseStyle.Border, GridRangeInfo.Cells(s_ixRow1stSource, CNAM, nRowsTotal, CNAM));

                for (int ix = 0; ix < nSources; ix++)
                {
                    var oChannel = oTest.Sources[ix];
                    // Sources and SourceInfos are indexed in parallel: the name and connections
                    // come from the channel, and the harmonic fields come from the matching state
                    // info.
                    var oStateInfo = oTest.SourceInfos[ix];
                    int ixRow = ix + s_ixRow1stSource;
                    gridStates.SetCellValue(ixRow, CNAM, oChannel.ChannelID);
                    // The HI and LO bindings carry the source index as tag, so CellChanged can
                    // tell which source was edited.
                    gridStates.SetTextBinding(ixRow, CHI, this, ix, oChannel, "ConnectionsHI");
                    gridStates.SetTextBinding(ixRow, CLO, this, ix, oChannel, "ConnectionsLO");
                    var oRange = m_oTest.MaxAllowableRange(oChannel);
                    gridStates.SetCheckBoxBinding(ixRow, ENBH, this, null, oStateInfo, "HarmonicEnabled");
                    gridStates.SetFormulaPriSecBinding(ixRow, AMPL, this, null, oStateInfo, "Amplitude", EDisplayUnitsPriSec.Primary, true, FormatString(oChannel, 0.0, false));
                    gridStates.SetDecimalBinding(ixRow, PHAS, this, null, oStateInfo, "Phase", "0.0°");
                    gridStates.SetDecimalBinding(ixRow, FREQ, this, null, oStateInfo, "Frequency", "0.000 Hz");
                }
            }
            if (PanelReadOnly)
            {
                // Only the name and connection columns are locked here; ResyncGridToModel also
                // sets the whole grid ReadOnly in history mode.
                gridStates.SetCellReadOnly(GridRangeInfo.Cells(s_ixRow1stSource, CNAM, nRowsTotal, CLO), true);
            }
        }

        // Sense settings content:
        private void ResyncSenseGrid()
        {
            var oTest = HmTest;

            // The label and column-3 cells are unlocked first, so a resync after a mode change
            // starts from an editable state before the history branch relocks them.
            gridSense.SetCellReadOnly(4, CLBL, false);
            gridSense.SetCellReadOnly(4, CLO, false);
            var oSense = oTest.SenseInput;
            var oTrigger = oSense.Trigger;

            if (PanelReadOnly)
            {
                // History shows the trigger's channel ID as plain bordered text; oTrigger may be
                // null, giving an empty cell.
                gridSense.ClearBinding(4, CNAM);
                gridSense.SetBaseStyle(4, CNAM, EGridBaseStyle.Border);
                gridSense.SetCellValue(4, CNAM, oTrigger?.ChannelID);
            }
            else
            {
                // With no trigger, the cell value is cleared explicitly before the button binding
                // is applied to the null trigger.
                if (oSense.Trigger == null) { gridSense.SetCellValue(4, CNAM, null); }
                // The combo button sends either "SelectTrigger" or "NavigateTrigger" to
                // CellChanged, tagged Contact1.
                gridSense.SetButtonBinding(4, CNAM, this, (int)(SenseInput.ETrigger.Contact1), oTrigger, "ChannelID",
                                            ECustomCellModel.ComboButton, null,
                                            new String[] { "SelectTrigger", "NavigateTrigger" });
                // The channel ID cannot be typed. It changes only through the trigger menu.
                gridSense.SetCellReadOnly(4, CNAM, true);

            }
            gridSense.SetCellTipText(4, CNAM, oTrigger?.IDPlusLabel ?? "");
            gridSense.SetTextTrimming(4, 1, StringTrimming.EllipsisCharacter);


            if (oTest.SenseInput.Trigger == null) { gridSense.SetCellValue(4, CLBL, null); }
            else
            {
                gridSense.SetTextBinding(4, CLBL, this, (int)SenseInput.ETrigger.Contact1, oTrigger, "Label");
            }

            gridSense.SetTextBinding(4, SCON, this, (int)SenseInput.ETrigger.Contact1, oTrigger, "Connections");
            // Without a trigger, the condition cell is set up as a Contact input.
            var eTrigger = oTrigger?.InputType ?? EWiredInput.Contact;
            SetupTriggerEventCell(gridSense, 4, TYPE, this, (int)SenseInput.ETrigger.Contact1, oTrigger, oTest.SenseInput, eTrigger, false);
            gridSense.SetCellDisabled(4, TYPE, PanelReadOnly);
            if (PanelReadOnly)
            {
                gridSense.SetCellReadOnly(4, CLBL, true);
                gridSense.SetCellReadOnly(4, SCON, true);
            }

            // Jumpers
            if (PanelReadOnly) { gridSense.SetCellReadOnly(7, CNAM, true); gridSense.SetCellValue(7, CNAM, m_oTest.Jumpers.CurrentValue); gridSense.ClearBinding(7, DRIL); gridSense.SetCellValue(7, DRIL, null); }
            else
            {
                gridSense.SetCellReadOnly(7, CNAM, false);
                gridSense.SetTextBinding(7, CNAM, this, null, m_oTest, "Jumpers");
                gridSense.SetTextTrimming(7, CNAM, StringTrimming.EllipsisWord, false);
                // In edit mode column DRIL gets an edit button that sends "DRILL" to CellChanged,
                // which opens the jumper text dialog.
                gridSense.SetButtonBinding(7, DRIL, this, null, ECustomCellModel.Edit, new String[] { "DRILL" });
            }
        }

        // Harmonics table content:
        private void ResyncHarmonicsGrid()
        {
            // Harmonic rows from a previous resync are removed before new ones are inserted.
            if (gridHarmonics.RowCount > s_ixRow1stHarmonic) { gridHarmonics.Rows.RemoveRange(s_ixRow1stHarmonic, gridHarmonics.RowCount - 1); }// Strip prior rows as needed

            var oTest = HmTest;
            int nHarmonics = oTest.Harmonics.Count;
            if (nHarmonics > 0)
            {
                // New rows go in at row 3 and push the footnote row down. With 2 harmonics, rows 3
                // and 4 show ordinals 1 and 2.
                gridHarmonics.Rows.InsertRange(s_ixRow1stHarmonic, nHarmonics);
                // Checkbox styling covers the enable column from the first harmonic row to the
                // last row of the grid.
                gridHarmonics.SetBaseStyle(EGridBaseStyle.Checkbox, GridRangeInfo.Cells(s_ixRow1stHarmonic, HENB, gridHarmonics.RowCount, HENB));

                for (int ix = 0; ix < oTest.Harmonics.Count; ix++)
                {
                    int ixRow = ix + s_ixRow1stHarmonic;
                    var oHarm = oTest.Harmonics[ix];
                    gridHarmonics.SetButtonBinding(ixRow, HADD, this, ix + 1, ECustomCellModel.SmallAndPin, new String[] { ADDH });
                    gridHarmonics.SetCellValue(ixRow, HNUM, ix + 1);
                    gridHarmonics.SetCellReadOnly(ixRow, HNUM, true);
                    gridHarmonics.SetCheckBoxBinding(ixRow, HENB, this, null, oHarm, "HarmonicEnabled");
                    gridHarmonics.SetDecimalBinding(ixRow, HORD, this, null, oHarm, "Harmonic", "0.###");
                    gridHarmonics.SetDecimalBinding(ixRow, HINI, this, null, oHarm, "Percent", "0.0## \\%");
                    gridHarmonics.SetDecimalBinding(ixRow, HPHA, this, null, oHarm, "Phase", "0.0##°");
                    gridHarmonics.SetDecimalBinding(ixRow, HSTP, this, null, oHarm, "RampDelta", "0.000 \\%");
                    gridHarmonics.SetButtonBinding(ixRow, HDEL, this, ix, ECustomCellModel.SmallDangerBtn, new String[] { DROPH });
                }
            }

            // The "*" in column HREF on row 3 marks the first harmonic as the reference, matching
            // the footnote. It is written even when there are no harmonics.
            gridHarmonics.SetCellValue(s_ixRow1stHarmonic, HREF, "*");
        }

        private void InitializeGrids()
        {
            // The four grids are held in BeginUpdate until the loop at the end of this method, so
            // the settings in between are applied together.
            var rgGrids = new BoundGrid[] { gridParameters, gridStates, gridSense, gridHarmonics };
            foreach (var gr in rgGrids)
            {
                gr.BeginUpdate();
                // Row 0 and column 0 are the grid's built-in headers and are hidden on every grid.
                gr.HideRows[0] = gr.HideCols[0] = true;
                gr.Properties.BackgroundColor = BackColor;
            }
            gridHarmonics.UseNewLayoutApproach = gridStates.UseNewLayoutApproach = true;
            // Cell (4,4) is the sense condition cell; it shows an icon from the wired input type
            // image list.
            gridSense.MakeImageCells(GridRangeInfo.Cell(4, 4), wiredInputTypesImageList);
            gridSense.ColWidths[5] = StylePreferences.GridButtonCellWidth;
            gridSense.ForceGridToExactSize = true;

            // Misc static settings
            gridStates.Cols.FrozenCount = 4;
            gridStates.Rows.FrozenCount = 3;
            // Columns 1, 2 and 8 (add button, ordinal, delete button) all get the standard
            // button-cell width.
            int nWidth = gridHarmonics.ColWidths[2] = gridHarmonics.ColWidths[8] = StylePreferences.GridButtonCellWidth;
            gridHarmonics.ColWidths[1] = nWidth;

            // The add button on header row 2 is tagged 0, so it inserts a harmonic at the front.
            // It is the only way to add one when the list is empty.
            gridHarmonics.SetButtonBinding(2, HADD, this, 0, ECustomCellModel.SmallAndPin, new String[] { ADDH });
            gridParameters.ForceGridToExactSize = true;

            foreach (var gr in rgGrids) { gr.EndUpdate(false); }
        }

        private void InitializeLiterals()
        {
            // Set up literal string for sense settings grid
            gridSense.SetCellValue(1, CNAM, SR.Sense_Title);
            // Row 3, column CNAM is written twice in a row; the S2 text is the one that remains.
            gridSense.SetCellValue(2, CNAM, SR.Sense_ChannelID);
            gridSense.SetCellValue(2, CLBL, SR.Sense_Label);
            gridSense.SetCellValue(2, SCON, SR.Connections_Title);
            gridSense.SetCellValue(2, TYPE, SR.Sense_Condition);
            gridSense.SetCellValue(3, CNAM, SR.Sense_ChannelS1);
            gridSense.SetCellValue(3, CNAM, SR.Sense_ChannelS2);
            gridSense.SetCellValue(6, CNAM, SR.Jumpers);

            gridStates.SetCellValue(1, CNAM, SR.HarmStateSummary_Title);
            gridStates.SetCellValue(2, CNAM, SR.HarmStateSummary_Sources);
            gridStates.SetCellValue(2, CHI, SR.Connections_Title);
            gridStates.SetCellValue(2, ACTN, SR.HarmStateSummary_Header);
            gridStates.SetCellValue(3, CNAM, SR.HarmStateSummary_Name);
            gridStates.SetCellValue(3, CHI, SR.Connections_Hi);
            gridStates.SetCellValue(3, CLO, SR.Connections_Lo);
            gridStates.SetCellValue(3, ENBH, SR.HarmStateSummary_Enable);
            gridStates.SetCellValue(3, AMPL, SR.HarmStateSummary_Amplitude);
            gridStates.SetCellValue(3, PHAS, SR.HarmStateSummary_Phase);
            gridStates.SetCellValue(3, FREQ, SR.HarmStateSummary_Frequency);

            // Taken before any harmonic rows exist, so the footnote text goes into the last
            // designer row. ResyncHarmonicsGrid later inserts rows above it.
            int nRemarksRow = gridHarmonics.RowCount;
            gridHarmonics.SetCellValue(1, HNUM, SR.HarmContent_Title);
            gridHarmonics.SetCellValue(2, HORD, SR.HarmContent_Order);
            gridHarmonics.SetCellValue(2, HENB, SR.HarmContent_Enable);
            gridHarmonics.SetCellValue(2, HINI, SR.HarmContent_Initial);
            gridHarmonics.SetCellValue(2, HPHA, SR.HarmContent_Phase);
            gridHarmonics.SetCellValue(2, HSTP, SR.HarmContent_Delta);
            gridHarmonics.SetCellValue(nRemarksRow, HORD, SR.HarmContent_Footnote);

            gridParameters.SetCellValue(1, 1, SR.HarmParm_Title);
            gridParameters.SetCellValue(2, 1, SR.HarmParm_NameTitle);
            gridParameters.SetCellValue(2, 2, SR.HarmParm_ValueTitle);
            gridParameters.SetCellValue(3, 1, SR.HarmParm_Pretest);
            gridParameters.SetCellValue(4, 1, SR.HarmParm_Posttest);
            gridParameters.SetCellValue(5, 1, SR.HarmParm_Delta);
            gridParameters.SetCellValue(6, 1, SR.HarmParm_Between);
            gridParameters.SetCellValue(7, 1, SR.HarmParm_Limit);
            gridParameters.SetCellValue(9, 1, SR.HarmParm_NumSteps);
            gridParameters.SetCellValue(10, 1, SR.HarmParm_ZeroBetween);
            // Only the zero-between row is resized to fit its text, and it is never made shorter.
            gridParameters.RowHeights.ResizeToFit(GridRangeInfo.Row(ZBTW), GridResizeToFitOptions.NoShrinkSize);

            lblTestType.Text = Obsaro.F6.LocalizedStrings.SR.EPSTestStepType_Harmonic;
        }

        private void ShowJumperTextDialog()
        {
            // The old text is captured before the dialog so the undo action can restore it.
            var oOldJumperText = m_oTest.Jumpers.CurrentValue;
            var oDialog = new SimpleTextDialog(SR.ResponseOverview_Jumpers, m_oTest.Jumpers.CurrentValue, false);
            if (DialogResult.OK == oDialog.ShowDialog(this.TopLevelControl))
            {
                m_oTest.Jumpers.CurrentValue = oDialog.SimpleText;
                // The bound cell is refreshed explicitly because the model was changed directly
                // rather than through the grid.
                gridSense.RefreshBinding(7, CNAM);
                // The action is pushed only on OK. Cancel leaves both the model and the undo stack
                // unchanged.
                UndoRedoAction oAction = new GridCellChangeAction(gridSense, 7, CNAM, null, null, oOldJumperText);
                DoAction(oAction);
            }
        }

        protected void SetupExpectedCell(int ixRow, int ixCol, int ixPoint, /* History calls pass 0 */
                                         ICellChangeListener oListener,
                                         ExpectedValue oExpected,
                                         ResultInfoValue oResult, ETestPointType eResultType,
                                         bool bHasCharacteristic)
        {
            var oTestRun = PSDispatcher.SelectedTestRun;
            
            // Outside history, or when there is no result, the cell shows the expected value;
            // otherwise it shows the result's stored expectation.
            bool bUseExpected = (!m_bIsHistoryUsage || oResult == null);
            bool bIsNew = bUseExpected && (oExpected == null);
            bool bHasFormula = bUseExpected && !bIsNew ? oExpected.Value.HasFormula : false;
            // A cell shows "*" and is locked when there is no expected value yet, or when the
            // operation is not EResultExpected.Value, unless the expected value has a formula.
            // Example: a live test whose expected operation is not Value and that has no formula
            // gets "*".
            if ((bIsNew || (bUseExpected ? (int)oExpected.Operation : (int)oResult.ExpectedOperation) != (int)EResultExpected.Value) && !bHasFormula)
            {
                gridStates.SetCellValue(ixRow, ixCol, "*");
                gridStates.SetCellReadOnly(ixRow, ixCol, true);
                return;
            }

            if (bIsNew) { gridStates.SetCellValue(ixRow, ixCol, string.Empty); } // Force grid to erase contents in non-history
            if (bUseExpected)
            {
                gridStates.SetDecimalBinding(ixRow, ixCol, oListener, "ExpectedValue", oExpected, "Value", "0.0##\\%");
            }
            else
            {
                gridStates.SetDecimalBinding(ixRow, ixCol, oListener, "ExpectedValue", oResult, "Expected", "0.0##\\%");
            }

            // Note: MANY calls in history signal whether it is allowed to edit, but the allowance applies to all cells,
            //  so we can just disable all cells for normal freeform, but not for history (since then those calls DO signal)
            var bDisableExpected = (m_bIsHistoryUsage && oResult == null) || bHasCharacteristic;
            gridStates.SetCellReadOnly(ixRow, ixCol, bDisableExpected);
        }

        protected void SetupActualCell(int ixRow, int ixCol, ICellChangeListener oListener,
                                       ResultInfoValue oResult, ETestPointType eResultType)
        {
        }

        // General private methods
        private void LayoutThisPanel()
        {
            if (m_bInLayout) { return; } // We may launch another layout from expansion of grid, etc.
            m_bInLayout = true;
            SuspendLayout();
            // Width of the Panel1 content: the wider of the point grid plus 25 and the harmonics
            // grid, then a 25 gap and the parameters grid. Example: 636 + 25 = 661 against 487
            // gives 661, then 661 + 25 + 333 = 1019.
            int nRightEdgeGridMain = Math.Max(ctrlHarmonicsPointGrid.PreferredWidth + 25, gridHarmonics.ExactWidth) + 25 + gridParameters.ExactWidth;
            // Centres that content in Panel1, but never closer than 3 pixels to the left edge.
            // With a 1149-wide panel and the 1019 above, Left is (1149 - 1019) / 2 = 65.
            ctrlHarmonicsPointGrid.Left = Math.Max(3, (this.splitContainerAdv1.Panel1.ClientRectangle.Width - nRightEdgeGridMain) / 2);
            // The parameters grid sits 25 pixels right of whichever of the point grid or harmonics
            // grid ends further right.
            gridParameters.Left = 25 + Math.Max(ctrlHarmonicsPointGrid.Right, gridHarmonics.Right);

            gridHarmonics.Top = 15 + ctrlHarmonicsPointGrid.Bottom;
            // The harmonics grid goes 15 pixels below the point grid, centred under it, and is
            // fitted to the remaining height less 10 pixels.
            gridHarmonics.Left = Math.Max(3, ctrlHarmonicsPointGrid.Left + (ctrlHarmonicsPointGrid.Width - gridHarmonics.ExactWidth) / 2);
            gridHarmonics.FitExactWithinSize(gridHarmonics.ExactWidth + 25, this.splitContainerAdv1.Panel1.ClientRectangle.Height - gridHarmonics.Top - ZBTW);

            // Panel2 total: states grid, 25 plus 20 pixels of spacing, then the sense grid. The
            // same centring with a 3-pixel minimum then applies to Panel2.
            int nRightEdgeGridSense = gridStates.Width + 25 + 20 + gridSense.Width;
            gridStates.Left = Math.Max(3, (splitContainerAdv1.Panel2.ClientRectangle.Width - nRightEdgeGridSense) / 2);
            gridSense.Left = 20 + gridStates.Right; // for layout in case initial grid is too wide
            gridStates.FitExactWithinSize(gridStates.ExactWidth + 25, this.splitContainerAdv1.Panel2.ClientRectangle.Height - gridStates.Top - ZBTW);

            // ResumeLayout(false) does not start a layout pass immediately. The flag is cleared
            // only after it, so any layout raised by the moves above returns early at the guard.
            ResumeLayout(false);
            m_bInLayout = false;
        }
        
    }
}
