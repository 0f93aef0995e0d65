/*
 * A Windows Forms control that shows the test points of a response test step in a bound grid,
 * along with their expected values, tolerances and, when a run exists, measured results, pass/fail
 * images and diffs. Row 1 is a banner, rows 2 and 3 are headers, point rows start at row 4, and
 * the last row is a footer that can hold a tolerance-type selector. OnLoad styles the grid once.
 * ResyncToModel starts a base-class resync, while the overrides ResyncGridToModel and
 * ResyncResultRow fill the grid-wide and per-point content from m_oOuterGRT and m_oTestRun.
 * CellChanged turns edits and button clicks, keyed by data member name, into model changes and
 * change notifications.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Preferences;
using Obsaro.Units;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
	public partial class GRTPointsGrid : GRTPointsGridBase
	{
		#region Constructors

		public GRTPointsGrid()
		{
			InitializeComponent();

			// The base wiring is given the point column, the add-button column and row 4. Every
			// row/point mapping in this class (ixRow = 4 + ixPoint) depends on that same constant.
			HookGridEvents(grid1, PNT, ADD, s_ixRow1stPoint);
		}

		#endregion // Constructors

		#region Constants

		/// <summary>
		/// Tags passed to SetButtonBinding come back to CellChanged as sDataMember, where they are
		/// matched in its switches, so the two must stay identical.
		/// </summary>
		private const string ADDMULTI = "AddMulti";
		private const string DELALL = "DelAll";
		private const string EDITALLTOL = "EditAllToler";
		/// <summary>
		/// Rows 1–3 hold the banner and two header rows, so point index 0 is drawn on row 4. For
		/// example, point 2 is row 6.
		/// </summary>
		private const int s_ixRow1stPoint = 4;
		private const string DRIL_AUX = "DRIL_AUX";

		// Banners:
		private const int BNR = 1;

		/// <summary>
		/// HD2 and HD3 are the upper and lower column-header rows. HD3 is also the frozen and
		/// header row count set in InitializeGrid.
		/// </summary>
		private const int HD2 = 2;
		private const int HD3 = 3;

		// Table Headers:
		private const int SEL = 1;
		/// <summary>
		/// Column indexes into grid1, whose designer ColCount is 16. ROW and TITL share column 3,
		/// and the title in row 1 is covered across columns 3–15.
		/// </summary>
		private const int ADD = 2;
		private const int ROW = 3;
		private const int TITL = 3;
		private const int PNT = 4;
		private const int EXOP = 5;
		private const int EXPV = 6;
		private const int ACOP = 7;
		private const int ACTV = 8;
		private const int DIFF = 9;
		private const int PF = 10;
		/// <summary>
		/// TOL and TOLP are the paired tolerance cells. Their headers read Minus/Plus, or Min/Max
		/// for MinMax tolerance, and the header row covers them together.
		/// </summary>
		private const int TOL = 11; // Tolerance column.
		private const int TOLM = 11; // start marker for tolerances display span.
		private const int TOLP = 12; // last marker for tolerances display span.
		private const int SEVR = 13;
		private const int AXPF = 14;
		private const int DRIL = 15;
		private const int DROP = 16;
		
		#endregion // Constants
		#region Properties

		/// <summary>
		/// Both sizes add 20 pixels of padding to the grid's offset and exact size. For example,
		/// with Top 5 and ExactHeight 200, the result is 225.
		/// </summary>
		public int PreferredHeight { get { return 12 + 8 + grid1.Top + grid1.ExactHeight; } } // add in some breathing room
		public int PreferredWidth { get { return 12 + 8 + grid1.Left + grid1.ExactWidth; } } // add in some breathing room

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AddDropVisible
		{
			get
			{
				// Only the ADD column is read, because the setter always hides or shows ADD and
				// DROP together.
				return !grid1.HideCols[ADD];
			}
			set
			{
				// The add and drop buttons are shown or hidden as a pair.
				grid1.HideCols[ADD] = grid1.HideCols[DROP] = !value;
			}
		}
		#endregion // Properties
		#region Events
		/// <summary>
		/// Raised by the aux-timer drill button in CellChanged, which returns right after so that
		/// no model change is reported.
		/// </summary>
		public event EventHandler DrillAuxTimersClicked;
		#endregion // Events
		#region Base Method Overrides

		/// <summary>
		/// Styling must run before the literals are written, and banners are expanded after their
		/// text exists. The final Location replaces the designer's (3,3).
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitializeGrid();
			InitializeLiterals();
			grid1.ExpandTableBanners();
			grid1.Location = new Point(5, 5);
		}

		/// <summary>
		/// After the grid content is rebuilt, the title and the two header buttons are refreshed
		/// because they depend on the current run and step.
		/// </summary>
		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel(grid1, true);
			SetTitle();
			SetMultipointButton();
            SetToleranceButton();
		}

		private void SetMultipointButton()
		{
			// Cell (2,2) is the HD2 row of the ADD column. The add-multiple button is removed when
			// there is no step or for the PLOTII/PLOTVV macros, and in every other case it is
			// bound with the ADDMULTI tag.
			if(m_oOuterGRT == null || (m_oOuterGRT.ProtestMacro == EProtestGRT.PLOTII || m_oOuterGRT.ProtestMacro == EProtestGRT.PLOTVV))
			{
				grid1.SetButtonBinding(2, 2, this, null, ECustomCellModel.None, null);
			}
			else
			{
				grid1.SetButtonBinding(2, 2, this, null, ECustomCellModel.AddMultiCellModel, new[]{ADDMULTI});
			}
		}

        private void SetToleranceButton()
        {
            // The edit-all-tolerances ellipsis appears only when the response test carries
            // multiple-test-point info. With no outer step, the null-conditional gives null and
            // the binding is cleared.
            if( m_oOuterGRT?.ResponseTest.MultipleTestPoints != null)
            {
                grid1.SetButtonBinding(2, TOL, this, null, ECustomCellModel.EllipsisCellModel, new[] { EDITALLTOL });
                return;
            }

            grid1.SetButtonBinding(2, TOL, this, null, ECustomCellModel.None, null);
        }

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Any step that is not GONGO counts as asynchronous here. That enables the footer
			// tolerance selector and the value and tolerance columns.
			bool bAsyncTest = m_oOuterGRT != null && (! m_oOuterGRT.IsGONGO);

			// Point rows are rebuilt first, so they are drawn even when the early return below
			// skips the rest.
			ResyncTestPointsGrid(HD2, PNT, ROW, DROP);

			// With no step, or in history without a run, there is nothing to compare against, so
			// the cues, footer and header text stay as they are.
			if (m_oOuterGRT == null || IsHistory && m_oTestRun == null)
				return;

			SetTestConditionsChangedCue(ACOP, DIFF, HD2);
			ResyncTestPointsFooter(PNT, EXPV, bAsyncTest);

			// The footer row's index cell is made inert. RowCount is the footer because point rows
			// precede it.
			grid1.SetBaseStyle(grid1.RowCount, ROW, EGridBaseStyle.DeadCell);

			if (bAsyncTest)
				ResyncToleranceType();

			// The header names the point value type, with a preset prefix for differential tests,
			// as in "Preset" followed by the value label.
			string sTestStepTitle = PointLabel(m_oOuterGRT.ResponseTest.ValueType);
			if (m_oOuterGRT.ResponseTest.IsDifferentialTest)
				sTestStepTitle = SR.Action_Preset + " " + sTestStepTitle;

			// Vp/Hz tests get a non-sortable header for the point column, and every other test
			// gets a sortable one.
			oGrid.SetBaseStyle(HD2, PNT, m_oOuterGRT.ResponseTest.ValueType == ETestPointType.VperHz ? EGridBaseStyle.ColumnHeader2 : EGridBaseStyle.ColumnHeaderSortable);
			// Only point 0's result type labels the expected and actual columns, so all points are
			// assumed to share it.
			string result_type = PointLabel(ResultType(0));

			oGrid.SetCellValue(HD2, PNT, sTestStepTitle);
			oGrid.SetCellValue(HD3, EXPV, result_type); // Res Type.  
			oGrid.SetCellValue(HD3, ACTV, result_type); // Res Type.
			// GONGO steps show only the operation, so the value, diff and tolerance columns are
			// hidden and the actual-operation column is widened to 120. Otherwise it returns to
			// the width captured in InitializeGrid.
			oGrid.HideCols[DIFF] = oGrid.HideCols[ACTV] = oGrid.HideCols[EXPV] = 
			oGrid.HideCols[TOLP] = oGrid.HideCols[TOL] = m_oOuterGRT.IsGONGO;
			oGrid.ColWidths[ACOP] = m_oOuterGRT.IsGONGO ? 120 : m_iDefaultActualOpColWidth;

			SetupValuesChangedFootnote(grid1, this, m_oTestRun, HD3, ACOP);
		}

		protected override void ResyncResultRow(int ixPoint)
		{
			// Prevent from going out of bounds on Vp/Hz ramps
			if( ! IsHistory && ixPoint >= m_oOuterGRT.ResponseTest.NumResultPoints)
			{
				// The index is clamped to the last result point. For example, with 3 result
				// points, index 5 reads point 2.
				ixPoint = m_oOuterGRT.ResponseTest.NumResultPoints - 1;
			}

			ExpectedValue oExpectedInfo = GetExpected(ixPoint);
			TestPointResult oTestPointResult = GetPoint(ixPoint);
			ResultInfoValue oResultInfo = GetResult(oTestPointResult);
			ETestPointType eResultType = ResultType(ixPoint);

			int ixRow = s_ixRow1stPoint + ixPoint;
			// True outside history, and in history only when the point has no stored result.
			// Below, true means values come from oExpectedInfo and false means they come from
			// oResultInfo.
			bool bResultsAvailable = !IsHistory || oResultInfo == null;
			bool bNoFormulaWarning = bResultsAvailable && oExpectedInfo == null;
			// Short-circuiting keeps oExpectedInfo from being dereferenced when it is null.
			bool bDisableEditingDuringRunning = bResultsAvailable && !bNoFormulaWarning && oExpectedInfo.Value.HasFormula;

			bool isVpHzRamp = m_oOuterGRT.IsVpHzRamp;

			// Editing is blocked when the grid is read-only, when a formula drives the expected
			// value (except on GONGO steps), when a characteristic is selected, or on any Vp/Hz
			// ramp.
			bool disableEditing = ReadOnly || (bDisableEditingDuringRunning && !m_oOuterGRT.IsGONGO) || m_oCurrentCharacteristic != null || isVpHzRamp;
			
			grid1.SetBaseStyle(ixRow, ROW, EGridBaseStyle.ReadOnly);
			grid1.SetCellValue(ixRow, ROW, ixPoint + 1);

			grid1.SetCellReadOnly(ixRow, PNT, HasSpecialResults || IsHistory || ReadOnly);
			EResultExpected eExpectedOperation = SetupExpectedOperation(ixRow, EXOP, ixPoint, bNoFormulaWarning, bResultsAvailable, disableEditing, m_oOuterGRT.IsGONGO, oExpectedInfo, oResultInfo);
			SetupExpectedCell(ixRow, EXPV, ixPoint, this, oExpectedInfo, oResultInfo, eResultType, m_oCurrentCharacteristic != null);
			// The tolerance type is taken from the same side that supplies the row's values.
			ETolerance eTol = bResultsAvailable ? oExpectedInfo.ToleranceType : oResultInfo.ToleranceType;

			bool isPercentTolerance = eTol == ETolerance.Percent;
			// PassFailImage fills dError by reference. It is reused for the Diff cell unless
			// history or impedance logic replaces it.
			double dError = 0;
			// Figure Pass/Fail image
			if(isVpHzRamp && ixPoint > 0)
			{
				// Disable the cells that shouldn't appear
				grid1.SetBaseStyle(ixRow, PF, EGridBaseStyle.DeadCell);
			}
			else
			{
				grid1.SetImageIndex(ixRow, PF, PassFailImage(oResultInfo, oExpectedInfo, isPercentTolerance, ref dError));
			}

			// Aux Timers.
			if (oTestPointResult != null && Object.ReferenceEquals(oTestPointResult, m_oTestRun.TestPointResults[0]))
			{
				grid1.SetImageIndex(ixRow, AXPF, (int)oTestPointResult.AuxTimerStatus);
				if (oTestPointResult.AuxTimerStatus != EPassFail.Unknown)
					grid1.SetButtonBinding(ixRow, DRIL, this, null, ECustomCellModel.NavigateButton, new[] { DRIL_AUX });
			}
			else if(isVpHzRamp && ixPoint > 0)
			{
				// Disable the cells that shouldn't appear
				grid1.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cells(ixRow, AXPF, ixRow, DRIL));
			}

			// In the percent format, the backslash makes "%" a literal sign instead of a ×100
			// scale, so 5 shows as "5.00 %".
			string sFormatString = isPercentTolerance ? "0.00 \\%" : GetFormatString(eResultType, false);
			string sTolMessage = String.Empty;
			if(isVpHzRamp && ixPoint > 0)
			{
                // Disable the cells that shouldn't appear
                grid1.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cells(ixRow, DIFF, ixRow, TOLP));
			}
			else
			{
				// Tolerance cells hold numbers only when the expected operation is a value.
				// Otherwise they are blanked further below.
				if (eExpectedOperation == EResultExpected.Value) // Calc min/max for meas & graph.
				{
					// Impedance tests with amplitude display show tolerance as amplitude distance
					// from the expected amplitude rather than as raw bounds.
					if (!isPercentTolerance && m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude)
					{
						ImpedanceInfo imp = ((ResponseTestSearchBase)m_oOuterGRT.ResponseTest).ImpedanceInfo;
						double dExpectedValue = !bResultsAvailable ? oResultInfo.Expected : oExpectedInfo.Value.CurrentValue;
						double dAmplitude = imp.CalculateAmplitude(dExpectedValue);
						double dMin = !bResultsAvailable ? oResultInfo.Min : oExpectedInfo.Tolerance.Min(dExpectedValue);
						double dMax = !bResultsAvailable ? oResultInfo.Max : oExpectedInfo.Tolerance.Max(dExpectedValue);
						// Both distances are measured outward from the expected amplitude, so they
						// are positive when the bounds map to amplitudes on either side of it.
						double minDiscrepancy = dAmplitude - imp.CalculateAmplitude(dMin);
						double maxDiscrepancy = imp.CalculateAmplitude(dMax) - dAmplitude;

						sTolMessage = SR.TestPointsGrid_MinMax(dMin, dMax);

						// this will ensure that we display the correct amplitude discrepancy. taking abs() of the difference between |A1| - |A2| 
						// doesn't work when A1 and A2 are both negative and have different angles
						if (minDiscrepancy < 0)
						{
							// For example, min −2 and max 3 become min −3 and max 2. The pair is
							// flipped and negated so each side keeps its meaning.
							double swap = minDiscrepancy;
							minDiscrepancy = -maxDiscrepancy;
							maxDiscrepancy = -swap;
						}
						// These values are derived, so they are written as plain values and the
						// cells are disabled instead of bound.
						SetupResultValue(grid1, ixRow, TOL, minDiscrepancy, sFormatString, false, isPercentTolerance, m_oOuterGRT.Converters.TypeConverter(eResultType));
						SetupResultValue(grid1, ixRow, TOLP, maxDiscrepancy, sFormatString, false, isPercentTolerance, m_oOuterGRT.Converters.TypeConverter(eResultType));
						grid1.SetCellDisabled(ixRow, TOL, true);
						grid1.SetCellDisabled(ixRow, TOLP, true);
					}
					else
					{
						// Time formatting applies only to absolute tolerances on time results.
						// Percent tolerances stay unitless.
						bool bltime = (eResultType == ETestPointType.Time) && !isPercentTolerance;
						if (bResultsAvailable)
						{
							// Bounds are computed around the current expected value for the tip
							// text. The cells themselves are bound through SetupTolerances.
							double dMin = oExpectedInfo.Tolerance.Min(oExpectedInfo.Value.CurrentValue);
							double dMax = oExpectedInfo.Tolerance.Max(oExpectedInfo.Value.CurrentValue);
							sTolMessage = SR.TestPointsGrid_MinMax(dMin, dMax);
							
							SetupTolerances(grid1, ixRow, TOL, TOLP, oExpectedInfo.Tolerance, 
								this, ixPoint, sFormatString, bltime);
						}
						else
						{
							sTolMessage = SR.TestPointsGrid_MinMax(oResultInfo.Min, oResultInfo.Max);
							double nominalFrequency = F6Dispatcher.RelayNominalFrequency;
							// In history, the cells bind to the stored result's Minus and Plus
							// members, so edits return through CellChanged under those names and
							// trigger re-evaluation.
							grid1.SetToleranceResultBinding(ixRow, TOL, this, ixPoint,
								oResultInfo, "Minus", GridCellBinding.PriSecMode, TabPanelBase.SessionPreferences, nominalFrequency, sFormatString,
								m_oOuterGRT.Converters.TypeConverter(eResultType), bltime, isPercentTolerance);
							grid1.SetToleranceResultBinding(ixRow, TOLP, this, ixPoint,
								oResultInfo, "Plus", GridCellBinding.PriSecMode, TabPanelBase.SessionPreferences, nominalFrequency, sFormatString,
								m_oOuterGRT.Converters.TypeConverter(eResultType), bltime, isPercentTolerance);
						}

						if(!bResultsAvailable)
						{
							// Each side gets its own changed cue. The last argument is true for
							// the minus cell and false for the plus cell.
							this.SetResultsChangedCue(grid1, ixRow, TOL, m_oTestRun,
								oResultInfo.IsToleranceChanged(m_oTestRun.AbsMinTolerance, m_oTestRun.OriginalAbsMinTolerance, 0.0, true));
							this.SetResultsChangedCue(grid1, ixRow, TOLP, m_oTestRun,
								oResultInfo.IsToleranceChanged(m_oTestRun.AbsMinTolerance, m_oTestRun.OriginalAbsMinTolerance, 0.0, false));
						}

						grid1.SetCellDisabled(ixRow, TOL, false);
						grid1.SetCellDisabled(ixRow, TOLP, false);
						// Editable tolerance cells reject values below 0.
						grid1.SetMinValidation(ixRow, TOL, SR.TestPointsGrid_Tolerance, String.Empty, 0.0);
						grid1.SetMinValidation(ixRow, TOLP, SR.TestPointsGrid_Tolerance, String.Empty, 0.0);
					}
				}
				else
				{
					grid1.SetCellValue(ixRow, TOL, String.Empty);
					grid1.SetCellValue(ixRow, TOLP, String.Empty);

					grid1.SetCellDisabled(ixRow, TOL, true);
					grid1.SetCellDisabled(ixRow, TOLP, true);
				}
				grid1.SetCellTipText(ixRow, TOL, sTolMessage);
				grid1.SetCellTipText(ixRow, TOLP, sTolMessage);

				// The header cells are shared by all rows and rewritten on every row resync, so
				// the row resynced last decides the header text.
				if (eTol == ETolerance.MinMax)
				{
					grid1.SetCellValue(HD3, TOL, SR.TestPointsGrid_Min);
					grid1.SetCellValue(HD3, TOLP, SR.TestPointsGrid_Max);
				}
				else
				{
					grid1.SetCellValue(HD3, TOL, SR.TestPointsGrid_Minus);
					grid1.SetCellValue(HD3, TOLP, SR.TestPointsGrid_Plus);
				}
			}

			SetupActualCell(ixRow, ACTV, this, oResultInfo, eResultType);

			// Measured operation through Diff is made read-only for every row except ramp rows
			// past the first, which are styled dead further below.
			if(!isVpHzRamp || ixPoint <= 0)
			{
				grid1.SetCellReadOnly(GridRangeInfo.Cells(ixRow, ACOP, ixRow, DIFF), true);
			}
			if (oResultInfo == null)
			{
				grid1.SetCellValue(ixRow, ACOP, String.Empty);
			}
			else
			{
				// The operation is shown by its localized symbol form.
				grid1.SetCellValue(ixRow, ACOP, F6Shared.Localizer.EnumString(typeof(EResultOperation), oResultInfo.Operation, "SYMB"));

				if (oResultInfo.Operation == EResultOperation.Operation && oResultInfo.ExpectedOperation == EResultExpected.Value)
				{
					// Diff Column.
					if (IsHistory)
						dError = isPercentTolerance ? oResultInfo.ErrorPercent : oResultInfo.Error;
					if(!isPercentTolerance && m_oOuterGRT.ResponseTest.IsImpedanceTest && ShowAmplitude)
					{
						ImpedanceInfo imp = ((ResponseTestSearchBase)m_oOuterGRT.ResponseTest).ImpedanceInfo;
						double dExpectedValue = IsHistory ? oResultInfo.Expected : oExpectedInfo.Value.CurrentValue;
						// For impedance amplitude display, the diff is the measured amplitude
						// minus the amplitude of the expected value.
						dError = ((ResultInfoImpedanceValue)oResultInfo).Amplitude - imp.CalculateAmplitude(dExpectedValue);
					
					}
					// The flag passed here lets time diffs be converted to display time units.
					SetupResultValue(grid1, ixRow, DIFF, dError, sFormatString, eResultType == ETestPointType.Time, isPercentTolerance, m_oOuterGRT.Converters.TypeConverter(eResultType));
				}
				else
				{
					grid1.SetCellValue(ixRow, DIFF, String.Empty);
				}
			}

			// Vp/Hz for sub-options 1 and 2 don't have the same tripping results as Options A and B
			if(isVpHzRamp && ixPoint > 0)
			{
				// Ramp rows past the first keep only their point value. Bindings are cleared and
				// the trailing cells are styled dead.
				DisableToleranceColumnVpHz(ixRow);
				grid1.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cells(ixRow, DIFF, ixRow, DRIL));
			}
			else
			{
				// The severity row is only editable when results are not available...
				SetSeverity(ixRow, SEVR, bResultsAvailable, oResultInfo, oExpectedInfo);
			}
		} // ResyncResultRow

		/// <summary>
		/// Time values are converted first, and then the primary/secondary unit factor is applied.
		/// Percent values skip both steps and are shown as given.
		/// </summary>
		private void SetupResultValue(BoundGrid oGrid, int ixRow, int ixCol, double dValue, 
			string sFormatString, bool bIsTimeUnits, bool bTolerancesPercent, PriSecConverter oConverter)
		{
			if (bIsTimeUnits && ! bTolerancesPercent)
			{
				double nominalFrequency = F6Dispatcher.RelayNominalFrequency;
				// Time values are kept in seconds and shown in the preferred time units (cycles at the
				// relay's nominal frequency, where cycles are preferred). Percent tolerances skip both
				// this and the unit factor.
				dValue /= TimeUnitsConverter.GetDisplayToModelScaleFactor(TabPanelBase.SessionPreferences, ETimeBindingUnits.Seconds, nominalFrequency);
				sFormatString = grid1.GetTimeFormatString(TabPanelBase.SessionPreferences, false, nominalFrequency);
			}
			if (! bTolerancesPercent)
			{
				dValue *= oConverter.UnitsFactor(GridCellBinding.PriSecMode);
			}
			oGrid.SetCellValue(ixRow, ixCol, dValue, sFormatString);
		}

		/// <summary>
		/// Builds the footer row with a "Type" label spanning TOL–TOLP and a tolerance-type
		/// selector in the Severity column. For Percent tolerance it also shows an absolute-minimum
		/// label in the Op column and its value in Diff.
		/// </summary>
		private void ResyncToleranceType()
		{
			int ixRow = grid1.RowCount;
			// The covered range is added again on each resync to re-span the results columns.
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, ACOP, ixRow, ACTV)); // Span Results Cols (got lost).
			grid1.SetBaseStyle(ixRow, PF, EGridBaseStyle.DeadCell);

			grid1.SetCellValue(ixRow, TOL, SR.TestPointsGrid_Type);
			grid1.SetCellDisabled(ixRow, TOL, true);
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, TOL, ixRow, TOLP));
			grid1.SetBaseStyle(ixRow, SEVR, EGridBaseStyle.Static);

			// In history, the selector edits the run's tolerance type, and in live use it edits
			// the step's.
			object oSelectionSource = IsHistory ? (object) m_oTestRun : m_oOuterGRT;
			// Asynchronous response tests also pass ETolerance.MinMax to the binding, while other
			// tests pass only PercentOfValue.
			if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
			{
				grid1.SetEnumBinding(ixRow, SEVR, this, null,
				oSelectionSource,
				"ToleranceType",
				CysaRo.CysaRo.Localizer, typeof(ETolerance),
				null,
				ETolerance.Undefined,
				ETolerance.MinMax, ETolerance.PercentOfValue);
			} 
			else
			{
				grid1.SetEnumBinding(ixRow, SEVR, this, null,
					oSelectionSource,
					"ToleranceType",
					CysaRo.CysaRo.Localizer, typeof(ETolerance),
					null,
					ETolerance.Undefined,
					ETolerance.PercentOfValue);
			}
			
			ETolerance oTolerance = IsHistory ? m_oTestRun.ToleranceType : m_oOuterGRT.ToleranceType;

			if (oTolerance == ETolerance.Percent)
			{
				grid1.SetBaseStyle(ixRow, ACOP, EGridBaseStyle.RowHeader);
				grid1.SetCellValue(ixRow, ACOP, SR.AbsMin);

				grid1.SetBaseStyle(ixRow, DIFF, EGridBaseStyle.Standard);
				ETestPointType eTyp = ResultType(0);
				string sFormatString = GetFormatString(eTyp, false);
				bool bltime = eTyp == ETestPointType.Time;
				// History binds the stored value and flags it when it differs from the original.
				// Live use binds a formula-capable value on the step.
				if (IsHistory)
				{
					grid1.SetDecimalOrTimeUnitsBinding(ixRow, DIFF, this, null,
						oSelectionSource,
						"AbsMinTolerance",
						sFormatString,
						ETimeBindingUnits.Seconds,
						TabPanelBase.SessionPreferences, m_oOuterGRT.RelayNominalFrequency, false, bltime);
					SetResultsChangedCue(grid1, ixRow, DIFF, m_oTestRun, (m_oTestRun.AbsMinTolerance != m_oTestRun.OriginalAbsMinTolerance));
				}
				else
				{
					grid1.SetDecimalOrTimeUnitsFormulaBinding(ixRow, DIFF, this, null,
						oSelectionSource,
						"AbsMinTolerance",
						sFormatString,
						TabPanelBase.SessionPreferences,
						bltime);
				}
			}
			else
			{
				grid1.SetBaseStyle(ixRow, ACOP, EGridBaseStyle.DeadCell);
				grid1.SetBaseStyle(ixRow, DIFF, EGridBaseStyle.DeadCell);
			}

			// The selector shows a changed cue when the first result's tolerance type differs from
			// its original. If there are no results, no cue is set.
			if (IsHistory && m_oTestRun.TestPointResults.Count > 0)
			{
				ResultInfoValue oResult = (ResultInfoValue)m_oTestRun.TestPointResults[0].PrimaryResult;
				SetResultsChangedCue(grid1, ixRow, SEVR, m_oTestRun, 
					(oResult == null ? false : (oResult.ToleranceType != oResult.OriginalToleranceType)));
			}
		}

		protected override void SetTitle()
		{
			// The plain "test points" title is used when there is no run, or, outside history,
			// when latest-result overlay is off or the run has no timestamp. Any other case names
			// the run's local time.
			bool sameAsSetup =
				m_oTestRun == null
				|| ((!m_bIsHistoryUsage) && (!TestPlanBase.SessionF6Preferences.OverlayLatestResult || m_oTestRun.TimeStamp_utc == DateTime.MinValue));
			grid1.SetCellValue(1, TITL, sameAsSetup ? SR.TestPointsGrid_TestPoints : SR.TestPointsGrid_ResultsOf(m_oTestRun.TimestampString_Local));
		}


        /// <summary>
        /// The first switch handles members that may change even when the grid is read-only. A
        /// read-only grid stops after it, and the second switch handles edits. Paths that return
        /// early skip NotifyModelChanged here.
        /// </summary>
        public override void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, 
			object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bModelChanged = false;
			// Header rows give negative indexes, for example row 2 gives −2. The checks below
			// guard against that.
			int iPointIndex = ixRow - s_ixRow1stPoint;
			switch (sDataMember)
			{
				case "TapMultiple":
				{
					HandleTapMultipleEvent();
					return;
				}
				case "ShowAmplitude":
				{
					HandleShowAmplitudeEvent();
					return;
				}
				case "Operation":
				case "ExpectedOperation":
				case "Minus":
				case "Plus":
				{
					if (IsHistory && m_cResults != null && iPointIndex >= 0 && iPointIndex < m_cResults.Count)
						EvaluateResult(GetResult(iPointIndex), m_oTestRun.AbsMinTolerance, 0);
					bModelChanged = true;
					break;
				}
				case "ToleranceType":
				case "AbsMinTolerance":
				{
					// A tolerance type or absolute-minimum change affects every stored result of
					// the run, so all of them are re-evaluated.
					if(IsHistory)
					{
						// Need to re-evaluate all of ResultInfo AbsMin tolerance uses in history under this grt
						int ix;
						for(ix = 0; ix < m_cResults.Count; ix++)
						    EvaluateResult(GetResult(ix), m_oTestRun.AbsMinTolerance, 0);
					}else if (sDataMember == "AbsMinTolerance")
					{
						m_oOuterGRT.UpdateTolerance();
					}
					bModelChanged = true;
					break;
				}
				case BTN_REVERT: 
				{ // This has be done here or the Metrics will not be reverted. This means the history would override this values.
					RevertHistoryToOriginals(0);
					bModelChanged = true;
					break;
				}
				case DRIL_AUX: // Hook had to be done here because we want to exit without getting the grp dirty.
				{
					DrillAuxTimersClicked?.Invoke(this, null);
					return;
				}
				case EDITALLTOL:
				{
					using (ApplyToleranceDialog oY = new ApplyToleranceDialog(m_oOuterGRT.TestType == EPSTestStepType.Transducer))
					{
						// The dialog opens at the bottom-right corner of the clicked cell,
						// converted to screen coordinates.
						var r = m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
						oY.Location = m_oGrid.PointToScreen(new Point(r.Right, r.Bottom));
						// Cancelling leaves the model untouched and sends no notification.
						if(oY.ShowDialog(base.Dispatcher.MainForm) != DialogResult.OK)
						{
							return;
						}
						var tolerance = oY.ToleranceSelectInfo;
						// The step's tolerance type changes only if the dialog asks for it. The
						// values are then applied to every point.
						if (tolerance.ApplyToleranceType)
						{
							m_oOuterGRT.ToleranceType = tolerance.ToleranceType;
							m_oOuterGRT.UpdateTolerance();
						}
						m_oOuterGRT.ResponseTest.ApplyAllToleranceValues(tolerance);
						bModelChanged = true;
					}
					break;
				}
			}

			if (ReadOnly)
			{
				NotifyModelChanged(bModelChanged);
				return;
			}

			switch (sDataMember)
			{
				case "ADDPOINT":
				{
					SelectedTestPointIndex = iPointIndex;
					OnAddPointRequested();
					return;
				}
				case "DROPPOINT":
				{
					// A true result from VerifyGridRowDelete aborts the delete.
					if (VerifyGridRowDelete(oSrcGrid))
						return;
					m_oOuterGRT.ResponseTest.RemoveTestPointAt(iPointIndex);
					// The selection moves up by one unless the deleted row lies below the selected
					// grid row. For example, with selected row 7 at index 3, deleting row 5 gives
					// 2 and deleting row 9 keeps 3.
					int newsel = SelectedTestPointIndex - (ixRow > grid1.SelectedRow ? 0 : 1);
					SelectedTestPointIndex = newsel;
					bModelChanged = true;
					break;
				}
				case DELALL:
				{
					if (m_bIsHistoryUsage)
						return;
					if (VerifyGridRowDelete(oSrcGrid))
						return;
					m_oOuterGRT.ResponseTest.RemoveAllTestPoints();
					bModelChanged = true;
					break;
				}
				case ADDMULTI:
				{
					if (m_bIsHistoryUsage)
						return;
					// Multipoint.
					EMultipointAddRangeText eRange = GetAddRangeText(m_oOuterGRT.ProtestMacro);
					// Without a point range there is nothing to offer, so the click is ignored.
					PointsRange = m_oOuterGRT.GetTestPointRange();
					if (PointsRange == null)
						return;

					SelectedTestPointIndex = iPointIndex;
					using (AddMultiPointDialog oY = new AddMultiPointDialog(PointsRange, eRange, EPSTestStepType.Protest, m_oOuterGRT.ResponseTest.IsImpedanceTest, EScale.None))
					{
						var r = m_oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
						oY.Location = m_oGrid.PointToScreen(new Point(r.Right, r.Bottom));
						if (oY.ShowDialog(base.Dispatcher.MainForm) != DialogResult.OK)
							return;
						// Replace clears existing points before the dialog's new set is handed on
						// through PointsRange.
						if (oY.Replace)
							m_oOuterGRT.ResponseTest.RemoveAllTestPoints();
						PointsRange = oY.MultipleTestPointsInfo;
						OnAddMultiPointRequested();
					}
					bModelChanged = true;
					break;
				}
				case "Minus":
				case "Plus":
				{
					// In the case of Asynchronous pickup/dropout, modifying either the min or the max
					// will modify both
					if (m_oOuterGRT.ResponseTest is ResponseTestAsynch)
					{
						// For asynchronous tests, only the first two point rows trigger the paired
						// recalculation. The row chooses first or second, and the member chooses
						// the minus or plus side.
						if (ixRow == s_ixRow1stPoint || ixRow == (s_ixRow1stPoint+1))
						{
							var isMinus = (sDataMember == "Minus");
							var isFirst = (ixRow == s_ixRow1stPoint);
							RecalcAsyncToleranceValues(false, isFirst, isMinus);
						}
					}
					bModelChanged = true;
				}
					break;
				case "Expected":
				case "Value":
				case "Severity":
				{
					// Vp/Hz ramp tests have extra calculations to make when the fields
					// get changed.
					if(m_oOuterGRT.IsVpHzRamp)
					{
						((ResponseTestRampVperHz)m_oOuterGRT.ResponseTest).CalculateExpectedVoltageFrequency((double)oNewValue);
					}
					if (IsHistory && m_cResults != null && iPointIndex >= 0 && iPointIndex < m_cResults.Count)
						EvaluateResult(GetResult(iPointIndex), m_oTestRun.AbsMinTolerance, 0);
					// Handing off to HandleValueChange returns without this method's own
					// notification.
					HandleValueChange(oDataSource, iPointIndex);
					return;
				}

			}
			NotifyModelChanged(bModelChanged);
		} // CellChanged

		private EMultipointAddRangeText GetAddRangeText(EProtestGRT eProtestGRT)
		{
			EMultipointAddRangeText eRange;
			switch (eProtestGRT)
			{
				case EProtestGRT.TOCPLT:
				case EProtestGRT.TOVPLT:
					eRange = EMultipointAddRangeText.Tap;
					break;
				case EProtestGRT.TPHPLT:
				case EProtestGRT.ZPLBOI:
				case EProtestGRT.ZPLBOV:
				case EProtestGRT.ZPLLRI:
				case EProtestGRT.ZPLLRV:
				case EProtestGRT.ZPLPRI:
				case EProtestGRT.ZPLPRV:
				case EProtestGRT.ZPXBOI:
				case EProtestGRT.ZPXBOV:
					eRange = EMultipointAddRangeText.Angle;
					break;
				case EProtestGRT.TFRPLT:
					eRange = EMultipointAddRangeText.Frequency;
					break;
				default:
					eRange = EMultipointAddRangeText.Default;
					break;
			}
			return eRange;
		}

		private void DisableToleranceColumnVpHz(int ixRow)
		{
			// Disable the cells that shouldn't appear
			grid1.ClearBindings(GridRangeInfo.Cells(ixRow, DIFF, ixRow, TOLP));
			grid1.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cells(ixRow, DIFF, ixRow, TOLP));
			grid1.SetCellDisabled(ixRow, EXPV, true);
			grid1.SetCellDisabled(ixRow, ACTV, true);
			grid1.SetCellDisabled(ixRow, ACOP, true);
			// Ensure that it's TE0 if it's off, because an empty cell would
			// cause the whole row to appear as failed.
			grid1.SetImageIndex(ixRow, PF, 0);
		}

		#region Grid Init Stuff
		private void InitializeGrid()
		{
			// BeginUpdate and EndUpdate batch all the style changes into one repaint.
			grid1.BeginUpdate();

			grid1.SetTextTrimming(StringTrimming.EllipsisWord, false, GridRangeInfo.Cells(HD2, SEL, HD2, SEVR));
			
			grid1.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
			grid1.MakeImageCells(GridRangeInfo.Col(AXPF), GeneralImagesHelper.PassFailImageList, -1);

			grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Col(PF));

			// Hide Fixed Rows and Cols.
			grid1.HideRows[0] = grid1.HideCols[0] = true;

			// Set Column width for stuff.
			grid1.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth; 
			grid1.ColWidths[ADD] = grid1.ColWidths[AXPF] = grid1.ColWidths[DRIL] = grid1.ColWidths[DROP] = StylePreferences.GridButtonCellWidth;
			// The three rows above the points are frozen and counted as headers, and one footer
			// row is reserved.
			grid1.Rows.FrozenCount = grid1.HeaderRowCount = HD3;
			grid1.FooterRowCount = 1;
			grid1.MarkerColumn = 1;
			grid1.RowSelectionMode = EGridRowSelectionMode.Single;
			grid1.UseNewLayoutApproach = true;

			// Cover Results, Operation and Tol Ranges.
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(grid1.RowCount, ROW, grid1.RowCount, ACOP)); //Note that this is only going to be visible with Tolerance Type Selectors

			grid1.Properties.BackgroundColor = Color.AliceBlue;

			// The header buttons carry the tags that CellChanged matches. SetMultipointButton and
			// SetToleranceButton later rebind the cells in row 2.
			grid1.SetButtonBinding(HD2, ADD, this, null, ECustomCellModel.AddMultiCellModel, new string[] {ADDMULTI});
			grid1.SetButtonBinding(HD2, TOL, this, null, ECustomCellModel.EllipsisCellModel, new string[] { EDITALLTOL });
			grid1.SetButtonBinding(HD3, DROP, this, null, ECustomCellModel.RemoveMultiCellModel, new string[] { DELALL });

			grid1.SetCellTipText(HD2, ADD, SR.TestPointsGrid_AddMulti);
			grid1.SetCellTipText(HD2, TOL, SR.TestPointsGrid_EditAllTol);
			grid1.SetCellTipText(HD3, DROP, SR.TestPointsGrid_DeleteAll);

			grid1.EndUpdate();

			// The Op column's initial width is saved so ResyncGridToModel can restore it after a
			// GONGO step widened it.
			m_iDefaultActualOpColWidth = grid1.ColWidths[ACOP];
		}

		private void InitializeLiterals()
		{
			// The designer's placeholder header text is replaced with localized strings.
			// ResyncGridToModel and ResyncResultRow may later overwrite several of them.
			grid1.SetCellValue(1, TITL, SR.TestPointsGrid_TestPoints);
			grid1.SetCellValue(HD2, EXOP, SR.TestPointsGrid_Expected);
			grid1.SetCellValue(HD2, TOL, SR.TestPointsGrid_Tolerance);
			grid1.SetCellValue(HD2, ACOP, SR.TestPointsGrid_Measured);
			grid1.SetCellValue(HD2, AXPF, SR.TestPointsGrid_Aux);
			grid1.SetCellValue(HD3, EXOP, SR.TestPointsGrid_Op);
			grid1.SetCellValue(HD3, ACOP, SR.TestPointsGrid_Op);
			grid1.SetCellValue(HD3, DIFF, SR.TestPointsGrid_Diff);
			grid1.SetCellValue(HD3, TOL, SR.TestPointsGrid_Minus);
			grid1.SetCellValue(HD3, TOLP, SR.TestPointsGrid_Plus);
			grid1.SetCellValue(HD3, SEVR, SR.TestPointsGrid_Severity);
		}
		#endregion // Grid Init Stuff
		#endregion // Base Method Overrides
	}
}
