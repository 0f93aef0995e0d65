/*
 * Shows one grid row per timer of the current test, with its label, start point, stop trigger,
 * expected operation and time, tolerance, measured result, difference and pass/fail icon.
 * ResyncToModel stores the dispatcher's test in m_oTest, which ResyncGridToModel and CellChanged
 * both read. ResyncGridToModel rebuilds the data rows below the fixed headers and binds the
 * editable cells back to the timer objects, using each timer's index as the tag. CellChanged
 * receives those edits, re-evaluates the timer's result where an expected value changed, and
 * reports the change. The panel follows the grid's size so it stays a fixed margin larger.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Shared;
using Obsaro.F6;
using Obsaro.F6.Model;

namespace Obsaro.TransWin.Shared {
	public class TimerResultsPanel : TransWinLeafPanelBase, ICellChangeListener {
		/// <summary>
		/// Rows 1 to 3 hold the title and two header rows, and row 0 is hidden, so timer number
		/// ixTimer goes in row ixTimer + 4.
		/// </summary>
		private const int s_ixFirstDataRow = 4;	// This is for vertical freeze
		// ******************** Columns *******************
		private const int TITLE  =	1;
		/// <summary>
		/// Several names share one index because the second header row spans columns that the third
		/// header row splits, e.g. EXPEC and OPNOP are both column 5, and TOLR and MINUS are both
		/// column 7.
		/// </summary>
		private const int NUMBR  =	1;
		private const int LABEL  =	2;
		private const int START  =	3;
		private const int STOP   =	4;
		private const int EXPEC  =	5;
		private const int OPNOP  =	5;
		private const int TIME   =	6;
		private const int TOLR   =	7;
		private const int MINUS  =	7;
		private const int PLUS   =	8;
		private const int ABSPC  =	9;
		private const int MEASD  =	10;
		private const int OP2    =	10;
		private const int ACTUL  =	11;
		private const int DELTA  =	12;
		/// <summary>
		/// PFICO is the last column, so the designer code uses it for ColCount and for the right
		/// edge of the spanned header ranges.
		/// </summary>
		private const int PFICO  =	13;


		// Application Refactoring
		private EAppContext		m_eAppContext;

		private BoundGrid grid1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The context decides the start-column header text and whether start cells get ellipsis
		/// trimming; InitializeComponent must run first because it creates grid1.
		/// </summary>
		public TimerResultsPanel(EAppContext eContext) {
			// Application Refactoring
			m_eAppContext = eContext;

			InitializeComponent();
			InitializeGrid();
			InitializeGridLiterals();

			this.grid1.Resize += new System.EventHandler(this.grid1_Resize);
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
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
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
			this.grid1.BreakGroupColsModulo = 2;
			this.grid1.BreakGroupRowsModulo = 5;
			this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.StopBeep));
			this.grid1.ColCount = PFICO;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 50),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 90),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 80),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 85),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 85),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 85),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 60),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 80),
																					  new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 20)});
			this.grid1.CountBreakColGroups_L2R = null;
			this.grid1.CountBreakRowGroups_B2T = null;
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, PFICO),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, PFICO),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
																					Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ExcelLikeCurrentCell = false;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(16, 16);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Timing Results";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Timer";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Label";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Start State";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Stop Event";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Expected";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Tolerance";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Measured Result";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 2);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle11.StyleInfo.Text = "$Op";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle12.StyleInfo.Text = "$Time";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle13.StyleInfo.Text = "$Minus";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle14.StyleInfo.Text = "$Plus";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle15.StyleInfo.Text = "$Units";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
			gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle16.StyleInfo.Text = "$OP";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, ACTUL);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle17.StyleInfo.Text = "$Time";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, DELTA);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle18.StyleInfo.Text = "$Diff";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, PFICO);
			gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
																					 gridRangeStyle19});

			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = ACTUL;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																							   new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(1057, 311);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 3;
			this.grid1.ThemesEnabled = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollPixel = true;
			this.grid1.WrapByColumns = false;
			// 
			// TimerResultsPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grid1);
			this.Name = "TimerResultsPanel";
			this.Size = new System.Drawing.Size(1194, 624);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Takes the test before resyncing so the grid rebuild sees the current timers, then sizes
		/// the panel to the grid plus a 10-pixel margin.
		/// </summary>
		protected override void ResyncToModel() {
			this.m_oTest = TWDispatcher.Test;
			base.ResyncSingleGridToModel(this.grid1, false);
			this.Size = new Size(10 + this.grid1.Width, 10 + this.grid1.Height);
		}

		protected void InitializeGrid() {
			this.grid1.BeginUpdate();
			this.grid1.Location = new Point(5, 5);
			// Hiding row and column 0 and freezing 3 rows keeps the title and both header rows in
			// view while the timer rows scroll.
			this.grid1.Model.HideRows[0] = true;
			this.grid1.Model.HideCols[0] = true;
			this.grid1.Rows.FrozenCount = 3;
			this.grid1.ForceVerticalFitToParent = true;
			this.grid1.EndUpdate(false);
		}

		private void InitializeGridLiterals() {
			// Replaces the designer's "$" placeholder header texts with localized strings.
			this.grid1.SetCellValue(1, 1, Obsaro.TransWin.LocalizedStrings.SR.Timers_ResultsTitle);
			this.grid1.SetCellValue(2, 1, Obsaro.TransWin.LocalizedStrings.SR.Timers_Timer);
			this.grid1.SetCellValue(2, 2, Obsaro.TransWin.LocalizedStrings.SR.Timers_Label);
			// Application Refactoring
			string sCol3 = m_eAppContext == EAppContext.Viewer
				? Obsaro.TransWin.LocalizedStrings.SR.Timers_StartSample
				: Obsaro.TransWin.LocalizedStrings.SR.Timers_StartState;
			// In the Viewer context the start column is labelled as a sample rather than a state,
			// matching the PlaybackTimer branch in the rebuild.
			this.grid1.SetCellValue(2, 3, sCol3);
			this.grid1.SetCellValue(2, 4, Obsaro.TransWin.LocalizedStrings.SR.Timers_StopEvent);
			this.grid1.SetCellValue(2, 5, Obsaro.TransWin.LocalizedStrings.SR.Timers_ExpectedResult);
			this.grid1.SetCellValue(3, OPNOP, Obsaro.TransWin.LocalizedStrings.SR.Timers_Mode);
			this.grid1.SetCellValue(3, 6, Obsaro.TransWin.LocalizedStrings.SR.Timers_Time);
			this.grid1.SetCellValue(2, 7, Obsaro.TransWin.LocalizedStrings.SR.Timers_Tolerance);
			this.grid1.SetCellValue(3, 7, Obsaro.TransWin.LocalizedStrings.SR.Timers_Minus);
			this.grid1.SetCellValue(3, 8, Obsaro.TransWin.LocalizedStrings.SR.Timers_Plus);
			this.grid1.SetCellValue(3, 9, Obsaro.TransWin.LocalizedStrings.SR.Timers_AbsOrPercent);
			this.grid1.SetCellValue(2, 10, Obsaro.TransWin.LocalizedStrings.SR.Timers_MeasuredResult);
			this.grid1.SetCellValue(3, 10, Obsaro.TransWin.LocalizedStrings.SR.Timers_Op);
			this.grid1.SetCellValue(3, ACTUL, Obsaro.TransWin.LocalizedStrings.SR.Timers_Time);
			this.grid1.SetCellValue(3, DELTA, Obsaro.TransWin.LocalizedStrings.SR.Timers_Delta);
		}
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths) {
			// Cutting back to the 3 header rows drops rows from the last rebuild; with no test, no
			// timer list or zero timers, only headers remain. With 5 timers RowCount becomes 8 and
			// data fills rows 4 to 8.
			this.grid1.RowCount = 3;
			// Nothing to display yet...
			if (this.m_oTest == null || this.m_oTest.Timers == null) return;
			int ixTimer, ixRow;
			int cTimer = this.m_oTest.Timers.Count;
			if (cTimer < 1) return;

			// Make space for them
			this.grid1.RowCount = this.grid1.RowCount + cTimer;
			// Format the read-only cells to have read only cell type
			this.grid1.SetBaseStyle(EGridBaseStyle.ReadOnlyCell, GridRangeInfo.Cells(s_ixFirstDataRow, 1, this.grid1.RowCount, 1));
			// The number, start, stop and measured-result columns are read-only, while label,
			// expectation and tolerance stay editable.
			this.grid1.SetBaseStyle(EGridBaseStyle.ReadOnlyCell, GridRangeInfo.Cells(s_ixFirstDataRow, START, this.grid1.RowCount, STOP));
			this.grid1.SetBaseStyle(EGridBaseStyle.ReadOnlyCell, GridRangeInfo.Cells(s_ixFirstDataRow, MEASD, this.grid1.RowCount, PFICO));
			this.grid1.MakeImageCells(GridRangeInfo.Cells(s_ixFirstDataRow, PFICO, this.grid1.RowCount, PFICO), GeneralImagesHelper.PassFailImageList, -1);
			// Application Refactoring
			if (m_eAppContext == EAppContext.StateSimul) {
				// STOP - 1 equals START, so only the start column is trimmed and unwrapped.
				this.grid1.SetTextTrimming(StringTrimming.EllipsisWord, GridRangeInfo.Cells(s_ixFirstDataRow, START, this.grid1.RowCount, STOP - 1));
				this.grid1.SetTextWrapping(false, GridRangeInfo.Cells(s_ixFirstDataRow, START, this.grid1.RowCount, STOP - 1));
			}
			// OK, let's data-bind the actual data points
			for (ixTimer = 0; ixTimer < cTimer; ixTimer++) {
				// Any timer that is not a PlaybackTimer is cast to TWStateSimulationTimer below,
				// so another timer type would throw InvalidCastException.
				TwTimerBase oTimer = (TwTimerBase)this.m_oTest.Timers[ixTimer];

				ixRow = ixTimer + s_ixFirstDataRow;	// Account for the two header rows and the one data hidden row
				// The number shown is one-based, while the binding tag stays the zero-based list
				// index.
				this.grid1.SetCellValue(ixRow, 1, (1 + ixTimer));
				this.grid1.SetTextBinding(ixRow, LABEL, this, ixTimer, oTimer, "Label");
			 
				// Application Refactoring
				if (oTimer is PlaybackTimer) this.grid1.SetCellValue(ixRow, START, ((PlaybackTimer)oTimer).StartSample);
				else {
					TWStateSimulationTimer timer = (TWStateSimulationTimer)oTimer;
					this.grid1.SetCellValue(ixRow, START, timer.StartState != null ? timer.StartState.Label:"");
					// A null tip is used when there is no start state, while the cell itself shows
					// an empty string.
					this.grid1.SetCellTipText(ixRow, START, timer.StartState != null? timer.StartState.Label:null);
				}
				this.grid1.SetCellValue(ixRow, STOP, oTimer.Trigger != null ? oTimer.Trigger.IDPlusLabel : "");
 				this.grid1.SetEnumBinding(ixRow, EXPEC, this, ixTimer, oTimer, "ExpectedOperation", F6Shared.Localizer, typeof(ETwResultExpected), "SYMB");
				// Only timed expectations get an expected time and tolerance; for any other
				// operation columns 6 to 9 are read-only.
				if (oTimer.ExpectedOperation == ETwResultExpected.Timed) {
 					this.grid1.SetTimeUnitsBinding(ixRow, TIME, this, ixTimer, oTimer, "ExpectedTime", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, m_oTest.CyclesReferenceFrequency, false);
					// Absolute tolerances are bound as times converted with the session's units
					// and the test's reference frequency; otherwise they are percentages shown
					// with two decimals.
					if (oTimer.Tolerance.ToleranceType == ETolerance.Absolute) {
						this.grid1.SetTimeUnitsBinding(ixRow, TOLR, this, ixTimer, oTimer.Tolerance, "MinusTolerance", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, m_oTest.CyclesReferenceFrequency, false);
						this.grid1.SetTimeUnitsBinding(ixRow, PLUS, this, ixTimer, oTimer.Tolerance, "PlusTolerance", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, m_oTest.CyclesReferenceFrequency, false);
					}
					else {
						this.grid1.SetDecimalBinding(ixRow, TOLR, this, ixTimer, oTimer.Tolerance, "MinusTolerance", "0.00 \\%");
						this.grid1.SetDecimalBinding(ixRow, PLUS, this, ixTimer, oTimer.Tolerance, "PlusTolerance", "0.00 \\%");
					}
					this.grid1.SetBaseStyle(EGridBaseStyle.ToleranceTypeCell, GridRangeInfo.Cell(ixRow, 9));
					this.grid1.SetEnumBinding(ixRow, 9, this, ixTimer, oTimer.Tolerance, "ToleranceType", CysaRo.CysaRo.Localizer, typeof(ETolerance), null, ETolerance.Undefined);
				}
				else {
					this.grid1.SetCellReadOnly(GridRangeInfo.Cells(ixRow, 6, ixRow, 9), true);
				}
				// Without a result the three measured cells are blanked and the icon index becomes
				// -1.
				if (oTimer.Result == null) {
					this.grid1.SetCellValue(ixRow, 10, "", true);
					this.grid1.SetCellValue(ixRow, ACTUL, "", true);
					this.grid1.SetCellValue(ixRow, DELTA, "", true);
				}
				else {
					EResultOperation op = oTimer.Result.ResultType;
					string sResultSymbol = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EResultOperation), op, "SYMB");
					string sResultString = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EResultOperation), op);
					this.grid1.SetCellValueAndTip(ixRow, 10, sResultSymbol, sResultString);
					// An actual time is shown only for Operation results, and a difference only
					// when the expectation was timed; absolute tolerances show the microsecond
					// delta as a time, others the percentage delta.
					if (op == EResultOperation.Operation) {
						this.grid1.SetTimeUnitsBinding(ixRow, ACTUL, this, ixTimer, oTimer.Result, "ActualValue", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, m_oTest.CyclesReferenceFrequency);
						if (oTimer.ExpectedOperation == ETwResultExpected.Timed) {
							if (oTimer.Tolerance.ToleranceType == ETolerance.Absolute) {
								this.grid1.SetTimeUnitsBinding(ixRow, DELTA, this, ixTimer, oTimer.Result, "ErrorDelta_µs", ETimeBindingUnits.Seconds, TabPanelBase.SessionPreferences, m_oTest.CyclesReferenceFrequency);
							}
							else {
								this.grid1.SetCellValue(ixRow, DELTA, oTimer.Result.ErrorDelta_pc, "0.00 \\%");
							}
						}
						else this.grid1.SetCellValue(ixRow, DELTA, "", true);
					}
					else {
						this.grid1.SetCellValue(ixRow, ACTUL, "", true);
						this.grid1.SetCellValue(ixRow, DELTA, "", true);
					}
				}
				// The PassFail value is used directly as an index into the pass/fail image list,
				// with -1 for no result.
				int img = (oTimer.Result == null) ? -1 : (int)oTimer.Result.PassFail;
				this.grid1.SetImageIndex(ixRow, PFICO, img);
			} // end for each timer
		}

		#region ICellChangeListener Members

		/// <summary>
		/// oTag is the zero-based timer index set by the bindings in ResyncGridToModel.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
			bool bSync = false;
			int ixTimer = (int)oTag;
			TwTimerBase oTimer = ixTimer < 0 ? null : (TwTimerBase)this.m_oTest.Timers[ixTimer];
			switch(sDataMember) {
				// Label edits only refresh a cell tip and report the change without a resync.
				case "Label":
					if (ixColumn == 3) this.grid1.SetCellTipText(ixRow, 3, oNewValue as String);
					break;
                case "ToleranceType":
					// The tolerance type is applied before re-evaluating, and a resync follows
					// because the tolerance and difference cells change between time and
					// percentage formats.
					oTimer.SetToleranceType((ETolerance)oNewValue);
					oTimer.EvaluateTimerResult();
					bSync = true;
					break;
				// Changing the expected operation changes which cells are bound and read-only, so
				// the grid is rebuilt.
				case "ExpectedOperation":
					oTimer.EvaluateTimerResult();
					bSync = true;
					break;
				case "ExpectedTime":
				case "MinusTolerance":
				case "PlusTolerance":
 					oTimer.EvaluateTimerResult();
					bSync = true;
					break;
 			}
			// Every edit is reported; bSync tells the caller whether the grid must be rebuilt from
			// the model.
			this.NotifyModelChanged(bSync);
		}
		#endregion
		/// <summary>
		/// Once loaded, the grid sizes against the panel's parent instead of the panel.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);
			this.grid1.SizingParent = this.Parent;
		}
		/// <summary>
		/// Keeps the panel 10 pixels beyond the grid's right and bottom edges.
		/// </summary>
		private void grid1_Resize(object sender, EventArgs e) {
			this.Size = new Size(grid1.Right + 10, grid1.Bottom + 10);
		}
	}
}
