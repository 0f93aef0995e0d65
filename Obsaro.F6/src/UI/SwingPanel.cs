/*
 * Edits a playback test's power-swing setup through three bound grids. One grid assigns channels
 * to six swing slots, another holds one column per state with its enable flag and duration, and
 * the third shows the selected state's impedances, source voltages and frequency ramp.
 * ResyncToModel rebuilds all three from F6Dispatcher.Test, and ResyncGridToModel routes each grid
 * to its own rebuild method. Grid edits, menu requests and button clicks reach CellChanged, keyed
 * by data member name; it updates the model, may rebuild a grid, and usually ends with
 * NotifyModelChanged. m_ixSelectedState is shared by SelectState, the model grid and its title, so
 * a state must be selected before the model grid is rebuilt. RecalcRampParameters keeps ramp rate
 * and duration consistent with the span between the S1 and S2 frequencies.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.Support;
using Obsaro.Units;
using Obsaro.Util;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.PageBase;
using Obsaro.UI.Shared;

using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

using SharedSR = CysaRo.LocalizedStrings.SR;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// The binding calls pass this panel as listener, so their data member names and tags arrive in
	/// CellChanged, whose switch picks the action.
	/// </summary>
	public class SwingPanel : F6LeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// SIGNAL_MENU, INSERT_STATE, DROP_STATE and EXTEND_STATE are data member names that
		/// CellChanged switches on. ADD_SIGNAL is used as a menu item tag.
		/// </summary>
		const string SIGNAL_MENU		= "SigMenu";
		const string ADD_SIGNAL			= "AddSignal";
		const string INSERT_STATE		= "InsState";
		const string DROP_STATE			= "DropState";
		const string EXTEND_STATE		= "ExtendState";

		/// <summary>
		/// State columns are 3, 5, 7 and so on. Assignment rows start at 4.
		/// </summary>
		private const int s_ixCol1stState = 3;
		/// <summary>
		/// Each state takes a 5-pixel spacer column followed by its own column, so state i sits in
		/// column 3 + 2i.
		/// </summary>
		private const int s_icColsPerState = 2;
		private const int s_ixRow1stAssignment = 4;

		// Rows of the assignments grid
		private const int BNR = 1;
		/// <summary>
		/// PHA to PHC are rows 4 to 6. ResyncAssignmentsGrid, ClearAssignmentsGrid and the slot
		/// mapping in CellChanged and ShowMenu use the literal 4 for the first phase row.
		/// </summary>
		private const int HD2 = 2;
		private const int HD3 = 3;
		private const int PHA = 4;
		private const int PHB = 5;
		private const int PHC = 6;

		// Columns of the assignments grid
		private const int LBL1 = 2;
		/// <summary>
		/// Columns 2 to 4 are the voltage side and 6 to 8 the current side. Column 5 is an
		/// invisible spacer, and several methods write these columns by literal number.
		/// </summary>
		private const int FID1 = 3;
		private const int SRC1 = 4;
		private const int LBL2 = 6;
		private const int FID2 = 7;
		private const int SRC2 = 8;

		// Rows of the states grid
		private const int STAT = 2;
		/// <summary>
		/// Row 3 carries both the N-of-M text and the delete and insert buttons bound in
		/// ResyncStatesGrid.
		/// </summary>
		private const int NofM = 3;
		private const int EBLS = 4;
		private const int SDUR = 5;

		// Rows of the model grid
		private const int TTL = 1;
		/// <summary>
		/// Each row has two names. The left names serve the impedance and source section, and the
		/// right names (S1S, S2E, RAT, DUR) serve the time-varying section in columns 8 and 9. ENB
		/// is header row 2, and row 7 is an invisible spacer.
		/// </summary>
		private const int S1 = 4;
		private const int S2 = 5;
		private const int LIN = 6;
		private const int COR = 8;
		private const int ENB = 2;
		private const int S1S = 4;
		private const int S2E = 5;
		private const int RAT = 6;
		private const int DUR = 8;

		// Columns of the model grid
		private const int IML = 2;
		/// <summary>
		/// FRQ + 3 is column 9, the time-varying value column (TVV). HDC holds that section's row
		/// labels, and BLFT and BRGH are the state step buttons in row 1.
		/// </summary>
		private const int IMR = 3;
		private const int AMP = 4;
		private const int PHS = 5;
		private const int FRQ = 6;
		private const int HDC = 8;
		private const int TVV = 9;
		private const int BLFT = 10;
		private const int BRGH = 11;

		/// <summary>
		/// Swing channel slot, 0 to 5, that the open menu acts on.
		/// </summary>
		private int m_ixTargetSwingChannel;
		private bool m_bUseSameModelAllStates;
		/// <summary>
		/// Decides which ramp value RecalcRampParameters derives. True derives duration from rate,
		/// and false derives rate from duration. It keeps its value between calls, so frequency
		/// edits keep the last mode, and it starts false.
		/// </summary>
		private bool m_bHoldRateConstant;
		/// <summary>
		/// Set only inside ResyncToModel around the programmatic Checked assignment.
		/// </summary>
		private bool m_bIgnoreCheckboxEvents;
		/// <summary>
		/// Passed to every impedance vector binding and read by SetImpedanceLabels.
		/// </summary>
		private EVectorMode m_eCoordinates;
		/// <summary>
		/// -1 means no state is selected.
		/// </summary>
		private int m_ixSelectedState = -1;

		private System.ComponentModel.IContainer components;
		private SplitContainerAdv splitContainerAdv1;
		/// <summary>
		/// Rebuilt with two columns per state each time ResyncStatesGrid runs, so its column count
		/// follows the test's state count.
		/// </summary>
		private BoundGrid gridStates;
		private BoundGrid gridAssignments;
		private CheckBox chkSwingEnabled;
		private PictureBox pbLineDiag;
		private BoundGrid gridModel;

		#region Constructor, Dispose
		/////////////////////////////////////////////////////////////////////////////
		// Constructor, Dispose
		public SwingPanel()
		{
			// Must run first, because the grid, literal and label setup below writes into controls
			// created here.
			InitializeComponent();

			// Setup grids
			InitializeGrid();

			// Setup literals
			InitializeLiterals();

			// Add impedance labels
			SetImpedanceLabels();

			// Setup split panes
			splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
			splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);

			// Add event handlers
			gridModel.CellButtonClicked += gridCellButton_Clicked;

			// Attached after setup, so the initial literal and grid work raises no model change.
			// The handler itself also skips while PlaybackTest is null.
			chkSwingEnabled.CheckedChanged += new EventHandler(chkSwingEnabled_CheckedChanged);
			
			this.Dock = DockStyle.Fill;

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properties
		public bool UseSameModelAllStates
		{
			get { return m_bUseSameModelAllStates; }
			// The setter only stores the value.
			set { SetUseSameModelAllStates(value); }
		}

		/// <summary>
		/// Bound to row COR by ResyncModelGrid. A user change comes back through CellChanged as
		/// "Coordinates", which relabels the impedance headers.
		/// </summary>
		public EVectorMode Coordinates
		{
			get { return m_eCoordinates; }
			set { m_eCoordinates = value; }
		}
		#endregion

		#region Overridden Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			base.ExpandTableBanners(new StyledGrid[] { gridAssignments, gridModel });

			// BLFT's value, 10, is also used as a pixel offset here and in LayoutPanel.
			gridModel.Left = BLFT;

			// Runs last, because it places controls from the current bounds of gridAssignments and
			// gridModel, including the Left value just set.
			LayoutPanel();
		}

		/// <summary>
		/// Places the clicked item's channel into the slot that ShowMenu recorded in
		/// m_ixTargetSwingChannel when the menu opened.
		/// </summary>
		private void signalMenu_click( object oSender, EventArgs e )
		{
			SwingChannel oSC = ((BarItem)oSender).Tag as SwingChannel;
			SignalGeneratorModel oSGM = PlaybackTest.SignalGenerator;
			// Clearing the channel's old slot keeps any channel in at most one of the six slots.
			int ixOld = oSGM.SwingChannels.IndexOf(oSC);
            if (ixOld >= 0)
            {
                oSGM.SwingChannels[ixOld] = null;
            }
			// The target slot is overwritten, so any channel it held drops out of all six slots.
			oSGM.SwingChannels[m_ixTargetSwingChannel] = oSC;

			ResyncSingleGridToModel( gridAssignments );

			NotifyModelChanged(false);
		}

		private void sourceMenu_click( object oSender, EventArgs e )
		{
			Object oTag = ((BarItem) oSender).Tag;

			// CellChanged's SOURCE_MENU case sets the slot before the menu shows.
			// ResyncAssignmentsGrid binds source buttons only for filled slots, so the menu
			// normally opens on a slot that holds a channel.
			SignalChannel oSC = PlaybackTest.SignalGenerator.SwingChannels[m_ixTargetSwingChannel];

			Source oSource = oTag as Source;
			AssignChannelToSource(oSC, oSource, true);

			ResyncSingleGridToModel( gridAssignments );

			NotifyModelChanged(false);
		}

		private void gridCellButton_Clicked(object sender, GridCellButtonClickedEventArgs e)
		{
			// Only the row 1 step buttons are handled, and clicks on any other cell button are
			// ignored.
			if (e.RowIndex == 1)
			{
				// Columns 10 and 11 of row 1 hold the push buttons that step through the states.
				if (e.ColIndex == BLFT || e.ColIndex == BRGH)
				{
					if (e.ColIndex == BRGH)
					{
                        // Wraps around. With 3 states, moving right from state 2 selects 0, and
                        // moving left from 0 selects 2.
                        SelectState(((m_ixSelectedState >= PlaybackTest.States.Count - 1) ? 0 : (m_ixSelectedState + 1)));
                    }
					else
					{
                        SelectState(((m_ixSelectedState > 0) ? (m_ixSelectedState) : PlaybackTest.States.Count) - 1);
                    }
					// Rebuilt so the bindings point at the newly selected state's SwingModel.
					ResyncSingleGridToModel(gridModel);
				}
			}
		}

		private void chkSwingEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreCheckboxEvents == false && PlaybackTest != null)
			{
				// The dispatcher icon is updated together with the model flag, so both show the
				// same state.
				PlaybackTest.SignalGenerator.SwingEnabled = chkSwingEnabled.Checked;
				F6Dispatcher.SetSwingEnabledIcon(chkSwingEnabled.Checked);

				NotifyModelChanged(false);
			}
		}

		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			base.HandlePreferencesChanged(e);

			// The bindings read preference values such as PriSecMode and UnitsTime when they are
			// built. A visible panel rebuilds now, and a hidden one only sets NeedsResync.
			if (IsShowing)
			{
				ResyncToModel();
			}
			else
			{
				NeedsResync = true;
			}
		}

		protected override void ResyncToModel()
		{
			// Compared before m_oTest is replaced. A different test object forces state 0 further
			// down.
			bool bTestHasChanged = (m_oTest != F6Dispatcher.Test);

			m_oTest = F6Dispatcher.Test;

			// While this flag is set, the programmatic Checked change below does not write back to
			// the model or raise a change notification.
			m_bIgnoreCheckboxEvents = true;

			chkSwingEnabled.Checked = PlaybackTest.SignalGenerator.SwingEnabled;
			
			//It's now safe to react to chkSwingEnabled.Checked events
			m_bIgnoreCheckboxEvents = false;

			// Built before the selection logic, because SelectState styles columns that the states
			// grid rebuild creates.
			ResyncSingleGridToModel(gridAssignments);
			ResyncSingleGridToModel(gridStates);

			// Order matters. SelectState styles state columns that ResyncStatesGrid has just
			// rebuilt. ResyncModelGrid, called afterwards, indexes SwingComponents by the selected
			// state. A new test goes back to state 0 because the old index may not exist in it.
			if (m_ixSelectedState >= PlaybackTest.States.Count)
			{
				m_ixSelectedState = -1;
			}

			if (m_ixSelectedState < 0 || bTestHasChanged)
			{
				SelectState(0);
			}

			ResyncSingleGridToModel(gridModel);
		}

        /// <summary>
        /// Any grid other than the first two is treated as gridModel. bPreserveColumnWidths is not
        /// read here.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {

            // Determine which grid it is
            if (oGrid == gridAssignments)
            {
                ResyncAssignmentsGrid();
            }
            else if (oGrid == gridStates)
            {
                ResyncStatesGrid();
            }
            else
            {
                ResyncModelGrid();
            }
        }


        private void ResyncAssignmentsGrid()
        {
            // Cleared first, so a slot that became empty shows blank cells rather than the
            // previous channel's values.
            ClearAssignmentsGrid();

            for (int ixPhase = 0; ixPhase < 3; ixPhase++ /*phase*/)
            {
                // Rows 4 to 6 (PHA to PHC) carry phases A to C. The button tag is the phase index
                // for both the voltage side and the current side.
                int ixRow = ixPhase + 4;

                // Voltage Channel Assignments
                SignalChannel oSC = PlaybackTest.SignalGenerator.SwingChannels[ixPhase];

                if (oSC != null)
                {
                    // Only the label is an editable binding. Formula ID and the source list are
                    // values written at this point and change only on the next resync.
                    gridAssignments.SetTextBinding(ixRow, 2, this, null, oSC, "Label", false);
                    gridAssignments.SetCellValue(ixRow, 3, oSC.ChannelID);
                    gridAssignments.SetCellValue(ixRow, 4, GetSourcesList(oSC));
                    // The tag is the phase index, but CellChanged works out the target slot from
                    // row and column, not from this tag.
                    gridAssignments.SetButtonBinding(ixRow, 4, this, ixPhase, ECustomCellModel.PopupMenu, SOURCE_MENU);
                    gridAssignments.SetBaseStyle(ixRow, 4, EGridBaseStyle.ComboBoxEnabled);
                }

                // Current Channel Assignments
                oSC = PlaybackTest.SignalGenerator.SwingChannels[3 + ixPhase];

                if (oSC != null)
                {
                    gridAssignments.SetTextBinding(ixRow, 6, this, null, oSC, "Label", false);
                    gridAssignments.SetCellValue(ixRow, 7, oSC.ChannelID);
                    gridAssignments.SetCellValue(ixRow, 8, GetSourcesList(oSC));
                    gridAssignments.SetButtonBinding(ixRow, 8, this, ixPhase, ECustomCellModel.PopupMenu, SOURCE_MENU);
                    gridAssignments.SetBaseStyle(ixRow, 8, EGridBaseStyle.ComboBoxEnabled);
                }
            }
        }

        private void ResyncStatesGrid()
        {
            // Clear the grid 
            gridStates.CoveredRanges.Ranges.Remove(GridRangeInfo.Cells(1, 1, 1, gridStates.ColCount));
            // Dropping to one column removes every state column, leaving only the label column.
            gridStates.ColCount = 1;
            int nStateCount = PlaybackTest.States.Count;

            // With no states only the label column remains, with no insert button and no state
            // columns.
            if (nStateCount < 1)
            {
                return;
            }

            // One label column plus two columns per state. For 3 states that is 7 columns, and
            // state i sits in column 3 + 2i.
            gridStates.ColCount = gridStates.ColCount + nStateCount * s_icColsPerState;
            // Row 1 is covered across all columns, so the banner spans every state.
            gridStates.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, gridStates.ColCount));

            // Institute the world's most convoluted method of getting an Insert button on the leftmost column
            gridStates.SetButtonBinding(3, 1, this, -1, ECustomCellModel.InsertButton, INSERT_STATE);

            for (int ixState = 0; ixState < nStateCount; ++ixState)
            {
                int ixCol1 = ixState * s_icColsPerState + s_ixCol1stState;

                // This is a bit of a kludge: The grid lines that belong to the right border of state N are actually drawn as the left border of state N+1
                // This has the virtue of machining perfectly into the border styles supported by the grid, but is difficult to explain
                gridStates.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Col(ixCol1 - 1));

                gridStates.ColWidths[ixCol1] = 150;
                // The 5-pixel column just before each state column acts as a spacer.
                gridStates.ColWidths[ixCol1 - 1] = 5;

                gridStates.SetBaseStyle(HD2, ixCol1, EGridBaseStyle.ColumnHeader2);
                gridStates.SetBaseStyle(HD3, ixCol1, EGridBaseStyle.ColumnHeader2Selected); 

                // The tag is the state index. Delete removes that state, and insert adds a new
                // state right after it.
                gridStates.SetButtonBinding(3, ixCol1, this, ixState, ECustomCellModel.DeleteInsertButtons, DROP_STATE, INSERT_STATE);
                gridStates.SetTextBinding(STAT, ixCol1, this, ixState, m_oTest.States[ixState], "Label");

                gridStates.SetCellValue(NofM, ixCol1, SR.StateNofM(ixState + 1, nStateCount));
                // Binds to SwingComponents at the same index as States, so the two lists are used
                // in step.
                gridStates.SetCheckBoxBinding(EBLS, ixCol1, this, ixState, PlaybackTest.SignalGenerator.SwingComponents[ixState], "EnableInState");

                PlaybackState oPBState = PlaybackTest.StateAt(ixState);
                // The sample range is inclusive. A state running from sample 0 to sample 999 lasts
                // 1000 samples.
                int icSamples = oPBState.EndSample - oPBState.StartSample + 1;
                string sDuration = TimeStringFromSamples(icSamples);
                // The duration cell is read-only below, so it changes only through the
                // EXTEND_STATE button, not by typing.
                gridStates.SetButtonBinding(SDUR, ixCol1, this, ixState, ECustomCellModel.EllipsesButton, EXTEND_STATE);
                gridStates.SetCellValue(SDUR, ixCol1, sDuration);
                gridStates.SetCellReadOnly(SDUR, ixCol1, true);
            }
        }

        private void ResyncModelGrid()
        {
            // Column 3 is the second impedance column. Column 11 (BRGH) holds the EnableRamp
            // checkbox in row 2.
            const int ixColFormula = 3;
            const int ixColRightBorder = 11;
            
			// This requires m_ixSelectedState >= 0, which ResyncToModel ensures by calling
			// SelectState(0) first.
			SwingModel oSwingComponent = PlaybackTest.SignalGenerator.SwingComponents[m_ixSelectedState];

			// Binds to this panel's own Coordinates property, so the change comes back through
			// CellChanged.
			gridModel.SetEnumBinding(COR, LBL1, this, null, this, "Coordinates", F6Shared.Localizer, typeof(EVectorMode));
			gridModel.SetCellValue(TTL, 1, ModelGridTitle);

            // Section: Source Characteristics
            gridModel.SetVectorBinding(S1, LBL1, ixColFormula, this, null, oSwingComponent.Source1Impedance, m_eCoordinates, TestPlanBase.SessionF6Preferences.PriSecMode);
			gridModel.SetVectorBinding(S2, LBL1, ixColFormula, this, null, oSwingComponent.Source2Impedance, m_eCoordinates, TestPlanBase.SessionF6Preferences.PriSecMode);
			gridModel.SetVectorBinding(LIN, LBL1, ixColFormula, this, null, oSwingComponent.LineImpedance, m_eCoordinates, TestPlanBase.SessionF6Preferences.PriSecMode);

            gridModel.SetFormulaPriSecBinding(S1, AMP, this, null, oSwingComponent.Source1Voltage, "Amplitude", EDisplayUnitsPriSec.Secondary, true, "0.00");
            gridModel.SetDecimalBinding(S1, PHS, this, null, oSwingComponent.Source1Voltage, "Phase", "0.00");
			// S1's frequency is bound here and bound again by ResyncTimeVaryingCells. S2's
			// frequency gets its cell only there, according to EnableRamp.
			gridModel.SetDecimalBinding(S1, FRQ, this, null, oSwingComponent.Source1Voltage, "Frequency", "0.00");

			gridModel.SetFormulaPriSecBinding(S2, AMP, this, null, oSwingComponent.Source2Voltage, "Amplitude", EDisplayUnitsPriSec.Secondary, true, "0.00");
			gridModel.SetDecimalBinding(S2, PHS, this, null, oSwingComponent.Source2Voltage, "Phase", "0.00");

			// The EnableRamp checkbox sits in row 2, column 11, the read-only cell that
			// InitializeGrid styles to match the header beside it.
			gridModel.SetCheckBoxBinding(ENB, ixColRightBorder, this, null, oSwingComponent, "EnableRamp");

			// Runs last, so the ramp-dependent frequency cells override the plain binding of S1
			// frequency above.
			ResyncTimeVaryingCells(oSwingComponent);
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// A tag that is not an int becomes 0.
			int ix = (oTag is int) ? (int)oTag : 0;
			bool bIsTestChange = false;
			// oSM is null when no state is selected, yet the ramp cases below dereference it.
			SwingModel oSM = (this.m_ixSelectedState >= 0 ? PlaybackTest.SignalGenerator.SwingComponents[m_ixSelectedState] : null);

			// Cases that return skip the NotifyModelChanged at the end. Only "Coordinates" and the
			// state structure cases mark the change as a test change.
			switch (sDataMember)
			{
				case "Coordinates":
					SetImpedanceLabels();
					bIsTestChange = true;
					break;

				case SIGNAL_MENU:
					ShowSignalMenu(ixRow, ixCol);
					return;  //no notification

				case SOURCE_MENU:
					bool bIsVoltageColumn = (ixCol == 4);
					// SwingChannels holds voltage phases in slots 0 to 2 and current phases in
					// slots 3 to 5. For example, row 5 in column 8 maps to slot 1 + 3 = 4.
					m_ixTargetSwingChannel = ixRow - 4 + (bIsVoltageColumn == true ? 0 : 3);
					ESimpleSourceMenu eType = (bIsVoltageColumn == true ? ESimpleSourceMenu.VoltageSrcMenu : ESimpleSourceMenu.CurrentSrcMenu);

					ShowSimpleSourceAssignmentMenu(gridAssignments, ixRow, ixCol, eType, new EventHandler(sourceMenu_click), false, true);

					return;

                case DROP_STATE:
                    // When this returns true, nothing is removed and no notification is sent.
                    if (VerifyGridRowDelete(oSrcGrid))
                    {
                        return;
                    }

                    RemovePlaybackStateAt(ix);

                    bIsTestChange = true;

                    break;

                case EXTEND_STATE:
					{
                        // Display Edit dialog

						Point oPtScreen = gridStates.PointToScreen( gridStates.RangeInfoToRectangle( GridRangeInfo.Cell( ixRow, ixCol ) ).Location );
						// Places the popup just below the clicked cell, inset by 5 pixels.
						oPtScreen.Y += gridStates.DefaultRowHeight;
						oPtScreen.X += 5;

						// ix is the state index from the duration button's tag.
						HandleResizeStateAction( ix, oPtScreen );
						bIsTestChange = true;
					}
					break;
                
                case INSERT_STATE:

                    bIsTestChange = true;

					// Inserts after state ix.
					InsertNewPlaybackStateAt(ix + 1);

					break;

				case "EnableInState":

					// Maps the column back to a state index. Column 7 gives (7 - 3) / 2 = 2.
					SelectState((ixCol - s_ixCol1stState) / s_icColsPerState);			// Make this the active state
					// Rebuilt so its bindings follow the state just selected.
					ResyncSingleGridToModel(gridModel);

					break;

                case "RampRate":
                    // Editing the rate switches to rate-held mode and derives the duration.
                    RecalcRampParameters(oSM, false, false);
                    break;

                case "EnableRamp":
                    // The frequency cells are moved between columns 6 and 9 first. The
                    // recalculation then runs as a frequency edit, which keeps the current hold
                    // mode.
                    ResyncTimeVaryingCells(oSM);
                    RecalcRampParameters(oSM, true, false);
                    break;

                case "Frequency":
                    // Only frequency edits in the time-varying column (9) change the ramp. Edits
                    // in the plain frequency column (6) do not.
                    if (ixCol != 9) break;
                    RecalcRampParameters(oSM, true, false);
                    break;
                case "RampDuration":
                    // Editing the duration switches to duration-held mode and derives the rate.
                    RecalcRampParameters(oSM, false, true);
                    break;
            }

			// Send notification that data has changed
			NotifyModelChanged(bIsTestChange);
		}

		private void ResyncTimeVaryingCells(SwingModel oSM)
		{
			// The previous setting is saved and restored rather than reset, so writes to read-only
			// cells succeed here without changing the caller's setting.
			bool bOldIgnoreReadOnly = gridModel.IgnoreReadOnly;
			gridModel.IgnoreReadOnly = true;
			// With the ramp on, S1's frequency appears in the start cell and S2's in the end cell
			// of column 9, and S2's plain frequency cell shows "*".
			if (oSM.EnableRamp == true)
			{
				gridModel.SetDecimalBinding(S1, FRQ + 3, this, null, oSM.Source1Voltage, "Frequency", "0.00");
				gridModel.SetDecimalBinding(S2, FRQ + 3, this, null, oSM.Source2Voltage, "Frequency", "0.00");
				// "*" marks a cell with no bound value in the current ramp mode.
				gridModel.SetCellValue(S2, FRQ, "*");
			}
			else
			{
				gridModel.SetCellValue(S1, FRQ + 3, "*");
				gridModel.SetCellValue(S2, FRQ + 3, "*");

				gridModel.SetDecimalBinding(S1, FRQ, this, null, oSM.Source1Voltage, "Frequency", "0.00");
				gridModel.SetDecimalBinding(S2, FRQ, this, null, oSM.Source2Voltage, "Frequency", "0.00");
			}

			// Now adjust read only state of cells
			gridModel.SetCellDisabled(GridRangeInfo.Cells(S1, FRQ, S2, FRQ), oSM.EnableRamp);
			// Rows S1 to S2 + 1 cover the start, end and rate cells of column 9.
			gridModel.SetCellDisabled(GridRangeInfo.Cells(S1, FRQ + 3, S2 + 1, FRQ + 3), !oSM.EnableRamp);
			gridModel.SetCellDisabled(GridRangeInfo.Cell(DUR, FRQ + 3), !oSM.EnableRamp);

			// The units suffix goes through EscapedFormatString before it is appended to the
			// numeric format "0.00 ".
			gridModel.SetDecimalBinding(RAT, FRQ + 3, this, null, oSM, "RampRate", "0.00 " + UnitsConverterBase.EscapedFormatString(SR.Units_PerSec(SR.EActionType_Freq_Units)));
			gridModel.SetFormulaTimeBinding(DUR, FRQ + 3, this, null, oSM, "RampDuration", SessionPreferences.UnitsTime);

			gridModel.IgnoreReadOnly = bOldIgnoreReadOnly;
		}

        /// <summary>
        /// Calculate one of Ramp Rate or Ramp Duration 
        /// </summary>
        private void RecalcRampParameters(SwingModel oSM, bool bIsFrequency, bool bIsDuration)
        {
            // The result cell for rate and duration is column 9 (FRQ + 3), the time-varying
            // column, which is also where the ramp's start and end frequencies are edited.
            const int ixColFormula = FRQ + 3;

            // Signed span of the ramp. For S1 = 60 and S2 = 58 this gives -2.
            double dFreqDiff = oSM.Source2Voltage.Frequency.CurrentValue - oSM.Source1Voltage.Frequency.CurrentValue;

            // A frequency edit keeps the last mode. Editing the rate holds the rate and derives
            // the duration. Editing the duration holds the duration and derives the rate.
            if (bIsFrequency == false)
            {
                m_bHoldRateConstant = (bIsDuration == false);
            }

            // If the S1/S2 Frequencies are equal, no need for a Ramp Duration and Rate 
            if (dFreqDiff == 0)
            {
                // Set the Ramp Rate and Ramp Duration to '*'
                gridModel.SetCellValue(RAT, ixColFormula, "*");
                gridModel.SetCellValue(DUR, ixColFormula, "*");

                gridModel.SetCellDisabled(RAT, ixColFormula, true);
                gridModel.SetCellDisabled(DUR, ixColFormula, true);

                return;
            }
            else
            {
                gridModel.SetCellDisabled(RAT, ixColFormula, false);
                gridModel.SetCellDisabled(DUR, ixColFormula, false);
            }

            // Bound again on every pass, because the zero-span branch may have overwritten these
            // cells with "*" and disabled them.
            gridModel.SetDecimalBinding(RAT, ixColFormula, this, null, oSM, "RampRate", "0.00 " + UnitsConverterBase.EscapedFormatString(SR.Units_PerSec(SR.EActionType_Freq_Units)));
            gridModel.SetFormulaTimeBinding(DUR, ixColFormula, this, null, oSM, "RampDuration", SessionPreferences.UnitsTime);

            // A zero rate forces duration mode, so the duration is never computed as dFreqDiff /
            // 0.
            if (oSM.RampRate.CurrentValue == 0)
            {
                m_bHoldRateConstant = false;
            }

            // Note: The m_bHoldRateConstant == false always causes the Duration field to preserve any excess values, while the other Field gets locked to the S1/S2 frequency difference

            if (m_bHoldRateConstant)
            {
                // For example, a span of -2 with a rate of 0.5 gives a duration of -4. The block
                // below turns that into a duration of 4 and a rate of -0.5.
                oSM.RampDuration.SetCurrentValueAndClearFormula(dFreqDiff / oSM.RampRate.CurrentValue);

                // A positive span with a negative rate is handled the same way. A span of 2 with a
                // rate of -0.5 becomes a duration of 4 and a rate of 0.5.
                if (oSM.RampDuration.CurrentValue < 0)
                {
                    // Duration is always a positive number
                    oSM.RampDuration.CurrentValue *= -1;

                    // Ramp rate is often not an all-read-all-the-time parameter, so we need to update it here when we catch this flip
                    oSM.RampRate.SetCurrentValueAndClearFormula(oSM.RampRate.CurrentValue * -1);
                }
            }
            else
            {
                // A zero duration is replaced by |dFreqDiff|, so the division below has a nonzero
                // divisor. For a span of -2 this gives a duration of 2 and a rate of -1.
                if (oSM.RampDuration.CurrentValue == 0)
                {
                    oSM.RampDuration.SetCurrentValueAndClearFormula(Math.Abs(dFreqDiff));
                }

                // The rate takes the sign of the span. With duration 4 and span -2 the rate is
                // -0.5.
                oSM.RampRate.SetCurrentValueAndClearFormula(dFreqDiff / oSM.RampDuration.CurrentValue);
            }

            // Both cells are refreshed because either value may have been rewritten above.
            gridModel.RefreshBinding(RAT, ixColFormula);
            // Refreshing reads the values just stored back into the displayed cells.
            gridModel.RefreshBinding(DUR, ixColFormula);
        }

        /// <summary>
        /// Clears rows 4 to 6 in columns 2 to 4 and 6 to 8, the same cells ResyncAssignmentsGrid
        /// fills.
        /// </summary>
        private void ClearAssignmentsGrid()
		{
			// Clear out all the entries
			for (int ixRow = 4; ixRow < 7; ixRow++)
			{
				gridAssignments.SetCellValue(ixRow, 3, null);
				gridAssignments.SetCellValue(ixRow, 2, null);				// Clear the channel labels, to minimize behavior errors when dealing with grid-backed objects
				gridAssignments.SetCellValue(ixRow, 4, null);
				gridAssignments.SetCellValue(ixRow, 7, null);
				gridAssignments.SetCellValue(ixRow, 6, null);				// Clear the channel labels, to minimize behavior errors when dealing with grid-backed objects
				gridAssignments.SetCellValue(ixRow, 8, null);
			}
		}

        private void ShowSignalMenu(int ixRow, int ixCol)
        {
            ShowMenu(BuildSignalMenu(), ixRow, ixCol);
        }

        private void ShowMenu(PopupMenu oMenu, int ixRow, int ixCol)
        {
            // Same mapping as SOURCE_MENU, keyed on the column. Column 7 and above are the current
            // columns, so row 4, column 7 gives slot 3.
            m_ixTargetSwingChannel = ixRow - 4;

            if (ixCol >= 7)
            {
                m_ixTargetSwingChannel += 3;
            }

            // The slot index must be set before the menu shows, because signalMenu_click reads it
            // when an item is chosen.
            gridAssignments.ShowPopupMenu(ixRow, ixCol, oMenu);
        }

        //return a popup menu with entries for each SignalChannel (a Menu)
        //  e.g. "V6 - 92 kV" -> V6 Assignments
		private PopupMenu BuildSignalMenu()
		{
			// One item per generated signal, tagged with that signal, followed by an add entry
			// tagged ADD_SIGNAL. All of them share signalMenu_click.
			EventHandler oEH = new EventHandler(signalMenu_click);
			ParentBarItem oMenu = new ParentBarItem();
			
			foreach (GeneratedSignal oGS in PlaybackTest.SignalGenerator.GeneratedSignals)
			{
				oMenu.Items.Add( MenuHelper.CreateItem(oGS.IDPlusLabel, oEH, oGS ) );
			}
			
			oMenu.Items.Add(MenuHelper.CreateItem(SR.SigGen_MenuAddSignal, oEH, ADD_SIGNAL));
			// Records the add entry's index, so it is separated from the signal entries.
			oMenu.SeparatorIndices.Add(oMenu.Items.Count - 1);

			return new PopupMenu { ParentBarItem = oMenu };
		}

		private void SetImpedanceLabels()
		{
			// These are the row 3 headers over the two impedance columns. They follow the
			// coordinate mode.
			bool bIsMagAng = (m_eCoordinates == EVectorMode.Polar);

			// Polar mode labels the columns magnitude and angle. Every other mode labels them
			// resistance and reactance.
			gridModel[3, LBL1].Text = bIsMagAng ? SharedSR.PSM_Magnitude : SharedSR.PSM_Resistance;
			gridModel[3, LBL1 + 1].Text = bIsMagAng ? SharedSR.PSM_Angle : SharedSR.PSM_Reactance;
		}

		private void SetUseSameModelAllStates(bool bValue)
		{
			m_bUseSameModelAllStates = bValue;
		}

        /// <summary>
        /// The previously selected column gets its standard look back before the new one is
        /// highlighted. The new index is not range-checked here.
        /// </summary>
        private void SelectState(int ixNewState)
        {
            // Each caller in this class follows SelectState with a model grid rebuild, which
            // writes the title again for the new index.
            gridModel[1, 1].Text = ModelGridTitle;

            int ixCol;

            // Skipped when nothing was selected, so the first selection after -1 only applies the
            // new highlight.
            if (m_ixSelectedState >= 0)
            {
                ixCol = s_ixCol1stState + (m_ixSelectedState * s_icColsPerState);
                SetBorders(ixCol, StyledGrid.s_oDottedExtraThin);
                // The previous state's enable cell gets the grid's standard background back.
                gridStates[EBLS, ixCol].BackColor = gridStates.GetStandardCellBG(gridStates[EBLS, ixCol]);
            }

            m_ixSelectedState = ixNewState;

            ixCol = s_ixCol1stState + (ixNewState * s_icColsPerState);
            SetBorders(ixCol, StyledGrid.s_oRegionSelect);

            // The new state's column gets the region-select frame, and its enable cell gets the
            // active-cell background.
            gridStates[EBLS, ixCol].BackColor = StylePreferences.GridActiveCellBackColor;
        }

		private void SetBorders(int ixCol, GridBorder oBorder)
		{
			bool bOldIgnoreReadOnly = gridStates.IgnoreReadOnly;
			gridStates.IgnoreReadOnly = true;
			int icRows = gridStates.RowCount;

			gridStates.SetBorders(GridRangeInfo.Col(ixCol), EBorderPosition.Left, oBorder);
			gridStates.SetBorders(GridRangeInfo.Col(ixCol), EBorderPosition.Right, oBorder);

			// The top border goes on row 2, not row 1, because row 1 is the banner that spans
			// every column.
			gridStates.SetBorders(GridRangeInfo.Cell(HD2, ixCol), EBorderPosition.Top, oBorder);
			// The bottom border goes on the last row, so the frame encloses the whole state
			// column.
			gridStates.SetBorders(GridRangeInfo.Cell(icRows, ixCol), EBorderPosition.Bottom, oBorder);

			// The caller's IgnoreReadOnly setting is put back, as in ResyncTimeVaryingCells.
			gridStates.IgnoreReadOnly = bOldIgnoreReadOnly;
		}
		
		#endregion

		#region Private Properties
		private string ModelGridTitle
		{
			// Falls back to the generic title when no state is selected or the index is past the
			// last swing component.
			get { return ((m_ixSelectedState >= 0 && m_ixSelectedState < PlaybackTest.SignalGenerator.SwingComponents.Count) ? SR.SwingPnl_PSMTitleState(1 + m_ixSelectedState, PlaybackTest.StateAt(m_ixSelectedState).Label) : SR.SwingPnl_PSMTitle); }
		}
		#endregion

		#region Work Methods

		#region Grid Methods

		private void InitializeGrid()
		{
			// In row 2, column 11 becomes read-only and copies the interior of column 8, so it
			// matches the header next to it.
			const int icReadOnly = BRGH;

			foreach (BoundGrid oGrid in new BoundGrid[] { gridAssignments, gridStates, gridModel })
			{
				oGrid.BeginUpdate();

				if (oGrid == gridModel)
				{
					gridModel.SetBaseStyle(HD2, icReadOnly, EGridBaseStyle.ReadOnly);
					gridModel[2, icReadOnly].Interior = gridModel[2, HDC].Interior;
				}

				(oGrid as GridControl).HideRows[0] = (oGrid as GridControl).HideCols[0] = true;
				// Overrides the designer's false for all three grids.
				oGrid.ForceGridToExactSize = true;

				oGrid.EndUpdate(false);
			}
		}

		private void InitializeLiterals()
		{
			// Replaces designer texts that begin with "$" with localized strings. Cells not set
			// here keep their designer text.
			chkSwingEnabled.Text = SR.SwingPnl_EnblSwing;

			gridAssignments[1, 1].Text = SR.SwingPnl_AssignTitle;
			gridAssignments[2, 3].Text = SR.SwingPnl_VSrc;
			gridAssignments[2, FID2].Text = SR.SwingPnl_ISrc;
			gridAssignments[3, 3].Text = SR.Comtrade_FormulaID;
			gridAssignments[3, LBL1].Text = SR.SwingPnl_Label;
			gridAssignments[3, SRC1].Text = SR.SwingPnl_F6Src;
			gridAssignments[3, FID2].Text = SR.Comtrade_FormulaID;
			gridAssignments[3, LBL2].Text = SR.SwingPnl_Label;
			gridAssignments[3, SRC2].Text = SR.SwingPnl_F6Src;
			gridAssignments[4, 3].Text = SR.SwingPnl_PHA;
			gridAssignments[5, 3].Text = SR.SwingPnl_PHB;
			gridAssignments[6, 3].Text = SR.SwingPnl_PHC;

			gridStates[1, 1].Text = SR.SwingPnl_GenTitle;
			gridStates[EBLS, 1].Text = SR.SwingPnl_StEnble;
			gridStates[SDUR, 1].Text = SR.SwingPnl_StDur;

			// Replaced later by ModelGridTitle once a state is selected and the model grid is
			// rebuilt.
			gridModel[1, 1].Text = SR.SwingPnl_PSMTitle;
			gridModel[2, 1].Text = SR.SwingPnl_Element;
			gridModel[2, LBL1].Text = SR.SwingPnl_Imp;
			gridModel[2, AMP].Text = SR.SwingPnl_SrcChar;
			gridModel[2, HDC].Text = SR.SwingPnl_Varying;
			gridModel[COR, 1].Text = SharedSR.PSM_VectorEditor_Coordinates;
			gridModel[3, AMP].Text = SR.SwingPnl_Ampl;
			gridModel[3, PHS].Text = SR.SwingPnl_Phase;
			gridModel[3, FRQ].Text = SR.SwingPnl_Freq;
			gridModel[S1, 1].Text = SR.SwingPnl_S1;
			gridModel[S2, 1].Text = SR.SwingPnl_S2;
			gridModel[LIN, 1].Text = SR.SwingPnl_Line;
			gridModel[S1S, HDC].Text = SR.SwingPnl_S2Start;
			gridModel[S2E, HDC].Text = SR.SwingPnl_S2End;
			gridModel[RAT, HDC].Text = SR.SwingPnl_Rate;
			gridModel[DUR, HDC].Text = SR.SwingPnl_Dur;
		}

		private void LayoutPanel()
		{
			this.SuspendLayout();

			// Stacks the states grid and the line diagram 10 pixels below the controls above them.
			gridStates.Top = BLFT + gridAssignments.Bottom;
			pbLineDiag.Top = BLFT + gridModel.Bottom;
			// With the designer widths 884 and 553 and a Left of 10, this gives 10 + 331 / 2 = 175
			// in integer division.
			pbLineDiag.Left = gridModel.Left + (gridModel.Width - pbLineDiag.Width) / 2;

			this.ResumeLayout(false);
		}

		#endregion

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Creates the controls, merges and range styles. gridStates is laid out here for three
		/// states, and ResyncStatesGrid replaces that layout from the test.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwingPanel));
			GridRangeStyle gridRangeStyle29 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle30 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle31 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle32 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle33 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle34 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle35 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle36 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle37 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle38 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle39 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle40 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle41 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle42 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle43 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle44 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle45 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle46 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle47 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle48 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle49 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle50 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle51 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle52 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle53 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle54 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle55 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle56 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle57 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle58 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle59 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle60 = new GridRangeStyle();
			GridRangeStyle gridRangeStyle61 = new GridRangeStyle();
			this.splitContainerAdv1 = new SplitContainerAdv();
			this.gridStates = new BoundGrid();
			this.gridAssignments = new BoundGrid();
			this.chkSwingEnabled = new CheckBox();
			this.pbLineDiag = new PictureBox();
			this.gridModel = new BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
			this.splitContainerAdv1.Panel1.SuspendLayout();
			this.splitContainerAdv1.Panel2.SuspendLayout();
			this.splitContainerAdv1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridStates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAssignments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLineDiag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridModel)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerAdv1
			// 
			this.splitContainerAdv1.BackgroundColor = new BrushInfo(Color.LightSteelBlue);
			this.splitContainerAdv1.Dock = DockStyle.Fill;
			this.splitContainerAdv1.HotBackgroundColor = new BrushInfo(Color.FromArgb(255, 192, 128));
			this.splitContainerAdv1.HotExpandLine = Color.FromArgb(100, 100, 220);
			this.splitContainerAdv1.Location = new Point(0, 0);
			this.splitContainerAdv1.Name = "splitContainerAdv1";
			this.splitContainerAdv1.Orientation = Orientation.Vertical;
			// 
			// splitContainerAdv1.Panel1
			// 
			this.splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(GradientStyle.BackwardDiagonal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233));
			this.splitContainerAdv1.Panel1.Controls.Add(this.gridStates);
			this.splitContainerAdv1.Panel1.Controls.Add(this.gridAssignments);
			this.splitContainerAdv1.Panel1.Controls.Add(this.chkSwingEnabled);
			// 
			// splitContainerAdv1.Panel2
			// 
			this.splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(GradientStyle.BackwardDiagonal, Color.FromArgb(180, 194, 235), Color.FromArgb(198, 214, 233));
			this.splitContainerAdv1.Panel2.Controls.Add(this.pbLineDiag);
			this.splitContainerAdv1.Panel2.Controls.Add(this.gridModel);
			this.splitContainerAdv1.Size = new Size(1003, 659);
			this.splitContainerAdv1.SplitterDistance = 328;
			this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2003;
			this.splitContainerAdv1.TabIndex = 26;
			this.splitContainerAdv1.Text = "splitContainerAdv1";
			// 
			// gridStates
			// 
			this.gridStates.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.SelectAll;
			this.gridStates.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
			this.gridStates.ColCount = 7;
			this.gridStates.ColWidthEntries.AddRange(new GridColWidth[] {
				new GridColWidth(0, 20),
				new GridColWidth(1, 188),
				new GridColWidth(2, 5),
				new GridColWidth(4, 5),
				new GridColWidth(6, 5)});
			this.gridStates.CoveredRanges.AddRange(new GridRangeInfo[] {
				GridRangeInfo.Cells(1, 1, 1, 7)});
			this.gridStates.DefaultColWidth = 100;
			this.gridStates.DefaultRowHeight = 23;
			this.gridStates.DropDownRowCount = -1;
			this.gridStates.ForceGridToExactSize = false;
			this.gridStates.ForceVerticalFitToParent = false;
			this.gridStates.ForeColor = SystemColors.ControlText;
			this.gridStates.GridLineColor = SystemColors.GrayText;
			this.gridStates.HighlightFrozenLine = false;
			this.gridStates.HMargin = 10;
			this.gridStates.HorizontalThumbTrack = true;
			this.gridStates.HScrollBehavior = GridScrollbarMode.Disabled;
			this.gridStates.HScrollPixel = true;
			this.gridStates.Location = new Point(8, 207);
			this.gridStates.MaxRows = -1;
			this.gridStates.Name = "gridStates";
			gridRangeStyle1.Range = GridRangeInfo.Col(2);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = GridRangeInfo.Col(4);
			gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle3.Range = GridRangeInfo.Col(6);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = GridRangeInfo.Cell(1, 1);
			gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle4.StyleInfo.Text = "$Swing Generation (by State)";
			gridRangeStyle5.Range = GridRangeInfo.Cells(2, 1, 3, 1);
			gridRangeStyle5.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle5.StyleInfo.Borders.Bottom = new GridBorder(GridBorderStyle.Solid);
			gridRangeStyle5.StyleInfo.Borders.Left = new GridBorder(GridBorderStyle.Solid);
			gridRangeStyle5.StyleInfo.Borders.Right = new GridBorder(GridBorderStyle.Solid);
			gridRangeStyle5.StyleInfo.Borders.Top = new GridBorder(GridBorderStyle.Solid);
			gridRangeStyle6.Range = GridRangeInfo.Cell(2, 3);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.Range = GridRangeInfo.Cell(2, 5);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.Range = GridRangeInfo.Cell(2, 7);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.Range = GridRangeInfo.Cell(3, 3);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle10.Range = GridRangeInfo.Cell(3, 5);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle11.Range = GridRangeInfo.Cell(3, 7);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle12.Range = GridRangeInfo.Cell(4, 1);
			gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle12.StyleInfo.Text = "$Enable Swing in State";
			gridRangeStyle13.Range = GridRangeInfo.Cell(5, 1);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle13.StyleInfo.Text = "$State Duration";
			this.gridStates.RangeStyles.AddRange(new GridRangeStyle[] {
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
				gridRangeStyle13});
			this.gridStates.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.OnlyHeader;
			this.gridStates.RightToLeft = RightToLeft.No;
			this.gridStates.RowCount = 5;
			this.gridStates.RowHeightEntries.AddRange(new GridRowHeight[] {
				new GridRowHeight(0, 21)});
			this.gridStates.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.gridStates.Size = new Size(593, 141);
			this.gridStates.SizingParent = this;
			this.gridStates.SmartSizeBox = false;
			this.gridStates.TabIndex = 26;
			this.gridStates.ThemesEnabled = true;
			this.gridStates.UseNewLayoutApproach = false;
			this.gridStates.VerticalThumbTrack = true;
			this.gridStates.VMargin = 10;
			this.gridStates.VScrollBehavior = GridScrollbarMode.Disabled;
			this.gridStates.VScrollPixel = true;
			this.gridStates.WatermarkString = null;
			this.gridStates.WrapByColumns = false;
			// 
			// gridAssignments
			// 
			this.gridAssignments.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.SelectAll;
			this.gridAssignments.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
			this.gridAssignments.ColCount = 8;
			this.gridAssignments.ColWidthEntries.AddRange(new GridColWidth[] {
				new GridColWidth(0, 20),
				new GridColWidth(1, 99),
				new GridColWidth(2, 100),
				new GridColWidth(3, 150),
				new GridColWidth(4, 100),
				new GridColWidth(5, 5),
				new GridColWidth(6, 100),
				new GridColWidth(7, 150),
				new GridColWidth(8, 100)});
			this.gridAssignments.CoveredRanges.AddRange(new GridRangeInfo[] {
				GridRangeInfo.Cells(1, 1, 1, 8),
				GridRangeInfo.Cells(2, 2, 2, 4),
				GridRangeInfo.Cells(2, 6, 2, 8)});
			this.gridAssignments.DefaultColWidth = 75;
			this.gridAssignments.DefaultRowHeight = 23;
			this.gridAssignments.DropDownRowCount = -1;
			this.gridAssignments.ForceGridToExactSize = false;
			this.gridAssignments.ForceVerticalFitToParent = false;
			this.gridAssignments.ForeColor = SystemColors.ControlText;
			this.gridAssignments.GridLineColor = SystemColors.GrayText;
			this.gridAssignments.HighlightFrozenLine = false;
			this.gridAssignments.HMargin = 10;
			this.gridAssignments.HorizontalThumbTrack = true;
			this.gridAssignments.HScrollBehavior = GridScrollbarMode.Disabled;
			this.gridAssignments.HScrollPixel = true;
			this.gridAssignments.Location = new Point(8, 40);
			this.gridAssignments.MaxRows = -1;
			this.gridAssignments.Name = "gridAssignments";
			gridRangeStyle14.Range = GridRangeInfo.Col(5);
			gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle15.Range = GridRangeInfo.Cell(1, 1);
			gridRangeStyle15.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle15.StyleInfo.Text = "$Swing Channel Assignments";
			gridRangeStyle16.Range = GridRangeInfo.Cell(2, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle17.Range = GridRangeInfo.Cell(2, 2);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle17.StyleInfo.Text = "$Voltage Sources";
			gridRangeStyle18.Range = GridRangeInfo.Cell(2, 6);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle18.StyleInfo.Text = "$Current Sources";
			gridRangeStyle19.Range = GridRangeInfo.Cell(3, 1);
			gridRangeStyle19.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle19.StyleInfo.Text = "";
			gridRangeStyle20.Range = GridRangeInfo.Cell(3, 2);
			gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle20.StyleInfo.Text = "$Label";
			gridRangeStyle21.Range = GridRangeInfo.Cell(3, 3);
			gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle21.StyleInfo.Text = "$Formula ID";
			gridRangeStyle22.Range = GridRangeInfo.Cell(3, 4);
			gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle22.StyleInfo.Text = "$F6 Source";
			gridRangeStyle23.Range = GridRangeInfo.Cell(3, 6);
			gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle23.StyleInfo.Text = "$Label";
			gridRangeStyle24.Range = GridRangeInfo.Cell(3, 7);
			gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle24.StyleInfo.Text = "$FormulaID";
			gridRangeStyle25.Range = GridRangeInfo.Cell(3, 8);
			gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle25.StyleInfo.Text = "$F6 Source ";
			gridRangeStyle26.Range = GridRangeInfo.Cell(4, 1);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle26.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle26.StyleInfo.Text = "Phase A";
			gridRangeStyle27.Range = GridRangeInfo.Cell(5, 1);
			gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle27.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle27.StyleInfo.Text = "Phase B";
			gridRangeStyle28.Range = GridRangeInfo.Cell(6, 1);
			gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle28.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle28.StyleInfo.Text = "Phase C";
			this.gridAssignments.RangeStyles.AddRange(new GridRangeStyle[] {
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
				gridRangeStyle28});
			this.gridAssignments.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.OnlyHeader;
			this.gridAssignments.RightToLeft = RightToLeft.No;
			this.gridAssignments.RowCount = 6;
			this.gridAssignments.RowHeightEntries.AddRange(new GridRowHeight[] {
				new GridRowHeight(0, 10),
				new GridRowHeight(7, 5)});
			this.gridAssignments.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.gridAssignments.Size = new Size(838, 161);
			this.gridAssignments.SizingParent = this;
			this.gridAssignments.SmartSizeBox = false;
			this.gridAssignments.TabIndex = 25;
			this.gridAssignments.ThemesEnabled = true;
			this.gridAssignments.UseNewLayoutApproach = false;
			this.gridAssignments.UseRightToLeftCompatibleTextBox = true;
			this.gridAssignments.VerticalThumbTrack = true;
			this.gridAssignments.VMargin = 10;
			this.gridAssignments.VScrollBehavior = GridScrollbarMode.Disabled;
			this.gridAssignments.VScrollPixel = true;
			this.gridAssignments.WatermarkString = null;
			this.gridAssignments.WrapByColumns = false;
			// 
			// chkSwingEnabled
			// 
			this.chkSwingEnabled.Font = new Font("Tahoma", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.chkSwingEnabled.ImageAlign = ContentAlignment.TopLeft;
			this.chkSwingEnabled.Location = new Point(8, 7);
			this.chkSwingEnabled.Name = "chkSwingEnabled";
			this.chkSwingEnabled.Size = new Size(292, 27);
			this.chkSwingEnabled.TabIndex = 24;
			this.chkSwingEnabled.Text = "$Enable Swing Generator";
			this.chkSwingEnabled.UseVisualStyleBackColor = true;
			// 
			// pbLineDiag
			// 
			this.pbLineDiag.BackgroundImage = ((Image)(resources.GetObject("pbLineDiag.BackgroundImage")));
			this.pbLineDiag.BackgroundImageLayout = ImageLayout.Center;
			this.pbLineDiag.BorderStyle = BorderStyle.FixedSingle;
			this.pbLineDiag.Location = new Point(8, 203);
			this.pbLineDiag.Name = "pbLineDiag";
			this.pbLineDiag.Size = new Size(553, 77);
			this.pbLineDiag.TabIndex = 26;
			this.pbLineDiag.TabStop = false;
			// 
			// gridModel
			// 
			this.gridModel.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.SelectAll;
			this.gridModel.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
			this.gridModel.ColCount = 11;
			this.gridModel.ColWidthEntries.AddRange(new GridColWidth[] {
				new GridColWidth(0, 20),
				new GridColWidth(1, 107),
				new GridColWidth(2, 82),
				new GridColWidth(3, 85),
				new GridColWidth(4, 85),
				new GridColWidth(5, 85),
				new GridColWidth(6, 85),
				new GridColWidth(7, 5),
				new GridColWidth(8, 175),
				new GridColWidth(9, 45),
				new GridColWidth(10, 22),
				new GridColWidth(11, 22)});
			this.gridModel.CoveredRanges.AddRange(new GridRangeInfo[] {
				GridRangeInfo.Cells(2, 1, 3, 1),
				GridRangeInfo.Cells(2, 2, 2, 3),
				GridRangeInfo.Cells(2, 4, 2, 6),
				GridRangeInfo.Cells(1, 1, 1, 9),
				GridRangeInfo.Cells(4, 9, 4, 11),
				GridRangeInfo.Cells(5, 9, 5, 11),
				GridRangeInfo.Cells(8, 2, 8, 3),
				GridRangeInfo.Cells(6, 4, 8, 6),
				GridRangeInfo.Cells(2, 8, 3, 10),
				GridRangeInfo.Cells(6, 9, 6, 11),
				GridRangeInfo.Cells(8, 9, 8, 11),
				GridRangeInfo.Cells(2, 11, 3, 11)});
			this.gridModel.DefaultColWidth = 75;
			this.gridModel.DefaultRowHeight = 23;
			this.gridModel.DropDownRowCount = -1;
			this.gridModel.ForceGridToExactSize = false;
			this.gridModel.ForceVerticalFitToParent = false;
			this.gridModel.ForeColor = SystemColors.ControlText;
			this.gridModel.GridLineColor = SystemColors.GrayText;
			this.gridModel.HighlightFrozenLine = false;
			this.gridModel.HMargin = 10;
			this.gridModel.HorizontalThumbTrack = true;
			this.gridModel.HScrollBehavior = GridScrollbarMode.Disabled;
			this.gridModel.HScrollPixel = true;
			this.gridModel.Location = new Point(8, 6);
			this.gridModel.MaxRows = -1;
			this.gridModel.Name = "gridModel";
			gridRangeStyle29.Range = GridRangeInfo.Col(7);
			gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle30.Range = GridRangeInfo.Cols(10, 11);
			gridRangeStyle30.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle31.Range = GridRangeInfo.Cell(1, 1);
			gridRangeStyle31.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle31.StyleInfo.Text = "$Power System Model <by state>";
			gridRangeStyle32.Range = GridRangeInfo.Cell(1, 5);
			gridRangeStyle32.StyleInfo.BaseStyle = "";
			gridRangeStyle32.StyleInfo.Text = "";
			gridRangeStyle33.Range = GridRangeInfo.Cell(1, 10);
			gridRangeStyle33.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle33.StyleInfo.CellType = "PushButton";
			gridRangeStyle33.StyleInfo.Description = "3";
			gridRangeStyle33.StyleInfo.Font.Bold = true;
			gridRangeStyle33.StyleInfo.Font.Facename = "Marlett";
			gridRangeStyle33.StyleInfo.Font.Size = 12F;
			gridRangeStyle33.StyleInfo.VerticalAlignment = GridVerticalAlignment.Bottom;
			gridRangeStyle34.Range = GridRangeInfo.Cell(1, 11);
			gridRangeStyle34.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle34.StyleInfo.CellType = "PushButton";
			gridRangeStyle34.StyleInfo.Description = "4";
			gridRangeStyle34.StyleInfo.Font.Bold = true;
			gridRangeStyle34.StyleInfo.Font.Facename = "Marlett";
			gridRangeStyle34.StyleInfo.Font.Size = 12F;
			gridRangeStyle34.StyleInfo.VerticalAlignment = GridVerticalAlignment.Bottom;
			gridRangeStyle35.Range = GridRangeInfo.Cell(2, 1);
			gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle35.StyleInfo.Text = "$Element";
			gridRangeStyle36.Range = GridRangeInfo.Cell(2, 2);
			gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle36.StyleInfo.Text = "$Impedance";
			gridRangeStyle37.Range = GridRangeInfo.Cell(2, 4);
			gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle37.StyleInfo.Text = "$Source Characteristics";
			gridRangeStyle38.Range = GridRangeInfo.Cell(2, 8);
			gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle38.StyleInfo.Text = "$Use Time Varying Frequency";
			gridRangeStyle39.Range = GridRangeInfo.Cell(2, 11);
			gridRangeStyle39.StyleInfo.BaseStyle = "";
			gridRangeStyle39.StyleInfo.CellType = "";
			gridRangeStyle40.Range = GridRangeInfo.Cell(3, 2);
			gridRangeStyle40.StyleInfo.BaseStyle = "ColumnHeader4";
			gridRangeStyle40.StyleInfo.Text = "$Magnitude";
			gridRangeStyle41.Range = GridRangeInfo.Cell(3, 3);
			gridRangeStyle41.StyleInfo.BaseStyle = "ColumnHeader4";
			gridRangeStyle41.StyleInfo.Text = "$Angle";
			gridRangeStyle42.Range = GridRangeInfo.Cell(3, 4);
			gridRangeStyle42.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle42.StyleInfo.Text = "$Amplitude";
			gridRangeStyle43.Range = GridRangeInfo.Cell(3, 5);
			gridRangeStyle43.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle43.StyleInfo.Text = "$Phase Angle";
			gridRangeStyle44.Range = GridRangeInfo.Cell(3, 6);
			gridRangeStyle44.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle44.StyleInfo.Text = "$Frequency";
			gridRangeStyle45.Range = GridRangeInfo.Cell(3, 11);
			gridRangeStyle45.StyleInfo.BaseStyle = "";
			gridRangeStyle45.StyleInfo.CellType = "";
			gridRangeStyle45.StyleInfo.Text = "";
			gridRangeStyle46.Range = GridRangeInfo.Cell(4, 1);
			gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle46.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle46.StyleInfo.Text = "S1 (Relay)";
			gridRangeStyle47.Range = GridRangeInfo.Cell(4, 5);
			gridRangeStyle47.StyleInfo.BaseStyle = "";
			gridRangeStyle47.StyleInfo.Text = "";
			gridRangeStyle48.Range = GridRangeInfo.Cell(4, 8);
			gridRangeStyle48.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle48.StyleInfo.Text = "$Starting S2 Freq";
			gridRangeStyle49.Range = GridRangeInfo.Cells(4, 10, 5, 11);
			gridRangeStyle49.StyleInfo.BaseStyle = "";
			gridRangeStyle49.StyleInfo.Interior = new BrushInfo(Color.Empty);
			gridRangeStyle50.Range = GridRangeInfo.Cell(5, 1);
			gridRangeStyle50.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle50.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle50.StyleInfo.Text = "S2";
			gridRangeStyle51.Range = GridRangeInfo.Cell(5, 8);
			gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle51.StyleInfo.Text = "$Ending S2 Freq";
			gridRangeStyle52.Range = GridRangeInfo.Cell(6, 1);
			gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle52.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle52.StyleInfo.Text = "$Line";
			gridRangeStyle53.Range = GridRangeInfo.Cell(6, 4);
			gridRangeStyle53.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle53.StyleInfo.Text = "";
			gridRangeStyle54.Range = GridRangeInfo.Cells(6, 5, 6, 6);
			gridRangeStyle54.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle55.Range = GridRangeInfo.Cell(6, 8);
			gridRangeStyle55.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle55.StyleInfo.Text = "$Rate (df/dt)";
			gridRangeStyle56.Range = GridRangeInfo.Cell(6, 9);
			gridRangeStyle56.StyleInfo.BaseStyle = "";
			gridRangeStyle57.Range = GridRangeInfo.Row(7);
			gridRangeStyle57.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle58.Range = GridRangeInfo.Cell(8, 1);
			gridRangeStyle58.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle58.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle58.StyleInfo.Text = "$Coordinates";
			gridRangeStyle59.Range = GridRangeInfo.Cell(8, 2);
			gridRangeStyle59.StyleInfo.BaseStyle = "";
			gridRangeStyle59.StyleInfo.Text = "";
			gridRangeStyle60.Range = GridRangeInfo.Cells(8, 4, 8, 6);
			gridRangeStyle60.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle61.Range = GridRangeInfo.Cell(8, 8);
			gridRangeStyle61.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle61.StyleInfo.Text = "$Duration";
			this.gridModel.RangeStyles.AddRange(new GridRangeStyle[] {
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
				gridRangeStyle47,
				gridRangeStyle48,
				gridRangeStyle49,
				gridRangeStyle50,
				gridRangeStyle51,
				gridRangeStyle52,
				gridRangeStyle53,
				gridRangeStyle54,
				gridRangeStyle55,
				gridRangeStyle56,
				gridRangeStyle57,
				gridRangeStyle58,
				gridRangeStyle59,
				gridRangeStyle60,
				gridRangeStyle61});
			this.gridModel.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.OnlyHeader;
			this.gridModel.RightToLeft = RightToLeft.No;
			this.gridModel.RowCount = 8;
			this.gridModel.RowHeightEntries.AddRange(new GridRowHeight[] {
				new GridRowHeight(0, 10),
				new GridRowHeight(7, 6)});
			this.gridModel.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.gridModel.Size = new Size(884, 191);
			this.gridModel.SizingParent = this;
			this.gridModel.SmartSizeBox = false;
			this.gridModel.TabIndex = 19;
			this.gridModel.ThemesEnabled = true;
			this.gridModel.UseNewLayoutApproach = false;
			this.gridModel.UseRightToLeftCompatibleTextBox = true;
			this.gridModel.VerticalThumbTrack = true;
			this.gridModel.VMargin = 10;
			this.gridModel.VScrollBehavior = GridScrollbarMode.Disabled;
			this.gridModel.VScrollPixel = true;
			this.gridModel.WatermarkString = null;
			this.gridModel.WrapByColumns = false;
			// 
			// SwingPanel
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.splitContainerAdv1);
			this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SwingPanel";
			this.Size = new Size(1003, 659);
			this.splitContainerAdv1.Panel1.ResumeLayout(false);
			this.splitContainerAdv1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
			this.splitContainerAdv1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridStates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridAssignments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbLineDiag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridModel)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
