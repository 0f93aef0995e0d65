/*
 * Shows and edits an external-program test step in two bound grids. gridEX holds the program,
 * startup, run-as and environment-variable settings, and gridIO holds standard input, output and
 * error handling. ResyncToModel takes the current test from PSDispatcher and rebinds both grids,
 * and gridEX rebuilds its variable rows from the list each time. Edits and buttons bound with this
 * panel as listener come back through CellChanged, which wraps them in undo actions, runs them
 * through DoAction and notifies listeners. The nested action classes insert and remove variables,
 * and rebuild the completion detail cell on undo and redo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.F6.Model;
using CysaRo;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Overview panel for external program test steps.
	/// </summary>
	public class ExternTestOverview : PSLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Environment variable rows start right after the HDR3 header row (16). With 3 variables
		/// the grid grows to 19 rows and they sit in rows 17, 18 and 19.
		/// </summary>
		private const int s_ix1stEnviron = 17;
		/// <summary>
		/// Row and column constants are shared between gridEX and gridIO and several values repeat
		/// (DAT1 and DAT3 are both 4). Each constant only means something for the grid and axis it
		/// is used with.
		/// </summary>
		private const int BNR1 = 1;
		/// <summary>
		/// gridEX rows. Rows 6, 9 and 14 are 5-pixel spacer rows set in InitializeComponent, which
		/// is why the values skip 6 and 9.
		/// </summary>
		private const int EXE  = 2;
		private const int DIR  = 3;
		private const int ARGS = 4;
		private const int WSTY = 5;
		private const int AUTO = 7;
		private const int DONE = 8;
		private const int BNR2 = 10;
		private const int SHEL = 11;
		private const int USR  = 12;
		private const int PASW = 13;
		private const int BNR3 = 15;
		private const int HDR3 = 16;
		/// <summary>
		/// gridIO rows: a title, a column header, then one row each for input, output and error.
		/// </summary>
		private const int IOTL = 1;
		private const int HDIO = 2;
		private const int INP  = 3;
		private const int OUT  = 4;
		private const int ERR  = 5;
		/// <summary>
		/// gridEX columns. RHD1 holds row labels, DAT1 holds values and DET1 holds the completion
		/// detail. VRBT and VRBD hold the verb label and value on the SHEL row.
		/// </summary>
		private const int INS  = 1;
		private const int RHD1 = 2;
		private const int RHD2 = 3;
		private const int DAT1 = 4;
		private const int DET1 = 5;
		private const int DAT3 = 4;
		private const int VRBT = 5;
		private const int VRBD = 6;
		/// <summary>
		/// Environment name and value columns, the same columns 2 and 3 whose headers are written
		/// through RHD1 and RHD2 on HDR3.
		/// </summary>
		private const int ENVN = 2;
		private const int ENVV = 3;
		/// <summary>
		/// LAST is the last column (ColCount is 7) and holds the browse, plus and trash buttons.
		/// </summary>
		private const int LAST = 7;
		/// <summary>
		/// gridIO columns. IOHD (1) is also used on gridEX as the column of the plus button in the
		/// HDR3 row.
		/// </summary>
		private const int IOHD = 1;
		private const int ENBL = 2;
		private const int TYPE = 3;
		private const int FILN = 4;
		private const int BRWS = 5;
		private const int ENCD = 6;
		private const int APPN = 7;

		/// <summary>
		/// Button data-member names. CellChanged switches on sDataMember, so these must not equal a
		/// bound property name such as "IOHandling".
		/// </summary>
		private const string ADD_ENV	 = "ADD_ENV";
		private const string DROP_ENV	 = "DROP_ENV";
		private const string BROWSE_EXE	 = "BROWSE_EXE";
		private const string BROWSE_DIR	 = "BROWSE_DIR";
		private const string BROWSE_IN	 = "BROWSE_IN";
		private const string BROWSE_OUT	 = "BROWSE_OUT";
		private const string BROWSE_ERR	 = "BROWSE_ERR";

		private System.ComponentModel.IContainer components;
		private BoundGrid gridEX;
		private BoundGrid gridIO;

		/// <summary>
		/// The order matters: InitializeComponent creates the grids, InitializeGrid configures
		/// them, and InitializeLiterals replaces designer text. Either later step would fail on
		/// null grids if run first.
		/// </summary>
		public ExternTestOverview()
		{
			InitializeComponent();
			InitializeGrid();
            InitializeLiterals();
			Dock  = DockStyle.Fill;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			gridEX.Top			   = 25;
			// SizingParent starts as this panel in InitializeComponent and is switched to Parent
			// here.
			gridEX.SizingParent    = Parent;
			gridIO.SizingParent    = Parent;
			ExpandTableBanners(gridEX);
			ExpandTableBanners(gridIO);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout (e);
			LayoutControls();
		}

		/// <summary>
		/// Runs the same placement as OnLayout, for use as a grid SizeChanged handler.
		/// </summary>
		private void grid_SizeChanged(object sender, EventArgs e)
		{
			LayoutControls();
		}

		/// <summary>
		/// The undo and redo stacks are reset only when a different test object is shown. A resync
		/// of the same test keeps its history.
		/// </summary>
		protected override void ResyncToModel()
		{
			// A reference comparison: only a different step object counts as a change of test.
			if (m_oTest != PSDispatcher.Test)
			{
				ResetActionStacks();
			}
			// m_oTest is assigned before the grids are rebound because both resync paths read it.
			m_oTest = PSDispatcher.Test;
			ResyncSingleGridToModel(gridEX, true);
			ResyncSingleGridToModel(gridIO, true);
		}

		/// <summary>
		/// m_oTest must be an ExternStep or null, because both resync paths cast it.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Any grid other than gridEX takes the IO path.
			if (oGrid == gridEX)
			{
				ResyncEXGridToModel((ExternStep)m_oTest);
			}
			else
			{
				ResyncIOGridToModel((ExternStep)m_oTest);
			}
		}

		private void ResyncEXGridToModel(ExternStep oExtern)
		{
			// Shrinking to HDR3 drops every environment row before the rebuild, so deleted
			// variables leave no stale rows. This runs even when there is no test.
			gridEX.RowCount = HDR3;
			if (m_oTest == null)
			{
				return;
			}
			// The property name given to each binding is what CellChanged later receives as
			// sDataMember. That is how an "IOHandling" edit is recognised there.
			gridEX.SetTextBinding       (EXE,  DAT1, this, null, oExtern, "ExePath");
			gridEX.SetTextBinding       (DIR,  DAT1, this, null, oExtern, "WorkingDirectory");
			gridEX.SetTextBinding       (ARGS, DAT1, this, null, oExtern, "Arguments");
			gridEX.SetEnumBinding		(WSTY, DAT1, this, null, oExtern, "WindowStyle", Obsaro.F6.F6Shared.Localizer, typeof(EWindowStyle), null, EWindowStyle.Normal);
			gridEX.SetCheckBoxBinding   (AUTO, DAT1, this, null, oExtern, "ContinueAutorun");
			gridEX.SetEnumBinding		(DONE, DAT1, this, null, oExtern, "OnCompletion", Obsaro.F6.F6Shared.Localizer, typeof(ECompletion));
			// The detail cell is derived from the step's current OnCompletion, so it is rebuilt on
			// every resync.
			SetCompletionDetail			(DONE, DET1, oExtern);
			gridEX.SetCheckBoxBinding   (SHEL, DAT1, this, null, oExtern, "UseShell");
			gridEX.SetTextBinding       (SHEL, VRBD, this, null, oExtern, "Verb");
			gridEX.SetTextBinding		(USR,  DAT1, this, null, oExtern, "Username");
			gridEX.SetTextBinding		(PASW, DAT1, this, null, oExtern, "Password");

			// This is a count, not an index. With no variables nothing is added and gridEX ends at
			// the HDR3 header row.
			int ixLastEnviron = oExtern.EnvironmentVars.Count;
			if (ixLastEnviron > 0)
			{
				// Rows are added below HDR3. With 2 variables RowCount goes from 16 to 18.
				gridEX.RowCount += ixLastEnviron;
				for (int ix = 0; ix < ixLastEnviron; ix++)
				{
					// List index 0 maps to row 17, index 1 to row 18, and so on.
					int ixRow = ix + s_ix1stEnviron;
					gridEX.SetTextBinding   (ixRow, ENVN, this, null, oExtern.EnvironmentVars[ix], "Name");
					gridEX.SetTextBinding   (ixRow, ENVV, this, null, oExtern.EnvironmentVars[ix], "Value");
					// The tag is the variable's index in EnvironmentVars. CellChanged reads it
					// back for DROP_ENV, so row order must match list order.
					gridEX.SetButtonBinding	(ixRow, LAST, this, ix, ECustomCellModel.Trash, DROP_ENV);
					// The value cell spans columns ENVV to LAST-1 (3 to 6), which leaves column 7
					// free for the trash button.
					gridEX.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, ENVV, ixRow, LAST - 1));
				}
			}
		}

		private void ResyncIOGridToModel(ExternStep oExtern)
		{
			// gridIO has a fixed row count, so unlike gridEX there is nothing to shrink before the
			// early return.
			if (m_oTest == null)
			{
				return;
			}
			gridIO.SetCheckBoxBinding   (INP,  ENBL, this, null, oExtern.Input,  "Enabled");
			gridIO.SetCheckBoxBinding   (OUT,  ENBL, this, null, oExtern.Output, "Enabled");
			gridIO.SetCheckBoxBinding   (ERR,  ENBL, this, null, oExtern.Error,  "Enabled");

			// The same one-element array is passed for the INP and ERR type combos only; the OUT
			// combo gets none.
			object[] aEStdHandling = {EIOHandling.StandardIO};
			gridIO.SetEnumBinding       (INP,  TYPE, this, null, oExtern.Input,  "IOHandling", Obsaro.F6.F6Shared.Localizer, typeof(EIOHandling), "IN", aEStdHandling);
			gridIO.SetEnumBinding       (OUT,  TYPE, this, null, oExtern.Output, "IOHandling", Obsaro.F6.F6Shared.Localizer, typeof(EIOHandling), "OUT");
			gridIO.SetEnumBinding       (ERR,  TYPE, this, null, oExtern.Error,  "IOHandling", Obsaro.F6.F6Shared.Localizer, typeof(EIOHandling), "ERR", aEStdHandling);
			// Each stream's filename cell is bound or blanked according to that stream's current
			// handling in the model.
			SetFileDetail				(INP, oExtern.Input);
			SetFileDetail				(OUT, oExtern.Output);
			SetFileDetail				(ERR, oExtern.Error);

			gridIO.SetEnumBinding       (INP,  ENCD, this, null, oExtern.Input,  "TxtEncoding", Obsaro.F6.F6Shared.Localizer, typeof(EExternEncoding));
			gridIO.SetEnumBinding       (OUT,  ENCD, this, null, oExtern.Output, "TxtEncoding", Obsaro.F6.F6Shared.Localizer, typeof(EExternEncoding));
			gridIO.SetEnumBinding       (ERR,  ENCD, this, null, oExtern.Error,  "TxtEncoding", Obsaro.F6.F6Shared.Localizer, typeof(EExternEncoding));
											
			// Append is bound only for output and error. Cell (3, 7) on the input row is styled
			// Invisible in InitializeComponent.
			gridIO.SetCheckBoxBinding   (OUT,  APPN, this, null, oExtern.Output, "IsAppend");
			gridIO.SetCheckBoxBinding   (ERR,  APPN, this, null, oExtern.Error,  "IsAppend");
		}

		/// <summary>
		/// ixRow must be INP, OUT or ERR, and oIO must be the matching stream of the step.
		/// </summary>
		private void SetFileDetail(int ixRow, ExternFileIO oIO)
		{
			// The filename cell is read-only and blanked while handling is None, so no stale path
			// shows. IOHandling edits are structural, so this reruns after each change.
			gridIO.SetCellReadOnly(ixRow, FILN, oIO.IOHandling == EIOHandling.None);
			if (oIO.IOHandling != EIOHandling.None)
			{
				gridIO.SetTextBinding       (ixRow, FILN, this, null, oIO, "Path");
			}
			else
			{
				gridIO.SetCellValue          (ixRow, FILN, string.Empty);
			}
		}

		/// <summary>
		/// Called from the resync, from CellChanged and from CompletionDetailAction on undo and
		/// redo, so the detail cell always follows OnCompletion.
		/// </summary>
		private void SetCompletionDetail(int ixRow, int ixCol, ExternStep oExtern)
		{
			// With manual completion the detail becomes a read-only enum combo bound to
			// ManualTestStatus. Any other choice shows a plain "*" parameter cell.
			if (oExtern.OnCompletion == ECompletion.ExternManual)
			{
				// The base style is set before the binding so the binding applies to a cell that
				// is already a combo.
				gridEX.SetBaseStyle			(ixRow, ixCol, EGridBaseStyle.EnumComboReadOnly);
				gridEX.SetEnumBinding       (ixRow, ixCol, this, null, oExtern, "ManualTestStatus", CysaRo.CysaRo.Localizer, typeof(EPassFail), null, EPassFail.UNDETERMINED, EPassFail.DidNotComplete);
			}
			else
			{
				gridEX.SetBaseStyle			(ixRow, ixCol, EGridBaseStyle.Param);
				gridEX.SetCellValue         (ixRow, ixCol, "*");
			}
			// The detail cell is enabled only while OnCompletion's numeric value is 0. Any other
			// value disables it.
			gridEX.SetCellDisabled(ixRow,ixCol, (int)oExtern.OnCompletion != 0);
		}

		/// <summary>
		/// Turns every grid edit or button press into an undo action. The exceptions are the browse
		/// buttons, which record their own action and return early.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, 
								object oTag, object oNewValue, object oOldValue)
		{
			// false means a single-value edit. Only variable add or drop and IOHandling set it to
			// true.
			bool bStructuralChange = false;
			UndoRedoAction oAction = null;
			// the completion cell also updates its detail cell
			if (ixRow == DONE && ixCol == DAT1)
			{
				// The detail is rebuilt from the step's OnCompletion before the action is
				// recorded. oOldValue is kept so undo can restore the old choice.
				SetCompletionDetail(ixRow, DET1, ExternTest as ExternStep);
				// DET1 is passed so that undo and redo can rebuild the same detail cell.
				oAction = new CompletionDetailAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, DET1, ExternTest, this);
			}
			else
			{
				switch(sDataMember)
				{
					case ADD_ENV:
						// An add passes no item and position -1. The action creates the entry and
						// fills in the position through NewEntry.
						oAction = new EnvironmentVarInsertDeleteAction(oSrcGrid, ixRow, null, -1, ExternTest);
						bStructuralChange  = true;
						break;
					case DROP_ENV:
						// Variable trash buttons carry their list index as the tag. The plus
						// button's -1 tag is never read because ADD_ENV does not use it.
						int ix = (int)oTag;
						oAction = new EnvironmentVarInsertDeleteAction(oSrcGrid, ixRow, ExternTest.EnvironmentVars[ix], ix, ExternTest);
						bStructuralChange  = true;
						break;
					// Browse cases return at once and skip DoAction and NotifyModelChanged below.
					// Each handler records its own action.
					case BROWSE_EXE:
						HandleBrowseExe(sDataMember);
						return;
					case BROWSE_DIR:
						HandleBrowseDir(sDataMember);
						return;
					case BROWSE_IN:
						HandleBrowseIOFile(INP, Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_stdin, sDataMember);
						return;
					case BROWSE_OUT:
						HandleBrowseIOFile(OUT, Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_stdout, sDataMember);
						return;
					case BROWSE_ERR:
						HandleBrowseIOFile(ERR, Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_stderr, sDataMember);
						return;
					// This value decides how SetFileDetail sets up the filename cell, so the edit
					// is flagged structural rather than a plain value change.
					case "IOHandling":
						bStructuralChange = true;
						oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
						break;
					default:
						// Any other bound property becomes a single-cell change that keeps the old
						// value for undo.
						oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
						break;
				}
			}
			// Edits in gridIO rows INP, OUT and ERR clear the undo stacks of the matching detail
			// tab. Other rows map to no tab and clear nothing.
			if (oSrcGrid == gridIO)
			{
				ClearOtherStacks(ixRow);
			}

			// Every branch that reaches this line has assigned oAction, so DoAction never receives
			// null from here.
			DoAction(oAction);
			// Structural changes (add or drop a variable, a new IOHandling) tell listeners the
			// grid shape may change, not just one value.
			NotifyModelChanged(bStructuralChange);
		}

		private void InitializeGrid()
		{
			// BeginUpdate and EndUpdate batch the changes below so the grid repaints once.
			gridEX.BeginUpdate();
			// This position overrides the designer's (3, 3), and OnLoad sets the top to 25 again.
			gridEX.Location				   = new Point(5, 25);
			gridEX.ForceVerticalFitToParent = true;
			// Column and row 0 are hidden in each grid, so visible cells start at index 1 and
			// match the constants.
			gridEX.Cols.Hidden[0]		   = gridEX.Rows.Hidden[0] = true;
			// The fixed rows 1 to 16 and all columns are frozen. Only environment rows can scroll.
			gridEX.Cols.FrozenCount		   = LAST;
			gridEX.Rows.FrozenCount		   = HDR3;
			// The plus button sits in the header row. Its tag is -1 because no variable index
			// applies.
			gridEX.SetButtonBinding		   (HDR3, IOHD, this, -1, ECustomCellModel.Plus, ADD_ENV);
			// Gives the button column of gridEX the shared button width. gridIO does the same for
			// BRWS.
			gridEX.ColWidths[LAST]		   = StylePreferences.GridButtonCellWidth;
			gridEX.SetButtonBinding		   (EXE, LAST, this, -1, ECustomCellModel.Browse, BROWSE_EXE);
			gridEX.SetButtonBinding		   (DIR, LAST, this, -1, ECustomCellModel.Browse, BROWSE_DIR);
			// EllipsisPath shortens long paths in the middle. The browse handlers put the full
			// path into the cell's tip text.
			gridEX.SetTextTrimming		   (EXE, DAT1, StringTrimming.EllipsisPath, false);
			gridEX.SetTextTrimming		   (DIR, DAT1, StringTrimming.EllipsisPath, false);
			// WSTY and DONE get read-only combos, so values can only be picked from the enum list.
			gridEX.SetBaseStyle			   (EGridBaseStyle.EnumComboReadOnly, GridRangeInfo.Cell(WSTY, DAT1));
			gridEX.SetBaseStyle			   (EGridBaseStyle.ReadOnly, GridRangeInfo.Cell(AUTO, DAT1));
			gridEX.SetBaseStyle			   (EGridBaseStyle.EnumComboReadOnly, GridRangeInfo.Cell(DONE, DAT1));
			gridEX.SetBaseStyle			   (EGridBaseStyle.ReadOnly, GridRangeInfo.Cell(SHEL, DAT1));
			// Masks the password column as it is typed. The designer sets the same mask on cell
			// (13, 4).
			gridEX[PASW, DAT1].PasswordChar = '*';
			gridEX.EndUpdate();

			gridIO.BeginUpdate();
			gridIO.Cols.Hidden[0]		   = gridIO.Rows.Hidden[0] = true;
			gridIO.ColWidths[BRWS]		   = StylePreferences.GridButtonCellWidth;
			gridIO.SetButtonBinding		   (INP, BRWS, this, -1, ECustomCellModel.Browse, BROWSE_IN);
			gridIO.SetButtonBinding		   (OUT, BRWS, this, -1, ECustomCellModel.Browse, BROWSE_OUT);
			gridIO.SetButtonBinding		   (ERR, BRWS, this, -1, ECustomCellModel.Browse, BROWSE_ERR);
			gridIO.SetTextTrimming		   (INP, FILN, StringTrimming.EllipsisPath, false);
			gridIO.SetTextTrimming		   (OUT, FILN, StringTrimming.EllipsisPath, false);
			gridIO.SetTextTrimming		   (ERR, FILN, StringTrimming.EllipsisPath, false);
			// Each range covers the INP to ERR rows, 3 to 5, in a single column.
			gridIO.SetBaseStyle			   (EGridBaseStyle.EnumComboReadOnly, GridRangeInfo.Cells(INP, TYPE, ERR, TYPE));
			gridIO.SetBaseStyle			   (EGridBaseStyle.EnumComboReadOnly, GridRangeInfo.Cells(INP, ENCD, ERR, ENCD));
			gridIO.EndUpdate();
		}

		/// <summary>
		/// Replaces the designer's placeholder text in the same cells, so it must run after
		/// InitializeComponent. For example, the gridEX cell (1, 2) designer text is overwritten by
		/// the localized title.
		/// </summary>
		private void InitializeLiterals()
		{
			gridEX[BNR1, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_TitleDetails;
			gridEX[EXE,  RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Exe;
			gridEX[DIR,  RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Working;
			gridEX[ARGS, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Args;
			gridEX[WSTY, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_WinStyle;
			gridEX[AUTO, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_AllowAutorun;
			gridEX[DONE, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Completion;
			gridEX[BNR2, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverveiw_TitleAdvanced;
			gridEX[SHEL, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Shell;
			gridEX[SHEL, VRBT].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Verb;
			// Only USR gets an RHD1 label. The designer merges cells (12, 2) to (13, 2), so "Run
			// as" spans both the username and password rows.
			gridEX[USR,  RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_RusAs;
			gridEX[USR,  RHD2].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Username;
			gridEX[PASW, RHD2].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Password;
			gridEX[BNR3, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Environ;
			gridEX[HDR3, RHD1].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Name;
			gridEX[HDR3, RHD2].Text = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Value;

			// gridIO indexes as [row, column], so in the INP, OUT and ERR lines BNR1 (1) serves as
			// column 1, the row-label column.
			gridIO[IOTL, IOHD].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_TitleHandling;
			gridIO[HDIO, ENBL].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Enabled;
			gridIO[HDIO, TYPE].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Type;
			gridIO[HDIO, FILN].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Filename;
			gridIO[HDIO, ENCD].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Encoding;
			gridIO[HDIO, APPN].Text	   = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Append;
			gridIO[INP,  BNR1].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Input;
			gridIO[OUT,  BNR1].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Output;
			gridIO[ERR,  BNR1].Text    = Obsaro.PSLib.LocalizedStrings.SR.ExternOverview_Error;
		}

		/// <summary>
		/// new hides base members of the same name, so calls from this class reach these versions.
		/// </summary>
		private new void HandleBrowseExe(string sDataMember)
		{
			OpenFileDialog oDlg = new OpenFileDialog();
			oDlg.Filter             = LocalizedStrings.SR.ExternOverview_ExeFilter;
			// OpenFileDialog's FilterIndex is one-based, so 1 selects the first filter pair.
			oDlg.FilterIndex        = 1;
			oDlg.Multiselect        = false;
			// The executable must already exist. HandleBrowseIOFile allows new names so output and
			// error files can be created later.
			oDlg.CheckFileExists	= true;
			oDlg.RestoreDirectory   = false;
			DialogResult eResult    = oDlg.ShowDialog(TopLevelControl);
			oDlg.Dispose();
			if (eResult == DialogResult.OK)
			{
				// The old value is read before RefreshBinding overwrites it, so undo can restore
				// it.
				string sOldValue = (string)gridEX[EXE,  DAT1].CellValue;

				// Writes the chosen path into the bound EXE cell.
				gridEX.RefreshBinding      (EXE,  DAT1, oDlg.FileName);
				// The tip text shows the full path, which the EllipsisPath trimming may shorten on
				// screen.
				gridEX.SetCellTipText(EXE, DAT1, oDlg.FileName);

				// The action records the cell, the browse member name and the old path, plus the
				// text given as its description.
				UndoRedoAction oAction = new HandleBrowseAction(gridEX, EXE, DAT1, null, sDataMember, sOldValue, "$Exe or File path");
				DoAction(oAction);
			}
		}

		private new void HandleBrowseDir(string sDataMember)
		{
			FolderBrowserDialog oDlg = new FolderBrowserDialog();
			// The user can create a new folder in the dialog.
			oDlg.ShowNewFolderButton = true;
			DialogResult eResult     = oDlg.ShowDialog(TopLevelControl);
			oDlg.Dispose();
			if (eResult == DialogResult.OK)
			{
				string sOldValue = (string)gridEX[DIR, DAT1].CellValue;
				gridEX.RefreshBinding      (DIR,  DAT1, oDlg.SelectedPath);
				gridEX.SetCellTipText(DIR, DAT1, oDlg.SelectedPath);

				UndoRedoAction oAction = new HandleBrowseAction(gridEX, DIR, DAT1, null, sDataMember, sOldValue, "$Working Directory");
				DoAction(oAction);
			}
		}

		/// <summary>
		/// ixRowTargetCell is INP, OUT or ERR. sTitle is the localized dialog title for that
		/// stream.
		/// </summary>
		private void HandleBrowseIOFile(int ixRowTargetCell, string sTitle, string sDataMember)
		{
			OpenFileDialog oDlg = new OpenFileDialog();
			oDlg.Title              = sTitle;
			oDlg.Filter             = LocalizedStrings.SR.ExternTestUpdate_AllFilesBrowseFilter;
			oDlg.FilterIndex        = 0;
			oDlg.CheckFileExists	= false;
			oDlg.RestoreDirectory   = false;
			DialogResult eResult    = oDlg.ShowDialog(TopLevelControl);
			oDlg.Dispose();
			if (eResult == DialogResult.OK)
			{
				string sOldValue = (string)gridIO[ixRowTargetCell, FILN].CellValue;
				gridIO.RefreshBinding      (ixRowTargetCell, FILN, oDlg.FileName);
				gridIO.SetCellTipText(ixRowTargetCell, FILN, oDlg.FileName);
				// Only rows whose handling is not None record an undo action. Otherwise the path
				// is written to the grid with no undo entry.
				if (UseDetail(ixRowTargetCell, ExternTest as ExternStep))
				{
					// Clears the matching detail tab's stacks before recording the action, in the
					// same order as CellChanged.
					ClearOtherStacks(ixRowTargetCell);

					// For the INP row the description is "$Input $handling".
					UndoRedoAction oAction = new HandleBrowseAction(gridIO, ixRowTargetCell, FILN, null, sDataMember, sOldValue, GetIODescription(ixRowTargetCell));
					DoAction(oAction);
				}
			}
		}

		/// <summary>
		/// Maps a gridIO row to its detail tab key. Unknown rows give a null key and nothing is
		/// cleared.
		/// </summary>
		private void ClearOtherStacks(int ixRow)
		{
			object oKey = null;
			switch(ixRow)
			{
				case INP:
					oKey = EExternTestTabs.Input;
					break;
				case OUT:
					oKey = EExternTestTabs.Output;
					break;
				case ERR:
					oKey = EExternTestTabs.Error;
					break;
			}
			if (oKey != null)
			{
				// Passes the Details main tab and the stream's tab key to the main form.
				Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, oKey);
			}
		}

		/// <summary>
		/// Returns false for any row other than INP, OUT or ERR, and for handling None.
		/// </summary>
		private bool UseDetail(int ixRow, ExternStep oExternStep)
		{
			bool bRetVal = false;
			ExternFileIO oIO = null;
			switch(ixRow)
			{
				case INP:
					oIO = oExternStep.Input;
					break;
				case OUT:
					oIO = oExternStep.Output;
					break;
				case ERR:
					oIO = oExternStep.Error;
					break;
			}
			if (oIO != null)
			{
				// For example, an Output stream whose handling is None gives false, so
				// HandleBrowseIOFile records no undo action.
				bRetVal = (oIO.IOHandling != EIOHandling.None);
			}
			return bRetVal;
		}

		/// <summary>
		/// For OUT this gives "$Output $handling". An unknown row gives " $handling".
		/// </summary>
		private string GetIODescription(int ixRow)
		{
			string sRetVal = string.Empty;
			switch(ixRow)
			{
				case INP:
					sRetVal = "$Input";
					break;
				case OUT:
					sRetVal = "$Output";
					break;
				case ERR:
					sRetVal = "Error";
					break;
			}
			return sRetVal + " $handling";
		}
		private void LayoutControls()
		{
			// ResumeLayout(false) does not run a pending layout at once, so placing the grids here
			// does not start another OnLayout pass right away.
			SuspendLayout();
			// BNR2 adds 10 pixels to the wider grid's width. With widths 836 and 1009 the total is
			// 1019, so gridEX.Left is (1019 - 836) / 2 = 91 and gridIO.Left is 5.
			int iMaxWidth = BNR2 + Math.Max(gridEX.Width, gridIO.Width);
			// Integer division centres the narrower grid. An odd difference of widths rounds the
			// left edge down.
			gridEX.Left    = (iMaxWidth - gridEX.Width) / 2;
			gridIO.Left    = (iMaxWidth - gridIO.Width) / 2;
			// gridIO always sits 5 pixels below gridEX, so a grid that grows with more variables
			// pushes it down.
			gridIO.Top     = gridEX.Bottom + 5;
			ResumeLayout(false);
		}

		private void gridEX_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
		{
		}

		protected override bool SupportsUndoRedo
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The usual dispose pattern: owned components are released only on explicit disposal, and
		/// the base class is disposed last.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout of both grids: column widths, merged cells, base styles and
		/// placeholder text, some of which InitializeGrid and InitializeLiterals overwrite.
		/// gridEX's designed 17 rows, including a sample variable row 17, are cut back to HDR3 on
		/// each resync, while gridIO keeps its 5 rows. BeginInit/EndInit and SuspendLayout bracket
		/// the setup.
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
			gridEX = new BoundGrid();
			gridIO = new BoundGrid();
			((System.ComponentModel.ISupportInitialize)gridEX).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridIO).BeginInit();
			SuspendLayout();
			// 
			// gridEX
			// 
			gridEX.ActivateCurrentCellBehavior = (GridCellActivateAction)10;
			gridEX.ClickedOnDisabledCellBehavior = (GridClickedOnDisabledCellBehavior)2;
			gridEX.ColCount = 7;
			gridEX.ColWidthEntries.AddRange(new GridColWidth[] {
				new GridColWidth(0, 31),
				new GridColWidth(1, 23),
				new GridColWidth(2, 139),
				new GridColWidth(3, 174),
				new GridColWidth(4, 170),
				new GridColWidth(5, 128),
				new GridColWidth(6, 135),
				new GridColWidth(7, 23)});
			gridEX.CoveredRanges.AddRange(new GridRangeInfo[] {
				GridRangeInfo.Cells(2, 2, 2, 3),
				GridRangeInfo.Cells(1, 2, 1, 7),
				GridRangeInfo.Cells(12, 2, 13, 2),
				GridRangeInfo.Cells(2, 4, 2, 6),
				GridRangeInfo.Cells(11, 2, 11, 3),
				GridRangeInfo.Cells(3, 2, 3, 3),
				GridRangeInfo.Cells(3, 4, 3, 6),
				GridRangeInfo.Cells(4, 2, 4, 3),
				GridRangeInfo.Cells(4, 4, 4, 6),
				GridRangeInfo.Cells(5, 2, 5, 3),
				GridRangeInfo.Cells(8, 2, 8, 3),
				GridRangeInfo.Cells(7, 2, 7, 3),
				GridRangeInfo.Cells(10, 2, 10, 7),
				GridRangeInfo.Cells(12, 5, 13, 7),
				GridRangeInfo.Cells(16, 3, 16, 7),
				GridRangeInfo.Cells(15, 2, 15, 7),
				GridRangeInfo.Cells(17, 3, 17, 6),
				GridRangeInfo.Cells(11, 6, 11, 7)});
			gridEX.DefaultColWidth = 100;
			gridEX.DefaultRowHeight = 23;
			gridEX.ForceGridToExactSize = false;
			gridEX.ForceVerticalFitToParent = false;
			gridEX.ForeColor = SystemColors.ControlText;
			gridEX.HighlightFrozenLine = false;
			gridEX.HMargin = 10;
			gridEX.HorizontalThumbTrack = true;
			gridEX.HScrollBehavior = GridScrollbarMode.Disabled;
			gridEX.HScrollPixel = true;
			gridEX.Location = new Point(3, 3);
			gridEX.MaxRows = -1;
			gridEX.Name = "gridEX";
			gridEX.Properties.BackgroundColor = Color.AliceBlue;
			gridEX.Properties.MarkColHeader = false;
			gridEX.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = GridRangeInfo.Cell(1, 2);
			gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle2.StyleInfo.Text = "$External Program Details";
			gridRangeStyle3.Range = GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Program Path or Document Filename";
			gridRangeStyle4.Range = GridRangeInfo.Cells(2, 7, 4, 7);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.StyleInfo.Text = "";
			gridRangeStyle5.Range = GridRangeInfo.Cell(3, 2);
			gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Working Directory";
			gridRangeStyle6.Range = GridRangeInfo.Cell(4, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Arguments";
			gridRangeStyle7.Range = GridRangeInfo.Cell(5, 2);
			gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Window Style";
			gridRangeStyle8.Range = GridRangeInfo.Cells(5, 5, 5, 7);
			gridRangeStyle8.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle9.Range = GridRangeInfo.Row(6);
			gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle10.Range = GridRangeInfo.Cell(7, 2);
			gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Allow Autorun to Continue During EXTERN";
			gridRangeStyle11.Range = GridRangeInfo.Cells(7, 5, 7, 7);
			gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle12.Range = GridRangeInfo.Cell(8, 2);
			gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle12.StyleInfo.Text = "$Upon Completion";
			gridRangeStyle13.Range = GridRangeInfo.Cell(8, 3);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle14.Range = GridRangeInfo.Cells(8, 6, 8, 7);
			gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle15.Range = GridRangeInfo.Row(9);
			gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle16.Range = GridRangeInfo.Cell(10, 2);
			gridRangeStyle16.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle16.StyleInfo.Text = "Advanced Startup Options";
			gridRangeStyle17.Range = GridRangeInfo.Cell(11, 2);
			gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle17.StyleInfo.Text = "$Launch Using Windows Shell";
			gridRangeStyle18.Range = GridRangeInfo.Cell(11, 3);
			gridRangeStyle18.StyleInfo.BaseStyle = "";
			gridRangeStyle19.Range = GridRangeInfo.Cell(11, 5);
			gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle19.StyleInfo.Text = "$Verb";
			gridRangeStyle20.Range = GridRangeInfo.Cell(11, 6);
			gridRangeStyle20.StyleInfo.BaseStyle = "";
			gridRangeStyle21.Range = GridRangeInfo.Cell(11, 7);
			gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle22.Range = GridRangeInfo.Cell(12, 2);
			gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle22.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle22.StyleInfo.Text = "$Run as";
			gridRangeStyle23.Range = GridRangeInfo.Cell(12, 3);
			gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle23.StyleInfo.Text = "$Username";
			gridRangeStyle24.Range = GridRangeInfo.Cell(12, 5);
			gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle25.Range = GridRangeInfo.Cells(12, 7, 13, 7);
			gridRangeStyle25.StyleInfo.BaseStyle = "";
			gridRangeStyle26.Range = GridRangeInfo.Cell(13, 2);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle26.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
			gridRangeStyle27.Range = GridRangeInfo.Cell(13, 3);
			gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle27.StyleInfo.Text = "$Password";
			gridRangeStyle28.Range = GridRangeInfo.Cell(13, 4);
			gridRangeStyle28.StyleInfo.PasswordChar = '*';
			gridRangeStyle29.Range = GridRangeInfo.Cell(13, 5);
			gridRangeStyle29.StyleInfo.BaseStyle = "";
			gridRangeStyle30.Range = GridRangeInfo.Row(14);
			gridRangeStyle30.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle31.Range = GridRangeInfo.Cell(15, 2);
			gridRangeStyle31.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle31.StyleInfo.Text = "$Environment Variables";
			gridRangeStyle32.Range = GridRangeInfo.Cell(16, 1);
			gridRangeStyle32.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle32.StyleInfo.Text = "+";
			gridRangeStyle33.Range = GridRangeInfo.Cell(16, 2);
			gridRangeStyle33.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle33.StyleInfo.Text = "$Name";
			gridRangeStyle34.Range = GridRangeInfo.Cell(16, 3);
			gridRangeStyle34.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle34.StyleInfo.Text = "$Value";
			gridRangeStyle35.Range = GridRangeInfo.Cells(16, 4, 16, 5);
			gridRangeStyle35.StyleInfo.BaseStyle = "";
			gridRangeStyle36.Range = GridRangeInfo.Cell(16, 7);
			gridRangeStyle36.StyleInfo.BaseStyle = "";
			gridRangeStyle37.Range = GridRangeInfo.Cell(17, 1);
			gridRangeStyle37.StyleInfo.Text = "";
			gridRangeStyle38.Range = GridRangeInfo.Cell(17, 7);
			gridRangeStyle38.StyleInfo.Text = "X";
			gridEX.RangeStyles.AddRange(new GridRangeStyle[] {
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
				gridRangeStyle30,
				gridRangeStyle31,
				gridRangeStyle32,
				gridRangeStyle33,
				gridRangeStyle34,
				gridRangeStyle35,
				gridRangeStyle36,
				gridRangeStyle37,
				gridRangeStyle38});
			gridEX.ResizeColsBehavior = (GridResizeCellsBehavior)118;
			gridEX.RightToLeft = RightToLeft.No;
			gridEX.RowCount = 17;
			gridEX.RowHeightEntries.AddRange(new GridRowHeight[] {
				new GridRowHeight(6, 5),
				new GridRowHeight(9, 5),
				new GridRowHeight(14, 5)});
			gridEX.SerializeCellsBehavior = (GridSerializeCellsBehavior)2;
			gridEX.Size = new Size(836, 379);
			gridEX.SizingParent = this;
			gridEX.SmartSizeBox = false;
			gridEX.TabIndex = 0;
			gridEX.ThemesEnabled = true;
			gridEX.UseNewLayoutApproach = false;
			gridEX.UseRightToLeftCompatibleTextBox = true;
			gridEX.VerticalThumbTrack = true;
			gridEX.VMargin = 10;
			gridEX.VScrollBehavior = GridScrollbarMode.Disabled;
			gridEX.VScrollPixel = true;
			gridEX.WatermarkString = null;
			gridEX.WrapByColumns = false;
			gridEX.CellClick += new GridCellClickEventHandler(gridEX_CellClick);
			// 
			// gridIO
			// 
			gridIO.ActivateCurrentCellBehavior = (GridCellActivateAction)10;
			gridIO.ClickedOnDisabledCellBehavior = (GridClickedOnDisabledCellBehavior)2;
			gridIO.ColCount = 7;
			gridIO.ColWidthEntries.AddRange(new GridColWidth[] {
				new GridColWidth(0, 13),
				new GridColWidth(1, 84),
				new GridColWidth(2, 69),
				new GridColWidth(3, 288),
				new GridColWidth(4, 266),
				new GridColWidth(5, 23),
				new GridColWidth(6, 173),
				new GridColWidth(7, 66)});
			gridIO.CoveredRanges.AddRange(new GridRangeInfo[] {
				GridRangeInfo.Cells(2, 4, 2, 5),
				GridRangeInfo.Cells(1, 1, 1, 7)});
			gridIO.DefaultColWidth = 100;
			gridIO.DefaultRowHeight = 23;
			gridIO.ForceGridToExactSize = false;
			gridIO.ForceVerticalFitToParent = false;
			gridIO.ForeColor = SystemColors.ControlText;
			gridIO.HighlightFrozenLine = false;
			gridIO.HMargin = 10;
			gridIO.HorizontalThumbTrack = true;
			gridIO.HScrollBehavior = GridScrollbarMode.Disabled;
			gridIO.HScrollPixel = true;
			gridIO.Location = new Point(3, 408);
			gridIO.MaxRows = -1;
			gridIO.Name = "gridIO";
			gridIO.Properties.BackgroundColor = Color.AliceBlue;
			gridIO.Properties.MarkColHeader = false;
			gridIO.Properties.MarkRowHeader = false;
			gridRangeStyle39.Range = GridRangeInfo.Col(5);
			gridRangeStyle39.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle40.Range = GridRangeInfo.Cell(1, 1);
			gridRangeStyle40.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle40.StyleInfo.Text = "$Input, Output and Error Handling";
			gridRangeStyle41.Range = GridRangeInfo.Cell(1, 2);
			gridRangeStyle41.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle41.StyleInfo.Text = "";
			gridRangeStyle42.Range = GridRangeInfo.Cell(1, 3);
			gridRangeStyle42.StyleInfo.BaseStyle = "";
			gridRangeStyle42.StyleInfo.Text = "";
			gridRangeStyle43.Range = GridRangeInfo.Cell(2, 1);
			gridRangeStyle43.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle44.Range = GridRangeInfo.Cell(2, 2);
			gridRangeStyle44.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle44.StyleInfo.Text = "$Enabled";
			gridRangeStyle45.Range = GridRangeInfo.Cell(2, 3);
			gridRangeStyle45.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle45.StyleInfo.Text = "$Type";
			gridRangeStyle46.Range = GridRangeInfo.Cell(2, 4);
			gridRangeStyle46.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle46.StyleInfo.Text = "$Filename";
			gridRangeStyle47.Range = GridRangeInfo.Cell(2, 6);
			gridRangeStyle47.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle47.StyleInfo.Text = "Encoding";
			gridRangeStyle48.Range = GridRangeInfo.Cell(2, 7);
			gridRangeStyle48.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle48.StyleInfo.Text = "$Append";
			gridRangeStyle49.Range = GridRangeInfo.Cell(3, 1);
			gridRangeStyle49.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle49.StyleInfo.Text = "$Input";
			gridRangeStyle50.Range = GridRangeInfo.Cells(3, 5, 5, 5);
			gridRangeStyle50.StyleInfo.Text = "";
			gridRangeStyle51.Range = GridRangeInfo.Cell(3, 7);
			gridRangeStyle51.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle52.Range = GridRangeInfo.Cell(4, 1);
			gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle52.StyleInfo.Text = "$Output";
			gridRangeStyle53.Range = GridRangeInfo.Cell(5, 1);
			gridRangeStyle53.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle53.StyleInfo.Text = "$Error";
			gridIO.RangeStyles.AddRange(new GridRangeStyle[] {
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
				gridRangeStyle53});
			gridIO.ResizeColsBehavior = (GridResizeCellsBehavior)118;
			gridIO.RightToLeft = RightToLeft.No;
			gridIO.RowCount = 5;
			gridIO.RowHeightEntries.AddRange(new GridRowHeight[] {
				new GridRowHeight(0, 21)});
			gridIO.SerializeCellsBehavior = (GridSerializeCellsBehavior)2;
			gridIO.Size = new Size(1009, 187);
			gridIO.SizingParent = this;
			gridIO.SmartSizeBox = false;
			gridIO.TabIndex = 1;
			gridIO.ThemesEnabled = true;
			gridIO.UseNewLayoutApproach = false;
			gridIO.UseRightToLeftCompatibleTextBox = true;
			gridIO.VerticalThumbTrack = true;
			gridIO.VMargin = 10;
			gridIO.VScrollBehavior = GridScrollbarMode.Disabled;
			gridIO.VScrollPixel = true;
			gridIO.WatermarkString = null;
			gridIO.WrapByColumns = false;
			// 
			// ExternTestOverview
			// 
			AutoScaleMode = AutoScaleMode.None;
			AutoScroll = true;
			Controls.Add(gridIO);
			Controls.Add(gridEX);
			Name = "ExternTestOverview";
			Size = new Size(1030, 746);
			((System.ComponentModel.ISupportInitialize)gridEX).EndInit();
			((System.ComponentModel.ISupportInitialize)gridIO).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Adds or removes one environment variable at a stored list index. The index is -1 for an
		/// add until NewEntry sets it.
		/// </summary>
		protected class EnvironmentVarInsertDeleteAction : Obsaro.Util.GridRowInsertDeleteAction<EnvironmentVar>
		{
			/// <summary>
			/// The list index the action inserts at or removes from. It is kept for later undo and
			/// redo.
			/// </summary>
			private int					m_ixPosition;
			/// <summary>
			/// The step whose EnvironmentVars list this action changes.
			/// </summary>
			private ExternStep			m_oTest;

			/// <summary>
			/// Row column 0 is given to the base class. oItem is null for an add and the variable
			/// being dropped for a drop.
			/// </summary>
			internal EnvironmentVarInsertDeleteAction(BoundGrid oGrid, int ixRow, EnvironmentVar oItem,
															int ixPosition, ExternStep oTest) : base(oGrid, ixRow, 0, oItem)
			{
				m_oTest = oTest;
				m_ixPosition = ixPosition;
			}
			// An add or drop changes the grid's rows, so undo and redo rebuild it as CellChanged does.
			public override bool RequiresFullResync { get { return true; } }
			protected override void InsertEntry(int ixPosition, EnvironmentVar oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				// On Execute an add's entry is already in the list, placed there by NewEntry, so only
				// undo (of a drop) or redo (of an add) inserts it again at the recorded position.
				if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
				{
					m_oTest.EnvironmentVars.Insert(m_ixPosition, oEntry);
				}
			}
			protected override void DeleteEntry(EnvironmentVar oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				// Removes by stored index, not by oEntry, so the index must still point at that
				// entry when this runs.
				m_oTest.EnvironmentVars.RemoveAt(m_ixPosition);
			}
			protected override EnvironmentVar NewEntry()
			{
				EnvironmentVar oNewItem = new EnvironmentVar();
				m_oTest.EnvironmentVars.Add(oNewItem);
				// The new entry is appended, so its position is the last index. With 2 existing
				// variables it becomes 2.
				m_ixPosition = m_oTest.EnvironmentVars.Count - 1;
				return oNewItem;
			}
		}

		/// <summary>
		/// A cell change for the completion combo that also rebuilds the detail cell. As a nested
		/// class it can call the panel's private SetCompletionDetail through m_oPanel.
		/// </summary>
		private class CompletionDetailAction : GridCellChangeAction
		{
			private ExternTestOverview m_oPanel;
			private ExternStep m_oTest;
			/// <summary>
			/// Despite its name this holds the detail column (DET1), not the completion column.
			/// </summary>
			private int		   m_ixCompletionCol;
			public CompletionDetailAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
			   object oOldValue, int ixCompletionCol, ExternStep oTest, ExternTestOverview oPanel)
				: base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
			{
				m_ixCompletionCol = ixCompletionCol;
				m_oTest           = oTest;
				m_oPanel          = oPanel;
			}

			public override string Description
			{
				get
				{
					// A fixed description text, the same as the designer's label for the
					// completion row.
					return "$Upon Completion" ;
				}
			}

			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				// The base action runs first, so the detail is rebuilt only after the value change
				// it depends on.
				base.Act(eAction);
                // On Execute CellChanged has already rebuilt the detail cell, so only undo and redo
                // rebuild it for the value they put back.
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
				{
					m_oPanel.SetCompletionDetail(m_ixRow, m_ixCompletionCol, m_oTest);
				}
			}
		}
	}
}
