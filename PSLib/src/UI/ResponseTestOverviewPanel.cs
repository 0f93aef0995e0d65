/*
 * Shows and edits one generic response test as a set of grids around a test-point list and a plot.
 * ResyncToModel picks the test: the dispatcher's current test, or in history mode the test stored
 * with the selected run. It runs the calculations, fills each grid through ResyncGridToModel and
 * then places the controls with LayoutThisPanel, which the m_bIgnoreLayout flag guards. User edits
 * come back through CellChanged and the menu and button handlers. Each builds an UndoRedoAction,
 * records it with DoAction and calls NotifyModelChanged. The nested action classes call back into
 * the panel's cleanup methods to restore dependent state on undo and redo. In history mode every
 * grid is read-only and no calculation is run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using EFault = Obsaro.F6.Model.EFaultType;
using EFaultPhases = Obsaro.F6.Model.EFaultPhases;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Overview panel given when a Usage is opened in the navigator.
	/// </summary>
	public class ResponseTestOverviewPanel : ResponseTestLeafPanelBase
	{
		#region Constants and Enumerations


		/// <summary>
		/// Used in two places: as the pixel width of the drop-down on the last states row, and as
		/// the lower bound for the test points control height in LayoutThisPanel.
		/// </summary>
		private const int MACROCOUNT = 100;
		/// <summary>
		/// Marker letters for parameter rows: the parameter at index ix shows ALPHA[ix], so index 0
		/// shows 'A', and only indexes 0 to 11 have a letter.
		/// </summary>
		private const string ALPHA = "ABCDEFGHIJKL";

		/// <summary>
		/// First gridParameters row that holds a parameter; row 1 is the banner and row 2 is the
		/// Name/Value header, which InitializeLiterals writes at s_ixRow1stParam - 1.
		/// </summary>
		private const int s_ixRow1stParam = 3;

		// Column specifications
		protected const int ID = 1;
		protected const int DC = 2;
		protected const int LBL = 3;
		protected const int CHI = 3;
		protected const int CLO = 4;
		/// <summary>
		/// ACTN is the header column of the action block and equals m_ixStartCol; BPUL, BPCM, BPLR
		/// and BLRV are the label, combo, L/R label and L/R value columns of the binary-search row
		/// that ResyncStatesGrid adds.
		/// </summary>
		protected const int ACTN = 6;
		protected const int BPUL = 5;
		protected const int BPCM = 9;
		protected const int BPLR = 11;
		protected const int BLRV = 13;

		// Sense Input Row Spec
		private const int BNR = 1;
		/// <summary>
		/// Rows of gridSense: the two header rows, the S1 and S2 sense input rows, then the sense
		/// type, delay and duration rows whose values sit in column 4, then the jumpers banner and
		/// value rows; JMPV is also used as a column index in OnLoad.
		/// </summary>
		private const int HD1 = 2;
		private const int HD2 = 3;
		private const int S1 = 4;
		private const int S2 = 5;
		private const int STYP = 7;
		private const int SDLY = 8;
		private const int SDUR = 9;
		private const int JMPH = 11;
		private const int JMPV = 12;

		// Info Heading Blank Column
		private const int SCHN = 1;
		/// <summary>
		/// Columns of gridSense for a sense input row: channel ID button, trigger label,
		/// connections, and at SCON + 1 the condition image; DRIL holds the jumper details button.
		/// </summary>
		private const int CHID = 2;
		private const int CLBL = 3;
		private const int SCON = 4;
		private const int TYPE = 5;
		private const int DRIL = 6;

		// Sense info rows
		private const int SHDR = 2;
		private const int SDAT = 4;


		//once we initially start the system, the number of columns in the state grid does not vary (no columns are added or hidden)
		//so we can save time and assume that every resync will have the same columns, instead of recalculating every time
		private const int s_icColsInState = 4;

		/// <summary>
		/// Rows 1 to 3 of gridStates are the banner and two header rows, so the source at index
		/// ixSrc sits in row 4 + ixSrc; for example the third source (index 2) is row 6.
		/// </summary>
		private const int s_ixRowFirstSource = 4;

		/// <summary>
		/// Columns of gridParameters: marker letter, name, value and qualifier; IOrV is column 3 of
		/// gridFaultInfo, where the equation menu button sits.
		/// </summary>
		private const int CHR = 1;
		private const int TTL = 2;
		private const int NAM = 2;
		private const int PVL = 3;
		private const int QUA = 4;
		private const int IOrV = 3;

		/// <summary>
		/// Rows of gridFaultInfo below the fault type (row 2) and fault value (row 3) rows:
		/// equation, K factor, angle, generated sources and action angle offset.
		/// </summary>
		private const int EQUA = 4;
		private const int KFAC = 5;
		private const int ANGL = 6;
		private const int GSRC = 7;
		private const int AAO = 8;

		/// <summary>
		/// Choice shown in the binary-search row of the states grid: Prefault corresponds to
		/// AdvancedBinarySearch being true and Offset to false; ResyncStatesGrid reads it from the
		/// model and BetweenPulsesCleanup writes it back.
		/// </summary>
		public enum EBetweenPulses
		{
			Prefault,
			Offset
		}
		#endregion


		#region Fields


		/// <summary>
		/// Guard against nested layout: ResyncToModel sets it while the grids rebuild, and
		/// LayoutThisPanel sets it while moving controls, so the SizeChanged events those steps
		/// raise return at once instead of starting another layout pass.
		/// </summary>
		private bool m_bIgnoreLayout;
		/// <summary>
		/// Fixed at construction; true when the panel shows a past run. It selects where the test
		/// comes from and, through PanelReadOnly, locks every editable cell.
		/// </summary>
		private readonly bool m_bIsHistoryUsage;

		/// <summary>
		/// Computed on each ResyncToModel; when true, ResyncParametersGrid appends an extra close
		/// angle row after the parameters.
		/// </summary>
		private bool m_bShowCloseAngle;

		/// <summary>
		/// Replaced on every ResyncToModel; while it is null, LayoutThisPanel returns at once.
		/// </summary>
		private GenericResponseTest m_oInnerGRT; //have to keep track of this ourselves, the base class is not at all consistent

		/// <summary>
		/// The equation menu is built once in OnLoad; the move up/down menu is built on first use
		/// in ShowMoveSourceUpDownMenu and then reused with a new source index each time.
		/// </summary>
		private PopupMenu m_oEquationMenu;
		private PopupMenu m_oMenuMoveSrcUpDown;

		/// <summary>
		/// Backing value of the between-pulses combo; ResyncStatesGrid overwrites it from the model
		/// each time it runs for a binary search test.
		/// </summary>
		private EBetweenPulses m_eBetweenPulses;

		/// <summary>
		/// Null in history mode. Otherwise it is taken from the test after PerformAllCalculations,
		/// or replaced by FaultChangeCleanup. ResyncStatesGrid asks it which sources the fault
		/// model controls.
		/// </summary>
		private FaultCalculation m_oFaultCalculation;
		#endregion

		#region Properties

		/// <summary>
		/// Bound to the states grid combo by SetEnumBinding; the setter only stores the value, and
		/// the model is updated later when BetweenPulsesGridAction calls BetweenPulsesCleanup.
		/// </summary>
		public EBetweenPulses BetweenPulses
		{
			get { return m_eBetweenPulses; }
			set
			{
				m_eBetweenPulses = value;
			}
		}
		/// <summary>
		/// Hands the base class this panel's plot and states grid controls.
		/// </summary>
		protected override GRTPointsPlot PointsPlot
		{
			get { return plot1; }
		}

		protected override BoundGrid StatesGrid
		{
			get { return gridStates; }
		}

		/// <summary>
		/// Same as history mode; every read-only and disabled cell setting in the resync methods
		/// keys off this value.
		/// </summary>
		protected bool PanelReadOnly
		{
			get { return m_bIsHistoryUsage; }
		}

		/// <summary>
		/// The base class and CellChanged map a states grid row to a SourceInfo index by
		/// subtracting this value.
		/// </summary>
		protected override int StatesGridRowFirstSource
		{
			get { return s_ixRowFirstSource; }
		}

		/// <summary>
		/// Index of the characteristic combo; -1 when nothing is selected.
		/// </summary>
		protected override int SelectedCharacteristic
		{
			get { return cmbCharacteristic.SelectedIndex; }
		}

		/// <summary>
		/// Null while no test is loaded; otherwise the help ID mapped from the test's macro.
		/// </summary>
		public override string HelpContext
		{
			get
			{
				if (GRT == null)
					return null;

				return Obsaro.F6.Util.HelpContextMap.GetProtestMacroHelpID(GRT.ProtestMacro);
			}
		}

		#endregion
		/// <summary>
		/// Parameterless form builds the editable (non-history) panel.
		/// </summary>
		public ResponseTestOverviewPanel()
			: this(false)
		{
		}

		/// <summary>
		/// Cleared after the first OnActivated, so the width nudge there happens only once per
		/// panel.
		/// </summary>
		bool m_bOneTimeHack = true;
		/// <summary>
		/// Stays -1 until the combo is first clicked; cmbCharacteristic_SelectedIndexChanged
		/// records an undo step only once this is zero or more.
		/// </summary>
		private int m_iOldcmbCharacteristicIndex = -1;

		/// <summary>
		/// Order matters: InitializeComponent creates the controls that InitializeGrids and
		/// InitializeLiterals write into, and m_ixStartCol must be set first because
		/// InitializeGrids freezes columns from it.
		/// </summary>
		public ResponseTestOverviewPanel(bool bIsHistoryUsage)
		{
			m_bIsHistoryUsage = bIsHistoryUsage;
			// First action column of gridStates: the amplitude, phase and frequency blocks start
			// at columns 6, 9 and 12, matching the header writes at m_ixStartCol, +3 and +6.
			m_ixStartCol = 6;

			InitializeComponent();

			InitializeGrids();

			InitializeLiterals();

			ctrlTestPoints.IsHistory = m_bIsHistoryUsage;
			plot1.IsHistory = m_bIsHistoryUsage;

			splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
			splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);

			Dock = DockStyle.Fill;

			// Any size change of a grid or the static plot panel re-runs the layout;
			// m_bIgnoreLayout stops the moves made by LayoutThisPanel from looping back into it.
			gridParameters.SizeChanged += widget_SizeChanged;
			gridStates.SizeChanged += widget_SizeChanged;
			gridSense.SizeChanged += widget_SizeChanged;
			pnlUsagePlot.SizeChanged += widget_SizeChanged;
			btnConfigure.Click += btnConfigure_Click;

			ctrlTestPoints.ValuesChanged += ctrlTestPoints_ValuesChanged;
			ctrlTestPoints.SelectionChanged += ctrlTestPoints_SelectionChanged;
			ctrlTestPoints.NavigateTestPointsRequested += ctrlTestPoints_NavigateTestPointsRequested;
			cmbCharacteristic.SelectedIndexChanged += cmbCharacteristic_SelectedIndexChanged;
			cmbCharacteristic.Click += cmbCharacteristic_Click;
			gridStates.PushButtonClick += gridStates_PushButtonClick;
			gridStates.PopupContextMenuCreated += gridStates_PopupContextMenuCreated;
			gridDiffDetails.PushButtonClick += gridDiffDetails_PushButtonClick;
			gridStates.CurrentCellShowingDropDown += betweenPulsesComboBox_ShowingDropDown;
			gridStates.CellClick += gridStates_CellClick;
			splitContainerAdv1.SplitterMoved += splitContainerAdv1_SplitterMoved;
			plot1.BringToFront();
			plot1.PlotLabel.Visible = false;

			// the default behavior is to try to keep all items visible on the screen
			// this means that if it is too wide it will shrink the characteristic choice
			// this makes it look very small when there are only a few choices
			// instead, we set a priority so that it will just grow off the window instead
			cmbCharacteristic.DropDownWidth = 3 * cmbCharacteristic.Width;

			// this is read only no matter what
			gridSense.Rows.Hidden[7] = true;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			PreferredLocation = new Point(5, 10);

			// Puts the test points control, the plot, the static plot panel and the parameters
			// grid 10 pixels below the description panel.
			int ixNextTop = pnlDescription.Bottom + 10;

			ctrlTestPoints.Location = new Point(5, ixNextTop);
			plot1.Top = pnlUsagePlot.Top = gridParameters.Top = ixNextTop;
			gridParameters.Properties.BackgroundColor = BackColor;
			gridStates.Properties.BackgroundColor = BackColor;
			gridSense.Properties.BackgroundColor = BackColor;
			gridFaultInfo.Properties.BackgroundColor = BackColor;
			gridDiffDetails.Properties.BackgroundColor = BackColor;

			// set the control panel button to not look disabled anymore
			gridStates.SetCellDisabled(BNR, m_ixStartCol + 6, false);
			gridStates.SetCellReadOnly(BNR, m_ixStartCol + 6, false);
			// JMPV (12) is used here as a column index: the button cell takes the banner
			// background of cell (1, 1) so it blends into the banner.
			gridStates[BNR, JMPV].Interior = gridStates[BNR, BNR].Interior;

			// ResyncFaultGrid binds this menu to the equation button cell, and
			// faultEquation_clicked reads the enum value from each item's Tag.
			BuildFaultEquationMenu();
		}

		public override void OnActivated()
		{
			base.OnActivated();

			// Only the first activation after construction changes the width.
			if (!m_bOneTimeHack)
				return;

			// why? there is a bug in the plot graphical component that deletes any markers when it is redrawn
			// this causes it to redraw, because it is only redrawn when something new shows up
			int width = Width;
			Width = width + 1;

			m_bOneTimeHack = false;
		}



		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			LayoutThisPanel();
		}

		private void widget_SizeChanged(object sender, EventArgs e)
		{
			LayoutThisPanel();
		}

		private void splitContainerAdv1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
		{
			LayoutThisPanel();
		}

		/// <summary>
		/// The plot marker always follows the selected point; only in the editor is the index also
		/// written to the test, and it is notified without a full resync.
		/// </summary>
		private void ctrlTestPoints_SelectionChanged(object sender, EventArgs e)
		{
			PointsPlot.MarkerChanged(ctrlTestPoints.SelectedTestPointIndex);
			if (!m_bIsHistoryUsage)
			{
				GRT.ResponseTest.SelectedPointIndex = ctrlTestPoints.SelectedTestPointIndex;
				NotifyModelChanged(false);
			}
		}

		private void ctrlTestPoints_ValuesChanged(object sender, EventArgs e)
		{
			PointsPlot.UpdateAll();
		}

		/// <summary>
		/// Opens the configuration dialog modally with the panel disabled. On OK, a test that
		/// already has results asks the user to confirm deleting them. Only then is the dialog
		/// applied, the results cleared, a full resync requested and the navigator refreshed.
		/// Cancel at either step leaves the test as it was.
		/// </summary>
		private void btnConfigure_Click(object sender, EventArgs e)
		{
			using (ResponseConfigDialog dlg = new ResponseConfigDialog(GRT))
			{
				// Centers the dialog horizontally, with 1 as the smallest left: panel 1244 wide
				// and dialog 400 wide gives left 422; a dialog wider than the panel gets left 1.
				dlg.Left = Math.Max(1, (Width - dlg.Width) / 2);
				dlg.Top = pnlDescription.Bottom;
				// The left and top set above are panel coordinates; the dialog needs screen
				// coordinates.
				dlg.Location = PointToScreen(dlg.Location);
				Enabled = false;
				if (DialogResult.OK == dlg.ShowDialog(this))
				{
					if (!GRT.HasAnyResults || DialogResult.OK == MessageBox.Show(this, SR.WarningDeleteResults, CysaRo.LocalizedStrings.SR.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
					{
						dlg.ApplyToTest(GRT);
						GRT.ClearResults(null, EClearResultsSelector.Normal);
						NotifyModelChanged(true);
						PSDispatcher.UpdateTestNavigator();
					}
				}
				Enabled = true;
			}
		}

		/*** 
		 * Something happening in initialization causes the SelectedIndexChanged event to be called before the object is ready (can be seen below).
		 * We need to record the init index for the undo/redo stack.
		 */
		private void cmbCharacteristic_Click(object sender, EventArgs e)
		{
			m_iOldcmbCharacteristicIndex = cmbCharacteristic.SelectedIndex;
		}


		/// <summary>
		/// Snapshots the expected values before UpdateCharacteristics rewrites them for the new
		/// characteristic. After the change it snapshots them again and records both snapshots,
		/// each with its combo index, in one CharacteristicChangeAction.
		/// </summary>
		private void cmbCharacteristic_SelectedIndexChanged(object sender, EventArgs e)
		{
			List<TestPoint> cBeforeTestPoints = GetTestPointValues();

			UpdateCharacteristics();

			// strange things happen here. If m_iOldCmbCharacteristicIndex is negative, this is happening during initialization and it must be skipped
			if (m_iOldcmbCharacteristicIndex >= 0 && !m_bIgnoreCharacteristicsEvents)
			{
				List<TestPoint> cAfterTestPoints = GetTestPointValues();
				var oCharactersticHolderBefore = new CharacteristicHolder(cBeforeTestPoints, m_iOldcmbCharacteristicIndex);
				var oCharactersticHolderAfter = new CharacteristicHolder(cAfterTestPoints, cmbCharacteristic.SelectedIndex);
				UndoRedoAction oAction = new CharacteristicChangeAction(oCharactersticHolderBefore, oCharactersticHolderAfter, this);
				DoAction(oAction);
			}

		}

		/// <summary>
		/// Copies only the expected value's current value, formula and operation of each
		/// characteristic test point, in list order; ReplaceTestPointValues writes them back by the
		/// same position.
		/// </summary>
		private List<TestPoint> GetTestPointValues()
		{
			List<TestPoint> cTestPoints = new List<TestPoint>();

			foreach (TestPoint cOldTestPoint in m_oInnerGRT.ResponseTest.CharacteristicTestPoints)
			{
				//clones the TestPoint and stores it in the undo/redo stack
				TestPoint cHolder = new TestPoint();
				cHolder.Expected.Value.CurrentValue = cOldTestPoint.Expected.Value.CurrentValue;
				cHolder.Expected.Value.Formula = cOldTestPoint.Expected.Value.Formula;
				cHolder.Expected.Operation = cOldTestPoint.Expected.Operation;
				cTestPoints.Add(cHolder);

			}
			return cTestPoints;
		}

		/// <summary>
		/// Cell (2, 4) is the Select push button. The formula list depends on whether the test acts
		/// on current. A choice is applied only on OK with a selected index of zero or more. The
		/// state before applying is kept for undo. The dialog is disposed whether or not a choice
		/// was made.
		/// </summary>
		private void gridDiffDetails_PushButtonClick(object sender, GridCellPushButtonClickEventArgs e)
		{
			if (e.RowIndex == 2 && e.ColIndex == 4)
			{
				List<PlotxxFormulaInfo> cFormulaList = GetFormulaList();

				DifferentialFormulaDialog oDlg = new DifferentialFormulaDialog(cFormulaList);
				if (oDlg.ShowDialog(TopLevelControl) == DialogResult.OK && oDlg.SelectedIndex >= 0)
				{
					ResponseTestSearchBase oDiffTest = (ResponseTestSearchBase)m_oInnerGRT.ResponseTest;
					// GetDifferentialInfo copies the three strings into a new object, so this
					// snapshot keeps the old label and formulas after ApplyStandardFormula changes
					// the live object.
					DifferentialInfo cDifferentialInfoBefore = GetDifferentialInfo(oDiffTest);
					oDiffTest.DifferentialInfo.ApplyStandardFormula(cFormulaList[oDlg.SelectedIndex]);
					NotifyModelChanged(true);
					UndoRedoAction oAction = new DifferentialSwapAction(cDifferentialInfoBefore, true, this);
					DoAction(oAction);

				}
				oDlg.Dispose();
			}
		}

		private void gridStates_PushButtonClick(object sender, GridCellPushButtonClickEventArgs e)
		{
			// Opens the compatible control panel for the test, starting at the point selected in
			// the test points list.
			PSDispatcher.ShowCompatibleControlPanel(m_oInnerGRT, ctrlTestPoints.SelectedTestPointIndex);
		}

		private void gridStates_CellClick(object sender, GridCellClickEventArgs e)
		{
			// Only a right click on the name column of a source row opens the move menu; header
			// rows 1 to 3 are ignored.
			if (e.ColIndex == 1 && e.RowIndex >= s_ixRowFirstSource && e.MouseEventArgs.Button == MouseButtons.Right)
			{
				ShowMoveSourceUpDownMenu(e.RowIndex);
			}
		}

		private void menuMoveUpDown_ItemClick(object oSender, EventArgs e)
		{
			// The clicked item's Tag carries the move action, and the parent item's Tag carries
			// the source index set by ShowMoveSourceUpDownMenu; SV sources are passed -1 as their
			// terminal position.
			var eAction = (SourceEditorLeafPanelBase.EMenuAction)((BarItem)oSender).Tag;
			Source oSrc = m_oTest.Sources[(int)m_oMenuMoveSrcUpDown.ParentBarItem.Tag];
			ReconfigureSource(eAction, oSrc, oSrc.Config, oSrc.IsSVSource ? -1 : oSrc.Config.TerminalPosition);
		}

		private void m_oEquationMenu_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			// K-factor equations stay enabled only for phase sets whose name contains N; the other
			// items are always enabled.
			bool bShowKs = IsGroundFault(m_oInnerGRT.ResponseTest.FaultPhases);
			foreach (BarItem oItem in m_oEquationMenu.ParentBarItem.Items)
			{
				oItem.Enabled = bShowKs || !IsKEquation((EFaultEquation)oItem.Tag);
			}

			// Cancelling the popup keeps the menu closed in history mode.
			e.Cancel = PanelReadOnly;
			
		}

		/// <summary>
		/// Decides by enum name: an equation counts as a K equation when its name contains a
		/// capital K, so KAngle055x counts.
		/// </summary>
		private bool IsKEquation(EFaultEquation eFaultEquation)
		{
			return eFaultEquation.ToString().Contains("K");
		}

		/// <summary>
		/// Decides by enum name: AN, BN and CN contain N and count as ground faults; AB, BC, CA and
		/// ABC do not.
		/// </summary>
		private bool IsGroundFault(Obsaro.F6.Model.EFaultPhases eFaultPhases)
		{
			return eFaultPhases.ToString().Contains("N");
		}
		

		/// <summary>
		/// Widens the drop-down to MACROCOUNT pixels, keeping its height, only when the current
		/// cell is on the grid's last row; for a binary search test that is the between-pulses row.
		/// </summary>
		protected void betweenPulsesComboBox_ShowingDropDown(object oSender, GridCurrentCellShowingDropDownEventArgs e)
		{
			GridControl oGrid = oSender as GridControl;
			if (oGrid != null && oGrid.CurrentCell.RowIndex == oGrid.RowCount)
				e.Size = new Size(MACROCOUNT, e.Size.Height);
		}

		/// <summary>
		/// Choosing the current equation again does nothing. UserDefined moves the current cell to
		/// the equation text cell so the user can type a formula. Any other choice reprocesses the
		/// impedance results at once. Either way a full resync follows.
		/// </summary>
		private void faultEquation_clicked(object oSender, EventArgs e)
		{
			ImpedanceInfo cImpedanceInfo = ((ResponseTestSearchBase)m_oInnerGRT.ResponseTest).ImpedanceInfo;
			EFaultEquation eOld = cImpedanceInfo.FaultEquationSelector;
			EFaultEquation eNew = (EFaultEquation)((BarItem)oSender).Tag;

			if (eOld == eNew)
				return;

			cImpedanceInfo.FaultEquationSelector = eNew;

			if (eNew == EFaultEquation.UserDefined)
			{
				gridFaultInfo.CurrentCell.MoveTo(EQUA, 2);
			}
			else
			{
				m_oInnerGRT.ReprocessImpedanceResults();
			}

			NotifyModelChanged(true);
		}

		/// <summary>
		/// History mode jumps to the results tabulation; the editor jumps to the test points
		/// details tab.
		/// </summary>
		private void ctrlTestPoints_NavigateTestPointsRequested(object sender, EventArgs e)
		{
			// If we are in history mode then navigate results grid
			if (m_bIsHistoryUsage)
				Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation, true);
			else
				Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
		}


		protected override void ResyncToModel()
		{
			// A different test object clears the undo and redo stacks, because the recorded
			// actions hold references into the previous test.
			if (m_oTest != PSDispatcher.Test)
			{
				ResetActionStacks();
			}
			m_oTest = PSDispatcher.Test;

			// Lookup the GRV - was it changed?
			GenericResponseTest oNewGRT = null;
			// In history the test comes from the selected run's conditions; with no conditions the
			// inner test becomes null and the method returns before touching any grid.
			if (m_bIsHistoryUsage)
			{
				TestConditions cConditions = PSDispatcher.SelectedTestRun.TestConditions;
				if (cConditions != null)
					oNewGRT = (GenericResponseTest)cConditions.Test;
			}
			else
			{
				oNewGRT = (GenericResponseTest)PSDispatcher.Test;
			}
			// Kept for the splitter adjustment near the end, which runs only when the shown test
			// object changed.
			bool bChanged = m_oInnerGRT != oNewGRT;
			m_oInnerGRT = oNewGRT;
			if (m_oInnerGRT == null)
				return;

			// GenerateFaultSources is brought in line with FaultPhases before any calculation or
			// grid uses it.
			MakeGenerateFaultSourcesValid();

			// History runs keep their recorded values, so no calculation is run and there is no
			// fault calculation to consult.
			if (!m_bIsHistoryUsage)
				m_oInnerGRT.PerformAllCalculations();
			m_oFaultCalculation = m_bIsHistoryUsage ? null : m_oInnerGRT.FaultCalculation;

			bool bIsDifferential = m_oInnerGRT.ResponseTest.IsDifferentialTest;
			EFunctionType eCharacteristicType = m_oInnerGRT.ResponseTest.CharacteristicType;

			// Only these three characteristic types count as fault tests and show the fault
			// details grid.
			bool bIsFaultTest =
				eCharacteristicType == EFunctionType.Zone ||
				eCharacteristicType == EFunctionType.CurrentTime ||
				eCharacteristicType == EFunctionType.VoltageTime;

			// hide the close angle textbox unless it makes sense to
			m_bShowCloseAngle = m_oInnerGRT.ResponseTest is ResponseTestSearchBase && m_oInnerGRT.RampMode == ERampMode.Angle;
			// For an angle ramp, the close angle row is shown unless both the lag and the lead
			// expectations are set.
			if (m_bShowCloseAngle)
			{
				ResponseTestRampAngle oRampTest = (ResponseTestRampAngle)m_oInnerGRT.ResponseTest;
				if (oRampTest.ExpectedValueLag.Operation != EResultExpected.None && oRampTest.ExpectedValueLead.Operation != EResultExpected.None)
					m_bShowCloseAngle = false;
			}

			// hide the configure button unless it has a configure panel
			btnConfigure.Visible = true;
			// Asynchronous tests hide the configure button, and their action parameters and
			// expected values are refreshed before the grids read them.
			if (m_oInnerGRT.ResponseTest is ResponseTestAsynch)
			{
				ResponseTestAsynch oAsynch = (ResponseTestAsynch)m_oInnerGRT.ResponseTest;
				btnConfigure.Visible = false;
				oAsynch.UpdateActionParameters();
				oAsynch.UpdateExpectedValues(ctrlTestPoints.HoldAsyncTimeContant);
			}

			// Each grid refresh below changes grid sizes; the flag stops every one of them from
			// running a layout until all grids are filled.
			m_bIgnoreLayout = true;

			ResyncPictureBox();

			// History uses the relay stored with the run, the editor the relay of the current test
			// plan.
			Relay oRelay = m_bIsHistoryUsage ? PSDispatcher.SelectedTestRun.TestConditions.Relay : PSDispatcher.TestPlan.Relay;
			SetCharacteristicChoices(oRelay, m_oInnerGRT, cmbCharacteristic, lblCharacteristic, m_oInnerGRT.ResponseTest.CharacteristicType);

			TestRun cCurrentRun = m_bIsHistoryUsage ? PSDispatcher.SelectedTestRun : m_oInnerGRT.CurrentTestRun;

			ctrlTestPoints.SetConditions(cCurrentRun, GRT);

			// Parameters and states keep their column widths (true); the sense grid is refreshed
			// without keeping them.
			ResyncSingleGridToModel(gridParameters, true);
			ResyncSingleGridToModel(gridSense, false, true);
			ResyncSingleGridToModel(gridStates, true);

			// The fault and differential grids are shown and refreshed only for their test types,
			// so a hidden grid is not rebuilt.
			gridFaultInfo.Visible = bIsFaultTest;
			gridDiffDetails.Visible = bIsDifferential;
			if (bIsFaultTest)
			{
				ResyncSingleGridToModel(gridFaultInfo, true);
			}
			if (bIsDifferential)
			{
				ResyncSingleGridToModel(gridDiffDetails, true);
			}
			m_bIgnoreLayout = false;

			lblDescription.Text = GRT.Description;
			lblProtest.Text = SR.ResponseOverview_ProtestEquiv(F6.F6Shared.Localizer.EnumString(typeof(EProtestGRT), GRT.ProtestMacro));
			ctrlTestPoints.Resync();

			LayoutThisPanel();

			// The base resync runs after this panel's grids and before the plot is built for the
			// current characteristic.
			base.ResyncToModel();

			plot1.BuildNewPlot(cCurrentRun, GRT, CurrentCharacteristic, CurrentCharIsUnder);

			// Only when a new test object is shown, the splitter moves down to 10 pixels below the
			// lowest top-half control and never moves up. For example, a distance of 470 with the
			// lowest bottom at 500 becomes 510; with the lowest bottom at 300 it stays 470.
			if (bChanged)
			{
				bool bHasChar = cmbCharacteristic.Items.Count > 1;

				int iBottom = Math.Max(
					gridParameters.Bottom,
					Math.Max(bHasChar ? cmbCharacteristic.Bottom : 0, ShowPlot ? plot1.Bottom : pnlUsagePlot.Bottom)
					);

				if (GRT.ResponseTest.IsImpedanceTest)
				{
					iBottom = Math.Max(iBottom, gridFaultInfo.Bottom);
				}

				iBottom = Math.Max(splitContainerAdv1.SplitterDistance, 10 + iBottom);

				if (splitContainerAdv1.SplitterDistance != iBottom)
				{
					splitContainerAdv1.SplitterDistance = iBottom;
					LayoutThisPanel();
				}
			}

			// The test points control is locked last, after its conditions and resync above.
			ctrlTestPoints.ReadOnly = PanelReadOnly;
		}

		/// <summary>
		/// Dispatches each grid to its own resync method; any grid other than the four named ones
		/// goes to the differential details grid.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			if (oGrid == gridParameters)
				ResyncParametersGrid();
			else if (oGrid == gridStates)
				ResyncStatesGrid();
			else if (oGrid == gridSense)
				ResyncSenseGrid();
			else if (oGrid == gridFaultInfo)
				ResyncFaultGrid();
			else
				ResyncDifferentialDetailsGrid();
		}

		/// <summary>
		/// Handles every bound cell edit. NavigateTrigger and ShowAmplitude are handled even in
		/// history mode. All other members are handled only when editable: one undo action is built
		/// for the member, other panels' stacks on the same tab are cleared, the action is
		/// recorded, and one notification is raised. A full resync is requested where the change
		/// affects other grids. Menu-driven members record their own action and return early.
		/// </summary>
		public override void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			UndoRedoAction oAction = null;
			// The channel ID button's navigate part jumps to the wired inputs tab and records
			// nothing.
			if (sDataMember == "NavigateTrigger")
			{
                F6Dispatcher.ActivateWiredInputsTab();
                return;
			}
            else if (sDataMember == "ShowAmplitude")
            {
                // Only the test points list depends on ShowAmplitude, so nothing is recorded or
                // notified.
                ctrlTestPoints.Resync();
            }
			else if (!PanelReadOnly)
			{
				bool bRequiresFullResync = false;

				switch (sDataMember)
				{
					case "ActionAngleOffset":
						bRequiresFullResync = true;
						break;
					case "DRILL":
						// The jumper dialog records its own GridCellChangeAction when the user
						// accepts, so this case returns before the shared recording below.
						ShowJumperTextDialog();
                        
						return; // we already recorded the action, do not record it again
						
					case "ForceDCSource":
						// The Tag carries the source index. The action is built before ForceDC
						// changes the source, so it holds the old cell value.
						int ixSource = (int)oTag;
						Source oSrc = (Source)oDataSource;
						oAction = new ForceDCAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, ixSource, m_oInnerGRT, this);
						ForceDC(ixSource, oSrc, m_oInnerGRT, oSrcGrid);
						break;
					case "AmplitudeActionMenu":
						{
							// The menu may change the source's amplitude action. Snapshots taken
							// before and after the menu are compared, and an undo step is recorded
							// only when the action differs. The early return skips the shared
							// recording and notification.
							SourceInfo cInfo = GRT.SourceInfo[ixRow - StatesGridRowFirstSource];
							SourceInfo oInfoBefore = CopyInfoValues(cInfo);
							FireAmplitudeMenu(ixRow, ixColumn);
							SourceInfo oInfoAfter = CopyInfoValues(cInfo);
							if (oInfoBefore.AmplitudeAction != oInfoAfter.AmplitudeAction)
							{
								oAction = new ActionMenuAction(oInfoBefore, oInfoAfter, cInfo, EActionMenuType.Amplitude, oSrcGrid, this);
								DoAction(oAction);
							}
						}
						return; // we already recorded the action, do not record it again
					case "PhaseActionMenu":
						{
							// Same pattern as the amplitude menu, comparing the phase action.
							int ixSrc = ixRow - StatesGridRowFirstSource;
							SourceInfo cInfo = GRT.SourceInfo[ixSrc];
							SourceInfo oInfoBefore = CopyInfoValues(cInfo);
							FirePhaseMenu(ixRow, ixColumn);
							SourceInfo oInfoAfter = CopyInfoValues(cInfo);
							if (oInfoBefore.PhaseAction != oInfoAfter.PhaseAction)
							{
								oAction = new ActionMenuAction(oInfoBefore, oInfoAfter, cInfo, EActionMenuType.Phase, oSrcGrid, this);
								DoAction(oAction);
							}
						}
						return; // we already recorded the action, do not record it again
					case "FrequencyActionMenu":
						{
							// Same pattern as the amplitude menu, comparing the frequency action.
							int ixSrc = ixRow - StatesGridRowFirstSource;
							SourceInfo cInfo = GRT.SourceInfo[ixSrc];
							SourceInfo cOriginalInfo = CopyInfoValues(cInfo);
							FireFreqMenu(ixRow, ixColumn);
							SourceInfo cInfoAfter = CopyInfoValues(cInfo);
							if (cOriginalInfo.FrequencyAction != cInfoAfter.FrequencyAction)
							{
								oAction = new ActionMenuAction(cOriginalInfo, cInfoAfter, cInfo, EActionMenuType.Frequency, oSrcGrid, this);
								DoAction(oAction);
							}
						}
						return; // we already recorded the action, do not record it again
					case "SenseInputType":
						// The sense type decides which sense rows show and whether S2 is bound, so
						// the sense grid is rebuilt at once.
						ResyncSingleGridToModel(gridSense, false);
						break;
					case "FaultPhases":
					case "GenerateFaultSources":
						// Source amplitude and phase values are snapshotted before
						// FaultChangeCleanup recomputes the fault calculation; the action keeps
						// the snapshot to restore on undo.
						List<FaultHolder> cHolder = GetFaultInfo();
						FaultChangeCleanup(null, UndoRedoAction.EUndoRedoAction.Do);
						oAction = new FaultChangeGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, cHolder, this);
						bRequiresFullResync = true;
						break;
					case "Formula":
						// When the current differential label is one of the standard labels for
						// this action type, the label cell is refreshed with an empty string
						// before the formula change is recorded.
						if (DifferentialFormulas.IsStandardLabel(((ResponseTestSearchBase)m_oInnerGRT.ResponseTest).DifferentialInfo.FormulaLabel, IsCurrentTest))
						{
							gridDiffDetails.RefreshBinding(2, 2, string.Empty);
						}
						oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
						bRequiresFullResync = true;
						break;
					case "SelectTrigger":
						// Tag 0 is S1 and any other tag is S2. The old label and the wired input
						// count are kept before the menu. Afterwards, a step is recorded only when
						// the trigger is set and its label changed, with a flag saying whether the
						// count grew; for example 3 inputs before and 4 after records true.
						SenseInput oInput = ((int)oTag == 0) ? m_oInnerGRT.SenseInput1 : m_oInnerGRT.SenseInput2;
						string sOldTriggerLbl = oInput.Trigger == null ? null : oInput.Trigger.Label;
						int iCount = m_oInnerGRT.WiredInputs.Count;
						ShowTriggersMenu(gridSense, ixRow, ixColumn, oInput, (int)oTag != 0);
						SenseInput oInput2 = ((int)oTag == 0) ? m_oInnerGRT.SenseInput1 : m_oInnerGRT.SenseInput2;
						if (oInput2.Trigger != null && sOldTriggerLbl != oInput2.Trigger.Label)
						{
							UndoRedoAction oAction2 = new ResponseTestTriggerSwapAction(sOldTriggerLbl, m_oInnerGRT.WiredInputs.Count > iCount, this, oInput2);
							DoAction(oAction2);
						}
						return; // we already recorded the action, do not record it again
					case "FaultEquation":
					case "KFactor":
					case "KFactAngle_deg":
					case "PhaseCompAngle":
					case "FaultValue":
						// Undo and redo of these members reprocess the impedance results through
						// FaultEquationGridAction.
						oAction = new FaultEquationGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, this);
						bRequiresFullResync = true;
						break;
					case "BetweenPulses":
						// BetweenPulsesGridAction pushes the combo value into the test when it
						// acts.
						oAction = new BetweenPulsesGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, this);
						break;
					case "MaxOnTimeQualifier":
					case "DeltaType":
						// The qualifier changes which holder, units and property the parameter row
						// binds, so the parameters grid is rebuilt at once.
						oAction = new ResyncSingleGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, gridParameters,  false, this);
						ResyncSingleGridToModel(gridParameters, false);
						break;
					case "Amplitude":
					case "Phase":
					case "Frequency":
						// These changes redraw the states grid only, without a full resync.
						oAction = new ResyncSingleGridAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, gridStates, false, this);
						ResyncSingleGridToModel(gridStates, false);
						break;
					case "PresetTap":
					case "ActionTap":
						oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
						bRequiresFullResync = true;
						break;
					default:
						oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
						break;
				}

				// need to do a full resync if this was triggered from a menu
				string sTag = oTag as string;
				// "Action" is the tag the parameter value cells are bound with, and "CLOSE_ANGLE"
				// the tag of the close angle row.
				if ((sTag == "Action") || sTag == "CLOSE_ANGLE")
					bRequiresFullResync = true;

				Dispatcher.MainForm.ClearOtherPanelStacks(EPSMainTabs.Details, ECommonInnerTabs.States);
				DoAction(oAction);
				NotifyModelChanged(bRequiresFullResync);
			}
		}

		/// <summary>
		/// A preference that affects this panel refreshes it now when it is showing, or otherwise
		/// marks it with NeedsResync. ShowActiveCondition triggers a full resync. DropOffCurve
		/// redraws the plot and the test points. ZoneLabelFont redraws only the plot.
		/// </summary>
		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			base.HandlePreferencesChanged(e);
			if (e.IsItemEqual(EPreferenceItem.ShowActiveCondition))
			{
				if (IsShowing)
				{
					Resync();
				}
				else
				{
					NeedsResync = true;
				}
			}
			else if (e.IsItemEqual(EPreferenceItemF6.DropOffCurve))
			{
				if (IsShowing)
				{
					plot1.UpdateAll();
					ctrlTestPoints.Resync();
				}
				else
				{
					NeedsResync = true;
				}
            }
            else if (e.IsItemEqual(EPreferenceItemF6.ZoneLabelFont))
            {
                if (IsShowing)
                {
                    plot1.UpdateAll();
                }
                else
                {
                    NeedsResync = true;
                }
            }
		}

		#region Resync Grids.

		private void ResyncParametersGrid()
		{
			// Rebuilds the grid from two fixed rows, adding one row per action parameter and then
			// the optional close angle row. Column 1 is hidden while the dynamic plot is shown.
			ResponseTestBase cResponseTest = m_oInnerGRT.ResponseTest;
			bool bHasExtraRows = false;

			gridParameters.RowCount = 2;

			gridParameters.HideCols[1] = ShowPlot;

			// set the right number of rows
			int iCount = m_oInnerGRT == null ? 0 : cResponseTest.ActionParameters.Count;
			gridParameters.RowCount += iCount;
			if (iCount != 0)
				gridParameters.SetBaseStyle(EGridBaseStyle.Labeled, GridRangeInfo.Cells(s_ixRow1stParam, CHR, gridParameters.RowCount, TTL));

			// add the parameters one at a time
			for (int ix = 0; ix < iCount; ix++)
			{
				int ixRow = ix + s_ixRow1stParam;

				FormulaHolderBase cHolder = cResponseTest.ActionParameters[ix];
				string sPropertyName = cResponseTest.ActionParameterPropertyNames[ix];
				bool bReadOnly = PanelReadOnly;

				// asynchronous tests also make some parameters read only by the parameter itself, in the
				// editor as in history
				if (cResponseTest is ResponseTestAsynch)
				{
					bReadOnly = bReadOnly || cHolder.Symbol == "SlipFrequency" || cHolder.Symbol == "MaxOnTime";
				}
				// add the character marker for the parameter
				gridParameters.SetCellValue(ixRow, CHR, ALPHA[ix]);
				gridParameters.SetCellValue(ixRow, TTL, cHolder.Name);

				// this is for binary search
				if(cResponseTest.TimeCharacteristicElement != null)
				{
					// For binary search tests, the time dial row shows the relay function's time
					// dial holder, read-only and under a localized title; the tap value row keeps
					// its holder but binds the relay function tap property, also read-only.
					if (cHolder.Symbol == "TimeDial")
					{
						bReadOnly = true;
						sPropertyName = "RelayFunctionTimeDial";
						cHolder = ((ResponseTestMultiple)cResponseTest).RelayFunctionTimeDial;
                        gridParameters.SetCellValue(ixRow, TTL, F6.LocalizedStrings.SR.Action_TimeDial);
                        
					}
					else if (cHolder.Symbol == "TapValue")
					{
						bReadOnly = true;
						sPropertyName = "RelayFunctionTapValue";
					}
				}

				
				string sUnits = cHolder.Units;
				// MaxOnTime on a multiple test uses the qualifier column for the EMaxOnTime
				// choice: as plain text in history, as a bound combo otherwise. Multiplier
				// switches the value binding and units to the multiplier holder.
				if (cHolder.Symbol == "MaxOnTime" && cResponseTest is ResponseTestMultiple)
				{
					bHasExtraRows = true;
					bool bIsMultiplier = ((ResponseTestMultiple) cResponseTest).MaxOnTimeQualifier == EMaxOnTime.Multiplier;
					sPropertyName = bIsMultiplier ? "MaxOnTimeMultiplier" : "MaxOnTime";
					if (bIsMultiplier)
					{
						cHolder = ((ResponseTestMultiple) cResponseTest).MaxOnTimeMultiplier;
						sUnits = cHolder.Units;
					}

					gridParameters.SetBaseStyle(ixRow, QUA, EGridBaseStyle.DefaultReadOnly);
					if(PanelReadOnly)
						gridParameters.SetCellValue(ixRow, QUA, F6.F6Shared.Localizer.EnumString(typeof(EMaxOnTime),((ResponseTestMultiple)cResponseTest).MaxOnTimeQualifier));
					else
						gridParameters.SetEnumBinding(ixRow, QUA, this, null, cResponseTest, "MaxOnTimeQualifier", F6.F6Shared.Localizer, typeof(EMaxOnTime), "SYMB");

				}
				// DeltaValue on a differential test uses the qualifier column for DeltaType;
				// PercentageTap shows the value in "%" instead of the holder's units.
				if (cHolder.Symbol == "DeltaValue" && cResponseTest.IsDifferentialTest)
				{
					bHasExtraRows = true;
					gridParameters.SetBaseStyle(ixRow, QUA, EGridBaseStyle.DefaultReadOnly);
					if (PanelReadOnly)
						gridParameters.SetCellValue(ixRow, QUA, F6.F6Shared.Localizer.EnumString(typeof(EMultiPointValue), ((ResponseTestSearchBase) cResponseTest).DeltaType));
					else
						gridParameters.SetEnumBinding(ixRow, QUA, this, null, cResponseTest, "DeltaType", F6.F6Shared.Localizer, typeof(EMultiPointValue), "SYMB");

					if (((ResponseTestSearchBase) cResponseTest).DeltaType == EMultiPointValue.PercentageTap)
					{
						sUnits = "%";
					}
				}

				// special code to handle the different types
				if (cHolder is FormulaHolder<string>)
					gridParameters.SetTextBinding(ixRow, PVL, this, "Action", cResponseTest, sPropertyName);
				else if (cHolder is FormulaHolderTime)
					gridParameters.SetFormulaTimeBinding(ixRow, PVL, this, "Action", cResponseTest, sPropertyName, SessionPreferences.UnitsTime);
				else
					gridParameters.SetDecimalBinding(ixRow, PVL, this, "Action", cResponseTest, sPropertyName, string.Format("0.0### {0}", Obsaro.Units.UnitsConverterBase.EscapedFormatString(sUnits)));
				gridParameters.SetCellReadOnly(ixRow, PVL, bReadOnly);
			}

			// The qualifier column is shown only when at least one row used it.
			gridParameters.HideCols[4] = !bHasExtraRows;

			if (m_bShowCloseAngle)
			{
				// Pre-increment yields the new last row: two fixed rows plus 3 parameters gives
				// RowCount 5, so the close angle row is 6.
				int ixRow = ++gridParameters.RowCount;
				ResponseTestRampAngle oRampTest = (ResponseTestRampAngle)m_oInnerGRT.ResponseTest;
				gridParameters.SetBaseStyle(EGridBaseStyle.Labeled, GridRangeInfo.Cells(ixRow, CHR, ixRow, TTL));
				gridParameters.SetCellValue(ixRow, TTL, SR.RTOPanel_CloseAngle);
				gridParameters.SetDecimalBinding(ixRow, PVL, this, "CLOSE_ANGLE", oRampTest, "CloseAngle", string.Format("0.0# {0}", Obsaro.Units.UnitsConverterBase.EscapedFormatString(oRampTest.CloseAngle.Units)));
			}
		}

		/// <summary>
		/// Get the source info from a look up table and fill out all the states grid rows for it.
		/// </summary>
		private void ResyncStatesGrid()
		{
			// Three fixed rows plus one per source, then two more for binary search. For example,
			// 4 sources fill rows 4 to 7, and binary search adds the 5-pixel spacer row 8 and the
			// between-pulses row 9.
			int iCount = gridStates.RowCount = 3/*1 for band, 2 for headers*/;
			if (m_oTest == null)
				return;
			ResponseTestBase cResponseTest = m_oInnerGRT.ResponseTest;

			int iSources = m_oInnerGRT.Sources.Count;
			if (iSources > 0)
			{
				iCount = gridStates.RowCount += iSources;
				// Gray styles mark column 1 and columns 6, 8 to 9, 11 to 12 and 14 of all source
				// rows.
				gridStates.SetBaseStyle(EGridBaseStyle.LabeledRowAndGray, GridRangeInfo.Cells(s_ixRowFirstSource, CHR, iCount, CHR));
				gridStates.SetBaseStyle(EGridBaseStyle.Gray, GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol, iCount, m_ixStartCol));
				gridStates.SetBaseStyle(EGridBaseStyle.Gray, GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol + 2, iCount, m_ixStartCol + 3));
				gridStates.SetBaseStyle(EGridBaseStyle.Gray, GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol + 5, iCount, m_ixStartCol + 6));
				gridStates.SetBaseStyle(EGridBaseStyle.Gray, GridRangeInfo.Cells(s_ixRowFirstSource, m_ixStartCol + 8, iCount, m_ixStartCol + 8));
				for (int ixSrc = 0; ixSrc < iSources; ixSrc++)
				{
					Source oSource = m_oInnerGRT.Sources[ixSrc];
					SourceInfo oSourceInfo = m_oInnerGRT.SourceInfo[ixSrc];

					int ixRow = s_ixRowFirstSource + ixSrc;
					// Sources the fault model controls get locked amplitude and phase cells; their
					// frequency cells are locked only in history mode.
					bool bIsUnderFaultModelControl = IsSourceUnderFaultModelControl(m_oFaultCalculation, ixSrc);
					gridStates.SetCellValue(ixRow, CHR, oSource.ChannelID);

					SetupDCCheckboxBinding(gridStates, ixRow, DC, this, ixSrc, oSource, bIsUnderFaultModelControl, m_oInnerGRT);

					gridStates.SetTextBinding(ixRow, LBL, this, ixSrc, oSource, "Label");
					gridStates.SetTextBinding(ixRow, CHI, this, ixSrc, oSource, "ConnectionsHI");
					gridStates.SetTextBinding(ixRow, CLO, this, ixSrc, oSource, "ConnectionsLO");

					double dMaxAllowableRange = m_oInnerGRT.MaxAllowableRange(oSource);
					SetAmplitudeActionCells(gridStates, ixRow, oSource, oSourceInfo, dMaxAllowableRange, PanelReadOnly || bIsUnderFaultModelControl);
					SetPhaseActionCells(gridStates, ixRow, oSource, oSourceInfo, PanelReadOnly || bIsUnderFaultModelControl);
					SetFrequencyActionCells(gridStates, ixRow, oSource, oSourceInfo, PanelReadOnly);
				}
			}

			// In history the DC, label and connection columns of the source rows are locked as one
			// range.
			if (PanelReadOnly)
				gridStates.SetCellReadOnly(GridRangeInfo.Cells(s_ixRowFirstSource, DC, iCount, CLO),
					true);

			if (cResponseTest.TestMode == ETestMode.BinarySearch)
			{
				iCount = gridStates.RowCount += 2;
				gridStates.RowHeights[iCount - 1] = 5; // white row
				gridStates.SetBaseStyle(EGridBaseStyle.Gray, GridRangeInfo.Rows(iCount - 1, iCount));

				gridStates.SetBaseStyle(EGridBaseStyle.Labeled, GridRangeInfo.Cell(iCount, 5));
				// Covered ranges make the label span columns 5 to 8, the combo 9 to 10 and the L/R
				// label 11 to 12.
				gridStates.CoveredRanges.Add(GridRangeInfo.Cells(iCount, 5, iCount, 8));
				gridStates.CoveredRanges.Add(GridRangeInfo.Cells(iCount, 9, iCount, 10));
				gridStates.CoveredRanges.Add(GridRangeInfo.Cells(iCount, 11, iCount, 12));
				gridStates.CoveredRanges.Add(GridRangeInfo.Cell(iCount, BLRV));

				gridStates.SetCellValue(iCount, BPUL, SR.RTOStateSummary_BetweenPulses);
				// The combo value is re-derived from the model on each resync, so it always
				// matches AdvancedBinarySearch after undo or redo.
				m_eBetweenPulses = ((ResponseTestBinarySearch)cResponseTest).AdvancedBinarySearch ? EBetweenPulses.Prefault : EBetweenPulses.Offset;
				gridStates.SetEnumBinding(iCount, BPCM, this, null, this, "BetweenPulses", PS.Localizer, typeof(EBetweenPulses));

				// The L/R label and time cells are filled only for Prefault; for Offset they stay
				// empty.
				if (m_eBetweenPulses != EBetweenPulses.Offset)
				{
					gridStates.SetBaseStyle(iCount, BPLR, EGridBaseStyle.Labeled);
					gridStates.SetCellValue(iCount, BPLR, SR.RTOStateSummary_LR);

					gridStates.SetBaseStyle(iCount, BLRV, EGridBaseStyle.DefaultReadOnly);
					gridStates.SetFormulaTimeBinding(iCount, BLRV, this, null, cResponseTest, "LRTime", SessionPreferences.UnitsTime);
				}
			}
		}

		/// <summary>
		/// Get the sense info from a look up table and fill out all the states grid rows for it.
		/// </summary>
		private void ResyncSenseGrid()
		{
			// The sense type, delay and duration value cells are made editable first and locked
			// again at the end in history mode, so each resync starts from editable cells.
			gridSense.SetCellReadOnly(7, 4, false);
			gridSense.SetCellReadOnly(8, 4, false);
			gridSense.SetCellReadOnly(9, 4, false);

			// A smooth ramp makes Delta the default sense type, otherwise Manual. Timed tests
			// count as digital. Analog means neither timed nor a smooth timed ramp.
			bool bIsContinuous = m_oInnerGRT.RampMode == ERampMode.Smooth;
			bool bIsDigital = m_oInnerGRT.ResponseTest is ResponseTestTimedBase;
			bool bIsAnalog = !bIsDigital && !(m_oInnerGRT.ResponseTest is ResponseTestRampTimedSmooth);
			ESenseType eSenseType = bIsContinuous ? ESenseType.Delta : ESenseType.Manual;

			// first row
			gridSense.SetEnumBinding(7, 4, this, null, m_oInnerGRT, "SenseInputType", PS.Localizer, typeof(ESenseType), null, eSenseType);
			gridSense.SetFormulaTimeBinding(8, 4, this, null, m_oInnerGRT, "SenseDelay", SessionPreferences.UnitsTime);
			gridSense.SetFormulaTimeBinding(9, 4, this, null, m_oInnerGRT, "SenseDuration", SessionPreferences.UnitsTime);
			// S1's row is hidden for manual sensing and S2's row shows only for delta sensing; the
			// delay and duration rows show only for analog tests.
			gridSense.Rows.Hidden[4] = m_oInnerGRT.SenseInputType == ESenseType.Manual;
			gridSense.Rows.Hidden[5] = m_oInnerGRT.SenseInputType != ESenseType.Delta;
			gridSense.Rows.Hidden[8] = !bIsAnalog; // hide for timed tests and smooth ramps
			gridSense.Rows.Hidden[9] = !bIsAnalog; // hide for timed tests and smooth ramps

			// Delta sensing fills both sense inputs, any other type only S1.
			int iCountSources = m_oInnerGRT.SenseInputType == ESenseType.Delta ? 2 : 1;
			for (int ixSenseInput = 0; ixSenseInput < iCountSources; ixSenseInput++)
			{
				int ixRow = S1 + ixSenseInput;

				// CHID
				gridSense.SetCellReadOnly(ixRow, CLBL, false);
				gridSense.SetCellReadOnly(ixRow, SCON, false);
				SenseInput oInput = ixSenseInput == 0 ? m_oInnerGRT.SenseInput1 : m_oInnerGRT.SenseInput2;

				// if readonly, the channel IDs change dynamically
				if (PanelReadOnly)
				{
					gridSense.ClearBinding(ixRow, CHID);
					gridSense.SetBaseStyle(ixRow, CHID, EGridBaseStyle.LabeledRowAndGray);
					gridSense.SetCellValue(ixRow, CHID, oInput.Trigger == null ? null : oInput.Trigger.ChannelID);
				}
				else
				{
					// With no trigger, the channel cell is cleared, and the button is then bound
					// to a null data source.
					if (oInput.Trigger == null)
						gridSense.SetCellValue(ixRow, CHID, null);

					gridSense.SetButtonBinding(ixRow, CHID, this, ixSenseInput, oInput.Trigger, "ChannelID", ECustomCellModel.ChannelIDDropDown, null, "SelectTrigger", "NavigateTrigger");

					gridSense.SetCellReadOnly(ixRow, CHID, true);
				}
				gridSense.SetCellTipText(ixRow, CHID, oInput.Trigger != null ? oInput.Trigger.IDPlusLabel : "");
				gridSense.SetTextTrimming(ixRow, CHID, StringTrimming.EllipsisCharacter);

				// CLBL
				if (oInput.Trigger == null)
					gridSense.SetCellValue(ixRow, CLBL, null);
				else
					gridSense.SetTextBinding(ixRow, CLBL, this, ixSenseInput, oInput.Trigger, "Label");

				// connections
				gridSense.SetTextBinding(ixRow, SCON, this, ixSenseInput, oInput.Trigger, "Connections");

				// condition
				EWiredInput eInputType = oInput.Trigger != null ? oInput.Trigger.InputType : EWiredInput.Potential1dot5;
				SetupTriggerEventCell(gridSense, ixRow, SCON + 1, this, ixSenseInput, oInput.Trigger, oInput, eInputType, bIsDigital);
				gridSense.SetCellDisabled(ixRow, SCON + 1, PanelReadOnly);

				// setting righthand labels
				if (PanelReadOnly)
				{
					gridSense.SetCellReadOnly(ixRow, CLBL, true);
					gridSense.SetCellReadOnly(ixRow, SCON, true);
				}
			}

			// If PanelReadOnly do a check for sense delay and duration.
			if (PanelReadOnly)
			{
				gridSense.SetCellReadOnly(7, 4, true);
				gridSense.SetCellReadOnly(8, 4, true);
				gridSense.SetCellReadOnly(9, 4, true);
			}

			// jumpers
			if (PanelReadOnly)
			{
				gridSense.SetCellReadOnly(JMPV, CHR, true);
				gridSense.SetCellValue(JMPV, CHR, m_oTest.Jumpers.CurrentValue);

				gridSense.ClearBinding(JMPV, DRIL);
				gridSense.SetCellValue(JMPV, DRIL, null);
			}
			else
			{
				gridSense.SetCellReadOnly(JMPV, CHR, false);
				gridSense.SetTextBinding(JMPV, CHR, this, null, m_oTest, "Jumpers");
				gridSense.SetTextTrimming(JMPV, CHR, StringTrimming.EllipsisWord, false);

				gridSense.SetButtonBinding(JMPV, DRIL, this, null, ECustomCellModel.DetailsButton, "DRILL");
			}
		}

		/// <summary>
		/// Fill out the fault details grid.
		/// </summary>
		private void ResyncFaultGrid()
		{
			// Column 2 is enabled first and disabled again at the end in history mode; rows 3 to 6
			// are shown only for impedance tests.
			gridFaultInfo.SetCellDisabled(GridRangeInfo.Cells(2, 2, gridFaultInfo.RowCount, 2), false);
			bool bShowExtraRows = m_oInnerGRT.ResponseTest.IsImpedanceTest;

			gridFaultInfo.HideRows[3] = !bShowExtraRows;
			gridFaultInfo.HideRows[4] = !bShowExtraRows;
			gridFaultInfo.HideRows[5] = !bShowExtraRows;
			gridFaultInfo.HideRows[6] = !bShowExtraRows;

			gridFaultInfo.SetCellValue(BNR, CHR, SR.FaultInfo_FaultDetails);
			gridFaultInfo.SetCellValue(2, CHR, SR.FaultInfo_FaultType);

			SetupFaultTypeCells(2, 2);

			if (bShowExtraRows)
			{
				ImpedanceInfo cImpedanceInfo = ((ResponseTestSearchBase)m_oInnerGRT.ResponseTest).ImpedanceInfo;
				bool bCurrentTest = m_oInnerGRT.ResponseTest.ActionType == EActionType.Current;

				// The fault value row shows the quantity the test does not act on: a
				// current-action test edits a fault voltage in V, any other a fault current in A.
				gridFaultInfo.SetCellValue(3, CHR, bCurrentTest ? SR.FaultInfo_FaultValue_Voltage : SR.FaultInfo_FaultValue_Current);
				gridFaultInfo.SetDecimalBinding(3, 2, this, null, cImpedanceInfo, "FaultValue", bCurrentTest ? "0.00 V" : "0.00 A");

				// The K factor is usable for a K equation, or for user-defined text that contains
				// K in any case; for example the text "v/(i+k*in)" upper-cases to contain K.
				bool bIsKuseful = IsKEquation(cImpedanceInfo.FaultEquationSelector) || (cImpedanceInfo.FaultEquationSelector == EFaultEquation.UserDefined && cImpedanceInfo.FaultEquation.ToUpper().Contains("K"));
				bool bIsAngle = cImpedanceInfo.FaultEquationSelector == EFaultEquation.KAngle055x;

				gridFaultInfo.SetTextBinding(EQUA, 2, this, null, cImpedanceInfo, "FaultEquation");
				// The equation text is editable only for UserDefined; the button in column 3 opens
				// the equation menu built in OnLoad.
				gridFaultInfo.SetCellReadOnly(EQUA, 2, cImpedanceInfo.FaultEquationSelector != EFaultEquation.UserDefined);
				gridFaultInfo.SetBaseStyle(EQUA, IOrV, EGridBaseStyle.GridButtonHardCoded);
				gridFaultInfo.SetPopupMenuBinding(EQUA, IOrV, this, null, null, "FaultEquationMenu", m_oEquationMenu);

				gridFaultInfo.SetCellDisabled(KFAC, 2, !bIsKuseful);
				if (bIsKuseful)
					gridFaultInfo.SetDecimalBinding(KFAC, 2, this, null, cImpedanceInfo, "KFactor", "0.00");
				else
					gridFaultInfo.ClearBinding(KFAC, 2);

				// Row 6 switches between the K angle and the phase compensation angle, both in
				// degrees.
				gridFaultInfo.SetCellValue(ANGL, CHR, bIsAngle ? SR.FaultInfo_K_Angle : SR.FaultInfo_PhaseComp);
				if (bIsAngle)
					gridFaultInfo.SetDecimalBinding(ANGL, 2, this, null, cImpedanceInfo, "KFactAngle_deg", "0.00" + CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
				else
					gridFaultInfo.SetDecimalBinding(ANGL, 2, this, null, cImpedanceInfo, "PhaseCompAngle", "0.00" + CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
			}

			SetupGeneratedSourcesCell(GSRC, 2);
			SetupActionAngleOffsetCell(AAO, 2);

			if (PanelReadOnly)
				gridFaultInfo.SetCellDisabled(GridRangeInfo.Cells(2, 2, gridFaultInfo.RowCount, 2), true);
		}

		/// <summary>
		/// also used in the History panel
		/// </summary>
		/// <param name="ixRow"></param>
		/// <param name="ixCol"></param>
		private void SetupGeneratedSourcesCell(int ixRow, int ixCol)
		{
			ResponseTestBase cInnerTest = m_oInnerGRT.ResponseTest;

			// Hidden when no fault phases are set, or for a test that is not an impedance test and
			// acts on voltage.
			bool bHide = cInnerTest.FaultPhases == EFaultPhases.None ||
						 (!cInnerTest.IsImpedanceTest && m_oInnerGRT.ResponseTest.ActionType == EActionType.Voltage);

			gridFaultInfo.HideRows[ixRow] = bHide;
			if (bHide)
				return;

			string sSuffix = string.Empty;
			if (cInnerTest.IsImpedanceTest)
			{
				// The suffix is passed to the localizer with the enum names: "2V" for a delta VT
				// connection, else "3V".
				sSuffix = PSDispatcher.Relay.DefaultVTConnect == EVTConnect.Delta ? "2V" : "3V";
				// V for vt sources
			}

			// None is always offered. ABC adds ConfigureFaultOnly and ConfigurePartial. AN, BN and
			// CN add ConfigurePartial. Other phase sets offer only None.
			List<EGenerateFaultSources> cList = new List<EGenerateFaultSources>();
			cList.Add(EGenerateFaultSources.None);

			switch (m_oInnerGRT.ResponseTest.FaultPhases)
			{
				case EFaultPhases.ABC:
					cList.Add(EGenerateFaultSources.ConfigureFaultOnly);
					cList.Add(EGenerateFaultSources.ConfigurePartial);
					break;
				case EFaultPhases.AN:
				case EFaultPhases.BN:
				case EFaultPhases.CN:
					cList.Add(EGenerateFaultSources.ConfigurePartial);
					break;
			}

			gridFaultInfo.SetEnumBinding(ixRow, ixCol, this, null, cInnerTest, "GenerateFaultSources", F6.F6Shared.Localizer, typeof(EGenerateFaultSources), sSuffix, cList);
		}

		/// <summary>
		/// also used in the history panel
		/// </summary>
		/// <param name="ixRow"></param>
		/// <param name="ixCol"></param>
		private void SetupActionAngleOffsetCell(int ixRow, int ixCol)
		{
			ResponseTestBase cInnerTest = m_oInnerGRT.ResponseTest;

			// Shown only for current-time and voltage-time tests that are not impedance tests and
			// have fault phases set; && binds tighter than ||, so the last two comparisons form
			// one term.
			bool bHide = cInnerTest.FaultPhases == EFaultPhases.None ||
				cInnerTest.IsImpedanceTest ||
				cInnerTest.CharacteristicType != EFunctionType.CurrentTime && cInnerTest.CharacteristicType != EFunctionType.VoltageTime;

			gridFaultInfo.HideRows[ixRow] = bHide;
			if (bHide)
				return;

			gridFaultInfo.SetDecimalBinding(ixRow, ixCol, this, null, cInnerTest, "ActionAngleOffset", "0.0°");
		}

		private void ResyncDifferentialDetailsGrid()
		{
			ResponseTestSearchBase oSearch = (ResponseTestSearchBase)m_oInnerGRT.ResponseTest;

			// Long labels and formulas are trimmed with an ellipsis, so the tip texts carry the
			// full label and formulas.
			gridDiffDetails.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(SHDR, CHR, 6, 4));
			gridDiffDetails.SetTextBinding(SHDR, 2, this, null, oSearch.DifferentialInfo, "FormulaLabel");
			gridDiffDetails.SetCellTipText(SHDR, 2, oSearch.DifferentialInfo.FormulaLabel);
			gridDiffDetails.SetFormulaTextBinding(3, 2, this, "Y", oSearch.DifferentialInfo.YAxisHolder);
			gridDiffDetails.SetFormulaTextBinding(4, 2, this, "X", oSearch.DifferentialInfo.XAxisHolder);
			gridDiffDetails.SetCellTipText(3, 2, oSearch.DifferentialInfo.YAxisFormula);
			gridDiffDetails.SetCellTipText(4, 2, oSearch.DifferentialInfo.XAxisFormula);
			// Row 6 holds the preset tap in column 2 and the action tap in column 4.
			gridDiffDetails.SetDecimalBinding(6, 2, this, null, oSearch.DifferentialInfo, "PresetTap", "0.00");
			gridDiffDetails.SetDecimalBinding(6, 4, this, null, oSearch.DifferentialInfo, "ActionTap", "0.00");

			// In history the run's values are read only and its Select button is off.
			if (PanelReadOnly)
			{
				gridDiffDetails.SetCellReadOnly(GridRangeInfo.Cells(SHDR, 2, 4, 2), true);
				gridDiffDetails.SetCellReadOnly(6, 2, true);
				gridDiffDetails.SetCellReadOnly(6, 4, true);
				gridDiffDetails.SetCellDisabled(SHDR, 4, true);
			}
		}

		/// <summary>
		/// Decide whether to pull a static or a dynamic plot.
		/// </summary>
		private void ResyncPictureBox()
		{
			// With the dynamic plot shown, the static image panel is hidden. Otherwise the macro's
			// static image is loaded and the panel takes the image's size; a null image keeps the
			// panel's old size.
			if (ShowPlot)
			{
				pnlUsagePlot.Visible = false;
				return;
			}

			pnlUsagePlot.Visible = true;
			Image oImage = m_oInnerGRT == null ? null : Obsaro.F6.Model.ProtestImageHelper.GetStaticImage(m_oInnerGRT.ProtestMacro);

			// build plot
			pnlUsagePlot.BackgroundImage = oImage;
			if (oImage != null)
				pnlUsagePlot.Size = oImage.Size;
		}
		#endregion

		#region Grids.

		private void InitializeGrids()
		{
			// All five grids are updated between BeginUpdate and EndUpdate(false), and row 0 and
			// column 0 of each are hidden.
			BoundGrid[] aGrids = { gridParameters, gridStates, gridSense, gridFaultInfo, gridDiffDetails };
			foreach (BoundGrid gridWho in aGrids)
			{
				gridWho.BeginUpdate();
				gridWho.HideRows[0] = gridWho.HideCols[0] = true;
			}

			// The condition column of the S1 and S2 rows shows images from the wired input type
			// list.
			gridSense.MakeImageCells(GridRangeInfo.Cells(S1, SCON + 1, S2, SCON + 1), wiredInputTypesImageList, -1);
			// STYP is used as the row and S1 (4) as the column: the sense type value cell gets the
			// button style.
			gridSense.SetBaseStyle(STYP, S1, EGridBaseStyle.GridButtonHardCoded);
			gridSense.ColWidths[DRIL] = 22;
			gridSense.Rows.FrozenCount = 3;
			gridSense.ForceGridToExactSize = true;

			// Caps gridStates at 9 rows; ResyncStatesGrid sets the row count from the sources and
			// the binary-search rows.
			gridStates.MaxRows = 9;
			// m_ixStartCol - 1 gives 5 frozen columns, so everything left of the action block
			// stays put when scrolling.
			gridStates.Cols.FrozenCount = m_ixStartCol - 1; /* Blank, method col, DC.*/
			gridStates.Rows.FrozenCount = 3;
			gridStates.ForceGridToExactSize = true;


			gridFaultInfo.ColWidths[IOrV] = 23;
			gridFaultInfo.ForceGridToExactSize = true;
			gridFaultInfo.SetBaseStyle(GSRC, 2, EGridBaseStyle.GridButtonHardCoded);
			gridFaultInfo.DropDownRowCount = 18;

			gridParameters.ForceGridToExactSize = true;
			gridDiffDetails.ForceGridToExactSize = true;

			foreach (BoundGrid gridWho in aGrids)
			{
				gridWho.EndUpdate(false);
			}
		}

		private void InitializeLiterals()
		{
			// At this point gridStates still has its designer row count, so the between-pulses and
			// L/R texts land in that row until ResyncStatesGrid rewrites it.
			int iCount = gridStates.RowCount;

			// Replaces the designer's placeholder texts with localized strings; values bound later
			// in the resync methods overwrite some of these cells.
			gridSense.SetCellValue(BNR, CHR, SR.Sense_Title);
			gridSense.SetCellValue(HD1, CHID, SR.Sense_ChannelID);
			gridSense.SetCellValue(HD1, CLBL, SR.Sense_Label);
			gridSense.SetCellValue(HD1, SCON, SR.Connections_Title);
			gridSense.SetCellValue(HD1, SCON + 1, SR.Sense_Condition);

			gridSense.SetCellValue(HD2, CHR, SR.Sense_ChannelS1);
			gridSense.SetCellValue(HD2, CHR, SR.Sense_ChannelS2);
			gridSense.SetCellValue(STYP, HD1, SR.Sense_SenseType);
			gridSense.SetCellValue(SDLY, HD1, SR.Sense_SenseDelay);
			gridSense.SetCellValue(SDUR, HD1, SR.Sense_SenseDuration);

			gridSense.SetCellValue(JMPH, CHR, SR.Jumpers);

			gridStates.SetCellValue(BNR, CHR, SR.RTOStateSummary_Title);
			gridStates.SetCellValue(SHDR, CHR, SR.RTOStateSummary_Sources);
			gridStates.SetCellValue(SHDR, LBL, SR.Connections_Title);
			gridStates.SetCellValue(SHDR, ACTN, SR.RTOStateSummary_Action);

			gridStates.SetCellValue(SHDR + 1, CHR, SR.RTOStateSummary_Name);
			gridStates.SetCellValue(SHDR + 1, DC, F6.LocalizedStrings.SR.DC_SYMB);
			gridStates.SetCellValue(SHDR + 1, LBL, SR.RTOStateSummary_Label);
			gridStates.SetCellValue(iCount, BPUL, SR.RTOStateSummary_BetweenPulses);
			gridStates.SetCellValue(iCount, BPLR, SR.RTOStateSummary_LR);
			gridStates.SetCellValue(SHDR + 1, CHI, SR.Connections_Hi);
			gridStates.SetCellValue(SHDR + 1, CLO, SR.Connections_Lo);
			gridStates.SetCellValue(SHDR + 1, m_ixStartCol, SR.RTOStateSummary_Amplitude);
			gridStates.SetCellValue(SHDR + 1, m_ixStartCol + 3, SR.RTOStateSummary_Phase);
			gridStates.SetCellValue(SHDR + 1, m_ixStartCol + 6, SR.RTOStateSummary_Frequency);

			gridParameters.SetCellValue(BNR, TTL, SR.RTOTestParms_Title);
			gridParameters.SetCellValue(s_ixRow1stParam - 1, TTL, SR.RTOTestParms_Name);
			gridParameters.SetCellValue(s_ixRow1stParam - 1, PVL, SR.RTOTestParms_Value);

			gridFaultInfo.SetCellValue(BNR, CHR, SR.FaultInfo_Title);
			gridFaultInfo.SetCellValue(2, CHR, SR.FaultInfo_FaultType);
			gridFaultInfo.SetCellValue(KFAC, CHR, SR.FaultInfo_Kfactor);
			gridFaultInfo.SetCellValue(EQUA, CHR, SR.FaultInfo_FaultEquation);
			gridFaultInfo.SetCellValue(ANGL, CHR, SR.FaultInfo_PhaseComp);
			gridFaultInfo.SetCellValue(GSRC, CHR, SR.FaultInfo_GenSources);
			gridFaultInfo.SetCellValue(AAO, CHR, SR.FaultInfo_ActionAngleOffset);

			gridDiffDetails.SetCellValue(BNR, CHR, SR.DifferentialPlotGrid_Title);
			gridDiffDetails.SetCellValue(SHDR, CHR, SR.DifferentialPlotGrid_Description);
			gridDiffDetails.SetCellValue(3, 1, SR.DifferentialPlotGrid_Yeqn);
			gridDiffDetails.SetCellValue(4, 1, SR.DifferentialPlotGrid_Xeqn);
			gridDiffDetails.SetCellValue(6, 1, SR.DifferentialPlotGrid_TP);
			gridDiffDetails.SetCellValue(6, 3, SR.DifferentialPlotGrid_TA);
			gridDiffDetails[SHDR, 4].Description = SR.DifferentialPlotGrid_Select;

			plot1.XAxis.TitleText = SR.RTOPlot_XAxis;
			plot1.YAxis.TitleText = SR.RTOPlot_YAxis;
			lblCharacteristic.Text = SR.RTOPanel_Characteristic;
			lblDescription.Text = SR.RTOPanel_Description;
			lblProtest.Text = SR.RTOPanel_Protest;
		}

		private void ShowJumperTextDialog()
		{
			// The old jumper text is kept for the undo step. Cancel changes nothing; OK sets the
			// text, refreshes the cell and records the step.
			string oldValue = m_oTest.Jumpers.CurrentValue;

			using (SimpleTextDialog dlg = new SimpleTextDialog(SR.ResponseOverview_Jumpers, m_oTest.Jumpers.CurrentValue, false))
			{
				if (DialogResult.OK == dlg.ShowDialog(TopLevelControl))
				{
					m_oTest.Jumpers.CurrentValue = dlg.SimpleText;
					gridSense.RefreshBinding(JMPV, CHR);
					UndoRedoAction oAction = new GridCellChangeAction(gridSense, JMPV, CHR, null, null, oldValue);
					DoAction(oAction);
				}
			}
		}

		private void SetupFaultTypeCells(int ixRow, int ixCol)
		{
			// Builds the fault phase choices from the current characteristic's fault type. Zones
			// read it from the element's parent spec. Time and frequency characteristics read it
			// from ITimeCharacteristic. Any other type returns without binding. A missing
			// characteristic leaves Unknown, which offers every phase set.
			EFaultPhases eOldSelection = m_oInnerGRT.ResponseTest.FaultPhases;
			ArrayList cList = null;


			var eFaultType = EFault.Unknown;

			EFunctionType oCharType = m_oInnerGRT.ResponseTest.CharacteristicType;
			switch (oCharType)
			{
				case EFunctionType.Zone:
					ZoneElementBase oZoneElement = (ZoneElementBase)CurrentCharacteristic;
					if (oZoneElement != null)
					{
						eFaultType = oZoneElement.ParentSpec.FaultType;
					}
					break;
				case EFunctionType.CurrentTime:
				case EFunctionType.VoltageTime:
				case EFunctionType.Frequency:
					if (CurrentCharacteristic != null)
					{
						eFaultType = ((ITimeCharacteristic)CurrentCharacteristic).FaultType;
					}
					break;
				default:
					return;
			}

			switch (eFaultType)
			{
				case EFault.None:
					cList = new ArrayList(new[] { EFaultPhases.None, EFaultPhases.AN, EFaultPhases.BN, EFaultPhases.CN });
					break;
				case EFault.PhaseToPhase:
					cList = new ArrayList(new[] { EFaultPhases.None, EFaultPhases.AB, EFaultPhases.CA, EFaultPhases.BC, EFaultPhases.ABC });
					break;
				case EFault.ThreePhase:
					cList = new ArrayList(new[] { EFaultPhases.None, EFaultPhases.AN, EFaultPhases.BN, EFaultPhases.CN, EFaultPhases.ABC });
					break;
				case EFault.PhaseToPhaseToGround:
					cList = new ArrayList(new[] { EFaultPhases.None, EFaultPhases.AN, EFaultPhases.BN, EFaultPhases.CN, EFaultPhases.AB, EFaultPhases.CA, EFaultPhases.BC });
					break;
				default:
					cList = new ArrayList(new[] { EFaultPhases.None, EFaultPhases.AN, EFaultPhases.BN, EFaultPhases.CN, EFaultPhases.AB, EFaultPhases.CA, EFaultPhases.BC, EFaultPhases.ABC });
					break;
			}


			// A selection that is not among the new choices is reset to None; for example a
			// phase-to-phase characteristic with AN selected falls back to None.
			gridFaultInfo.SetEnumBindingList(ixRow, ixCol, this, null, m_oInnerGRT.ResponseTest, "FaultPhases", CysaRo.CysaRo.Localizer, typeof(EFaultPhases), null, cList);
			if (!cList.Contains(eOldSelection))
			{
				m_oInnerGRT.ResponseTest.FaultPhases = EFaultPhases.None;
				gridFaultInfo.RefreshBinding(ixRow, ixCol);
			}
		}

		private void BuildFaultEquationMenu()
		{
			ParentBarItem cMenu = MenuHelper.CreateParentItem("");
			EventHandler fpOnClick = faultEquation_clicked;
			// One menu item per EFaultEquation value, labeled with its formula text, carrying the
			// enum value in its Tag.
			var oEquationValues = Enum.GetValues(typeof(EFaultEquation));
			foreach (var oEquation in oEquationValues)
			{
				cMenu.Items.Add(MenuHelper.CreateItem(ImpedanceInfo.FaultEquationFormula((EFaultEquation)oEquation), fpOnClick, oEquation));
			}
			m_oEquationMenu = new PopupMenu();
			m_oEquationMenu.ParentBarItem = cMenu;
			m_oEquationMenu.BeforePopup += m_oEquationMenu_BeforePopup;
		}

		private void ShowMoveSourceUpDownMenu(int ixRow)
		{
			if(m_oMenuMoveSrcUpDown == null)
				m_oMenuMoveSrcUpDown = BuildMenuMoveSrcUpDown(menuMoveUpDown_ItemClick);

			// Move up is enabled only when the source is not the first, move down only when it is
			// not the last; for example, with 3 sources, row 6 is index 2, so only up is enabled.
			int ixSrc = ixRow - s_ixRowFirstSource;
			m_oMenuMoveSrcUpDown.ParentBarItem.Tag = ixSrc;
			m_oMenuMoveSrcUpDown.ParentBarItem.Items[0].Enabled = ixSrc > 0;
			m_oMenuMoveSrcUpDown.ParentBarItem.Items[1].Enabled = ixSrc < (m_oTest.Sources.Count - 1);
			// The menu opens at the row above and the DC column.
			gridStates.ShowPopupMenu(ixRow - 1, DC, m_oMenuMoveSrcUpDown);
		}

		#endregion

		#region Internal methods.

		private void LayoutThisPanel()
		{
			// Returns without work while another layout or a grid rebuild is running, or while no
			// test is loaded.
			if (m_bIgnoreLayout || m_oInnerGRT == null)
				return;

			m_bIgnoreLayout = true;
			SuspendLayout();

			if (!pnlUsagePlot.Visible)
			{
				// The dynamic plot's width is clamped to 250 to 350 and it is kept square. For
				// example, a panel 1244 wide with a 399-wide test points control and a 391-wide
				// parameters grid gives 364, clamped to 350.
				plot1.Width = Math.Min(350, Math.Max(250, Width - ctrlTestPoints.Width - gridParameters.Width - 40 - 50));
				plot1.Height = plot1.Width;
			}

			bool bHasChar = cmbCharacteristic.Items.Count > 1;
			// The height is clamped between MACROCOUNT and the preferred grid height, and 80
			// pixels are kept free when a characteristic choice exists.
			ctrlTestPoints.Size = new Size(ctrlTestPoints.GridPrefSize.Width, Math.Max(MACROCOUNT, Math.Min(ctrlTestPoints.GridPrefSize.Height, (splitContainerAdv1.Panel2.ClientRectangle.Height - (bHasChar ? 80 : 0)))));


			int iPlotWidth = ShowPlot ? plot1.Width : pnlUsagePlot.Width;

			int iDiffWidth = m_oInnerGRT.ResponseTest.IsDifferentialTest ? gridDiffDetails.Width : gridFaultInfo.Width;
			int iWidthRight = Math.Max(gridParameters.ExactWidth, iDiffWidth);
			// Total width of the test points, plot and right-hand column with two 5-pixel gaps; it
			// is used to center the top half.
			int iWidth = ctrlTestPoints.Width + 5 + iPlotWidth + 5 + iWidthRight;

			// Height and width are each clamped to at least 150 and to at most the control's
			// preferred size.
			int iHeight = Math.Max(150, Math.Min(ctrlTestPoints.PreferredHeight, 10 + splitContainerAdv1.Panel1.ClientRectangle.Height - (cmbCharacteristic.Visible ? cmbCharacteristic.Height : 0)));
			int iWidthCharts = Math.Max(150, Math.Min(ctrlTestPoints.PreferredWidth, splitContainerAdv1.Panel1.ClientRectangle.Width - 10));
			ctrlTestPoints.Size = new Size(iWidthCharts, iHeight);
			// Centers the top row in the first split panel: a client width of 1244 and a total of
			// 1200 give left 22; a total wider than the panel gives left 1.
			ctrlTestPoints.Left = Math.Max(1, (splitContainerAdv1.Panel1.ClientRectangle.Width - iWidth) / 2);

			pnlUsagePlot.Left = 5 + ctrlTestPoints.Right;
			plot1.Left = 5 + ctrlTestPoints.Right;


			// The right-hand column starts 10 pixels past the plot; the fault grid and the
			// differential grid both sit 5 pixels below the parameters grid.
			gridFaultInfo.Left = 5 + ctrlTestPoints.Right + 10 + iPlotWidth;
			gridFaultInfo.Top = 5 + gridParameters.Bottom;
			gridParameters.Left = gridFaultInfo.Left;

			gridDiffDetails.Left = gridFaultInfo.Left;
			gridDiffDetails.Top = gridFaultInfo.Top;

			// The combo sits 40 pixels above the bottom of the first split panel, but never less
			// than 10 pixels below the test points.
			cmbCharacteristic.Top = Math.Max(splitContainerAdv1.Panel1.ClientRectangle.Height - 40, 10 + ctrlTestPoints.Bottom);
			lblCharacteristic.Top = cmbCharacteristic.Top + (cmbCharacteristic.Height - lblCharacteristic.Height) / 2;
			// The combo width is clamped to 200 to 325 pixels, and label plus combo are centered
			// left of the plot.
			cmbCharacteristic.Width = Math.Min(325, Math.Max(200, plot1.Left - lblCharacteristic.Width - 15));
			int ixMargin = 5 + lblCharacteristic.Width + cmbCharacteristic.Width;
			lblCharacteristic.Left = Math.Max(1, (plot1.Left - ixMargin) / 2);

			cmbCharacteristic.Left = 5 + lblCharacteristic.Right;



			iWidth = splitContainerAdv1.Panel2.ClientRectangle.Width;
			int iNeeded = gridStates.Width + 10 + 5 + gridSense.Width;
			// The states and sense grids are centered side by side in the second split panel. For
			// example, a width of 1244 with grids 622 and 478 wide needs 1115, giving left 64 and
			// the sense grid 15 pixels right of the states grid; the smallest left is 2.
			gridStates.Left = Math.Max(2, (iWidth - iNeeded) / 2);
			gridSense.Left = gridStates.Right + 15;
		
			ResumeLayout(false);
			m_bIgnoreLayout = false;
		}

		private List<PlotxxFormulaInfo> GetFormulaList()
		{
			// Tests that do not act on current get the VV formula list.
			if (!IsCurrentTest)
				return DifferentialFormulas.PlotVVFormulas;

			return DifferentialFormulas.PlotIIFormulas;
		}

		private bool IsCurrentTest
		{
			get { return m_oInnerGRT.ResponseTest.ActionType == EActionType.Current; }
		}

		/// <summary>
		/// Make sure that the values we are trying to save can still work if the FaultPhases is different
		/// </summary>
		private void MakeGenerateFaultSourcesValid()
		{
			// first just set it to match fault phases
			EGenerateFaultSources eResult = m_oInnerGRT.ResponseTest.GenerateFaultSources;

			// None forces None and ABC forces ConfigureAll. AN, BN and CN keep ConfigureAll or
			// ConfigureFaultOnly and turn anything else into ConfigureAll. Other phase sets keep
			// any value except None, which becomes ConfigureAll. For example, AN with
			// ConfigurePartial becomes ConfigureAll.
			switch (m_oInnerGRT.ResponseTest.FaultPhases)
			{
				case EFaultPhases.None:
					eResult = EGenerateFaultSources.None;
					break;
				case EFaultPhases.ABC:
					eResult = EGenerateFaultSources.ConfigureAll;
					break;
				case EFaultPhases.AN:
				case EFaultPhases.BN:
				case EFaultPhases.CN:
					if (eResult != EGenerateFaultSources.ConfigureAll && eResult != EGenerateFaultSources.ConfigureFaultOnly)
						eResult = EGenerateFaultSources.ConfigureAll;
					break;
				default:
					if (eResult == EGenerateFaultSources.None)
						eResult = EGenerateFaultSources.ConfigureAll;
					break;
			}
			m_oInnerGRT.ResponseTest.GenerateFaultSources = eResult;
		}
		#endregion

		#region Undo/Redo Methods


		/// <summary>
		/// Do needs no work. Undo removes the last wired input when the change had added one. Redo,
		/// in that case, adds a fresh wired input and makes it the sense input's trigger. Undo and
		/// redo both request a full resync.
		/// </summary>
		internal void TriggerCleanup(SenseInput oSenseInput, bool bInputAdded, UndoRedoAction.EUndoRedoAction eAction)
		{
			// A Sense Trigger was just changed and the author is trying to undo it
			if (eAction != UndoRedoAction.EUndoRedoAction.Do)
			{
				if (eAction == UndoRedoAction.EUndoRedoAction.Undo)
				{
					if (bInputAdded)
						m_oInnerGRT.WiredInputs.RemoveAt(m_oInnerGRT.WiredInputs.Count - 1);
				}
				else
				{
					if (bInputAdded)
					{
						// Redo recreates the input and assigns it to the sense input whose trigger
						// changed.
						WiredInput cInput = m_oInnerGRT.AddNewWiredInput();
						oSenseInput.Trigger = cInput;
					}
				}
				NotifyModelChanged(true);
			}
		}

		private void CharacteristicsChanged(CharacteristicHolder oValue)
		{
			// The flag makes the SelectedIndexChanged raised by setting the index skip recording a
			// new step; the saved expected values are then written back and the characteristic
			// refreshed once more.
			m_bIgnoreCharacteristicsEvents = true;
			cmbCharacteristic.SelectedIndex = oValue.Index;
			ReplaceTestPointValues(oValue.TestPoints);
			m_bIgnoreCharacteristicsEvents = false;
			UpdateCharacteristics();
		}

		private void ReplaceTestPointValues(List<TestPoint> cTestPoints)
		{
			// Copies back by position; the saved list needs at least as many entries as the test
			// has characteristic points.
			int iNum = 0;
			foreach (TestPoint oNewTestPoint in m_oInnerGRT.ResponseTest.CharacteristicTestPoints)
			{
				oNewTestPoint.Expected.Value.CurrentValue = cTestPoints[iNum].Expected.Value.CurrentValue;
				oNewTestPoint.Expected.Value.Formula = cTestPoints[iNum].Expected.Value.Formula;
				oNewTestPoint.Expected.Operation = cTestPoints[iNum].Expected.Operation;
				iNum++;
			}
		}

		private void UpdateCharacteristics()
		{
			// The base class applies the change and may return a tooltip; a null tooltip leaves
			// the combo's previous tooltip in place.
			string sToolTip = HandleCharacteristicChange(m_oInnerGRT);
			ctrlTestPoints.SetCharacteristic(CurrentCharacteristic);
			if (sToolTip != null)
				toolTip1.SetToolTip(cmbCharacteristic, sToolTip);
		
		}

		private List<FaultHolder> FaultChangeCleanup(List<FaultHolder> cHolder, UndoRedoAction.EUndoRedoAction eAction)
		{
			List<FaultHolder> cAfter = null;
			// On undo or redo, the current source values are captured first, and then the snapshot
			// is written back by source index. Either way the sources are normalized and the fault
			// calculation is redone, with an error box when it is invalid. The captured state is
			// returned, so the action stores it and the next undo or redo restores the other side.
			// Do returns null.
			if (eAction != UndoRedoAction.EUndoRedoAction.Do)
			{
				cAfter = GetFaultInfo();
				for (int i = 0; i < cHolder.Count; i++)
				{
					SourceInfo cSourceInfo = m_oInnerGRT.SourceInfo[i];
					cSourceInfo.ActionInfo.Amplitude.CurrentValue = cHolder[i].AmplitudeCurrentValue;
					cSourceInfo.ActionInfo.Amplitude.Formula = cHolder[i].AmplitudeFormula;
					cSourceInfo.AmplitudeAction = cHolder[i].AmplitudeAction;
					cSourceInfo.ActionInfo.Phase.CurrentValue = cHolder[i].PhaseCurrentValue;
					cSourceInfo.ActionInfo.Phase.Formula = cHolder[i].PhaseFormula;
				}
			}

			MakeGenerateFaultSourcesValid();

			m_oFaultCalculation = m_oInnerGRT.PerformFaultCalculation();
			if (m_oFaultCalculation != null)
			{
				if (!m_oFaultCalculation.IsValid)
				{
					MessageBox.Show(SR.InvalidConfigurationForFaultCalculation, SR.Error);
				}
			}

			return cAfter;
		}

		private List<FaultHolder> GetFaultInfo()
		{
			// One snapshot per SourceInfo, in source order, as FaultChangeCleanup restores them by
			// index.
			List<FaultHolder> cHolder = new List<FaultHolder>();
			foreach (SourceInfo oSource in m_oInnerGRT.SourceInfo)
			{
				FaultHolder cAmpHolder = new FaultHolder(oSource.ActionInfo.Amplitude.CurrentValue, oSource.ActionInfo.Amplitude.Formula, oSource.AmplitudeAction, oSource.ActionInfo.Phase.CurrentValue, oSource.ActionInfo.Phase.Formula);
				cHolder.Add(cAmpHolder);
			}
			return cHolder;
		}

		/// <summary>
		/// Read-only snapshot of a source's amplitude value, formula and action and its phase value
		/// and formula; the phase and frequency actions are not kept.
		/// </summary>
		private class FaultHolder
		{
			public double AmplitudeCurrentValue { get; private set; }

			public string AmplitudeFormula { get; private set; }

			public EAmplitudeAction AmplitudeAction { get; private set; }

			public double PhaseCurrentValue { get; private set; }

			public string PhaseFormula { get; private set; }
			
			public FaultHolder(double dAmpCurrentValue, string sAmpFormula, EAmplitudeAction eAmplitudeAction, double dPhaseCurrentValue, string sPhaseFormula)
			{
				AmplitudeCurrentValue = dAmpCurrentValue;
				AmplitudeFormula = sAmpFormula;
				AmplitudeAction = eAmplitudeAction;
				PhaseCurrentValue = dPhaseCurrentValue;
				PhaseFormula = sPhaseFormula;
			}
		}

		private DifferentialInfo GetDifferentialInfo(ResponseTestSearchBase oDiffTest)
		{
			// Copies only the X and Y formulas and the label into a new object, which serves as
			// the undo snapshot.
			return new DifferentialInfo()
			{
				XAxisFormula = oDiffTest.DifferentialInfo.XAxisFormula,
				YAxisFormula = oDiffTest.DifferentialInfo.YAxisFormula,
				FormulaLabel = oDiffTest.DifferentialInfo.FormulaLabel
			};
		}

		private void BetweenPulsesCleanup()
		{
			// Prefault sets AdvancedBinarySearch to true and Offset to false; the states grid is
			// then rebuilt so the L/R row appears or disappears.
			ResponseTestBinarySearch oBinarySearchTest = (ResponseTestBinarySearch)m_oInnerGRT.ResponseTest;
			oBinarySearchTest.AdvancedBinarySearch = (m_eBetweenPulses == EBetweenPulses.Prefault);
			ResyncSingleGridToModel(gridStates, false);
		}
		#endregion
		#region Undo/Redo Classes
		/// <summary>
		/// Undo step for a trigger change of one sense input; stores the previous label, and the
		/// bool says whether a wired input was added.
		/// </summary>
		private class ResponseTestTriggerSwapAction : ValueAction<string, bool>
		{
			private readonly ResponseTestOverviewPanel m_oPanel;
			private readonly SenseInput m_oSenseInput;

			/// <summary>
			/// Returns true; on undo and redo, TriggerCleanup raises the notification with a full
			/// resync.
			/// </summary>
			public override bool SuppressNotify
			{
				get { return true; }
			}

			internal ResponseTestTriggerSwapAction(string sLabel, bool bInputAdded, ResponseTestOverviewPanel oPanel, SenseInput oSenseInput)
				: base(sLabel, bInputAdded)
			{
				m_oPanel = oPanel;
				m_oSenseInput = oSenseInput;
			}

			public override string Description
			{
				get { return "$trigger change"; }
			}

			protected override string SwapValue(bool bInputAdded, string sLabel)
			{
				// Returns the label in effect before the swap, so the next swap restores it.
				string sOldLabel = m_oSenseInput.Trigger == null ? null : m_oSenseInput.Trigger.Label;
				// No label gives back no trigger; with no wired input of a label the trigger stays
				// unchanged.
				if (sLabel == null)
					m_oSenseInput.Trigger = null;
				foreach (var oInput in m_oPanel.m_oInnerGRT.WiredInputs)
				{
					if (oInput.Label == sLabel)
					{
						m_oSenseInput.Trigger = oInput;
						break;
					}
				}
				return sOldLabel;
			}
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				// The base swap restores the trigger first, then TriggerCleanup removes or re-adds
				// the wired input. On redo the removed input's label is no longer found, so the
				// trigger is left unchanged until TriggerCleanup assigns the newly added input.
				base.Act(eAction);
				m_oPanel.TriggerCleanup(m_oSenseInput, m_oProperty, eAction);
			}

		}
		/// <summary>
		/// Combo index plus copies of the expected values, enough to put a characteristic choice
		/// back.
		/// </summary>
		private class CharacteristicHolder
		{
			public List<TestPoint> TestPoints { get; private set; }

			public int Index { get; private set; }

			public CharacteristicHolder(List<TestPoint> cTestPoints, int ixIndex)
			{
				TestPoints = cTestPoints;
				Index = ixIndex;
			}
		}
		private class CharacteristicChangeAction : BeforeAfterAction<CharacteristicHolder>
		{
			private readonly ResponseTestOverviewPanel m_oPanel;

			public override bool SuppressNotify
			{
				get { return true; }
			}
			internal CharacteristicChangeAction(CharacteristicHolder oHolderBefore, CharacteristicHolder oHolderAfter, ResponseTestOverviewPanel oPanel)
				: base(oHolderBefore, oHolderAfter)
			{
				m_oPanel = oPanel;
			}

			public override string Description
			{
				get { return "$Characteristic change"; }
			}

			protected override CharacteristicHolder SwapValue(string oProperty, CharacteristicHolder oValue)
			{
				// Applies the holder to the combo and the test points, then lets the base swap the
				// stored value.
				m_oPanel.CharacteristicsChanged(oValue);
				return base.SwapValue(oProperty, oValue);
			}
		}
		/// <summary>
		/// Cell change whose undo and redo also restore source amplitude and phase values and redo
		/// the fault calculation.
		/// </summary>
		private class FaultChangeGridAction : GridCellChangeAction
		{
			private readonly ResponseTestOverviewPanel m_oPanel;

			private List<FaultHolder> m_cHolder;

			public override bool RequiresFullResync
			{
				get { return true; }
			}

			public FaultChangeGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, List<FaultHolder> cHolder, ResponseTestOverviewPanel oPanel)
				: base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
			{
				m_oPanel = oPanel;
				m_cHolder = cHolder;
			}

			public override string Description
			{
				get { return "Fault change"; }
			}
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				base.Act(eAction);
				// A non-null return is the state just replaced, kept so the next undo or redo
				// swaps back to it.
				List<FaultHolder> cReturned = m_oPanel.FaultChangeCleanup(m_cHolder, eAction);
				if (cReturned != null)
				{
					m_cHolder = cReturned;
				}
			}

		}
		private class DifferentialSwapAction : ValueAction<DifferentialInfo,bool>
		{
			private readonly ResponseTestOverviewPanel m_oPanel;
			internal DifferentialSwapAction(DifferentialInfo oDifferentialInfo, bool bInputAdded, ResponseTestOverviewPanel oPanel)
				: base(oDifferentialInfo, bInputAdded)
			{
				m_oPanel = oPanel;
			}

			public override string Description
			{
				get { return "label change"; }
			}

			/// <summary>
			/// Writes the stored formulas and label into the live object and returns a copy of what
			/// they were, so undo and redo alternate between the two.
			/// </summary>
			protected override DifferentialInfo SwapValue(bool bInputAdded, DifferentialInfo oDifferentialInfo)
			{
				ResponseTestSearchBase oDiffTest = (ResponseTestSearchBase)m_oPanel.m_oInnerGRT.ResponseTest;
				DifferentialInfo cOldDiffInfo = m_oPanel.GetDifferentialInfo(oDiffTest);
				oDiffTest.DifferentialInfo.XAxisFormula = oDifferentialInfo.XAxisFormula;
				oDiffTest.DifferentialInfo.YAxisFormula = oDifferentialInfo.YAxisFormula;
				oDiffTest.DifferentialInfo.FormulaLabel = oDifferentialInfo.FormulaLabel;
				return cOldDiffInfo;
			}
		}
		private class FaultEquationGridAction : GridCellChangeAction
		{
			private readonly ResponseTestOverviewPanel m_oPanel;

			public override bool RequiresFullResync
			{
				get { return true; }
			}

			public FaultEquationGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, ResponseTestOverviewPanel oPanel)
				: base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
			{
				m_oPanel = oPanel;
			}

			public override string Description
			{
				get { return "Fault change"; }
			}
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				base.Act(eAction);
				// After the base restores the cell value, the impedance results are recomputed
				// from the restored equation data.
				m_oPanel.m_oInnerGRT.ReprocessImpedanceResults();
			}

		}
		private class BetweenPulsesGridAction : GridCellChangeAction
		{
			private readonly ResponseTestOverviewPanel m_oPanel;

			public override bool RequiresFullResync
			{
				get { return true; }
			}

			public BetweenPulsesGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, ResponseTestOverviewPanel oPanel)
				: base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
			{
				m_oPanel = oPanel;
			}

			public override string Description
			{
				get { return "between pulses change"; }
			}
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				base.Act(eAction);
				// After the base restores the combo value, it is written into the test and the
				// states grid is redrawn.
				m_oPanel.BetweenPulsesCleanup();
			}

		}
		#endregion

		#region Properties
		protected override bool SupportsUndoRedo
		{
			get { return true; }
		}
		#endregion


		#region Designer

		private System.ComponentModel.IContainer components;
		private Obsaro.UI.Grid.BoundGrid gridParameters;
		private Obsaro.UI.Grid.BoundGrid gridSense;
		private Obsaro.UI.Grid.BoundGrid gridStates;
		private System.Windows.Forms.Panel pnlNorth;
		private System.Windows.Forms.Panel pnlCompatibility;
		private System.Windows.Forms.Panel pnlDescription;
		private System.Windows.Forms.Label lblProtest;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblCharacteristic;
		private System.Windows.Forms.ComboBox cmbCharacteristic;
		private System.Windows.Forms.ImageList imageListExpandShrink;
		private System.Windows.Forms.Button btnConfigure;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout2;
		private System.Windows.Forms.Panel pnlUsagePlot;
		private Obsaro.F6.UI.GRTPointsPlot plot1;
		private System.Windows.Forms.ImageList wiredInputTypesImageList;
		private Obsaro.UI.Grid.BoundGrid gridFaultInfo;
		private Obsaro.UI.Grid.BoundGrid gridDiffDetails;
		private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
		private Obsaro.F6.UI.GRTPointsOverviewGrid ctrlTestPoints;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes the image lists, flow layouts and tooltip
			// created with it; the child controls are disposed by the base Control.
			if (disposing)
			{

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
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
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo2 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo3 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo4 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo8 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo9 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo11 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo12 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo13 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo15 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo16 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo17 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo18 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo19 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo20 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo21 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo22 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo23 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo24 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo25 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo26 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo27 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo28 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Obsaro.PSLib.UI.ResponseTestOverviewPanel));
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
			this.gridParameters = new Obsaro.UI.Grid.BoundGrid();
			this.gridSense = new Obsaro.UI.Grid.BoundGrid();
			this.cmbCharacteristic = new System.Windows.Forms.ComboBox();
			this.lblCharacteristic = new System.Windows.Forms.Label();
			this.gridStates = new Obsaro.UI.Grid.BoundGrid();
			this.imageListExpandShrink = new System.Windows.Forms.ImageList(components);
			this.pnlNorth = new System.Windows.Forms.Panel();
			this.pnlDescription = new System.Windows.Forms.Panel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnConfigure = new System.Windows.Forms.Button();
			this.pnlCompatibility = new System.Windows.Forms.Panel();
			this.lblProtest = new System.Windows.Forms.Label();
			this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
			this.flowLayout2 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
			this.pnlUsagePlot = new System.Windows.Forms.Panel();
			this.plot1 = new Obsaro.F6.UI.GRTPointsPlot();
			this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
			this.gridFaultInfo = new Obsaro.UI.Grid.BoundGrid();
			this.gridDiffDetails = new Obsaro.UI.Grid.BoundGrid();
			this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
			this.ctrlTestPoints = new Obsaro.F6.UI.GRTPointsOverviewGrid();
			this.toolTip1 = new System.Windows.Forms.ToolTip(components);
			((System.ComponentModel.ISupportInitialize)(this.gridParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSense)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStates)).BeginInit();
			this.pnlNorth.SuspendLayout();
			this.pnlDescription.SuspendLayout();
			this.pnlCompatibility.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFaultInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDiffDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
			this.splitContainerAdv1.Panel1.SuspendLayout();
			this.splitContainerAdv1.Panel2.SuspendLayout();
			this.splitContainerAdv1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridParameters
			// 
			this.gridParameters.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridParameters.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PlayErrorSound;
			this.gridParameters.ColCount = 4;
			this.gridParameters.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 124),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 102)});
			this.gridParameters.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 4)});
			this.gridParameters.DefaultColWidth = 100;
			this.gridParameters.DefaultRowHeight = 23;
			this.gridParameters.ForceGridToExactSize = false;
			this.gridParameters.ForceVerticalFitToParent = false;
			this.gridParameters.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridParameters.HighlightFrozenLine = false;
			this.gridParameters.HMargin = 10;
			this.gridParameters.HorizontalThumbTrack = true;
			this.gridParameters.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridParameters.HScrollPixel = true;
			this.gridParameters.Location = new System.Drawing.Point(813, 44);
			this.gridParameters.MaxRows = -1;
			this.gridParameters.Name = "gridParameters";
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(4);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle3.StyleInfo.Text = "$Test Parameters";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Name";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Value";
			this.gridParameters.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5});
			this.gridParameters.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Column | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Modifier)));
			this.gridParameters.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridParameters.RowCount = 5;
			this.gridParameters.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridParameters.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.RowBasedArray;
			this.gridParameters.Size = new System.Drawing.Size(391, 153);
			this.gridParameters.SizingParent = this;
			this.gridParameters.SmartSizeBox = false;
			this.gridParameters.TabIndex = 0;
			this.gridParameters.ThemesEnabled = true;
			this.gridParameters.UseNewLayoutApproach = false;
			this.gridParameters.UseRightToLeftCompatibleTextBox = true;
			this.gridParameters.VerticalThumbTrack = true;
			this.gridParameters.VMargin = 10;
			this.gridParameters.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridParameters.VScrollPixel = true;
			this.gridParameters.WatermarkString = null;
			this.gridParameters.WrapByColumns = false;
			// 
			// gridSense
			// 
			this.gridSense.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridSense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridSense.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PlayErrorSound;
			this.gridSense.ColCount = 6;
			this.gridSense.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 31),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 59),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 129),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 99),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 21)});
			this.gridSense.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 1, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 9, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 5, 4, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 5, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 11, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 9, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
			this.gridSense.DefaultColWidth = 100;
			this.gridSense.DefaultRowHeight = 23;
			this.gridSense.ForceGridToExactSize = false;
			this.gridSense.ForceVerticalFitToParent = false;
			this.gridSense.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridSense.HighlightFrozenLine = false;
			this.gridSense.HMargin = 10;
			this.gridSense.HorizontalThumbTrack = true;
			this.gridSense.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridSense.HScrollPixel = true;
			this.gridSense.Location = new System.Drawing.Point(752, 5);
			this.gridSense.MaxRows = -1;
			this.gridSense.Name = "gridSense";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle6.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle6.StyleInfo.Text = "$Sense Settings";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "Channel ID";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Label";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Connections";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.StyleInfo.Text = "$Sense Condition";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle12.StyleInfo.BaseStyle = "";
			gridRangeStyle12.StyleInfo.Text = "";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle13.StyleInfo.Text = "S1";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle14.StyleInfo.Text = "S2";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
			gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
			gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle17.StyleInfo.Text = "$Sense Type";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 3, 8, 3);
			gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
			gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
			gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle20.StyleInfo.Text = "$Sense Delay";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 6, 10, 6);
			gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
			gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle22.StyleInfo.Text = "$SenseDuration";
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
			gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle23.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(10);
			gridRangeStyle24.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
			gridRangeStyle25.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle25.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Solid, System.Drawing.Color.Silver, Syncfusion.Windows.Forms.Grid.GridBorderWeight.Thin);
			gridRangeStyle25.StyleInfo.Text = "$Jumpers";
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 6);
			gridRangeStyle26.StyleInfo.BaseStyle = "Invisible";
			this.gridSense.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle26});
			this.gridSense.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Column | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Modifier)));
			this.gridSense.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridSense.RowCount = 12;
			this.gridSense.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 5)});
			this.gridSense.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.RowBasedArray;
			this.gridSense.Size = new System.Drawing.Size(478, 273);
			this.gridSense.SizingParent = this;
			this.gridSense.SmartSizeBox = false;
			this.gridSense.TabIndex = 18;
			this.gridSense.ThemesEnabled = true;
			this.gridSense.UseNewLayoutApproach = false;
			this.gridSense.VerticalThumbTrack = true;
			this.gridSense.VMargin = 10;
			this.gridSense.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridSense.VScrollPixel = true;
			this.gridSense.WatermarkString = null;
			this.gridSense.WrapByColumns = false;
			// 
			// cmbCharacteristic
			// 
			this.cmbCharacteristic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCharacteristic.DropDownWidth = 325;
			this.cmbCharacteristic.FormattingEnabled = true;
			this.cmbCharacteristic.Location = new System.Drawing.Point(143, 277);
			this.cmbCharacteristic.MaxDropDownItems = 12;
			this.cmbCharacteristic.Name = "cmbCharacteristic";
			this.cmbCharacteristic.Size = new System.Drawing.Size(209, 21);
			this.cmbCharacteristic.TabIndex = 20;
			// 
			// lblCharacteristic
			// 
			this.lblCharacteristic.AutoSize = true;
			this.lblCharacteristic.Location = new System.Drawing.Point(35, 280);
			this.lblCharacteristic.Name = "lblCharacteristic";
			this.lblCharacteristic.Size = new System.Drawing.Size(88, 15);
			this.lblCharacteristic.TabIndex = 21;
			this.lblCharacteristic.Text = "$Characteristic";
			// 
			// gridStates
			// 
			this.gridStates.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridStates.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PlayErrorSound;
			this.gridStates.ColCount = 14;
			this.gridStates.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 36),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 6),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 23),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 23)});
			this.gridStates.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 3, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 12, 3, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 14),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 9, 6, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 11, 6, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 6, 6, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 12, 1, 14)});
			this.gridStates.DefaultColWidth = 75;
			this.gridStates.DefaultRowHeight = 20;
			this.gridStates.ForceGridToExactSize = false;
			this.gridStates.ForceVerticalFitToParent = false;
			this.gridStates.ForeColor = System.Drawing.SystemColors.ControlText;
			gridCellInfo1.Col = -1;
			gridCellInfo1.Row = -1;
			gridCellInfo2.Col = 5;
			gridCellInfo2.Row = -1;
			gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo3.Col = 1;
			gridCellInfo3.Row = 1;
			gridCellInfo3.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo3.StyleInfo.Text = "$Action State Summary";
			gridCellInfo4.Col = 12;
			gridCellInfo4.Row = 1;
			gridCellInfo4.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo4.StyleInfo.BorderMargins.Bottom = 1;
			gridCellInfo4.StyleInfo.BorderMargins.Left = 5;
			gridCellInfo4.StyleInfo.BorderMargins.Right = 5;
			gridCellInfo4.StyleInfo.BorderMargins.Top = 1;
			gridCellInfo4.StyleInfo.CellType = "PushButton";
			gridCellInfo4.StyleInfo.Description = "Control Panel...";
			gridCellInfo4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridCellInfo5.Col = 13;
			gridCellInfo5.Row = 1;
			gridCellInfo5.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo6.Col = 14;
			gridCellInfo6.Row = 1;
			gridCellInfo6.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo7.Col = 1;
			gridCellInfo7.Row = 2;
			gridCellInfo7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo7.StyleInfo.Text = "$Sources";
			gridCellInfo8.Col = 3;
			gridCellInfo8.Row = 2;
			gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo8.StyleInfo.Text = "$connections";
			gridCellInfo9.Col = 6;
			gridCellInfo9.Row = 2;
			gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo9.StyleInfo.Text = "$Action";
			gridCellInfo10.Col = 1;
			gridCellInfo10.Row = 3;
			gridCellInfo10.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo10.StyleInfo.Text = "$Name";
			gridCellInfo11.Col = 2;
			gridCellInfo11.Row = 3;
			gridCellInfo11.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo11.StyleInfo.Text = "$DC";
			gridCellInfo12.Col = 3;
			gridCellInfo12.Row = 3;
			gridCellInfo12.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo12.StyleInfo.Text = "$HI";
			gridCellInfo13.Col = 4;
			gridCellInfo13.Row = 3;
			gridCellInfo13.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo13.StyleInfo.Text = "$LO";
			gridCellInfo14.Col = 6;
			gridCellInfo14.Row = 3;
			gridCellInfo14.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo14.StyleInfo.Text = "$Amplitude";
			gridCellInfo15.Col = 9;
			gridCellInfo15.Row = 3;
			gridCellInfo15.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo15.StyleInfo.Text = "$Phase";
			gridCellInfo16.Col = 12;
			gridCellInfo16.Row = 3;
			gridCellInfo16.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo16.StyleInfo.Text = "$Frequency";
			gridCellInfo17.Col = -1;
			gridCellInfo17.Row = 5;
			gridCellInfo17.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo18.Col = 1;
			gridCellInfo18.Row = 6;
			gridCellInfo18.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo19.Col = 2;
			gridCellInfo19.Row = 6;
			gridCellInfo19.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo20.Col = 3;
			gridCellInfo20.Row = 6;
			gridCellInfo20.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo20.StyleInfo.Text = "";
			gridCellInfo21.Col = 4;
			gridCellInfo21.Row = 6;
			gridCellInfo21.StyleInfo.BaseStyle = "";
			gridCellInfo21.StyleInfo.Text = "";
			gridCellInfo22.Col = 5;
			gridCellInfo22.Row = 6;
			gridCellInfo23.Col = 6;
			gridCellInfo23.Row = 6;
			gridCellInfo23.StyleInfo.BaseStyle = "RowHeader3";
			gridCellInfo23.StyleInfo.Text = "$Between Pulses Use";
			gridCellInfo24.Col = 7;
			gridCellInfo24.Row = 6;
			gridCellInfo24.StyleInfo.Text = "$Between Pulses Use";
			gridCellInfo25.Col = 8;
			gridCellInfo25.Row = 6;
			gridCellInfo25.StyleInfo.Text = "$Between Pulses Use";
			gridCellInfo26.Col = 11;
			gridCellInfo26.Row = 6;
			gridCellInfo26.StyleInfo.BaseStyle = "RowHeader3";
			gridCellInfo26.StyleInfo.Text = "$L/R";
			gridCellInfo27.Col = 12;
			gridCellInfo27.Row = 6;
			gridCellInfo27.StyleInfo.BaseStyle = "RowHeader3";
			gridCellInfo27.StyleInfo.Text = "$L/R";
			gridCellInfo28.Col = 14;
			gridCellInfo28.Row = 6;
			gridCellInfo28.StyleInfo.BaseStyle = "Invisible";
			this.gridStates.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1,
            gridCellInfo2,
            gridCellInfo3,
            gridCellInfo4,
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo8,
            gridCellInfo9,
            gridCellInfo10,
            gridCellInfo11,
            gridCellInfo12,
            gridCellInfo13,
            gridCellInfo14,
            gridCellInfo15,
            gridCellInfo16,
            gridCellInfo17,
            gridCellInfo18,
            gridCellInfo19,
            gridCellInfo20,
            gridCellInfo21,
            gridCellInfo22,
            gridCellInfo23,
            gridCellInfo24,
            gridCellInfo25,
            gridCellInfo26,
            gridCellInfo27,
            gridCellInfo28});
			this.gridStates.HighlightFrozenLine = false;
			this.gridStates.HMargin = 10;
			this.gridStates.HorizontalThumbTrack = true;
			this.gridStates.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridStates.HScrollPixel = true;
			this.gridStates.Location = new System.Drawing.Point(14, 5);
			this.gridStates.MaxRows = -1;
			this.gridStates.Name = "gridStates";
			this.gridStates.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Column | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Modifier)));
			this.gridStates.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridStates.RowCount = 6;
			this.gridStates.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 26),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
			this.gridStates.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SpecifiedArea;
			this.gridStates.Size = new System.Drawing.Size(622, 176);
			this.gridStates.SizingParent = this;
			this.gridStates.SmartSizeBox = false;
			this.gridStates.TabIndex = 23;
			this.gridStates.ThemesEnabled = true;
			this.gridStates.UseNewLayoutApproach = false;
			this.gridStates.VerticalThumbTrack = true;
			this.gridStates.VMargin = 10;
			this.gridStates.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridStates.VScrollPixel = true;
			this.gridStates.WatermarkString = null;
			this.gridStates.WrapByColumns = false;
			// 
			// imageListExpandShrink
			// 
			this.imageListExpandShrink.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExpandShrink.ImageStream")));
			this.imageListExpandShrink.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListExpandShrink.Images.SetKeyName(0, "expandplot2.bmp");
			this.imageListExpandShrink.Images.SetKeyName(1, "shrinkplot2.bmp");
			// 
			// pnlNorth
			// 
			this.pnlNorth.Controls.Add(this.pnlDescription);
			this.pnlNorth.Controls.Add(this.pnlCompatibility);
			this.pnlNorth.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlNorth.Location = new System.Drawing.Point(0, 0);
			this.pnlNorth.Name = "pnlNorth";
			this.pnlNorth.Size = new System.Drawing.Size(1244, 35);
			this.pnlNorth.TabIndex = 25;
			// 
			// pnlDescription
			// 
			this.pnlDescription.Controls.Add(this.lblDescription);
			this.pnlDescription.Controls.Add(this.btnConfigure);
			this.pnlDescription.Location = new System.Drawing.Point(0, 0);
			this.pnlDescription.Name = "pnlDescription";
			this.pnlDescription.Size = new System.Drawing.Size(662, 30);
			this.pnlDescription.TabIndex = 7;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDescription.Location = new System.Drawing.Point(10, 5);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(115, 21);
			this.lblDescription.TabIndex = 8;
			this.lblDescription.Text = "<description>";
			// 
			// btnConfigure
			// 
			this.btnConfigure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnConfigure.Location = new System.Drawing.Point(130, 3);
			this.btnConfigure.Name = "btnConfigure";
			this.btnConfigure.Size = new System.Drawing.Size(32, 26);
			this.btnConfigure.TabIndex = 7;
			this.btnConfigure.Text = "···";
			this.btnConfigure.UseVisualStyleBackColor = true;
			// 
			// pnlCompatibility
			// 
			this.pnlCompatibility.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlCompatibility.Controls.Add(this.lblProtest);
			this.pnlCompatibility.Location = new System.Drawing.Point(779, 0);
			this.pnlCompatibility.Name = "pnlCompatibility";
			this.pnlCompatibility.Size = new System.Drawing.Size(461, 30);
			this.pnlCompatibility.TabIndex = 13;
			// 
			// lblProtest
			// 
			this.lblProtest.AutoSize = true;
			this.lblProtest.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProtest.Location = new System.Drawing.Point(204, 3);
			this.lblProtest.Name = "lblProtest";
			this.lblProtest.Size = new System.Drawing.Size(247, 21);
			this.lblProtest.TabIndex = 9;
			this.lblProtest.Text = "$Protest Equivalent  <LRMPFS>";
			// 
			// flowLayout1
			// 
			this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.TopLeftForward;
			this.flowLayout1.ContainerControl = this.pnlDescription;
			this.flowLayout1.HorzNearMargin = 10;
			this.flowLayout1.TopMargin = 3;
			// 
			// flowLayout2
			// 
			this.flowLayout2.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.TopRightBackward;
			this.flowLayout2.ContainerControl = this.pnlCompatibility;
			this.flowLayout2.HorzFarMargin = 10;
			this.flowLayout2.TopMargin = 3;
			// 
			// pnlUsagePlot
			// 
			this.pnlUsagePlot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnlUsagePlot.Location = new System.Drawing.Point(448, 44);
			this.pnlUsagePlot.Name = "pnlUsagePlot";
			this.pnlUsagePlot.Size = new System.Drawing.Size(286, 212);
			this.pnlUsagePlot.TabIndex = 2;
			// 
			// plot1
			// 
			this.plot1.BackColor = System.Drawing.Color.AliceBlue;
			this.plot1.IsHistory = false;
			this.plot1.Location = new System.Drawing.Point(448, 44);
			this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.plot1.Name = "plot1";
			this.plot1.ReferenceFrequency = 0D;
			this.plot1.Size = new System.Drawing.Size(300, 250);
			this.plot1.TabIndex = 26;
			// 
			// wiredInputTypesImageList
			// 
			this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
			this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.wiredInputTypesImageList.Images.SetKeyName(0, "");
			this.wiredInputTypesImageList.Images.SetKeyName(1, "");
			// 
			// gridFaultInfo
			// 
			this.gridFaultInfo.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridFaultInfo.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PlayErrorSound;
			this.gridFaultInfo.ColCount = 3;
			this.gridFaultInfo.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 107),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 119),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 24)});
			this.gridFaultInfo.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3)});
			this.gridFaultInfo.DefaultColWidth = 100;
			this.gridFaultInfo.DefaultRowHeight = 23;
			this.gridFaultInfo.ForceGridToExactSize = false;
			this.gridFaultInfo.ForceVerticalFitToParent = false;
			this.gridFaultInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridFaultInfo.HighlightFrozenLine = false;
			this.gridFaultInfo.HMargin = 10;
			this.gridFaultInfo.HorizontalThumbTrack = true;
			this.gridFaultInfo.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFaultInfo.HScrollPixel = true;
			this.gridFaultInfo.Location = new System.Drawing.Point(813, 212);
			this.gridFaultInfo.MaxRows = -1;
			this.gridFaultInfo.Name = "gridFaultInfo";
			this.gridFaultInfo.Properties.MarkColHeader = false;
			this.gridFaultInfo.Properties.MarkRowHeader = false;
			gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle27.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle27.StyleInfo.Text = "$Fault Details";
			gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle28.StyleInfo.Text = "$FaultType";
			gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle29.StyleInfo.Text = "$Curr or Voltage";
			gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle30.StyleInfo.Text = "$Equation";
			gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
			gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle32.StyleInfo.Text = "$ K Factor";
			gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle33.StyleInfo.Text = "$Phase Comp. Angle";
			gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle34.StyleInfo.Text = "$Generate Sources";
			gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle35.StyleInfo.Text = "$Action Angle Offset";
			this.gridFaultInfo.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35});
			this.gridFaultInfo.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Column | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Modifier)));
			this.gridFaultInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridFaultInfo.RowCount = 8;
			this.gridFaultInfo.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridFaultInfo.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.RowBasedArray;
			this.gridFaultInfo.Size = new System.Drawing.Size(370, 209);
			this.gridFaultInfo.SizingParent = this;
			this.gridFaultInfo.SmartSizeBox = false;
			this.gridFaultInfo.TabIndex = 27;
			this.gridFaultInfo.ThemesEnabled = true;
			this.gridFaultInfo.UseNewLayoutApproach = false;
			this.gridFaultInfo.UseRightToLeftCompatibleTextBox = true;
			this.gridFaultInfo.VerticalThumbTrack = true;
			this.gridFaultInfo.VMargin = 10;
			this.gridFaultInfo.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridFaultInfo.VScrollPixel = true;
			this.gridFaultInfo.WatermarkString = null;
			this.gridFaultInfo.WrapByColumns = false;
			// 
			// gridDiffDetails
			// 
			this.gridDiffDetails.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridDiffDetails.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PlayErrorSound;
			this.gridDiffDetails.ColCount = 4;
			this.gridDiffDetails.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80)});
			this.gridDiffDetails.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3)});
			this.gridDiffDetails.DefaultColWidth = 100;
			this.gridDiffDetails.DefaultRowHeight = 23;
			this.gridDiffDetails.ForceGridToExactSize = false;
			this.gridDiffDetails.ForceVerticalFitToParent = false;
			this.gridDiffDetails.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridDiffDetails.HighlightFrozenLine = false;
			this.gridDiffDetails.HMargin = 10;
			this.gridDiffDetails.HorizontalThumbTrack = true;
			this.gridDiffDetails.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridDiffDetails.HScrollPixel = true;
			this.gridDiffDetails.Location = new System.Drawing.Point(14, 307);
			this.gridDiffDetails.MaxRows = -1;
			this.gridDiffDetails.Name = "gridDiffDetails";
			gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle36.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle36.StyleInfo.BorderMargins.Left = 0;
			gridRangeStyle36.StyleInfo.BorderMargins.Right = 0;
			gridRangeStyle36.StyleInfo.BorderMargins.Top = 0;
			gridRangeStyle36.StyleInfo.Text = "$Differential Plotting Details";
			gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(2);
			gridRangeStyle37.StyleInfo.Text = "Description";
			gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 0);
			gridRangeStyle38.StyleInfo.Text = "";
			gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle39.StyleInfo.Text = "$Description";
			gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle40.StyleInfo.Text = "";
			gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle41.StyleInfo.BaseStyle = "";
			gridRangeStyle41.StyleInfo.BorderMargins.Bottom = 1;
			gridRangeStyle41.StyleInfo.BorderMargins.Left = 4;
			gridRangeStyle41.StyleInfo.BorderMargins.Right = 4;
			gridRangeStyle41.StyleInfo.BorderMargins.Top = 1;
			gridRangeStyle41.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.SystemColors.WindowFrame);
			gridRangeStyle41.StyleInfo.CellType = "PushButton";
			gridRangeStyle41.StyleInfo.Description = "$Select";
			gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.AliceBlue);
			gridRangeStyle41.StyleInfo.Text = "";
			gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle42.StyleInfo.Text = "$Y Axis Equation";
			gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 4);
			gridRangeStyle43.StyleInfo.BorderMargins.Left = 0;
			gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle44.StyleInfo.Text = "$X Axis Equation";
			gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
			gridRangeStyle45.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle46.StyleInfo.Text = "$Preset Tap (Tp)";
			gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
			gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle47.StyleInfo.Text = "$Action Tap (Ta)";
			this.gridDiffDetails.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle47});
			this.gridDiffDetails.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Column | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Header) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Modifier)));
			this.gridDiffDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridDiffDetails.RowCount = 6;
			this.gridDiffDetails.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
			this.gridDiffDetails.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.RowBasedArray;
			this.gridDiffDetails.Size = new System.Drawing.Size(424, 155);
			this.gridDiffDetails.SizingParent = this;
			this.gridDiffDetails.SmartSizeBox = false;
			this.gridDiffDetails.TabIndex = 28;
			this.gridDiffDetails.ThemesEnabled = true;
			this.gridDiffDetails.UseNewLayoutApproach = false;
			this.gridDiffDetails.UseRightToLeftCompatibleTextBox = true;
			this.gridDiffDetails.VerticalThumbTrack = true;
			this.gridDiffDetails.VMargin = 10;
			this.gridDiffDetails.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridDiffDetails.VScrollPixel = true;
			this.gridDiffDetails.WatermarkString = null;
			this.gridDiffDetails.WrapByColumns = false;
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
			this.splitContainerAdv1.Panel1.AutoScroll = true;
			this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233)))))); 
            this.splitContainerAdv1.Panel1.Controls.Add(this.ctrlTestPoints);
			this.splitContainerAdv1.Panel1.Controls.Add(this.gridDiffDetails);
			this.splitContainerAdv1.Panel1.Controls.Add(this.gridFaultInfo);
			this.splitContainerAdv1.Panel1.Controls.Add(this.pnlNorth);
			this.splitContainerAdv1.Panel1.Controls.Add(this.lblCharacteristic);
			this.splitContainerAdv1.Panel1.Controls.Add(this.cmbCharacteristic);
			this.splitContainerAdv1.Panel1.Controls.Add(this.gridParameters);
			this.splitContainerAdv1.Panel1.Controls.Add(this.pnlUsagePlot);
			this.splitContainerAdv1.Panel1.Controls.Add(this.plot1);
			// 
			// splitContainerAdv1.Panel2
			// 
			this.splitContainerAdv1.Panel2.AutoScroll = true;
			this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233)))))); 
            this.splitContainerAdv1.Panel2.Controls.Add(this.gridStates);
			this.splitContainerAdv1.Panel2.Controls.Add(this.gridSense);
			this.splitContainerAdv1.Size = new System.Drawing.Size(1244, 791);
			this.splitContainerAdv1.SplitterDistance = 470;
			this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Enterprise;
			this.splitContainerAdv1.TabIndex = 15;
			this.splitContainerAdv1.Text = "splitContainerAdv1";
			// 
			// ctrlTestPoints
			// 
			this.ctrlTestPoints.IsHistory = false;
			this.ctrlTestPoints.Location = new System.Drawing.Point(18, 48);
			this.ctrlTestPoints.Name = "ctrlTestPoints";
			this.ctrlTestPoints.ReadOnly = false;
			this.ctrlTestPoints.ShowAmplitude = false;
			this.ctrlTestPoints.Size = new System.Drawing.Size(399, 218);
			this.ctrlTestPoints.TabIndex = 29;
			// 
			// ResponseTestOverviewPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Controls.Add(this.splitContainerAdv1);
			this.Name = "ResponseTestOverviewPanel";
			this.Size = new System.Drawing.Size(1244, 791);
			((System.ComponentModel.ISupportInitialize)(this.gridParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSense)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStates)).EndInit();
			this.pnlNorth.ResumeLayout(false);
			this.pnlDescription.ResumeLayout(false);
			this.pnlDescription.PerformLayout();
			this.pnlCompatibility.ResumeLayout(false);
			this.pnlCompatibility.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridFaultInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridDiffDetails)).EndInit();
			this.splitContainerAdv1.Panel1.ResumeLayout(false);
			this.splitContainerAdv1.Panel1.PerformLayout();
			this.splitContainerAdv1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
			this.splitContainerAdv1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
