/*
 * Shows a PMU test's parameters in an editable bound grid, with a phasor diagram beside it and a
 * test points grid below. ResyncToModel takes the dispatcher's current test, rebuilds the
 * parameter grid and refreshes the points grid. Edits come back through CellChanged, which wraps
 * each one in an undoable action and notifies the model. During a run, HandleTestProgressChanged
 * updates the phasor and the selected point, carrying m_bIgnoreProgress and m_iPrevPoint across
 * calls. LayoutThisPanel recomputes positions and sizes whenever the panel, its parent or the
 * parameter grid resizes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Obsaro.Data;
using Obsaro.Util;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.Units;

using Obsaro.FormulaEngine;

using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI {
	/// <summary>
	/// Implements ICellChangeListener so that the bound parameter cells report user edits to
	/// CellChanged.
	/// </summary>
	public class PmuOverviewPanel : Obsaro.F6.UI.F6LeafPanelBase , Obsaro.UI.Grid.ICellChangeListener {

		// Row indices
		const int s_ixRow1stParam = 3;
		const int BNR = 1; // col of the spacer between the left panel and the grid
		/// <summary>
		/// Used as a row index in InitializeLiterals: the column headers sit in row 2, below the
		/// title banner in row 1.
		/// </summary>
		const int HDR = 2; // col of the table header
		const int NAM = 1; // col of the parameter name
		const int VAL = 2; // col of the bound data value

		/// <summary>
		/// Set after a step, test or pre-process finishes, and cleared on Starting. While it is
		/// set, later point-progress events are dropped.
		/// </summary>
		bool m_bIgnoreProgress = false;
		/// <summary>
		/// Set after this() has run. It is read later by OnLoad and ResyncGridToModel, so it takes
		/// effect once the panel loads or resyncs.
		/// </summary>
		bool m_bisHistoryUsage = false;

		private System.Windows.Forms.ImageList wiredInputTypesImageList;
		private System.ComponentModel.IContainer components;

		#region Panel components
		
		private Obsaro.UI.Grid.BoundGrid gridParms;
		private Obsaro.F6.UI.Phasor phasor1;
		private Obsaro.F6.UI.PmuTestPointsGrid ctrlTestPoints;
		#endregion

		public PmuOverviewPanel(bool bIsHistoryUsage) : this() {
			m_bisHistoryUsage = bIsHistoryUsage;
		}
		/// <summary>
		/// Last point index shown. It starts at -1 and is reset to 0 on NewTestSelected, so a
		/// change forces a points-grid resync and a status update.
		/// </summary>
		int m_iPrevPoint = -1;
		public PmuOverviewPanel() {
			// Required designer variable.
			InitializeComponent();

			// Must follow InitializeComponent, because gridParms is created there.
			InitializeGrids();
			InitializeLiterals();

			this.PreferredLocation = new System.Drawing.Point(5, 50);

			gridParms.SizeChanged += new EventHandler(paramsGrid_SizeChanged);
		}


		#region Event handlers
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);

			// In case the invisible grids weren't sized right
			StyledGrid.ExpandTableBanners(new StyledGrid[] {gridParms});

			// Assigned here because the designer code sets IsHistory to false before the
			// constructor stores the flag.
			ctrlTestPoints.IsHistory = m_bisHistoryUsage;
		}

		protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout (e);
			this.LayoutThisPanel();
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged (e);
			this.LayoutThisPanel();
		}

		protected override void OnParentChanged(EventArgs e) {
			base.OnParentChanged (e);
			// Relayout on parent resize, because LayoutThisPanel caps the points grid height to
			// the parent's client height.
			if (this.Parent != null)
				this.Parent.SizeChanged += new EventHandler(Parent_SizeChanged);
		}
		private void Parent_SizeChanged(object sender, EventArgs e) {
			this.LayoutThisPanel();
		}

		private void paramsGrid_SizeChanged(object oSender, System.EventArgs e) {
			this.LayoutThisPanel();
		}

		protected override void ResyncToModel() {

			// Reference comparison, so only a different test object resets the undo and redo
			// stacks.
			if(m_oTest != base.F6Dispatcher.Test) {
				// 1st sync or new test being worked on: reset undo/redo
				base.ResetActionStacks();
			}
			m_oTest = base.F6Dispatcher.Test;

			// The safest way to re-initialize these core objects is to create new ones
			// But this would upset the binding to the main grid....
			this.ResyncSingleGridToModel(this.gridParms, true);

			// The test must be assigned before Resync, so that the points grid reads the current
			// test.
			this.ctrlTestPoints.PmuTest = base.PmuTest;
			this.ctrlTestPoints.Resync();

			this.LayoutThisPanel();
		}

		protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths) {

			// Keeps only the title row and header row. With no test or no parameters, the grid
			// shows just those two rows.
			this.gridParms.RowCount = 2;
			if (m_oTest == null  ||  base.PmuTest.PmuParams.Count < 1) {
				// Switching between test points?  hide the grid
				return;
			}

			this.gridParms[1,NAM].Text = Obsaro.PSLib.LocalizedStrings.SR.PmuParamGrid_TableTitle(
				Obsaro.F6.F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EPmuTest), base.PmuTest.PmuTestType));

			// Are we allowed to hand-edit the parms grid?
			bool 
				bIsPmuRangeTest = m_oTest is PmuRangeTestBase,
				bCanEditRange = bIsPmuRangeTest  &&  ((PmuRangeTestBase)m_oTest).RangeConstraint != EPmuParmConstraint.FIXED,
				bStartAndMaxCentered = false, bStopAndMinCentered = false;

			int
				k,
				ixName = 0,
				cParms = base.PmuTest.PmuParams.Count,
				cRowsNeeded = cParms + 1 + (bIsPmuRangeTest ? 1 : 0);
			// Adds one row per parameter plus the tolerance row, and one more for the range row on
			// range tests. For example, 8 parameters on a range test give 10 rows, making RowCount
			// 12 with parameters in rows 3 to 12.
			this.gridParms.RowCount = gridParms.RowCount + cRowsNeeded;

			// Alignment rows
			this.gridParms.SetBaseStyle(EGridBaseStyle.TransparentGrayCtrlNoEdit, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stParam, NAM, gridParms.RowCount, NAM));
			if (m_bisHistoryUsage) {
				this.gridParms.SetBaseStyle(EGridBaseStyle.TransparentGrayCtrl, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stParam, VAL, this.gridParms.RowCount, VAL));
			}

			int ixRow = s_ixRow1stParam;
			for (k = 0;  k < cParms;  ++k) {
				// The tolerance row, and for range tests the range row, go in before the fourth
				// parameter. On a range test this puts k=3, 4 and 5 at rows +5, +6 and +7; on
				// other tests those rows hold k=4, 5 and 6.
				if (k == 3) {
					// Hook up the tolerance UI
					gridParms.SetCellValue(ixRow, NAM, SR.PmuParamGrid_LabelTolerance);
					this.gridParms.SetEnumBinding(ixRow, VAL, this, null, base.PmuTest, "ToleranceConstraint", Obsaro.F6.F6Shared.Localizer, typeof(EPmuParmConstraint));
					++ixRow;

					if (bIsPmuRangeTest) {
						gridParms.SetCellValue(ixRow, NAM, SR.PmuParamGrid_LabelRange);
						this.gridParms.SetEnumBinding(ixRow, VAL, this, null, base.PmuTest, "RangeConstraint", Obsaro.F6.F6Shared.Localizer, typeof(EPmuParmConstraint));
						++ixRow;
					}
				}
				FormulaHolderBase oFh = base.PmuTest.PmuParams[k];
				string sProperty = base.PmuTest.PmuParamPropertyNames[k];
				this.gridParms.SetCellValue(ixRow, NAM, oFh.Name);

				// Hook up the main grid to the model.  Need different properties for the various data types.
				if (oFh is FormulaHolderTime) {
					// A MinValue current value in row +5 or row +6 sets a flag. Those flags later
					// make row +7 read-only.
					gridParms.SetFormulaTimeBinding(ixRow, VAL, this, "Parm", m_oTest, sProperty, Obsaro.UI.Shared.TabPanelBase.SessionPreferences.UnitsTime);
					// Patch! Notice we enable/disable the first/last ctrl pts times via this if statement
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+5  &&  (double)oFh.CurrentValueObject == Double.MinValue)
						bStartAndMaxCentered = true;
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+6  &&  (double)oFh.CurrentValueObject == Double.MinValue)
						bStopAndMinCentered = true;

				} else if (oFh is FormulaHolder<int>) {
					gridParms.SetIntegerBinding(ixRow, VAL, this, "Parm", m_oTest, sProperty, "###");
					// Patch!  Notice we enable/disable number of ctrl pts cell via this if statement
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+5  &&  (int)oFh.CurrentValueObject == Int32.MinValue)
						bStartAndMaxCentered = true;
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+6  &&  (int)oFh.CurrentValueObject == Int32.MinValue)
						bStopAndMinCentered = true;
				} else if (oFh is FormulaHolder<double>) {
					gridParms.SetDecimalBinding(ixRow, VAL, this, "Parm", m_oTest, sProperty, "0.0### " 
						+ UnitsConverterBase.EscapedFormatString(oFh.Units)
						);
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+5  &&  (double)oFh.CurrentValueObject == Double.MinValue)
						bStartAndMaxCentered = true;
					if (bCanEditRange  &&  ixRow == s_ixRow1stParam+6  &&  (double)oFh.CurrentValueObject == Double.MinValue)
						bStopAndMinCentered = true;
				}
				// Rows +5 and +6 are editable only when the range constraint is not FIXED.
				if (ixRow == s_ixRow1stParam+5  ||  ixRow == s_ixRow1stParam+6) {
					// Patch
					this.gridParms.SetCellReadOnly(ixRow, VAL, !bCanEditRange);
				}
				// Row +7 comes after rows +5 and +6 in the loop, so both flags are already set by
				// the time they are read here.
				if (ixRow == s_ixRow1stParam+7) {
					// Patch
					this.gridParms.SetCellReadOnly(ixRow, VAL, bStopAndMinCentered || bStartAndMaxCentered);
				}
				++ixRow;
			}
		}
		#endregion


		#region Data change events
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {

			Obsaro.Util.UndoRedoAction oAction;
			bool bControlPointsChange = false;
			// These members change the control points, so they get an action that forces a full
			// resync and refreshes the points grid.
			if (sDataMember == "Minimum" || sDataMember == "Maximum" || sDataMember == "StepCount" || sDataMember == "PassBand" || sDataMember == "RangeConstraint" || sDataMember == "ToleranceConstraint") {
				oAction = new CtrlPointsAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue, this.PmuTest, this);
				bControlPointsChange = true;
			} else {
				oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
			}

			// The action is recorded before the model is notified. The flag tells listeners
			// whether the control points changed.
			this.DoAction(oAction);
			this.NotifyModelChanged(bControlPointsChange);
		}


		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e) {
			base.HandlePreferencesChanged (e);

			// Only the energize-time preference is handled. A hidden panel defers the refresh by
			// setting NeedsResync.
			if (e.IsItemEqual(EPreferenceItemF6.EnergizeTimeSecs)) {
				// Time preference changes will affect the last column's labels.
				if (this.IsShowing) {
					this.ctrlTestPoints.Resync();
				} else {
					NeedsResync = true;
				}
			}
		}
		#endregion

		#region Initialization
		void InitializePanel() {
		}

		protected void InitializeGrids() {

			this.gridParms.BeginUpdate();
			// Hides the grid's own row and column headers at index 0.
			this.gridParms.HideRows[0] = this.gridParms.HideCols[0] = true;
			this.gridParms.ForceGridToExactSize = true;
			this.gridParms.EndUpdate(true); 
		}
		protected void InitializeLiterals() {

			this.gridParms[HDR,NAM].Text = SR.PmuParamGrid_Name;
			this.gridParms[HDR,VAL].Text = SR.PmuParamGrid_Value;
		}
		#endregion

		/// <summary>Called once or twice per second by F6Dispatcher to update UI with test progress</summary>
		public override void HandleTestProgressChanged(object oStatus) {
			// The status must be a TestRunner, or the cast throws.
			TestRunner oRunner = (TestRunner)oStatus;

			List<SourceStateInfo> lstInfo;
			// Only the list reference is taken under the lock, and the phasor is drawn from it
			// afterwards.
			lock(base.PmuTest) {
				lstInfo = base.PmuTest.PmuPhasorValues;
			}

			// The phasor is shown only while the test has phasor values.
			this.phasor1.Visible = (lstInfo != null);

			if (this.phasor1.Visible) {
				phasor1.SetSourcesAndStateInfo(-1, base.PmuTest.Sources, lstInfo);
			}

			// The phasor is already updated, so returning here skips only the point tracking.
			if (oRunner.Progress == Obsaro.F6.Services.ETestProgress.TransientModelUpdate) {
				// Service just did Ctrl Point auto-cal; nothing to change
				return;
			}

			if (oRunner.Progress == ETestProgress.NewTestSelected) {
				m_iPrevPoint = 0;
			}
			// Returns without touching m_iPrevPoint, so the first point event after Starting still
			// updates the UI.
			if (oRunner.Progress == ETestProgress.Starting) {
				// We stop ignoring status events as soon as we start getting point progress indication
				m_bIgnoreProgress = false;

				// Model changed because maybe user went for an Auto-Cal update that preceeded the test
				NotifyModelChanged(true);

				return;
			}
			if (m_bIgnoreProgress) {
				// From here on don't process anything until StartNextPoint
				return;
			}

			// These states end point tracking until m_bIgnoreProgress is cleared again on
			// Starting.
			if (oRunner.Progress == ETestProgress.TestStepDone || oRunner.Progress == ETestProgress.TestComplete || oRunner.Progress == ETestProgress.PreProcessComplete) {
				// Model changed because maybe the last point played updated the mag & ang calcs
				NotifyModelChanged(true);

				// Ignore until we select a new point in the point grid
				m_bIgnoreProgress = true;
				return;
			}


			int iPoint = oRunner.CurrentPoint;
			// Repeated reports of the same point do nothing, which limits points-grid resyncs to
			// actual point changes.
			if (m_iPrevPoint != iPoint) {
				// To avoid infinite notification/resync loops, don't resync the model
				ctrlTestPoints.Resync();

				// Only non-negative indices are selected. Below -1 the status reads as waiting for
				// sync; otherwise the shown point is 1-based, so index 0 shows as point 1.
				if (iPoint > -1) {
					ctrlTestPoints.SelectPoint(iPoint);
				}

				// Status Bar
				string sProgress;
				if (iPoint < -1)
					sProgress = Obsaro.F6.LocalizedStrings.SR.TestPointProgress_WaitingForSynch;
				else
					sProgress = Obsaro.F6.LocalizedStrings.SR.TestPointProgress_Point(iPoint+1);
				this.F6Dispatcher.MainForm.SetProgress(sProgress);

				m_iPrevPoint = iPoint;
			}
		}
		void LayoutThisPanel() {

			// Exits when the panel has no parent.
			if (base.Parent == null)
				return; // Can't create graphics object to calc string length

			this.SuspendLayout();
			// With the designer sizes, the upper row is 411 + 10 + 225 = 646. If the points grid
			// prefers 649, the panel width is 659, the grid sits at (659 - 646) / 2 = 6, and the
			// phasor sits at 427.
			int cxPhasor = this.phasor1.Width,
				cxUpperRowControls = this.gridParms.Width + 10 + cxPhasor,
				cxPanel1 = Math.Max(this.ctrlTestPoints.PreferredWidth, cxUpperRowControls);

			this.Width = 10 + cxPanel1;
			this.gridParms.Left = Math.Max(BNR, (this.Width - cxUpperRowControls) / 2);
			this.phasor1.Left = gridParms.Right + 10;

			this.ctrlTestPoints.Left = Math.Max(BNR, (this.Width - ctrlTestPoints.PreferredWidth) / 2);
			this.ctrlTestPoints.Top = 10 + Math.Max(this.gridParms.Bottom, this.phasor1.Bottom);

			// Height to unbounded size
			int cx2 = this.ctrlTestPoints.PreferredWidth + 25,
				cy2 = Math.Max(180, Math.Min(this.ctrlTestPoints.PreferredHeight, base.Parent.ClientRectangle.Height - (this.ctrlTestPoints.Top + this.Top)));
			this.ctrlTestPoints.Size = new Size(cx2, cy2);

			// The panel's height follows the points grid's bottom plus a 5-pixel margin.
			this.Height = 5 + this.ctrlTestPoints.Bottom;

			this.ResumeLayout(false);
		}


		protected override bool SupportsUndoRedo{
			get {
				return true;
			}
		}

		#region Undo/Redo Action Classes
		/// <summary>
		/// Used for edits that move control points. It forces a full resync and refreshes the
		/// points grid, which holds those points.
		/// </summary>
		class CtrlPointsAction : GridCellChangeAction{
			PmuOverviewPanel m_oPanel;
			PmuTestBase m_oTest;
			public override bool RequiresFullResync{
				get {
					return true;
				}
			}

			public CtrlPointsAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, PmuTestBase oTest, PmuOverviewPanel oPanel) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue) {
				m_oTest = oTest;
				m_oPanel = oPanel;
			}

			public override void Act(EUndoRedoAction eAction) {
				base.Act(eAction);
				// Refreshes the points grid on every action except Undo.
				if (eAction != EUndoRedoAction.Undo) {
					// Ctrl Point changes affect the ctrl point grid...
					m_oPanel.ctrlTestPoints.PmuTest = m_oTest;
					m_oPanel.ctrlTestPoints.Resync();
				}
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Disposes the components container only on an explicit dispose, then lets the base
			// class release the rest.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows/Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PmuOverviewPanel));
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
			this.gridParms = new Obsaro.UI.Grid.BoundGrid();
			this.phasor1 = new Obsaro.F6.UI.Phasor();
			this.ctrlTestPoints = new Obsaro.F6.UI.PmuTestPointsGrid();
			((System.ComponentModel.ISupportInitialize)(this.gridParms)).BeginInit();
			this.SuspendLayout();
			// 
			// wiredInputTypesImageList
			// 
			this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
			this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.wiredInputTypesImageList.Images.SetKeyName(0, "");
			this.wiredInputTypesImageList.Images.SetKeyName(1, "");
			// 
			// gridParms
			// 
			this.gridParms.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell|Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
			this.gridParms.ClickedOnDisabledCellBehavior = (Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)2;
			this.gridParms.ColCount = 2;
			this.gridParms.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
															new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
															new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 184),
															new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 172)});
			this.gridParms.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
															  Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
			this.gridParms.DefaultColWidth = 100;
			this.gridParms.DefaultRowHeight = 23;
			this.gridParms.DropDownRowCount = -1;
			this.gridParms.ForceGridToExactSize = false;
			this.gridParms.ForceVerticalFitToParent = false;
			this.gridParms.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridParms.HighlightFrozenLine = false;
			this.gridParms.HMargin = 10;
			this.gridParms.HorizontalThumbTrack = true;
			this.gridParms.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridParms.HScrollPixel = true;
			this.gridParms.Location = new System.Drawing.Point(5, 5);
			this.gridParms.MaxRows = -1;
			this.gridParms.Name = "gridParms";
			this.gridParms.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "${0} PMU Test Parameters";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Name";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Value";

			this.gridParms.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
															gridRangeStyle1,
															gridRangeStyle2,
															gridRangeStyle3});
			this.gridParms.ResizeColsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)118;
			this.gridParms.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridParms.RowCount = 5;
			this.gridParms.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
															  new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.gridParms.SerializeCellsBehavior = (Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)2;
			this.gridParms.Size = new System.Drawing.Size(411, 153);
			this.gridParms.SizingParent = this;
			this.gridParms.SmartSizeBox = false;
			this.gridParms.TabIndex = 3;
			this.gridParms.ThemesEnabled = true;
			this.gridParms.UseNewLayoutApproach = false;
			this.gridParms.UseRightToLeftCompatibleTextBox = true;
			this.gridParms.VerticalThumbTrack = true;
			this.gridParms.VMargin = 10;
			this.gridParms.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridParms.VScrollPixel = true;
			this.gridParms.WatermarkString = null;
			this.gridParms.WrapByColumns = false;
			// 
			// phasor1
			// 
			this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.phasor1.DragEnabled = true;
			this.phasor1.Location = new System.Drawing.Point(398, 3);
			this.phasor1.Name = "phasor1";
			this.phasor1.Size = new System.Drawing.Size(225, 216);
			this.phasor1.TabIndex = 5;
			this.phasor1.Visible = false;
			// 
			// ctrlTestPoints
			// 
			this.ctrlTestPoints.IsHistory = false;
			this.ctrlTestPoints.Location = new System.Drawing.Point(25, 225);
			this.ctrlTestPoints.Name = "ctrlTestPoints";
			this.ctrlTestPoints.PmuTest = null;
			this.ctrlTestPoints.SelectedTestRun = null;
			this.ctrlTestPoints.Size = new System.Drawing.Size(649, 201);
			this.ctrlTestPoints.TabIndex = 6;
			// 
			// PmuOverviewPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.ctrlTestPoints);
			this.Controls.Add(this.phasor1);
			this.Controls.Add(this.gridParms);
			this.Name = "PmuOverviewPanel";
			this.Size = new System.Drawing.Size(961, 440);
			((System.ComponentModel.ISupportInitialize)(this.gridParms)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}
}
