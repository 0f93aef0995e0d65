/*
 * Edits a control panel step's timers and triggers through two bound grids, one row per timer and
 * one per trigger. ResyncToModel takes the current test from F6Dispatcher and moves the
 * status-change subscription to it. It sets up the static grid parts on the first sync only,
 * rebuilds both popup menus from the test's sources, triggers and wired inputs, and then refills
 * each grid. Edits come back through CellChanged, which routes on the data member name into
 * undo/redo actions or direct model changes and then calls NotifyModelChanged. The popup menus
 * store the clicked cell in their parent item's Tag in BeforePopup and read it back in Click.
 * LayoutThisPanel stacks the two grids and shrinks them when height runs short.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Util;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using CysaRo;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// UI that allows the tester to configure the Timers and Triggers to be reported for a Control Panel test.
	/// </summary>
	public class ControlPanelTimersPanel : PSLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Timer data rows start at row 4 because rows 1 to 3 hold the banner and two header rows.
		/// Row 3 (first row minus one) also carries the add button. Triggers have only two header
		/// rows, so their data starts at row 3.
		/// </summary>
		private const int s_ixRow1stTimer = 4;
		private const int s_ixRow1stTrigger = 3;

		/// <summary>
		/// These are pseudo data-member names given to the button bindings. CellChanged switches on
		/// sDataMember, so they must not collide with any bound model property name such as "Label"
		/// or "Negate".
		/// </summary>
		private const string ADD_TIMER = "AddTimer";
		private const string DROP_TIMER = "DropTimer";
		private const string ADD_TRIGGER = "AddTrigger";
		private const string DROP_TRIGGER = "DropTrigger";
		private const string COMPLEX_BLD = "ComplexBuild";

		/// <summary>
		/// Timers grid columns. The skipped columns 4, 7, 10 and 13 are narrow spacers styled
		/// Invisible in the designer. TOLR and MINUS are both 14 because the row-2 Tolerance header
		/// covers columns 14 to 17, and Minus is the first row-3 column under it.
		/// </summary>
		private const int ADDTM = 1;
		private const int TMRID = 2;
		private const int TMRLB = 3;
		private const int STSRC = 5;
		private const int STCND = 6;
		private const int ENSRC = 8;
		private const int ENCND = 9;
		private const int OPNOP = 11;
		private const int TIME = 12;
		private const int TOLR = 14;
		private const int MINUS = 14;
		private const int PLUS = 15;
		private const int ABSPC = 16;
		private const int SEVER = 17;
		private const int DELTM = 18;

		/// <summary>
		/// Triggers grid columns, with column 4 as a spacer.
		/// </summary>
		private const int ADDTR = 1;
		private const int TRGID = 2;
		private const int TRGLB = 3;
		private const int TRGIN = 5;
		private const int TRGCN = 6;
		private const int DELTR = 7;

		/// <summary>
		/// Both menus are recreated on every resync, so their items always reflect the test's
		/// current sources, triggers and wired inputs.
		/// </summary>
		private PopupMenu m_oSrcOrTriggerMenu;
		private PopupMenu m_oTriggerTypeMenu;
		private ImageList wiredInputTypesImageList;
		private BoundGrid gridTimers;
		private BoundGrid gridTriggers;
		private Container components = null;

		/// <summary>
		/// Convenience property for casting the inherited m_oTest property to the <see cref="ControlPanelStep"/> subtype.
		/// </summary>
		ControlPanelStep CPTest { get { return (ControlPanelStep)m_oTest; } }

		/// <summary>
		/// Gets the help context ID attributed to this leaf panel.
		/// </summary>
		public override string HelpContext { get { return "460"; } }

		/// <summary>
		/// Stays true until InitializePanel runs, so the one-time grid setup happens only on the
		/// first ResyncToModel.
		/// </summary>
		private bool m_bFirstSync = true;

		/// <summary>
		/// Ctor.
		/// </summary>
		public ControlPanelTimersPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Called by the Layout Framework to manually adjust contained UI to proper locations.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutThisPanel();
		}

		/// <summary>
		/// Handles the BeforePopup event from the <see cref="m_oSrcOrTriggerMenu"/>.
		/// </summary>
		private void sourceOrTriggerMenu_BeforePopup(object oSender, CancelEventArgs e)
		{
			// One menu serves the start and stop columns of every timer row. The current cell's
			// (column, row) is saved on the parent item so sourceOrTriggerMenu_Click can tell
			// which timer and which event to set.
			GridCurrentCell oCurCell = gridTimers.CurrentCell;

			((BarItem)m_oSrcOrTriggerMenu.ParentBarItem).Tag = new System.Drawing.Point(oCurCell.ColIndex, oCurCell.RowIndex);
			// Items 2 and 3 are the add-simple-trigger submenu and the add-expression item, in the
			// order BuildSrcOrTriggerMenu adds them. They are disabled once the test has 8
			// triggers, the same cap that CellChanged enforces for ADD_TRIGGER.
			m_oSrcOrTriggerMenu.ParentBarItem.Items[2].Enabled = m_oSrcOrTriggerMenu.ParentBarItem.Items[3].Enabled = (CPTest.Triggers.Count < 8);
		}

		/// <summary>
		/// Handles the Click event from the <see cref="m_oSrcOrTriggerMenu"/>.
		/// </summary>
		private void sourceOrTriggerMenu_Click(object oSender, EventArgs e)
		{
			// The item's Tag is whatever BuildSrcOrTriggerMenu attached to it: a Source, an
			// existing trigger, a WiredInput, or the ADD_TRIGGER string.
			object oTag = ((BarItem)oSender).Tag;
			System.Drawing.Point oTagLocation = (System.Drawing.Point)((BarItem)m_oSrcOrTriggerMenu.ParentBarItem).Tag;
			// Turns the saved grid row into a Timers index. For example, row 5 minus 4 gives timer
			// index 1.
			int ixPopupRow = oTagLocation.Y - s_ixRow1stTimer;
			CPTimerEventBase oEvent;

			if (oTag is Source)
				oEvent = new CPSourceEvent((Source)oTag);
			else if (oTag is CPTriggerBase)
				oEvent = new CPTriggerEvent((CPTriggerBase)oTag);
			else
			{
				// A wired input creates a new simple trigger on that input. Anything else left
				// here, meaning the add-expression item, creates a complex trigger. Either one is
				// labelled with the new trigger count, so a third trigger gets the number 3.
				if (oTag is WiredInput)
				{
					CPSimpleTrigger oTrigger = CPTest.AddNewSimpleTrigger((WiredInput)oTag);

					oTrigger.Label = string.Format("{0} {1}", F6.LocalizedStrings.SR.CPTest_Trigger, CPTest.Triggers.Count);
					oEvent = new CPTriggerEvent(oTrigger);
				}
				else
				{
					CPComplexTrigger oTrigger = CPTest.AddNewComplexTrigger();

					oTrigger.Label = string.Format("{0} {1}", F6.LocalizedStrings.SR.CPTest_Trigger, CPTest.Triggers.Count);
					oEvent = new CPTriggerEvent(oTrigger);
				}
			}

			// The saved column decides the target: STSRC sets the start event, and any other
			// column (ENSRC) sets the stop event.
			if (oTagLocation.X == STSRC) ((CPTimer)CPTest.Timers[ixPopupRow]).StartEvent = oEvent;
			else ((CPTimer)CPTest.Timers[ixPopupRow]).StopEvent = oEvent;

			NotifyModelChanged(true);
		}

		/// <summary>
		/// Handles the BeforePopup event from the <see cref="m_oTriggerTypeMenu"/>.
		/// </summary>
		private void triggerTypeMenu_BeforePopup(object oSender, CancelEventArgs e)
		{
			// Stores the zero-based trigger index rather than the grid row. For example, row 4
			// gives trigger 1.
			GridCurrentCell oCurCell = gridTriggers.CurrentCell;

			((BarItem)m_oTriggerTypeMenu.ParentBarItem).Tag = oCurCell.RowIndex - s_ixRow1stTrigger;
		}

		/// <summary>
		/// Handles the Click event from the <see cref="m_oTriggerTypeMenu"/>.
		/// </summary>
		private void triggerTypeMenu_Click(object oSender, EventArgs e)
		{
			// The Tag is either a WiredInput from the simple submenu or the ADD_TRIGGER string
			// from the expression item.
			object oTag = ((BarItem)oSender).Tag;
			int ixPopupRow = (int)((BarItem)m_oTriggerTypeMenu.ParentBarItem).Tag;

			if (oTag is WiredInput)
			{
				CPTest.ReplaceWithSimpleTriggerAt(ixPopupRow, (WiredInput)oTag);
			}
			else
			{
				// After the replacement, the expression builder opens on the new complex trigger.
				// The grid row is rebuilt by adding s_ixRow1stTrigger back, so the dialog updates
				// the right condition cell.
				CPTest.ReplaceWithComplexTriggerAt(ixPopupRow);
				PopupComplexTriggerDialog((CPComplexTrigger)CPTest.Triggers[ixPopupRow], ixPopupRow + s_ixRow1stTrigger);
			}

			NotifyModelChanged(true);
		}

		/// <summary>
		/// Called when the Control Panel hardware attachment status changes.
		/// </summary>
		private void test_ControlPanelStatusChanged(F6ProtocolBase oProtocol, ControlPanelStep oTest)
		{
			// A change in connection status only changes which cells can be edited, so no rebind
			// is done.
			UpdateUIEnabled();
		}

		#region DSLeafPanelBase Overrides

		/// <summary>
		/// Tells the UI to sync to the current values of the source data.
		/// </summary>
		protected override void ResyncToModel()
		{
			// Keeps the previous test before m_oTest is overwritten, so its status handler can be
			// detached.
			ControlPanelStep oOldTest = CPTest;
			// Undo/redo history is cleared only when the dispatcher holds a different test,
			// because the recorded actions refer to the old test's lists.
			if (m_oTest != F6Dispatcher.Test) ResetActionStacks();
			m_oTest = F6Dispatcher.Test;
			// The handler is moved only when the test object changes, so repeated resyncs of the
			// same test do not subscribe twice.
			if (oOldTest != CPTest)
			{
				if (oOldTest != null) oOldTest.ControlPanelStatusChanged -= new ControlPanelStep.ControlPanelStatusChangedEventHandler(test_ControlPanelStatusChanged);
				CPTest.ControlPanelStatusChanged += new ControlPanelStep.ControlPanelStatusChangedEventHandler(test_ControlPanelStatusChanged);
			}

			if (m_bFirstSync) InitializePanel();

			// The menus are rebuilt before the grids because the grid bindings below take the
			// m_oSrcOrTriggerMenu and m_oTriggerTypeMenu instances that these calls create.
			BuildSrcOrTriggerMenu();
			BuildTriggerTypeMenu();

			ResyncSingleGridToModel(gridTimers, true);
			ResyncSingleGridToModel(gridTriggers, true);
		}

		/// <summary>
		/// Updates the data bindings for the specified grid.
		/// </summary>
		/// <param name="oGrid">The grid whose bindings are to be updated.</param>
		/// <param name="bPreserveColumnWidths">Whether to preserve the manual grid column resizing
		/// performed by the user the last time the data bindings were updated.</param>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Any grid other than gridTimers is treated as the triggers grid.
			if (oGrid == gridTimers) ResyncTimersGrid();
			else ResyncTriggersGrid();
		}

		private void ResyncTimersGrid()
		{
			// Cuts the grid back to its header rows so rows left from a previous, longer list
			// disappear. Row 3 keeps the add button.
			gridTimers.RowCount = s_ixRow1stTimer - 1;

			int ixLastTimer = m_oTest.Timers.Count;
			if (ixLastTimer < 1)  return;

			// With two timers, RowCount becomes 3 + 2 = 5, so rows 4 and 5 hold the timers and 5
			// is the last data row.
			int ixLastTimerRow = gridTimers.RowCount = gridTimers.RowCount + ixLastTimer;

			// Dropdown styling and ellipsis trimming are applied to whole column ranges at once,
			// before the per-row bindings below.
			gridTimers.SetBaseStyle(EGridBaseStyle.Dropdown, GridRangeInfo.Cells(s_ixRow1stTimer, STSRC, ixLastTimerRow, STSRC));
			gridTimers.SetBaseStyle(EGridBaseStyle.Dropdown, GridRangeInfo.Cells(s_ixRow1stTimer, ENSRC, ixLastTimerRow, ENSRC));
			gridTimers.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixRow1stTimer, STCND, ixLastTimerRow, STCND));
			gridTimers.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(s_ixRow1stTimer, ENCND, ixLastTimerRow, ENCND));

			EDisplayUnitsTime eTimeUnits = TabPanelBase.SessionPreferences.UnitsTime;

			for (int i = 0; i < ixLastTimer; i++)
			{
				int ixRow = s_ixRow1stTimer + i;
				CPTimer oTimer = (CPTimer)m_oTest.Timers[i];

				// Timer IDs shown in the grid are one-based, while the tags passed to the bindings
				// use the zero-based index i.
				gridTimers.SetCellValue(ixRow, TMRID, SR.CPTest_TimerN(i + 1));
				gridTimers.SetTextBinding(ixRow, TMRLB, this, i, oTimer, "Label");
				gridTimers.SetPopupMenuBinding(ixRow, STSRC, this, null, oTimer, "StartEvent", m_oSrcOrTriggerMenu);
				// When an event is a source event, its condition cell is an editable dropdown of
				// EControlPanelSourceEvent values. For a trigger event, the cell shows the timer's
				// description text as read-only.
				if (oTimer.StartEvent is CPSourceEvent)
				{
					gridTimers.SetBaseStyle(ixRow, STCND, EGridBaseStyle.Dropdown);
					gridTimers.SetEnumBinding(ixRow, STCND, this, null, oTimer.StartEvent, "TriggerType", F6Shared.Localizer, typeof(EControlPanelSourceEvent), "");
				}
				else
				{
					gridTimers.SetBaseStyle(ixRow, STCND, EGridBaseStyle.ReadOnly);
					gridTimers.SetCellValue(ixRow, STCND, oTimer.StartDescription, true);
				}

				gridTimers.SetPopupMenuBinding(ixRow, ENSRC, this, null, oTimer, "StopEvent", m_oSrcOrTriggerMenu);
				if (oTimer.StopEvent is CPSourceEvent)
				{
					gridTimers.SetBaseStyle(ixRow, ENCND, EGridBaseStyle.Dropdown);
					gridTimers.SetEnumBinding(ixRow, ENCND, this, null, oTimer.StopEvent, "TriggerType", F6Shared.Localizer, typeof(EControlPanelSourceEvent), "", EControlPanelSourceEvent.Not);
				}
				else
				{
					gridTimers.SetBaseStyle(ixRow, ENCND, EGridBaseStyle.ReadOnly);
					gridTimers.SetCellValue(ixRow, ENCND, oTimer.StopDescription, true);
				}

				gridTimers.SetEnumBinding(ixRow, OPNOP, this, i, oTimer.Expected, "Operation", F6Shared.Localizer, typeof(EResultExpected), "SYMB", EResultExpected.NotOperate);
				// Time and tolerance are editable only for the Value operation. For other
				// operations, columns TIME through ABSPC are made read-only, and their bindings
				// are not set here.
				if (oTimer.Expected.Operation == EResultExpected.Value)
				{
					gridTimers.SetFormulaTimeBinding(ixRow, TIME, this, i, oTimer.Expected, "Value", eTimeUnits);
					// Percent tolerances use a decimal format in which the escaped % is a literal
					// suffix and does not scale by 100, so 5 displays as "5.00 %". Other tolerance
					// types are edited as times in the session units.
					if (oTimer.Expected.ToleranceType == ETolerance.Percent)
					{
						gridTimers.SetDecimalBinding(ixRow, MINUS, this, i, oTimer.Expected.Tolerance, "Minus", "0.00 \\%");
						gridTimers.SetDecimalBinding(ixRow, PLUS, this, i, oTimer.Expected.Tolerance, "Plus", "0.00 \\%");
					}
					else
					{
						gridTimers.SetFormulaTimeBinding(ixRow, MINUS, this, i, oTimer.Expected.Tolerance, "Minus", eTimeUnits);
						gridTimers.SetFormulaTimeBinding(ixRow, PLUS, this, i, oTimer.Expected.Tolerance, "Plus", eTimeUnits);
					}
					gridTimers.SetBaseStyle(EGridBaseStyle.Dropdown, GridRangeInfo.Cell(ixRow, ABSPC));
					gridTimers.SetBaseStyle(EGridBaseStyle.Dropdown, GridRangeInfo.Cell(ixRow, SEVER));
					gridTimers.SetEnumBinding(ixRow, ABSPC, this, i, oTimer.Expected, "ToleranceType", CysaRo.CysaRo.Localizer, typeof(ETolerance), null, ETolerance.None, ETolerance.Ms);
				}
				else
				{
					gridTimers.SetCellReadOnly(GridRangeInfo.Cells(ixRow, TIME, ixRow, ABSPC), true);
				}
				gridTimers.SetEnumBinding(ixRow, SEVER, this, i, oTimer.Expected, "Severity", F6Shared.Localizer, typeof(ESeverity), "SHORT", ESeverity.Information, ETolerance.Ms);

				// The delete button carries the timer index i as its tag. CellChanged's DROP_TIMER
				// case casts it back to int.
				gridTimers.SetButtonBinding(ixRow, DELTM, this, i, ECustomCellModel.DropdownUnpressed, new string[] { DROP_TIMER });
			}
		}

		private void ResyncTriggersGrid()
		{
			// Same reset as the timers grid, but triggers have only two header rows.
			gridTriggers.RowCount = s_ixRow1stTrigger - 1;

			int ixLastTrigger = CPTest.Triggers.Count;
			if (ixLastTrigger < 1) return;

			int ixLastTriggerRow = gridTriggers.RowCount = gridTriggers.RowCount + ixLastTrigger;
			gridTriggers.SetBaseStyle(EGridBaseStyle.Dropdown, GridRangeInfo.Cells(s_ixRow1stTrigger, TRGIN, ixLastTriggerRow, TRGIN));
			gridTriggers.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stTrigger, TRGID, ixLastTriggerRow, TRGID));

			for (int i = 0; i < ixLastTrigger; i++)
			{
				int ixRow = s_ixRow1stTrigger + i;
				CPTriggerBase oTrigger = CPTest.Triggers[i];

				gridTriggers.SetCellValue(ixRow, TRGID, SR.CPTest_TriggerN(i + 1));
				// The label is bound with the trigger's zero-based index as its tag, while the
				// simple-trigger checkbox below gets the trigger object itself.
				gridTriggers.SetTextBinding(ixRow, TRGLB, this, null, oTrigger, "Label");

				gridTriggers.SetPopupMenuBinding(ixRow, TRGIN, this, null, oTrigger, "InputLabel", m_oTriggerTypeMenu);
				// For a simple trigger, the condition column is a checkbox bound to its inner
				// Trigger's Negate. For a complex trigger, any old binding is cleared, and the
				// expression text is shown read-only with a button. The button's tag is the
				// trigger, which CellChanged passes on through COMPLEX_BLD.
				if (oTrigger is CPSimpleTrigger)
				{
					gridTriggers.SetCheckBoxBinding(ixRow, TRGCN, this, oTrigger, ((CPSimpleTrigger)oTrigger).Trigger, "Negate");
					gridTriggers[ixRow, TRGCN].Description = PSLib.LocalizedStrings.SR.CPTrig_Invert;
				}
				else
				{
					gridTriggers.ClearBinding(ixRow, TRGCN);
					gridTriggers.SetCellValue(ixRow, TRGCN, ((CPComplexTrigger)oTrigger).ExpressionString, true);
					gridTriggers.SetCellReadOnly(ixRow, TRGCN, true);
					gridTriggers.SetButtonBinding(ixRow, TRGCN, this, oTrigger, ECustomCellModel.Large, new string[] { COMPLEX_BLD });
				}

				gridTriggers.SetButtonBinding(ixRow, DELTR, this, i, ECustomCellModel.DropdownUnpressed, new string[] { DROP_TRIGGER });
			}
		}

		/// <summary>
		/// One of the cells of one of the grids has changed.
		/// </summary>
		/// <param name="oSrcGrid">The grid the change took place on.</param>
		/// <param name="ixRow">The row index of the cell that changed.</param>
		/// <param name="ixColumn">The column index of the cell that changed.</param>
		/// <param name="oDataSource">The data source the changed data belongs to.</param>
		/// <param name="sDataMember">The data source member that the changed data belongs to.</param>
		/// <param name="oTag">Callback defined in <see cref="BoundGrid"/> member call.</param>
		/// <param name="oNewValue">The new value of the changed cell.</param>
		/// <param name="oOldValue">The old value of the changed cell.</param>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// bWriteAccessed is handed to NotifyModelChanged at the end. oAction stays null on
			// paths that change the model directly.
			bool bWriteAccessed = false;
			UndoRedoAction oAction = null;

			switch (sDataMember)
			{
				case ADD_TIMER:
					// Adding is refused with a beep at 8 timers or while the control panel is
					// connected. The early return also skips NotifyModelChanged.
					if ((m_oTest.Timers.Count >= 8) || CPTest.IsConnected)
					{
						SystemSounds.Beep.Play();
						return;
					}

					// The action starts with no timer and position 0. Its NewEntry appends a timer
					// through AppendTimer and records the real position.
					oAction = new TimerInsertDeleteAction(oSrcGrid, ixRow, null, 0, m_oTest, this);
					break;

				case DROP_TIMER:
					if (CPTest.IsConnected)
					{
						SystemSounds.Beep.Play();
						return;
					}

					// A true result from VerifyGridRowDelete abandons the delete.
					if (VerifyGridRowDelete(oSrcGrid)) return;

					// The index was stored as the button tag in ResyncTimersGrid.
					int ixTimer = (int)oTag;
					oAction = new TimerInsertDeleteAction(oSrcGrid, ixRow, (CPTimer)m_oTest.Timers[ixTimer], ixTimer, m_oTest, this);
					break;

				case ADD_TRIGGER:
					if ((CPTest.Triggers.Count >= 8) || CPTest.IsConnected)
					{
						SystemSounds.Beep.Play();
						return;
					}

					// Triggers are added directly here rather than through an undo action. The new
					// trigger is labelled with the updated count, so it gets the next number.
					CPTest.AddNewSimpleTrigger(null).Label = string.Format("{0} {1}", F6.LocalizedStrings.SR.CPTest_Trigger, CPTest.Triggers.Count);
					NotifyModelChanged(true);

					bWriteAccessed = true;
					break;

				case DROP_TRIGGER:
					if (CPTest.IsConnected)
					{
						SystemSounds.Beep.Play();
						return;
					}

					if (VerifyGridRowDelete(oSrcGrid)) return;

					int ixTrigger = (int)oTag;
					// Any use of the trigger is replaced with null before it leaves the list, so
					// no timer event refers to the removed trigger.
					CPTest.ReplaceTriggerUsage(CPTest.Triggers[ixTrigger], null);
					CPTest.Triggers.RemoveAt(ixTrigger);

					bWriteAccessed = true;
					break;

				case COMPLEX_BLD:
					// The dialog handles its own cell update and notification, so this case
					// returns before DoAction.
					PopupComplexTriggerDialog((CPComplexTrigger)oTag, ixRow);
					return;

				// These members are recorded as undoable edits like the default case, but they
				// also pass true to NotifyModelChanged. Operation and ToleranceType decide which
				// bindings ResyncTimersGrid builds for the row.
				case "ToleranceType":
				case "Plus":
				case "Operation":
				case "Value":
				case "Minus":
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
					bWriteAccessed = true;
					break;

				// No undo action is recorded for a Negate toggle. Instead the timers grid is
				// rebuilt, since its read-only trigger-event condition cells are filled from the
				// timers' description text.
				case "Negate":
					ResyncSingleGridToModel(gridTimers, false);
					break;

				default:
					// Each other bound edit is recorded with its old value, so undo can put the
					// cell back.
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
					break;
			}

			// DoAction receives null on the paths that already changed the model directly.
			DoAction(oAction);
			NotifyModelChanged(bWriteAccessed);
		}

		protected override bool SupportsUndoRedo { get { return true; } }

		#endregion

		/// <summary>
		/// Returns the new trigger together with its index, which is the last position (Count - 1).
		/// TriggerInsertDeleteAction.NewEntry stores that index for later deletion.
		/// </summary>
		private KeyValuePair<int, CPSimpleTrigger> AddSimpleTrigger()
		{
			CPSimpleTrigger oTrigger = CPTest.AddNewSimpleTrigger(null);

			oTrigger.Label = string.Format("{0} {1}", F6.LocalizedStrings.SR.CPTest_Trigger, CPTest.Triggers.Count);

			return new KeyValuePair<int, CPSimpleTrigger>(CPTest.Triggers.Count - 1, oTrigger);
		}

		/// <summary>
		/// New timers default to the Equal operation with an Absolute tolerance. The label uses the
		/// count after the Add, so the first timer is numbered 1. TimerInsertDeleteAction.NewEntry
		/// calls this to create its entry.
		/// </summary>
		private CPTimer AppendTimer()
		{
			CPTimer oTimer = new CPTimer();
			oTimer.Expected.Operation = EResultExpected.Equal;
			m_oTest.Timers.Add(oTimer);

			oTimer.ParentTest = m_oTest;
			oTimer.Label = string.Format("{0} {1}", F6.LocalizedStrings.SR.Timers_Timer, m_oTest.Timers.Count);
			oTimer.Expected.ToleranceType = ETolerance.Absolute;

			return oTimer;
		}

		/// <summary>
		/// Each leaf item carries its model object as Tag, and sourceOrTriggerMenu_Click dispatches
		/// on that type. The expression item is tagged with the ADD_TRIGGER string, which falls
		/// into the click handler's complex-trigger branch.
		/// </summary>
		private void BuildSrcOrTriggerMenu()
		{
			EventHandler oClickHandler = new EventHandler(sourceOrTriggerMenu_Click);
			Syncfusion.Windows.Forms.CancelMouseEventHandler oFopHandler = new Syncfusion.Windows.Forms.CancelMouseEventHandler(sourceOrTriggerMenu_BeforePopup);
			ParentBarItem oMainMenu = MenuHelper.CreateParentItem(string.Empty);
			ParentBarItem oSources = MenuHelper.CreateParentItem(PSLib.LocalizedStrings.SR.CPMenu_SourceEvent);
			for (int i = 0;  i < CPTest.Sources.Count; i++)
			{
				MenuHelper.AddItem(oSources, CPTest.Sources[i].IDPlusLabel, oClickHandler, CPTest.Sources[i]);
			}

			ParentBarItem oTriggers = MenuHelper.CreateParentItem(PSLib.LocalizedStrings.SR.CPMenu_Triggers);
			for (int i = 0; i < CPTest.Triggers.Count; i++)
			{
				MenuHelper.AddItem(oTriggers, F6.LocalizedStrings.SR.CPTest_TriggerNPlusLabel(i + 1, CPTest.Triggers[i].ExpressionString), oClickHandler, CPTest.Triggers[i]);
			}

			ParentBarItem oAddSimpleTrig = MenuHelper.CreateParentItem(PSLib.LocalizedStrings.SR.CPMenu_AddSimple);
			for (int i = 0; i < CPTest.WiredInputs.Count; i++)
			{
				MenuHelper.AddItem(oAddSimpleTrig, CPTest.WiredInputs[i].ChannelID, oClickHandler, CPTest.WiredInputs[i]);
			}

			oMainMenu.Items.Add(oSources);
			oMainMenu.Items.Add(oTriggers);
			oMainMenu.Items.Add(oAddSimpleTrig);
			MenuHelper.AddItem(oMainMenu, PSLib.LocalizedStrings.SR.CPMenu_AddExpression, oClickHandler, ADD_TRIGGER);
			oMainMenu.SeparatorIndices.Add(2);
			m_oSrcOrTriggerMenu = new PopupMenu();
			m_oSrcOrTriggerMenu.ParentBarItem = oMainMenu;
			m_oSrcOrTriggerMenu.BeforePopup += oFopHandler;
		}

		/// <summary>
		/// Offers only the choices that can replace a trigger: a simple trigger on each wired
		/// input, or an expression, both handled by triggerTypeMenu_Click.
		/// </summary>
		private void BuildTriggerTypeMenu()
		{
			EventHandler oClickHandler = new EventHandler(triggerTypeMenu_Click);
			Syncfusion.Windows.Forms.CancelMouseEventHandler oFopHandler = new Syncfusion.Windows.Forms.CancelMouseEventHandler(triggerTypeMenu_BeforePopup);
			ParentBarItem oMainMenu = MenuHelper.CreateParentItem(string.Empty);
			ParentBarItem oAddSimpleTrig = MenuHelper.CreateParentItem(PSLib.LocalizedStrings.SR.CPMenu_Simple);
			for (int i = 0; i < CPTest.WiredInputs.Count; i++)
			{
				MenuHelper.AddItem(oAddSimpleTrig, CPTest.WiredInputs[i].ChannelID, oClickHandler, CPTest.WiredInputs[i]);
			}

			oMainMenu.Items.Add(oAddSimpleTrig);
			MenuHelper.AddItem(oMainMenu, PSLib.LocalizedStrings.SR.CPMenu_Expression, new EventHandler(triggerTypeMenu_Click), ADD_TRIGGER);

			m_oTriggerTypeMenu = new PopupMenu();
			m_oTriggerTypeMenu.ParentBarItem = oMainMenu;
			m_oTriggerTypeMenu.BeforePopup += oFopHandler;
		}

		private void InitializePanel()
		{
			// The flag is cleared first, so a resync started from inside the setup calls would not
			// repeat it.
			m_bFirstSync = false;

			ExpandTableBanners(gridTimers, gridTriggers);
			InitializeGrids();
			InitializeGridLiterals();
		}

		/// <summary>
		/// Setup some non-resyncable features of the grids, like headers, special button columns and row height.
		/// </summary>
		private void InitializeGrids()
		{
			// Hides row 0 and column 0, freezes the three timer header rows, and puts the add
			// button in header row 3, column ADDTM, with tag -1 because it belongs to no timer.
			gridTimers.BeginUpdate();
			gridTimers.HideRows[0] = gridTimers.HideCols[0] = true;
			gridTimers.UseNewLayoutApproach = true;
			gridTimers.Rows.FrozenCount = 3;
			gridTimers.SetButtonBinding(s_ixRow1stTimer - 1, ADDTM, this, -1, ECustomCellModel.AddUp, new string[] { ADD_TIMER });
			gridTimers.EndUpdate(false);

			// Same setup for the triggers grid, with two frozen header rows and the add button on
			// row 2.
			gridTriggers.BeginUpdate();
			gridTriggers.HideRows[0] = gridTriggers.HideCols[0] = true;
			gridTriggers.UseNewLayoutApproach = true;
			gridTriggers.Rows.FrozenCount = 2;
			gridTriggers.SetButtonBinding(s_ixRow1stTrigger - 1, ADDTR, this, -1, ECustomCellModel.AddUp, new string[] { ADD_TRIGGER });
			gridTriggers.EndUpdate(false);
		}

		/// <summary>
		/// Initialize the literals of all b static contents within the control.  This includes literals that do not change
		/// as a result of resyncing to the model.
		/// </summary>
		private void InitializeGridLiterals()
		{
			// Replaces the designer's placeholder header texts with localized strings. The row and
			// column positions match the covered ranges set up in InitializeComponent.
			gridTimers[1, TMRID].Text = SR.Timers_SetupTitle;
			gridTimers[2, TMRID].Text = SR.Timers_Timer;
			gridTimers[2, TMRLB].Text = SR.Timers_Label;
			gridTimers[2, STSRC].Text = PSLib.LocalizedStrings.SR.CPTimers_Start;
			gridTimers[3, STSRC].Text = PSLib.LocalizedStrings.SR.CPTimers_Src;
			gridTimers[3, STCND].Text = PSLib.LocalizedStrings.SR.CPTimers_Condition;
			gridTimers[2, ENSRC].Text = PSLib.LocalizedStrings.SR.CPTimers_Stop;
			gridTimers[3, ENSRC].Text = PSLib.LocalizedStrings.SR.CPTimers_Src;
			gridTimers[3, ENCND].Text = PSLib.LocalizedStrings.SR.CPTimers_Condition;
			gridTimers[2, OPNOP].Text = SR.Timers_ExpectedResult;
			gridTimers[3, OPNOP].Text = F6.LocalizedStrings.SR.Timers_Mode;
			gridTimers[3, TIME].Text = SR.Timers_Time;
			gridTimers[2, TOLR].Text = SR.Timers_Tolerance;
			gridTimers[3, MINUS].Text = SR.Timers_Minus;
			gridTimers[3, PLUS].Text = SR.Timers_Plus;
			gridTimers[3, ABSPC].Text = SR.Timers_AbsOrPercent;
			gridTimers[3, SEVER].Text = SR.Timers_Severity;

			gridTriggers[1, TRGID].Text = PSLib.LocalizedStrings.SR.CPTrig_Title;
			gridTriggers[2, TRGID].Text = PSLib.LocalizedStrings.SR.CPTrig_Trig;
			gridTriggers[2, TRGLB].Text = PSLib.LocalizedStrings.SR.CPTrig_Lbl;
			gridTriggers[2, TRGIN].Text = PSLib.LocalizedStrings.SR.CPTrig_Input;
			gridTriggers[2, TRGCN].Text = PSLib.LocalizedStrings.SR.CPTrig_Condition;
		}

		/// <summary>
		/// Popup the complex trigger expression builder.  If the user cancels the dialog, the trigger object is restored
		/// to its original state.  If they accept it, the grid cell containing the trigger's expression is updated.
		/// </summary>
		/// <param name="oTrigger">The complex trigger whose expression is to be changed</param>
		/// <param name="ixRow">The row of the grid cell containing the trigger expression</param>
		private void PopupComplexTriggerDialog(CPComplexTrigger oTrigger, int ixRow)
		{
			// The trigger is saved before the dialog edits it in place, so Cancel can Restore it.
			oTrigger.Save();
			ControlPanelExpressionDialog oDlg = new ControlPanelExpressionDialog(oTrigger);
			if (DialogResult.Cancel == oDlg.ShowDialog(this.TopLevelControl))
			{
				oTrigger.Restore();
				return;
			}

			// Only the condition cell is refreshed here instead of rebuilding the grid.
			gridTriggers.SetCellValue(ixRow, TRGCN, oTrigger.ExpressionString, true);
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Updates the read only state of UI elements that need to be enabled/disabled as a result
		/// of a change in the Control Panel hardware attachment status.
		/// </summary>
		private void UpdateUIEnabled()
		{
			// While connected, the label, start, stop and expected-result cells are disabled. The
			// ID column and the delete buttons are left alone.
			bool bIsConnected = CPTest.IsConnected;

			int ixLastRowTmrTime = gridTimers.RowCount;
			// RowCount is below the first data row when there are no timers, so disabling is
			// skipped for an empty grid.
			if (ixLastRowTmrTime >= s_ixRow1stTimer)
			{
				gridTimers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTimer, TMRLB, ixLastRowTmrTime, TMRLB), bIsConnected);
				gridTimers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTimer, STSRC, ixLastRowTmrTime, STCND), bIsConnected);
				gridTimers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTimer, ENSRC, ixLastRowTmrTime, ENCND), bIsConnected);
				gridTimers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTimer, OPNOP, ixLastRowTmrTime, SEVER), bIsConnected);
			}

			ixLastRowTmrTime = gridTriggers.RowCount;
			if (ixLastRowTmrTime >= s_ixRow1stTrigger)
			{
				gridTriggers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTrigger, TRGLB, ixLastRowTmrTime, TRGLB), bIsConnected);
				gridTriggers.SetCellDisabled(GridRangeInfo.Cells(s_ixRow1stTrigger, TRGIN, ixLastRowTmrTime, TRGCN), bIsConnected);
			}
		}

		/// <summary>
		/// Lay out the UI in this panel. The SyncfusionForm doesn't resize very
		/// well by default, so custom code is required here to work around those deficiencies.
		/// </summary>
		private void LayoutThisPanel()
		{
			// Each grid gets 24 pixels of extra width. A grid wider than the panel is clamped to
			// the panel width and given 24 extra pixels of height.
			int ixGridTimersWidth = gridTimers.ExactWidth + 24;
			int ixGridTriggersWidth = gridTriggers.ExactWidth + 24;
			int ixGridTimersHeight = gridTimers.ExactHeight;
			int ixGridTriggersHeight = gridTriggers.ExactHeight;
			if (ixGridTimersWidth > ClientRectangle.Width)
			{
				ixGridTimersWidth = ClientRectangle.Width;
				ixGridTimersHeight += 24;
			}
			if (ixGridTriggersWidth > ClientRectangle.Width)
			{
				ixGridTriggersWidth = ClientRectangle.Width;
				ixGridTriggersHeight += 24;
			}

			// limit the total height now - if there's not enough room we'll shrink the grids' heights proportionally
			int ixTotalGridHeight = ixGridTimersHeight + 10 + ixGridTriggersHeight;
			// The top offset is the leftover height minus 5, kept within 5 to 45. Client height
			// 600 with grids totalling 400 gives 195, clamped to 45. Client height 300 gives -105,
			// raised to 5.
			int ixVertOffset = Math.Min(45, Math.Max(5, this.ClientRectangle.Height - ixTotalGridHeight - 5));

			// if neither the full height nor the limited height will work, we have to scale things down
			if (ixVertOffset + ixTotalGridHeight > this.ClientRectangle.Height)
			{
				// calculate the scale percentage up front, in case we have to increase the range of the calcs to preserve the
				// least amount of grid display possible
				double dScale = (double)(this.ClientRectangle.Height - ixVertOffset - 10) / (double)(ixTotalGridHeight - 10);
				ixGridTimersHeight = (int)Math.Round(ixGridTimersHeight * dScale);
				ixGridTriggersHeight = (int)Math.Round(ixGridTriggersHeight * dScale);

				// Make sure the Timers are always able to draw at least 5 rows, and that the Triggers are always able to draw 4 rows
				int ixMinTimerHeight = gridTimers.RowHeights.GetTotal(0, Math.Min(5, gridTimers.RowCount));
				int ixMinTriggerHeight = gridTriggers.RowHeights.GetTotal(0, Math.Min(4, gridTriggers.RowCount));

				// calculate a difference between the minimum for each grid and the scaled value and apply it to the other grid.
				if (ixGridTimersHeight < ixMinTimerHeight)
				{
					// A shortfall in one grid is taken from the other. The second transfer is
					// limited so the timers grid never drops below its own minimum.
					ixGridTriggersHeight -= (ixMinTimerHeight - ixGridTimersHeight);
					ixGridTimersHeight = ixMinTimerHeight;
				}
				if (ixGridTriggersHeight < ixMinTriggerHeight)
				{
					ixGridTimersHeight -= Math.Min(ixMinTriggerHeight - ixGridTriggersHeight, ixGridTimersHeight - ixMinTimerHeight);
					ixGridTriggersHeight = ixMinTriggerHeight;
				}
			}

			// X centres each grid using its current Width, not the computed width. The triggers
			// grid goes 10 pixels below gridTimers.Bottom, so the timers bounds must be set first.
			gridTimers.Bounds = new Rectangle((ClientRectangle.Width - gridTimers.Width) / 2, ixVertOffset, ixGridTimersWidth, ixGridTimersHeight);
			gridTriggers.Bounds = new Rectangle((ClientRectangle.Width - gridTriggers.Width) / 2, 10 + gridTimers.Bottom, ixGridTriggersWidth, ixGridTriggersHeight);
		}

		#region Action Subtypes

		/// <summary>
		/// Undoable insert or delete of one timer row. m_ixPosition names the Timers slot that both
		/// the insert and the delete use. InsertEntry skips the list insert on Redo. Every insert
		/// or delete rebuilds the timers grid without keeping column widths.
		/// </summary>
		protected class TimerInsertDeleteAction : GridRowInsertDeleteAction<CPTimer>
		{
			private ControlPanelTimersPanel m_oPanel;
			private int m_ixPosition;
			private TestBase m_oTest;

			internal TimerInsertDeleteAction(BoundGrid oGrid, int ixRow, CPTimer oTimer, int ixPosition, TestBase oTest, ControlPanelTimersPanel oPanel)
				: base(oGrid, ixRow, 0, oTimer)
			{
				m_oPanel = oPanel;
				m_oTest = oTest;
				m_ixPosition = ixPosition;
			}

			protected override void InsertEntry(int ixPosition, CPTimer oEntry, EUndoRedoAction eAction)
			{
				if (eAction != EUndoRedoAction.Redo)
					m_oTest.Timers.Insert(m_ixPosition, oEntry);

				m_oPanel.ResyncSingleGridToModel(m_oPanel.gridTimers, false);
			}

			protected override void DeleteEntry(CPTimer oEntry, EUndoRedoAction eAction)
			{
				m_oTest.Timers.RemoveAt(m_ixPosition);

				m_oPanel.ResyncSingleGridToModel(m_oPanel.gridTimers, false);
			}

			protected override CPTimer NewEntry()
			{
				// AppendTimer has already added the timer at the end, so the position recorded is
				// the last index.
				CPTimer oNewTimer = m_oPanel.AppendTimer();
				m_ixPosition = m_oTest.Timers.Count - 1;

				return oNewTimer;
			}
		}

		/// <summary>
		/// Same pattern for simple triggers, but it does not resync any grid. Before removal,
		/// DeleteEntry replaces the trigger's uses with null, as the DROP_TRIGGER case does.
		/// </summary>
		protected class TriggerInsertDeleteAction : GridRowInsertDeleteAction<CPSimpleTrigger>
		{
			private ControlPanelTimersPanel m_oPanel;
			private int m_ixPosition;
			private ControlPanelStep m_oTest;

			internal TriggerInsertDeleteAction(BoundGrid oGrid, int ixRow, CPSimpleTrigger oTrigger, int ixPosition, ControlPanelStep oTest, ControlPanelTimersPanel oPanel)
				: base(oGrid, ixRow, 0, oTrigger)
			{
				m_oPanel = oPanel;
				m_oTest = oTest;
				m_ixPosition = ixPosition;
			}

			protected override void InsertEntry(int ixPosition, CPSimpleTrigger oEntry, EUndoRedoAction eAction)
			{
				if (eAction != EUndoRedoAction.Redo)
					m_oTest.Triggers.Insert(m_ixPosition, oEntry);
			}

			protected override void DeleteEntry(CPSimpleTrigger oEntry, EUndoRedoAction eAction)
			{
				m_oTest.ReplaceTriggerUsage(m_oTest.Triggers[m_ixPosition], null);
				m_oTest.Triggers.RemoveAt(m_ixPosition);
			}

			protected override CPSimpleTrigger NewEntry()
			{
				KeyValuePair<int, CPSimpleTrigger> oNewTrigger = m_oPanel.AddSimpleTrigger();
				m_ixPosition = oNewTrigger.Key;

				return oNewTrigger.Value;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here, before the base class disposes.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelTimersPanel));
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
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            this.gridTimers = new Obsaro.UI.Grid.BoundGrid();
            this.gridTriggers = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridTimers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTriggers)).BeginInit();
            this.SuspendLayout();
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // gridTimers
            // 
            this.gridTimers.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTimers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.gridTimers.ColCount = 18;
            this.gridTimers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(16, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(17, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(18, 21)});
            this.gridTimers.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 18, 3, 18),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 2, 17),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 17)});
            this.gridTimers.DefaultColWidth = 100;
            this.gridTimers.DefaultRowHeight = 23;
            this.gridTimers.ForceGridToExactSize = false;
            this.gridTimers.ForceVerticalFitToParent = false;
            this.gridTimers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTimers.HighlightFrozenLine = false;
            this.gridTimers.HMargin = 10;
            this.gridTimers.HorizontalThumbTrack = true;
            this.gridTimers.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimers.HScrollPixel = true;
            this.gridTimers.Location = new System.Drawing.Point(16, 20);
            this.gridTimers.MaxRows = -1;
            this.gridTimers.Name = "gridTimers";
            // 
            // 
            // 
            this.gridTimers.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(13);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(18);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle8.StyleInfo.Text = "$Timers Setup";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 18);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Timer";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Label";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Timer Start";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.CellType = "Static";
            gridRangeStyle13.StyleInfo.Text = "$Timer Stop";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Expected Result";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle15.StyleInfo.Text = "";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Tolerance";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 15, 2, 16);
            gridRangeStyle17.StyleInfo.BaseStyle = "";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle19.StyleInfo.CellType = "TextBox";
            gridRangeStyle19.StyleInfo.Text = "$Source or Trigger";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.CellType = "Static";
            gridRangeStyle20.StyleInfo.Text = "$Condition";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.CellType = "TextBox";
            gridRangeStyle21.StyleInfo.Text = "$Source or Trigger";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.CellType = "Static";
            gridRangeStyle22.StyleInfo.Text = "$Condition";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle23.StyleInfo.Text = "$Op";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Time";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Minus";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle26.StyleInfo.Text = "$Plus";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 16);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle27.StyleInfo.Text = "$Abs/Percent";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 17);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle28.StyleInfo.Text = "$Severity";
            this.gridTimers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle28});
            this.gridTimers.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridTimers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTimers.RowCount = 6;
            this.gridTimers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridTimers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridTimers.Size = new System.Drawing.Size(1036, 197);
            this.gridTimers.SizingParent = this;
            this.gridTimers.SmartSizeBox = false;
            this.gridTimers.TabIndex = 3;
            this.gridTimers.ThemesEnabled = true;
            this.gridTimers.UseNewLayoutApproach = false;
            this.gridTimers.VerticalThumbTrack = true;
            this.gridTimers.VMargin = 10;
            this.gridTimers.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTimers.VScrollPixel = true;
            this.gridTimers.WatermarkString = null;
            this.gridTimers.WrapByColumns = false;
            // 
            // gridTriggers
            // 
            this.gridTriggers.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTriggers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
            this.gridTriggers.ColCount = 7;
            this.gridTriggers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 86),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 116),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 354),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 21)});
            this.gridTriggers.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 7, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6)});
            this.gridTriggers.DefaultColWidth = 100;
            this.gridTriggers.DefaultRowHeight = 23;
            this.gridTriggers.ForceGridToExactSize = false;
            this.gridTriggers.ForceVerticalFitToParent = false;
            this.gridTriggers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTriggers.HighlightFrozenLine = false;
            this.gridTriggers.HMargin = 10;
            this.gridTriggers.HorizontalThumbTrack = true;
            this.gridTriggers.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTriggers.HScrollPixel = true;
            this.gridTriggers.Location = new System.Drawing.Point(202, 248);
            this.gridTriggers.MaxRows = -1;
            this.gridTriggers.Name = "gridTriggers";
            // 
            // 
            // 
            this.gridTriggers.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
            gridRangeStyle30.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle32.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle33.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle33.StyleInfo.Text = "$Logic Event Triggers";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 7);
            gridRangeStyle34.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Trigger";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Label";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle37.StyleInfo.CellType = "TextBox";
            gridRangeStyle37.StyleInfo.Text = "$Input";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle38.StyleInfo.CellType = "Static";
            gridRangeStyle38.StyleInfo.Text = "$Condition";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle39.StyleInfo.CellType = "";
            gridRangeStyle39.StyleInfo.Description = "";
            this.gridTriggers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle39});
            this.gridTriggers.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridTriggers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTriggers.RowCount = 5;
            this.gridTriggers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridTriggers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridTriggers.Size = new System.Drawing.Size(714, 164);
            this.gridTriggers.SizingParent = this;
            this.gridTriggers.SmartSizeBox = false;
            this.gridTriggers.TabIndex = 4;
            this.gridTriggers.ThemesEnabled = true;
            this.gridTriggers.UseNewLayoutApproach = false;
            this.gridTriggers.VerticalThumbTrack = true;
            this.gridTriggers.VMargin = 10;
            this.gridTriggers.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTriggers.VScrollPixel = true;
            this.gridTriggers.WatermarkString = null;
            this.gridTriggers.WrapByColumns = false;
            // 
            // ControlPanelTimersPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.gridTriggers);
            this.Controls.Add(this.gridTimers);
            this.Name = "ControlPanelTimersPanel";
            this.Size = new System.Drawing.Size(1150, 629);
            ((System.ComponentModel.ISupportInitialize)(this.gridTimers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTriggers)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
