/*
 * Lets the user edit generated signals through three grids bound to the playback test's signal
 * generator: signals on top, harmonics per playback state below them, and aperiodic pulses in the
 * second splitter pane. The row selected in the signals grid sets m_ixSelectedSignal, and both
 * lower grids are rebuilt from that signal whenever the selection changes. Cell edits and button
 * commands all arrive in CellChanged, keyed by a command string or a bound property name; each
 * case changes the model, rebuilds the grid it affects and most then call NotifyModelChanged. A
 * reusable modal harmonics dialog is set up by ShowHarmonicsPopup, reports signal and state
 * changes back through SignalSelectionChanged and StateSelectionChanged, and the harmonics grid is
 * rebuilt once it closes. ResyncToModel fetches the test again before any grid is rebuilt.
 */
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Provides UI enabling the user to manage the generation of harmonics and aperiodic
    /// pulses, to be output to the channels in the playback test.
    /// </summary>
    public class WaveGenPanel : F6LeafPanelBase, ICellChangeListener, IHarmonicsEditorChangeListener
    {
        #region Construction and Initialization

        /// <summary>
        /// Rows 1 and 2 of the signals grid are the banner and the column header, so signal n (from
        /// 0) sits on row n + 3.
        /// </summary>
        private const Int32 s_ixRow1stSignal = 3;
        /// <summary>
        /// State n's data column is 4 + 2n, and its spacer column is just left of it.
        /// </summary>
        private const Int32 s_ixCol1stState = 4;
        /// <summary>
        /// The same value builds the harmonics grid's column pairs and maps a clicked column back
        /// to a state in CellChanged and ShowHarmonicsPopup, so all three places change together if
        /// it changes.
        /// </summary>
        private const Int32 s_icColsInState = 2;
        /// <summary>
        /// Rows 1 to 3 of the aperiodic grid are the banner and two header rows, and the footnote
        /// follows the last impulse.
        /// </summary>
        private const Int32 s_ixRow1stImpulse = 4;

        /// <summary>
        /// These strings are handed to button bindings and come back as sDataMember in CellChanged,
        /// where each one is a switch case, so they must not match a bound property name such as
        /// "Label" or "UnitsLabel".
        /// </summary>
        private const String ADD_IMPULSE = "AddImpulse";
        private const String DROP_IMPULSE = "DropImpulse";
        private const String ADD_STATE = "AddState";
        private const String DROP_STATE = "DropState";
        private const String EDIT_HARMONICS = "EditHarmonics";
        private const String SELECT_STATE = "SelStartState";
        private const String ADD_SIGNAL = "AddSignal";
        private const String DROP_SIGNAL = "DropSignal";
        private const String RESIZE_STATE = "ResizeState";

        // Rows and columns shared by the grids
        private const Int32 BNR = 1;
        private const Int32 SBNR = 1;

        // Signals grid
        private const Int32 SHDR = 2;
        /// <summary>
        /// Column indices of the signals grid. They match the widths and header styles in
        /// InitializeComponent, for example SNUM 3 carries the "#" header and the hidden SEL and
        /// DELS columns hold the tick and delete buttons.
        /// </summary>
        private const Int32 SEL = 1;
        private const Int32 ADDS = 2;
        private const Int32 SNUM = 3;
        private const Int32 LBL = 4;
        private const Int32 UNI = 5;
        private const Int32 FID = 6;
        private const Int32 FROM = 7;
        private const Int32 SRC = 8;
        private const Int32 DELS = 9;

        // Harmonics grid
        private const Int32 STAT = 2;
        /// <summary>
        /// The harmonics grid is transposed: from STAT 2 to DUR 9 these are row indices, and each
        /// state occupies a column.
        /// </summary>
        private const Int32 NofM = 3;
        private const Int32 AMPL = 4;
        private const Int32 PHAS = 5;
        private const Int32 FREQ = 6;
        private const Int32 DESC = 7;
        private const Int32 THD = 8;
        private const Int32 DUR = 9;
        /// <summary>
        /// The two left columns hold the row headers; RHD3 is also the ColCount the grid is cut
        /// back to before state columns are added.
        /// </summary>
        private const Int32 RHD2 = 1;
        private const Int32 RHD3 = 2;

        // Aperiodic grid
        private const Int32 CHD2 = 2;
        /// <summary>
        /// CHD2 and CHD3 are the two header rows of the aperiodic grid and FOOT the footnote row in
        /// the layout built at construction.
        /// </summary>
        private const Int32 CHD3 = 3;
        private const Int32 FOOT = 5;
        /// <summary>
        /// Aperiodic grid columns: the invisible ADD and DROP button columns sit either side of the
        /// eight data columns ISTA (2) to CLTM (9).
        /// </summary>
        private const Int32 ADD = 1;
        private const Int32 ISTA = 2;
        private const Int32 OFFS = 3;
        private const Int32 PKAM = 4;
        private const Int32 PKDR = 5;
        private const Int32 FLTY = 6;
        private const Int32 FLTM = 7;
        private const Int32 CLIP = 8;
        private const Int32 CLTM = 9;
        private const Int32 DROP = 10;

        /// <summary>
        /// Choice list for the units combo in every signal row; picking "V" sets IsVoltage in
        /// CellChanged.
        /// </summary>
        private static StringCollection s_cUnits = new StringCollection();
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
        /// <summary>
        /// Top grid; its selected row picks the signal that the harmonics and aperiodic grids show.
        /// </summary>
        private BoundGrid gridSignals;
        private BoundGrid gridHarmonics;
        private BoundGrid gridAperiodic;

        /// <summary>
        /// Create an instance of this panel.
        /// </summary>
        public WaveGenPanel()
        {
            
            // InitializeComponent has to run first, because InitializeGrids and InitializeLiterals
            // configure and label the grids it creates.
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
            // One dialog instance serves the panel for its whole life and gets this panel as its
            // change listener.
            m_oEditHarmonicsDlg = new EditHarmonicsDialog(this);
            // A size change in any grid, and a column insert or removal in the harmonics grid,
            // reposition and resize the harmonics grid through LayoutPanel.
            gridSignals.SizeChanged += grid_SizeChanged;
            gridHarmonics.SizeChanged += grid_SizeChanged;
            gridAperiodic.SizeChanged += grid_SizeChanged;
            gridSignals.SelectedRowChanged += gridSignals_SelectedRowChanged;
            gridHarmonics.ColsInserted += gridHarmonics_ColsInserted;
            gridHarmonics.ColsRemoved += gridHarmonics_ColsRemoved;

            this.Dock = DockStyle.Fill;

            // The splitter panes take the panel's back color in place of the gradient set in the
            // designer.
            splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(this.BackColor);
            splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(this.BackColor);
            s_cUnits.AddRange(new String[] {"V", "A" });
        }

        /// <summary>
        /// Layout that depends on the hosting form and screen is done here rather than in the
        /// constructor, once the panel is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            base.PreferredLocation = new Point(10, 15);
            base.ExpandTableBanners(new BoundGrid[] { this.gridSignals, this.gridHarmonics, this.gridAperiodic } );

            // Each lower grid sizes against its own splitter pane instead of the whole panel,
            // which the designer sets.
            gridHarmonics.SizingParent = this.splitContainerAdv1.Panel1;
            gridAperiodic.SizingParent = this.splitContainerAdv1.Panel2;
            
            gridHarmonics.Properties.BackgroundColor = gridSignals.Properties.BackgroundColor = gridAperiodic.Properties.BackgroundColor
                = this.BackColor;

            // This is the rightmost Left that keeps the dialog 5 px inside the working area of the
            // screen holding the main form.
            int ixMax = Screen.GetWorkingArea(this.Dispatcher.MainForm).Right - m_oEditHarmonicsDlg.Width - 5;

            // The dialog opens 5 px to the right of the signals grid, level with its top, and is
            // then pulled left if it would run off the screen.
            m_oEditHarmonicsDlg.Location = gridSignals.PointToScreen(new Point(gridSignals.Right + 5,
                gridSignals.Top));

            m_oEditHarmonicsDlg.Left = Math.Min(ixMax, m_oEditHarmonicsDlg.Left);

            // Puts the splitter back at 400 px, the value the designer also uses.
            splitContainerAdv1.SplitterDistance = 400;
        }

        private void grid_SizeChanged(Object sender, EventArgs e)
        {
            LayoutPanel();
        }

        private void gridHarmonics_ColsRemoved(object sender, GridRangeRemovedEventArgs e)
        {
            LayoutPanel();
        }

        private void gridHarmonics_ColsInserted(object sender, GridRangeInsertedEventArgs e)
        {
            LayoutPanel();
        }

        #endregion

        #region Event Implementation

        /// <summary>
        /// Keeps m_ixSelectedSignal in step with the selected row of the signals grid and then
        /// rebuilds both lower grids for that signal.
        /// </summary>
        private void gridSignals_SelectedRowChanged(Object sender, SelectedRowChangedEventArgs e)
        {
            if (m_bIgnoreSignalSelectionChange)
                return;
            
            // SelectRow below raises this event again, and the flag stops that nested call from
            // resyncing a second time.
            m_bIgnoreSignalSelectionChange = true; // Ignore events raised by grid row selection change code
            // Rows above s_ixRow1stSignal are the banner and header rows, so selecting them moves
            // the selection to the first signal.
            if (e.NewRow < s_ixRow1stSignal)
                gridSignals.SelectRow(s_ixRow1stSignal); // Do not allow selection of rows outside the
                                                         // range of signals
            m_ixSelectedSignal = gridSignals.SelectedRow - s_ixRow1stSignal;
            ResyncLowerGrids();
            m_bIgnoreSignalSelectionChange = false; // Resume listening to grid selection change events
        }
        /// <summary>
        /// Assign a new state to an impulse.
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        private void statesMenu_click(Object oSender, EventArgs e)
        {
            // A sender that is not a menu bar item is ignored.
            BarItem oItem = oSender as BarItem;
            if (oItem != null)
            {
                // A Tag that is null or not a PlaybackState becomes null and clears the pulse's
                // start state.
                PlaybackState oState = oItem.Tag as PlaybackState;
                // m_ixSelectedImpulse was set when the state menu was opened. The chosen state
                // arrives in the menu item's Tag.
                PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].AperiodicComponents[m_ixSelectedImpulse].StartState = oState;
                // Only the aperiodic grid shows start states, so it is the only grid rebuilt.
                ResyncSingleGridToModel(gridAperiodic, false);
                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Assign a new signal source to a harmonic or aperiodic generated signal.
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        private void sourceMenu_click(Object oSender, EventArgs e)
        {
            // m_ixTargetSignal was set when the source menu was opened from the signals grid.
            GeneratedSignal oGen = PlaybackTest.SignalGenerator.GeneratedSignals[m_ixTargetSignal];  // The target generated signal to be assigned a new source

            // A direct cast is used, so a sender that is not a BarItem throws here.
            object oTag = ((BarItem) oSender).Tag; // Chosen new source identifier from the submenu

            // A Tag that is not a Source becomes null and is passed on as null.
            Source oSource = oTag as Source;

            AssignChannelToSource(oGen, oSource, true);

            // The source column text shows the new assignment once the signals grid is rebuilt.
            ResyncSingleGridToModel(gridSignals, false);
            NotifyModelChanged();
        }

        /// <summary>
        /// Entry point with no harmonics flag; it passes false to the base overload.
        /// </summary>
        public void NotifyModelChanged()
        {
            NotifyModelChanged(false);
        }

        /// <summary>
        /// Called back when the dialog switches signal: selecting the row runs
        /// gridSignals_SelectedRowChanged, which rebuilds the lower grids, and then the dialog is
        /// set up again for the new signal and state with its selector lists left as they are.
        /// </summary>
        public void SignalSelectionChanged(Int32 ixNewChannel, Int32 ixState)
        {
            // Old selections are cleared first so only the new signal row stays selected.
            gridSignals.Selections.Clear();
            // The channel index from the dialog is turned into a grid row, which also moves this
            // panel's selection.
            gridSignals.SelectRow(ixNewChannel + s_ixRow1stSignal);

            ShowHarmonicsPopup(ixNewChannel, ixState, false);
        }

        /// <summary>
        /// Keeps the current signal and sets the dialog up again for the newly chosen state.
        /// </summary>
        public void StateSelectionChanged(int ixNewState)
        {
            ShowHarmonicsPopup(m_ixSelectedSignal, ixNewState, false);
        }

        /// <summary>
        /// Closing the dialog ends the ShowDialog call in ShowHarmonicsPopup, which then rebuilds
        /// the harmonics grid.
        /// </summary>
        public void ClosePopup()
        {
            m_oEditHarmonicsDlg.Close();
        }

        #endregion

        #region Grid-related

        protected override void ResyncToModel()
        {
            // The test is fetched again before any grid reads PlaybackTest or m_oTest.
            m_oTest = ((F6Dispatcher)Dispatcher).Test;
            // ResyncToModel is the only place m_oTest is set in this class.
            ResyncAllGrids();
            // The aperiodic grid is usable only while at least one generated signal exists.
            gridAperiodic.Enabled = PlaybackTest.SignalGenerator.GeneratedSignals.Count > 0;
        }

        /// <summary>
        /// Bind all grids to the current model.
        /// </summary>
        private void ResyncAllGrids()
        {
            // The signals grid goes first: its row selection can update m_ixSelectedSignal through
            // gridSignals_SelectedRowChanged, and the lower grids read that index.
            ResyncSingleGridToModel(gridSignals, false);
            ResyncLowerGrids();
        }

        /// <summary>
        /// Bind the lower two grids to the current model.
        /// </summary>
        private void ResyncLowerGrids()
        {
            ResyncSingleGridToModel(gridHarmonics, false);
            ResyncSingleGridToModel(gridAperiodic, false);
        }

        /// <summary>
        /// The dispatch does not use bPreserveColumnWidths, and any grid that is neither
        /// gridSignals nor gridHarmonics is rebuilt as the aperiodic grid.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == gridSignals)
                ResyncSignalsGrid();
            else if (oGrid == gridHarmonics)
                ResyncHarmonicsGrid();
            else
                ResyncAperiodicGrid();
        }

        private void ResyncSignalsGrid()
        {
            // This trims the grid to the banner and header rows before the signal rows are added
            // back.
            gridSignals.RowCount = s_ixRow1stSignal - 1; // Trim down to just banner and "add signal" rows

            Int32 cSignals = PlaybackTest.SignalGenerator.GeneratedSignals.Count;
            if (cSignals < 1) // This shouldn't happen; test validation should ensure there is at least one signal
                return;


            // After the trim, RowCount is the header row, so the sum is the last signal row. For
            // example, 3 signals take rows 3 through 5.
            Int32 ixAfterLastRow = (gridSignals.RowCount = gridSignals.RowCount + cSignals);

            // One call each turns the number and source columns into button cells and the units
            // column into a combo list across all signal rows.
            gridSignals.SetBaseStyle(EGridBaseStyle.ButtonCell,
                GridRangeInfo.Cells(s_ixRow1stSignal, SNUM, ixAfterLastRow, SNUM));
            gridSignals.SetBaseStyle(EGridBaseStyle.ButtonCell,
                GridRangeInfo.Cells(s_ixRow1stSignal, SRC, ixAfterLastRow, SRC));
            gridSignals.SetBaseStyle(EGridBaseStyle.ListCombo,
                GridRangeInfo.Cells(s_ixRow1stSignal, UNI, ixAfterLastRow, UNI));
            // Long labels are cut with an ellipsis character instead of wrapping.
            gridSignals.SetTextTrimming(System.Drawing.StringTrimming.EllipsisCharacter, false,
                GridRangeInfo.Cells(s_ixRow1stSignal, LBL, gridSignals.RowCount, LBL));

            // Each row is bound to its GeneratedSignal, so an edit writes the model property and
            // then reaches CellChanged with the property name as sDataMember.
            for (Int32 ixSignal = 0; ixSignal < cSignals; ++ixSignal)
            {
                Int32 ixRow = ixSignal + s_ixRow1stSignal;

                GeneratedSignal oSig = PlaybackTest.SignalGenerator.GeneratedSignals[ixSignal];

                // Every signal row gets its own add button; in CellChanged the new signal goes
                // just below the clicked row.
                gridSignals.SetButtonBinding(ixRow, ADDS, this, null, ECustomCellModel.CheckBoxSetButtonPlugin,
                    new String[] { ADD_SIGNAL });

                // Row numbers are shown from 1 while the model indexes from 0.
                gridSignals.SetCellValue(ixRow, SNUM, ixSignal + 1); // Signals are numbered from 1 (at least in this UI)
                gridSignals.SetTextBinding(ixRow, LBL, this, null, oSig,
                    "Label", false);
                gridSignals.SetChoiceListBinding(ixRow, UNI, this, null, oSig,
                    "UnitsLabel", s_cUnits);
                gridSignals.SetTextBinding(ixRow, FID, this, null, oSig,
                    "ChannelID", false);
                 gridSignals.SetTextBinding(ixRow, FROM, this, null, oSig,
                     "BaselineFormula", false);
                // The source cell shows the current source list as text and opens the source menu
                // as a menu button.
                gridSignals.SetCellValue(ixRow, SRC, GetSourcesList(oSig));
                gridSignals.SetButtonBinding(ixRow, SRC, this, null, ECustomCellModel.MenuButtonPlugin,
                    new String[] { SOURCE_MENU });
                gridSignals.SetButtonBinding(ixRow, DELS, this, null, ECustomCellModel.DeleteButtonPlugin,
                    new String[] { DROP_SIGNAL });
            }

            // Select the first signal row if possible; if no signals, select empty first signal row
            bool bDataRows = m_ixSelectedSignal >= 0 && m_ixSelectedSignal < cSignals;
            // Example: with 2 signals and m_ixSelectedSignal 5, bDataRows is false and row 3, the
            // first signal, is selected; with m_ixSelectedSignal 1, row 4 is selected.
            gridSignals.SelectRow(s_ixRow1stSignal + (bDataRows ? m_ixSelectedSignal : 0));
        }

        private void ResyncHarmonicsGrid()
        {
            // The ordinary "setNumberOfColumns and setText" changes don't preserve the frozen cell coverage for row 1

            gridHarmonics.CoveredRanges.Remove(GridRangeInfo.Cells(BNR,
                RHD2, BNR, gridHarmonics.ColCount));
            // The covered banner range was removed first because cutting columns would leave it
            // pointing past the new column count; it is added back once the state columns exist.
            gridHarmonics.ColCount = RHD3;

            // The banner gets the selected signal's 1-based number and label while only the header
            // columns remain.
            UpdateHarmonicsGridTitle();

            Int32 cStates = PlaybackTest.States.Count;

            // Two columns per state after the two fixed columns. For example, 3 states give 2 + 6
            // = 8 columns: spacers at 3, 5 and 7 and data at 4, 6 and 8.
            gridHarmonics.ColCount += cStates * s_icColsInState;
            // The banner again spans from RHD2 to the last state column.
            gridHarmonics.CoveredRanges.Add(GridRangeInfo.Cells(BNR, RHD2, BNR, gridHarmonics.ColCount));

            // With no states only the banner and header columns remain, and no add-state button is
            // bound.
            if (cStates < 1)
                return;

            // The add-state button in header column RHD3 inserts a new state at the front, as
            // worked out in CellChanged.
            gridHarmonics.SetButtonBinding(NofM, RHD3, this, null, ECustomCellModel.CheckBoxSetButtonPlugin,
                new String[] { ADD_STATE });

            for (Int32 ixState = 0; ixState < cStates; ++ixState)
            {
                // Example: state 2 gives data column 4 + 2 × 2 = 8 and spacer column 7.
                Int32 ixCol = s_ixCol1stState + s_icColsInState * ixState;

                // The column just left of each state's data column is a narrow, invisible spacer.
                gridHarmonics.SetBaseStyle(EGridBaseStyle.Invisible,
                    GridRangeInfo.Col(ixCol - 1));
                gridHarmonics.ColWidths[ixCol -1] = 5;
                gridHarmonics.ColWidths[ixCol] =
                    150;

                // The label row and the "n of m" row of each state column get the two header
                // styles.
                gridHarmonics.SetBaseStyle(STAT, ixCol, EGridBaseStyle.ColumnHeader2);
                gridHarmonics.SetBaseStyle(NofM, ixCol, EGridBaseStyle.ColumnHeader2Selected);


                // Each state header offers a drop and an add menu; the command raised decides
                // whether this state is removed or a new state goes just after it.
                gridHarmonics.SetButtonBinding(NofM, ixCol, this, null, ECustomCellModel.TwoDropDownMenusPlugin,
                    new String[] { DROP_STATE, ADD_STATE });

                gridHarmonics.SetTextBinding(STAT, ixCol, this, null, m_oTest.States[ixState],
                    "Label", false);
                // States are shown from 1, so the second of three states passes 2 and 3.
                gridHarmonics.SetCellValue(NofM, ixCol,
                    SR.StateNofM(ixState + 1, cStates));


                // Harmonic cells are bound only when a signal is selected, and HarmonicComponents
                // is indexed by state, so each signal needs one entry per state. With no selected
                // signal, those rows become dead cells.
                if ((m_ixSelectedSignal >= 0) & (PlaybackTest.SignalGenerator.GeneratedSignals.Count > 0))
                {
                    GenStateInfo oHarmonic = PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].HarmonicComponents[ixState];
                    gridHarmonics.SetFormulaPriSecBinding(AMPL, ixCol, this, null, oHarmonic,
                        "Amplitude", EDisplayUnitsPriSec.Primary, true, "#.00");
                    gridHarmonics.SetDecimalBinding(PHAS, ixCol, this, null, oHarmonic,
                        "Phase", "#.00");
                    gridHarmonics.SetDecimalBinding(FREQ, ixCol, this, null, oHarmonic,
                        "Frequency", "#.00");
                    string sHType = oHarmonic.HarmonicsDescription;
                    gridHarmonics.SetCellValue(DESC, ixCol, sHType);
                    gridHarmonics.SetCellTipText(DESC, ixCol, sHType);
                    // The ellipsis button raises EDIT_HARMONICS, which opens the harmonics dialog
                    // for this state.
                    gridHarmonics.SetButtonBinding(DESC, ixCol, this, null, ECustomCellModel.EllipsisButtonPlugin,
                        new String[] { EDIT_HARMONICS });
                    gridHarmonics.SetBaseStyle(DESC, ixCol, EGridBaseStyle.ButtonCell);
                    gridHarmonics.SetTextWrapping(DESC, ixCol, true);
                    gridHarmonics.SetTextTrimming(DESC, ixCol, System.Drawing.StringTrimming.EllipsisCharacter);

                    // The fraction is shown as a percentage to two places, so 0.05234 shows as
                    // "5.23%". A NaN result leaves the cell empty.
                    double dblTHD = Math.Round(oHarmonic.TotalHarmonicDistortion*100, 2);

                    gridHarmonics.SetCellValue(THD, ixCol,
                       Double.IsNaN(dblTHD) ? string.Empty : dblTHD.ToString()+"%");
                    // THD is derived from the harmonics, so its cell cannot be edited.
                    gridHarmonics.SetCellReadOnly(THD, ixCol, true);


                }
                else
                {
                    // The dead style covers rows AMPL through THD of this state's column in one
                    // range.
                    gridHarmonics.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cells(AMPL, ixCol, THD, ixCol));
                }


                PlaybackState oState = PlaybackTest.StateAt(ixState);
                // The start and end samples are both counted. Start 0 and end 999 give 1000
                // scanlines, and a loop count of 3 gives 3000.
                Int32 cScanlinesInState = oState.EndSample - oState.StartSample + 1;
                Int32 cScanLines = oState.TransitionLoopCount*cScanlinesInState;
                String sTime = TimeStringFromSamples(cScanLines);


                // The duration cell is read-only text with a drop-down that raises RESIZE_STATE.
                gridHarmonics.SetButtonBinding(DUR, ixCol, this, null,
                    ECustomCellModel.SingleDropDownMenuPlugin, new string[] {RESIZE_STATE});
                gridHarmonics.SetCellValue(DUR, ixCol, sTime);
                gridHarmonics.SetCellReadOnly(DUR, ixCol, true);
            }
        }

        private void ResyncAperiodicGrid()
        {
            // Every impulse row goes before the grid is rebuilt from the selected signal's
            // components.
            gridAperiodic.TrimRows(s_ixRow1stImpulse, 1); // Get rid of all impulse rows

            // The banner title is refreshed before the early returns, so it is current even when
            // no rows follow.
            UpdateAperiodicGridTitle();

            gridAperiodic.Enabled = m_ixSelectedSignal >= 0; // If no signals, disable the aperiodic grid
            if (m_ixSelectedSignal < 0) // No signal selected, so done
                return;

            // Guards the indexer below when the signal list is empty.
            if (PlaybackTest.SignalGenerator.GeneratedSignals.Count < 1)
                return;

            Int32 cAperiods = PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].AperiodicComponents.Count;
            if (cAperiods < 1)
                return;

            // Impulse rows are inserted at row 4, ahead of the footnote, so the footnote stays
            // last and RowCount - 1 is the last impulse row.
            gridAperiodic.Rows.InsertRange(s_ixRow1stImpulse, cAperiods);
            // Row 4 to RowCount - 1 covers exactly the inserted pulse rows, since the footnote
            // follows them.
            gridAperiodic.SetBaseStyle(EGridBaseStyle.ButtonCell, GridRangeInfo.Cells(s_ixRow1stImpulse, ISTA, gridAperiodic.RowCount - 1, ISTA));
            
            for (Int32 ixImpulse = 0; ixImpulse <cAperiods; ++ixImpulse)
            {
                Int32 ixRow = s_ixRow1stImpulse + ixImpulse;
                AperiodicInfo oAperiod = PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].AperiodicComponents[ixImpulse];
                // The state button shows the Label of the pulse's StartState and raises
                // SELECT_STATE; the cell is read-only so the state changes only through the menu.
                gridAperiodic.SetButtonBinding(ixRow, ISTA, this, null, oAperiod.StartState, "Label", ECustomCellModel.MenuButtonPlugin, null, new String[] { SELECT_STATE });
                gridAperiodic.SetCellReadOnly(ixRow, ISTA, true);
                // The tooltip repeats the state label, and is empty when no start state is set.
                gridAperiodic.SetCellTipText(ixRow, ISTA, oAperiod.StartState == null ? null : oAperiod.StartState.Label);
                // All four time fields display in the session's preferred time units.
                gridAperiodic.SetFormulaTimeBinding(ixRow, OFFS, this, null, oAperiod,
                    "StartDelay", TabPanelBase.SessionPreferences.UnitsTime);
                gridAperiodic.SetDecimalBinding(ixRow, PKAM, this, null, oAperiod,
                    "PeakAmplitude", "#.00");
                gridAperiodic.SetFormulaTimeBinding(ixRow, PKDR, this, null, oAperiod,
                    "PeakDuration", TabPanelBase.SessionPreferences.UnitsTime);
                // The decay type is an enum combo whose names come from the localizer.
                gridAperiodic.SetEnumBinding(ixRow, FLTY, this, null, oAperiod,
                    "DecayType", F6Shared.Localizer, typeof(EPulseEdgeType));
                gridAperiodic.SetFormulaTimeBinding(ixRow, FLTM, this, null, oAperiod,
                    "DecayTime", TabPanelBase.SessionPreferences.UnitsTime);
                gridAperiodic.SetCheckBoxBinding(ixRow, CLIP, this, null, oAperiod,
                    "ClipAtEndOfState");
                gridAperiodic.SetFormulaTimeBinding(ixRow, CLTM, this, null, oAperiod,
                    "ClipTime", TabPanelBase.SessionPreferences.UnitsTime);
                gridAperiodic.SetButtonBinding(ixRow, DROP, this, null, ECustomCellModel.DeleteButtonPlugin,
                    new String[] { DROP_IMPULSE });
            }
            
        }

        #endregion

        #region Cell Change Listener Implementation

        /// <summary>
        /// Handles every bound cell and button in all three grids; sDataMember is either one of the
        /// command strings or the name of the bound property that changed.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Passed to NotifyModelChanged at the end; cases that return early skip that call.
            Boolean bHarmonics = false;
            // Row and column indices are worked out for every grid, but each case uses only the
            // ones that belong to the grid that raised it. ADD_SIGNAL on the header row SHDR (2)
            // gives ixSignal = -1, so the new signal is inserted at index 0.
            Int32 ixSignal = ixRow - s_ixRow1stSignal;
            // State columns come in pairs starting at column 4, so this maps columns 4, 6 and 8 to
            // states 0, 1 and 2. The ADD_STATE button in column RHD3 (2) gives (2 - 4) / 2 = -1,
            // because integer division truncates toward zero, so ixState + 1 inserts the new state
            // at the front.
            Int32 ixState = (ixCol - s_ixCol1stState) / s_icColsInState;

            // ADD_IMPULSE sits on header row CHD3 (3), which gives -1 here, so a pulse added from
            // the header goes in at index 0.
            Int32 ixImpulse = ixRow - s_ixRow1stImpulse;

            switch (sDataMember)
            {
                case SOURCE_MENU:
                    // This is kept for sourceMenu_click, because the menu click handler carries no
                    // row.
                    m_ixTargetSignal = ixSignal;
                    // The menu's item clicks go to sourceMenu_click, which reads m_ixTargetSignal.
                    ShowSimpleSourceAssignmentMenu(gridSignals, ixRow, ixCol, ESimpleSourceMenu.Any,
                        new EventHandler(sourceMenu_click), false, true);
                    return;

                case ADD_SIGNAL:
                    // Example: the add button on row 4 gives ixSignal 1, so the new signal goes in
                    // at index 2, just below it.
                    PlaybackTest.SignalGenerator.InsertNewGeneratedSignal(ixSignal + 1);
                    bHarmonics = true;
                    break;

                case DROP_SIGNAL:
                    // When VerifyGridRowDelete returns true, the drop is abandoned with no model
                    // change and no notification.
                    if (VerifyGridRowDelete((StyledGrid)oSrcGrid))
                        return;

                    // The signal is taken out of the source assignments while it can still be read
                    // at ixSignal, before it leaves the collection.
                    FormulaOwnerCollection<GeneratedSignal> oSigs = PlaybackTest.SignalGenerator.GeneratedSignals;
                    RemoveChannelFromSources(oSigs[ixSignal]);
                    oSigs.RemoveAt(ixSignal);
                    bHarmonics = false;

                    // BeginUpdate and EndUpdate gather the row removal and renumbering into one
                    // repaint.
                    gridSignals.BeginUpdate();

                    // Only the clicked row is removed here rather than the whole grid being
                    // rebuilt. The SNUM numbers of the rows below are then rewritten so they stay
                    // 1-based and contiguous.
                    gridSignals.Rows.RemoveRange(ixRow, ixRow);
                    // Example: dropping signal 2 of 4 (row 4, ixSignal 1) leaves 3 signals, and
                    // rows 4 and 5 are relabelled 2 and 3.
                    for (Int32 ix = ixSignal; ix < oSigs.Count; ++ix)
                        gridSignals.SetCellValue(ix + s_ixRow1stSignal, SNUM, ix + 1); // Renumber the following
                                                                                       // signals.
                    gridSignals.EndUpdate();
                    break;
                
                case ADD_STATE: 
                    // Example: the add menu on state 1's header (column 6) inserts at index 2, and
                    // the header column button inserts at 0.
                    InsertNewPlaybackStateAt(ixState + 1);
                    ResyncSingleGridToModel(gridHarmonics, false);
                    break;

                case DROP_STATE:
                    if (VerifyGridRowDelete((StyledGrid)oSrcGrid))
                        return;
                    
                    // The clicked data column picks the state; for example column 8 removes state
                    // 2.
                    RemovePlaybackStateAt(ixState);
                    ResyncSingleGridToModel(gridHarmonics, false);
                    return;

                case RESIZE_STATE:
                    // The resize menu drops just below the clicked duration cell, 5 px in from its
                    // left edge.
                    Point oPoint = gridHarmonics.PointToScreen(gridHarmonics.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol)).Location);
                    oPoint.Y += gridHarmonics.DefaultRowHeight;
                    oPoint.X += 5;
                                       
                    // The resize menu for the clicked state opens at the screen point worked out
                    // above.
                    HandleResizeStateAction(ixState, oPoint);
                    bHarmonics = true;
                    break;
                    
                case ADD_IMPULSE:
                    // Without a selected signal there is no pulse list to add to.
                    if (m_ixSelectedSignal < 0)
                        return;

                    // A new pulse gets fixed starting values and starts in the first state, so
                    // this needs at least one playback state.
                    AperiodicInfo oNewImp = new AperiodicInfo();
                    oNewImp.PeakAmplitude.CurrentValue = 30;
                    oNewImp.StartDelay.CurrentValue = 50;
                    oNewImp.PeakDuration.CurrentValue = 20;
                    oNewImp.DecayTime.CurrentValue = 100;
                    oNewImp.ClipTime.CurrentValue = 100;
                    oNewImp.StartState = (PlaybackState)m_oTest.States[0];
                    oNewImp.DecayType = EPulseEdgeType.Exponential;
                    
                    GeneratedSignal oSig = PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal];
                    oSig.AperiodicComponents.Insert(ixImpulse + 1, oNewImp);
                    // The parent link is set once the pulse is in the selected signal's list.
                    oNewImp.ParentSignal = oSig;
                    // The grid is rebuilt so the new pulse gets its own bound row.
                    ResyncSingleGridToModel(gridAperiodic, false);
                    break;

                case DROP_IMPULSE:
                    if (VerifyGridRowDelete((StyledGrid)oSrcGrid))
                        return;

                    // ixImpulse is the clicked row less 4, so row 5 removes the second pulse of
                    // the selected signal.
                    PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].AperiodicComponents.RemoveAt(ixImpulse);
                    ResyncSingleGridToModel(gridAperiodic, false);
                    break;

                case EDIT_HARMONICS:
                    // The state comes from the column of the clicked description cell, and the
                    // dialog's selector lists are rebuilt.
                    ShowHarmonicsPopup(m_ixSelectedSignal, ixState, true);
                    return; // No notification necessary if dialog is opened

                case SELECT_STATE:
                    // This is kept for statesMenu_click, because the menu click handler carries no
                    // row.
                    m_ixSelectedImpulse = ixRow - s_ixRow1stImpulse;
                    // Clicks on this menu go to statesMenu_click, which reads m_ixSelectedImpulse.
                    ShowStatesMenu(gridAperiodic, ixRow, ixCol, new EventHandler(statesMenu_click), null);
                    return;

                case "BaselineFormula":
                    // An invalid formula only raises a message. The edited value stays and the
                    // change is still notified.
                    if (!PlaybackTest.SignalGenerator.IsValidGeneratedSignalFormula(ixSignal))
                        MessageBox.Show(SR.SigGen_FormulaError);
                    break;

                case "UnitsLabel": // Changed label, so change other data as a result
                    // The cast expects the bound data source to be a SignalChannel.
                    SignalChannel oGenSig = (SignalChannel)oDataSource;
                    // Only the exact text "V" marks the signal as a voltage. "A", or anything that
                    // is not a string, marks it as not a voltage.
                    oGenSig.IsVoltage = "V" == (oNewValue as String);
                    break;
            }

            // The flag is true only after ADD_SIGNAL and RESIZE_STATE.
            NotifyModelChanged(bHarmonics);
        }

        #endregion

        #region Miscellaneous
        /// <summary>
        /// Any other preference change, or one while the panel is hidden, leaves the grids as they
        /// are.
        /// </summary>
        protected override void HandlePreferencesChanged(
            Obsaro.Preferences.PreferencesChangedEventArgs e)
        {
            // Only a grid style change while the panel is showing realigns the lower grids,
            // because they carry per-column base styles and widths.
            if (IsShowing && e.Hint == Obsaro.Preferences.EPreferenceHint.Style &&
                e.IsItemEqual(Obsaro.Preferences.EPreferenceItem.Grid))
            {
                // Realign the grids
                ResyncLowerGrids();
            }
                
        }

        /// <summary>
        /// Runs from the constructor after InitializeComponent; row and column 0 of every grid are
        /// hidden, so content starts at 1.
        /// </summary>
        private void InitializeGrids()
        {
            gridHarmonics.BeginUpdate();
            gridHarmonics.HideCols[0] = gridHarmonics.HideRows[0] = true;
            // Three frozen columns cover the hidden column and both row-header columns of the
            // transposed grid.
            gridHarmonics.Cols.FrozenCount = 3;
            gridHarmonics.EndUpdate();

            gridSignals.BeginUpdate();
            gridSignals.HideRows[0] = gridSignals.HideCols[0] = true;
            // Both button columns take the preference width first, and SEL is then set to the tick
            // column width.
            gridSignals.ColWidths[SEL] = gridSignals.ColWidths[DELS] =
                Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            gridSignals.VMargin = 25;
            gridSignals.Rows.FrozenCount = 2;

            gridSignals.RowSelectionMode = EGridRowSelectionMode.Single;
            gridSignals.ColWidths[SEL] =
                Obsaro.Preferences.StylePreferences.GridRowSelectTickColWidth;

            // SEL is the marker column used for row selection.
            gridSignals.MarkerColumn = SEL;

            gridSignals.MaxRows = 6;
            
            gridSignals.SetButtonBinding(SHDR, ADDS, this, null, ECustomCellModel.CheckBoxSetButtonPlugin,
        new String[] { ADD_SIGNAL });
            
            // EndUpdate is passed false here, unlike the other two grids.
            gridSignals.EndUpdate(false);

            gridAperiodic.BeginUpdate();
            gridAperiodic.HideCols[0] = gridAperiodic.HideRows[0] = true;
            gridAperiodic.ColWidths[ADD] = gridAperiodic.ColWidths[DROP] =
                Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            // Only the aperiodic grid is forced to fit its parent's height.
            gridAperiodic.ForceVerticalFitToParent = true;
            // The single ADD_IMPULSE button sits on header row CHD3, so new pulses from it go in
            // at index 0.
            gridAperiodic.SetButtonBinding(CHD3, ADD, this, null, ECustomCellModel.CheckBoxSetButtonPlugin,
        new String[] { ADD_IMPULSE });
            gridAperiodic.EndUpdate();

            // The harmonics grid is indented by the width of the signals grid's row-select tick
            // column. The aperiodic grid is pulled left by its ADD button column, so the data
            // columns of the two grids start at the same x.
            gridHarmonics.Left = Obsaro.Preferences.StylePreferences.GridRowSelectTickColWidth + gridSignals.Left;
            gridAperiodic.Left = gridHarmonics.Left - gridAperiodic.ColWidths[ADD];
        }

        /// <summary>
        /// Replaces the designer's placeholder header texts with localized strings; in the
        /// transposed harmonics grid the row comes first and the header column RHD2 or RHD3 second.
        /// </summary>
        private void InitializeLiterals()
        {
            gridSignals[BNR, SNUM].Text = SR.SigGen_SignalsTitle;
            gridSignals[SHDR, LBL].Text = SR.SigGen_SignalsLabel;
            gridSignals[SHDR, FID].Text = SR.Comtrade_FormulaID;
            gridSignals[SHDR, FROM].Text = SR.SigGen_SignalsFormula;
            gridSignals[SHDR, SRC].Text = SR.SigGen_F6Source;

            // Harmonics panel title and row and column headers
            gridHarmonics[BNR, RHD2].Text = SR.SigGen_HarmonicsTitle;
            gridHarmonics[AMPL, RHD2].Text = SR.SigGen_HarmonicRef;
            gridHarmonics[DESC, RHD2].Text = SR.SigGen_HarmonicGen;
            gridHarmonics[DUR, RHD2].Text = SR.SigGen_HarmonicsTotalLoopDuration;

            gridHarmonics[AMPL, RHD3].Text = SR.SigGen_HarmonicAmp;
            gridHarmonics[PHAS, RHD3].Text = SR.SigGen_HarmonicPhase;
            gridHarmonics[FREQ, RHD3].Text = SR.SigGen_HarmonicFreq;
            gridHarmonics[DESC, RHD3].Text = SR.SigGen_HarmonicDesc;
            gridHarmonics[THD, RHD3].Text = SR.SigGen_HarmonicTHDAbbrev;

            // The THD header shows an abbreviation, and its tooltip carries the full term.
            gridHarmonics.SetCellTipText(THD, RHD3,SR.SigGen_HarmonicTHD);

            gridAperiodic[BNR, ISTA].Text = SR.SigGen_Aperiodic_Title;
            gridAperiodic[CHD2, ISTA].Text = SR.SigGen_AperiodicInit;
            gridAperiodic[CHD2, PKAM].Text = SR.SigGen_AperiodicPeak;
            gridAperiodic[CHD2, FLTY].Text = SR.SigGen_AperiodicTrailing;
            gridAperiodic[CHD2, CLIP].Text = SR.SigGen_AperiodicClip;
            gridAperiodic[CHD3, ISTA].Text = SR.SigGen_AperiodicState;
            gridAperiodic[CHD3, OFFS].Text = SR.SigGen_AperiodicDelay;
            gridAperiodic[CHD3, PKAM].Text = SR.SigGen_AperiodicAmpl;
            gridAperiodic[CHD3, PKDR].Text = SR.SigGen_AperiodicDur;
            gridAperiodic[CHD3, FLTY].Text = SR.SigGen_AperiodicType;
            gridAperiodic[CHD3, FLTM].Text = SR.SigGen_AperiodicTime;
            gridAperiodic[CHD3, CLIP].Text = SR.SigGen_AperiodicToState;
            gridAperiodic[CHD3, CLTM].Text = SR.SigGen_AperiodicMaxTime;
            
            // The footnote text goes into FOOT row, which still holds the footnote because no
            // pulse rows exist yet.
            gridAperiodic[FOOT, ISTA].Text =SR.SigGen_AperiodicFootnote;
        }

        /// <summary>
        /// Bind the harmonics generator to the model.
        /// </summary>
        /// <param name="ixSignal"></param>
        private void ShowHarmonicsPopup(Int32 ixSignal, Int32 ixState, bool bRebuildSelectors)
        {
            // The reference frequency of the chosen signal and state sets the harmonic limit
            // worked out below.
            Double dFreq = PlaybackTest.SignalGenerator.GeneratedSignals[ixSignal].HarmonicComponents[ixState].Frequency.CurrentValue;
            
            // This is the highest harmonic order below half the sample rate. For example, a 4800
            // Hz sample rate with a 60 Hz fundamental gives 4800 / 120 = 40. A frequency of zero
            // gives positive infinity.
            Double dMaxFreq = PlaybackTest.InstrumentSampleRate/(2.0*dFreq);

            // The dialog is set up with the whole test, the indexes, the harmonic limit and
            // whether to rebuild its selector lists.
            m_oEditHarmonicsDlg.SetupPanel(PlaybackTest, ixSignal, ixState, dMaxFreq, bRebuildSelectors);
            // This is the same column as the data column for this state, so the description cell
            // the dialog edits scrolls into view.
            int ixGridCol = s_ixCol1stState + (ixState * s_icColsInState);
            gridHarmonics.ScrollCellInView(GridRangeInfo.Cell(DESC, ixGridCol));

            
            // When the dialog is already open, as when it reports a signal or state change back to
            // this panel, only its contents are rebuilt. Otherwise it opens modally, and the
            // harmonics grid is refreshed from the model once it closes.
            if (!m_oEditHarmonicsDlg.Visible)
            {
                // ShowDialog blocks until the dialog closes, so the grid rebuild after it sees
                // every edit made in the dialog.
                m_oEditHarmonicsDlg.ShowDialog(this.Dispatcher.MainForm);
                ResyncSingleGridToModel(gridHarmonics, false);
            }
        }

        /// <summary>
        /// Keeps the harmonics grid 10 px below the signals grid and no wider than its pane.
        /// Example: ExactWidth 700, pane width 600 and Left 20 give min(700, 560) = 560, which is
        /// above the floor of 300.
        /// </summary>
        private void LayoutPanel()
        {
            gridHarmonics.Top = gridSignals.Bottom + 10;
            // The width is the grid's exact width, capped by the panel width less the left margin
            // on both sides, and never below 300.
            gridHarmonics.Width = Math.Max(300, Math.Min(gridHarmonics.ExactWidth,
                this.splitContainerAdv1.Panel1.ClientRectangle.Width - (2 * gridHarmonics.Left)));
        }

        private void UpdateHarmonicsGridTitle()
        {
            String sText = SR.SigGen_HarmonicsTitle;

            // Both bounds are checked, so an index left stale by a delete falls back to the bare
            // title. Example: index 0 appends the subtitle for signal 1 with its label.
            if (PlaybackTest.SignalGenerator.GeneratedSignals.Count > m_ixSelectedSignal &&
                m_ixSelectedSignal >= 0)
            {
                sText += " " + SR.SigGen_SignalSubtitle(m_ixSelectedSignal + 1,
                    PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].Label);
            }
            gridHarmonics[BNR, RHD2].Text = sText;
        }

        private void UpdateAperiodicGridTitle()
        {
            String sText = SR.SigGen_Aperiodic_Title;

            // Same title rule as UpdateHarmonicsGridTitle, written into the aperiodic grid's
            // banner cell.
            if (PlaybackTest.SignalGenerator.GeneratedSignals.Count > m_ixSelectedSignal &&
                m_ixSelectedSignal >= 0)
            {
                sText += " " + SR.SigGen_SignalSubtitle(m_ixSelectedSignal + 1,
                    PlaybackTest.SignalGenerator.GeneratedSignals[m_ixSelectedSignal].Label);
            }
            gridAperiodic[BNR, ISTA].Text = sText;
        }

        /// <summary>
        /// Member attributes
        /// </summary>
        private Int32 m_ixSelectedSignal = -1; // Signal whose states save impulses presented in bottom grid
        /// <summary>
        /// Set by the SELECT_STATE case of CellChanged and read by statesMenu_click.
        /// </summary>
        private Int32 m_ixSelectedImpulse = -1; // Impulse whose state is about to be changed
        private Int32 m_ixTargetSignal; // Generated signal whose source is about to assigned to.
        /// <summary>
        /// True only while gridSignals_SelectedRowChanged runs, so that the event raised by its own
        /// SelectRow is dropped.
        /// </summary>
        private Boolean m_bIgnoreSignalSelectionChange = false;
        /// <summary>
        /// Created in the constructor and positioned in OnLoad; ShowHarmonicsPopup and ClosePopup
        /// drive it.
        /// </summary>
        private EditHarmonicsDialog m_oEditHarmonicsDlg;
        #endregion
        #region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip.
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #region Component Designer generated code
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
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
             this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
             this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
             this.gridHarmonics = new Obsaro.UI.Grid.BoundGrid();
             this.gridSignals = new Obsaro.UI.Grid.BoundGrid();
             this.gridAperiodic = new Obsaro.UI.Grid.BoundGrid();
             ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
             this.splitContainerAdv1.Panel1.SuspendLayout();
             this.splitContainerAdv1.Panel2.SuspendLayout();
             this.splitContainerAdv1.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.gridHarmonics)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.gridSignals)).BeginInit();
             ((System.ComponentModel.ISupportInitialize)(this.gridAperiodic)).BeginInit();
             this.SuspendLayout();
             // 
             // splitContainerAdv1
             // 
             this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
             this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
             this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
             this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
             this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
             this.splitContainerAdv1.Name = "splitContainerAdv1";
             this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
             // 
             // splitContainerAdv1.Panel1
             // 
             this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
             this.splitContainerAdv1.Panel1.Controls.Add(this.gridHarmonics);
             this.splitContainerAdv1.Panel1.Controls.Add(this.gridSignals);
             // 
             // splitContainerAdv1.Panel2
             // 
             this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
             this.splitContainerAdv1.Panel2.Controls.Add(this.gridAperiodic);
             this.splitContainerAdv1.Size = new System.Drawing.Size(841, 606);
             this.splitContainerAdv1.SplitterDistance = 400;
             this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Standard;
             this.splitContainerAdv1.TabIndex = 28;
             this.splitContainerAdv1.Text = "splitContainerAdv1";
             // 
             // gridHarmonics
             // 
             this.gridHarmonics.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
             this.gridHarmonics.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
             this.gridHarmonics.ColCount = 8;
             this.gridHarmonics.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 5)});
             this.gridHarmonics.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 8, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 1, 9, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 6, 1)});
             this.gridHarmonics.DefaultColWidth = 100;
             this.gridHarmonics.DefaultRowHeight = 23;
             this.gridHarmonics.ForceGridToExactSize = false;
             this.gridHarmonics.ForceVerticalFitToParent = false;
             this.gridHarmonics.ForeColor = System.Drawing.SystemColors.ControlText;
             this.gridHarmonics.HighlightFrozenLine = false;
             this.gridHarmonics.HMargin = 10;
             this.gridHarmonics.HorizontalThumbTrack = true;
             this.gridHarmonics.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridHarmonics.HScrollPixel = true;
             this.gridHarmonics.Location = new System.Drawing.Point(2, 116);
             this.gridHarmonics.MaxRows = -1;
             this.gridHarmonics.Name = "gridHarmonics";
             gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
             gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
             gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
             gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
             gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
             gridRangeStyle4.StyleInfo.Text = "$Harmonics Generator";
             gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1);
             gridRangeStyle5.StyleInfo.BaseStyle = "DeadCell";
             gridRangeStyle5.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle5.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle5.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle5.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2);
             gridRangeStyle6.StyleInfo.BaseStyle = "DeadCell";
             gridRangeStyle6.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle6.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle6.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.SystemColors.WindowFrame);
             gridRangeStyle6.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid);
             gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
             gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
             gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
             gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
             gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Selected";
             gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
             gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Selected";
             gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
             gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Selected";
             gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(4);
             gridRangeStyle13.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
             gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
             gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
             gridRangeStyle14.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
             gridRangeStyle14.StyleInfo.Text = "$Harmonic Reference";
             gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
             gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader3";
             gridRangeStyle15.StyleInfo.Text = "$Amplitude";
             gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
             gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader3";
             gridRangeStyle16.StyleInfo.Text = "$Phase";
             gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
             gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader3";
             gridRangeStyle17.StyleInfo.Text = "$Frequency";
             gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
             gridRangeStyle18.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
             gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
             gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
             gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
             gridRangeStyle19.StyleInfo.Text = "$Generated Harmonics";
             gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
             gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader3";
             gridRangeStyle20.StyleInfo.Text = "$Description";
             gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
             gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader3";
             gridRangeStyle21.StyleInfo.Text = "$THD";
             gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
             gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
             gridRangeStyle22.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
             gridRangeStyle22.StyleInfo.Text = "$State duration";
             gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 8);
             gridRangeStyle23.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.Color.Black);
             this.gridHarmonics.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle23});
             this.gridHarmonics.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByDoubleClickOnRightBorder | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandard)
                         | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedResizing));
             this.gridHarmonics.RightToLeft = System.Windows.Forms.RightToLeft.No;
             this.gridHarmonics.RowCount = 9;
             this.gridHarmonics.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 42)});
             this.gridHarmonics.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeByColumn;
             this.gridHarmonics.Size = new System.Drawing.Size(596, 250);
             this.gridHarmonics.SizingParent = this;
             this.gridHarmonics.SmartSizeBox = false;
             this.gridHarmonics.TabIndex = 29;
             this.gridHarmonics.ThemesEnabled = true;
             this.gridHarmonics.UseNewLayoutApproach = false;
             this.gridHarmonics.VerticalThumbTrack = true;
             this.gridHarmonics.VMargin = 10;
             this.gridHarmonics.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridHarmonics.VScrollPixel = true;
             this.gridHarmonics.WatermarkString = null;
             this.gridHarmonics.WrapByColumns = false;
             // 
             // gridSignals
             // 
             this.gridSignals.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
             this.gridSignals.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
             this.gridSignals.ColCount = 9;
             this.gridSignals.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 13),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 153),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 122),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 21)});
             this.gridSignals.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 8)});
             this.gridSignals.DefaultColWidth = 100;
             this.gridSignals.DefaultRowHeight = 23;
             this.gridSignals.ForceGridToExactSize = false;
             this.gridSignals.ForceVerticalFitToParent = false;
             this.gridSignals.ForeColor = System.Drawing.SystemColors.ControlText;
             this.gridSignals.HighlightFrozenLine = false;
             this.gridSignals.HMargin = 10;
             this.gridSignals.HorizontalThumbTrack = true;
             this.gridSignals.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridSignals.HScrollPixel = true;
             this.gridSignals.Location = new System.Drawing.Point(2, 3);
             this.gridSignals.MaxRows = -1;
             this.gridSignals.Name = "gridSignals";
             this.gridSignals.Properties.MarkColHeader = false;
             this.gridSignals.Properties.MarkRowHeader = false;
             gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
             gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
             gridRangeStyle25.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
             gridRangeStyle26.StyleInfo.BaseStyle = "TableBanner";
             gridRangeStyle26.StyleInfo.Text = "$Generated Signals";
             gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
             gridRangeStyle27.StyleInfo.BaseStyle = "";
             gridRangeStyle27.StyleInfo.Text = "";
             gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
             gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle28.StyleInfo.Text = "#";
             gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
             gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle29.StyleInfo.Text = "$Label";
             gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
             gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle30.StyleInfo.Text = "$Units";
             gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
             gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle31.StyleInfo.Text = "$Formula ID";
             gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
             gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle32.StyleInfo.Text = "$Baseline (formula)";
             gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
             gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle33.StyleInfo.Text = "$F6 Source";
             this.gridSignals.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33});
             this.gridSignals.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByDoubleClickOnRightBorder | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandard)
                         | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedResizing));
             this.gridSignals.RightToLeft = System.Windows.Forms.RightToLeft.No;
             this.gridSignals.RowCount = 3;
             this.gridSignals.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
             this.gridSignals.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeByColumn;
             this.gridSignals.Size = new System.Drawing.Size(751, 107);
             this.gridSignals.SizingParent = this;
             this.gridSignals.SmartSizeBox = false;
             this.gridSignals.TabIndex = 28;
             this.gridSignals.ThemesEnabled = true;
             this.gridSignals.UseNewLayoutApproach = false;
             this.gridSignals.VerticalThumbTrack = true;
             this.gridSignals.VMargin = 10;
             this.gridSignals.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridSignals.VScrollPixel = true;
             this.gridSignals.WatermarkString = null;
             this.gridSignals.WrapByColumns = false;
             // 
             // gridAperiodic
             // 
             this.gridAperiodic.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
             this.gridAperiodic.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
             this.gridAperiodic.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 23)});
             this.gridAperiodic.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7)});
             this.gridAperiodic.DefaultColWidth = 100;
             this.gridAperiodic.DefaultRowHeight = 23;
             this.gridAperiodic.ForceGridToExactSize = false;
             this.gridAperiodic.ForceVerticalFitToParent = false;
             this.gridAperiodic.ForeColor = System.Drawing.SystemColors.ControlText;
             this.gridAperiodic.HighlightFrozenLine = false;
             this.gridAperiodic.HMargin = 10;
             this.gridAperiodic.HorizontalThumbTrack = true;
             this.gridAperiodic.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridAperiodic.HScrollPixel = true;
             this.gridAperiodic.Location = new System.Drawing.Point(2, 3);
             this.gridAperiodic.MaxRows = -1;
             this.gridAperiodic.Name = "gridAperiodic";
             gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
             gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
             gridRangeStyle35.StyleInfo.BaseStyle = "Invisible";
             gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
             gridRangeStyle36.StyleInfo.BaseStyle = "TableBanner";
             gridRangeStyle36.StyleInfo.Text = "$Aperiodic Pulses";
             gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
             gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle37.StyleInfo.Text = "Initiation";
             gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
             gridRangeStyle38.StyleInfo.BaseStyle = "";
             gridRangeStyle38.StyleInfo.Text = "";
             gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
             gridRangeStyle39.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle39.StyleInfo.Text = "$Peak Details";
             gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
             gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle40.StyleInfo.Text = "";
             gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
             gridRangeStyle41.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle41.StyleInfo.Text = "$Trailing Edge Details";
             gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
             gridRangeStyle42.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
             gridRangeStyle43.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle43.StyleInfo.Text = "$Impulse Clipping";
             gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
             gridRangeStyle44.StyleInfo.BaseStyle = "ColumnHeader2";
             gridRangeStyle44.StyleInfo.Text = "";
             gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
             gridRangeStyle45.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle45.StyleInfo.Text = "$State";
             gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
             gridRangeStyle46.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle46.StyleInfo.Text = "$Delay";
             gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
             gridRangeStyle47.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle47.StyleInfo.Text = "$Amplitude";
             gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
             gridRangeStyle48.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle48.StyleInfo.Text = "$Duration*";
             gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
             gridRangeStyle49.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle49.StyleInfo.Text = "$Type";
             gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 3, 8);
             gridRangeStyle50.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle50.StyleInfo.Text = "$Time";
             gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
             gridRangeStyle51.StyleInfo.BaseStyle = "ColumnHeader3";
             gridRangeStyle51.StyleInfo.Text = "$Max Time";
             gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
             gridRangeStyle52.StyleInfo.BaseStyle = "";
             gridRangeStyle52.StyleInfo.Text = "$For simple L/R style offset, use rising edge duration = 0 ; for simple impulse, use peak duration = 0";
             gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
             gridRangeStyle53.StyleInfo.Text = "";
             gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
             gridRangeStyle54.StyleInfo.BaseStyle = "Footnote";
             gridRangeStyle54.StyleInfo.Text = "$For simple L/R style offset, use initiation delay = 0 ; for simple impulse, use peak duration = 0";
             gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 7);
             gridRangeStyle55.StyleInfo.Text = "";
             gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 9, 5, 10);
             gridRangeStyle56.StyleInfo.Text = "";
             this.gridAperiodic.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56});
             this.gridAperiodic.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByDoubleClickOnRightBorder | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStandard)
                         | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.FixedResizing));
             this.gridAperiodic.RightToLeft = System.Windows.Forms.RightToLeft.No;
             this.gridAperiodic.RowCount = 5;
             this.gridAperiodic.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
             this.gridAperiodic.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeByColumn;
             this.gridAperiodic.Size = new System.Drawing.Size(789, 148);
             this.gridAperiodic.SizingParent = this;
             this.gridAperiodic.SmartSizeBox = false;
             this.gridAperiodic.TabIndex = 11;
             this.gridAperiodic.ThemesEnabled = true;
             this.gridAperiodic.UseNewLayoutApproach = false;
             this.gridAperiodic.UseRightToLeftCompatibleTextBox = true;
             this.gridAperiodic.VerticalThumbTrack = true;
             this.gridAperiodic.VMargin = 10;
             this.gridAperiodic.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
             this.gridAperiodic.VScrollPixel = true;
             this.gridAperiodic.WatermarkString = null;
             this.gridAperiodic.WrapByColumns = false;
             // 
             // WaveGenPanel
             // 
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
             this.Controls.Add(this.splitContainerAdv1);
             this.Name = "WaveGenPanel";
             this.Size = new System.Drawing.Size(841, 606);
             this.splitContainerAdv1.Panel1.ResumeLayout(false);
             this.splitContainerAdv1.Panel2.ResumeLayout(false);
             ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
             this.splitContainerAdv1.ResumeLayout(false);
             ((System.ComponentModel.ISupportInitialize)(this.gridHarmonics)).EndInit();
             ((System.ComponentModel.ISupportInitialize)(this.gridSignals)).EndInit();
             ((System.ComponentModel.ISupportInitialize)(this.gridAperiodic)).EndInit();
             this.ResumeLayout(false);

        }
         #endregion 

        #endregion
    }
}
