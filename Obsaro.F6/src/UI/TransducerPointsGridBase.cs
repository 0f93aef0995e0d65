/*
 * Displays and edits the points of a transducer test in a grid, in one of two modes chosen by
 * m_bIsHistoryUsage. In live mode, rows and cells come from the latest test and its editable
 * points. In history mode, they come from the test stored with the run's conditions, or from the
 * run's results when no such test exists. SetConditions must bind a test run and latest test
 * before rows are built, since it loads the results and the history test. Cell helpers scale
 * values by the PriSec converter's factor for the session's PriSecMode, and edits flow through
 * HandleValueChange, which updates the model and raises ValuesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using CysaRo;
using Obsaro.Units;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
	public class TransducerPointsGridBase : PointsGridBase
	{
		#region Properties

		public List<TestPointResult> ResultPoints
		{
			get { return m_cResults; }
			set { m_cResults = value; }
		}

		/// <summary>
		/// The cast throws InvalidCastException if m_oTest holds anything other than a
		/// TransducerTestBase.
		/// </summary>
		protected TransducerTestBase LatestTest
		{
			get { return (TransducerTestBase) m_oTest; }
		}

		protected TransducerTestBase HistoryTest { get; set; }

		/// <summary>
		/// In live mode the count comes from the latest test; in history mode it comes from the
		/// history test when one was found, otherwise from the results list, and is 0 when that
		/// list is null.
		/// </summary>
		protected override int NumPoints
		{
			get 
            {
				if (!m_bIsHistoryUsage)
					return LatestTest.TestPoints.Count;
				if (HistoryTest != null)
					return HistoryTest.TestPoints.Count;
				return (m_cResults == null ? 0 : m_cResults.Count);
			}
		}

		#endregion

		#region Events

		public event EventHandler ValuesChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler NavigateTestPointsRequested;
        public event EventHandler AddPointRequested;

		/// <summary>
		/// These raisers check for subscribers so an unsubscribed event raises nothing, and they
		/// always pass null event args.
		/// </summary>
		protected void OnValuesChanged()
		{
			if (ValuesChanged != null)	
				ValuesChanged(this, null);
		}

		protected void OnSelectionChanged()
		{
			if (SelectionChanged != null)	
				SelectionChanged(this, null);
		}

		protected void OnNavigateTestPoints()
		{
			if (NavigateTestPointsRequested != null)	
				NavigateTestPointsRequested(this, null);
		}

        protected void OnAddPointRequested()
        {
            if (AddPointRequested != null)	
                AddPointRequested(this, null);
        }

		#endregion

		#region Public Methods

		/// <summary>
		/// Rebinds only when the run or test object differs, so repeated calls with the same pair
		/// keep the loaded results, history test and title.
		/// </summary>
		public void SetConditions(TestRun oTestRun, TransducerTestBase oLatestTest)
		{
			if (m_oTestRun != oTestRun || oLatestTest != LatestTest)
			{
				m_oTestRun = oTestRun;
				m_oTest = oLatestTest;
				m_cResults = null;
				HistoryTest = null;
				if (m_oTestRun != null)
				{
					m_cResults = m_oTestRun.TestPointResults;
					// The history test is whatever test the conditions returned by
					// EnsureTestConditions refer to; it stays null when that call returns null.
					TestConditions oOldCond = oLatestTest.EnsureTestConditions(m_oTestRun);
					if (oOldCond != null)
						HistoryTest = (TransducerTestBase)oOldCond.Test;
				}
				SetTitle();
			}
			// Runs on every call, including calls that leave the binding unchanged.
			m_bHideValuesChangedFootnote = true;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Italicises the column range and sets the header tip when the overlay preference is on
		/// and the run has no stored conditions or they differ from the latest test's. Otherwise it
		/// clears both, so a stale cue is removed on the next call.
		/// </summary>
		protected void SetTestConditionsChangedCue(int ixStartCol, int ixEndCol, int ixTopHeaderRow)
		{
            if (IsHistory)
                return;
			bool bTestChanged = false;
			if (m_oTestRun != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
			{
                bTestChanged = m_oTestRun.TestConditions == null || !LatestTest.EqualTestConditions(m_oTestRun.TestConditions.Test);
			}
			m_oGrid.SetCellItalic(bTestChanged, GridRangeInfo.Cols(ixStartCol, ixEndCol));
			m_oGrid.SetCellTipText(ixTopHeaderRow, ixStartCol, bTestChanged ? SR.TestPointsGrid_TestChanged_TT : "");
		}

		protected void ResyncTestPointsFooter(int iStartCol, int iEndCol)
		{
			 if (null == m_oTest)
				 return;
		}

		protected ExpectedValue GetExpected(int ixPoint)
		{
			TestPoint oPoint = GetTestPoint(ixPoint);
			if (oPoint == null)
				return null;
			return oPoint.Expected;
		}

		/// <summary>
		/// Returns null when the selected test is missing; an index outside TestPoints throws from
		/// the list indexer.
		/// </summary>
		protected TransducerTestPoint GetTestPoint(int ixPoint)
		{
			TransducerTestBase oTest;
			if (m_bIsHistoryUsage)
				oTest = HistoryTest;
			else
				oTest = LatestTest;
			if (oTest == null)
				return null;
			return oTest.TestPoints[ixPoint];

		}

		protected override TestPointResult GetPoint(int ixPoint)
		{
			// Treats the test as digital whenever it has a point list, and passes that point's
			// current value only in live mode, otherwise 0.
			bool bIsDigital = LatestTest.TestPoints != null;
			return GetPoint(LatestTest, m_cResults, ixPoint, bIsDigital, bIsDigital && !m_bIsHistoryUsage ? LatestTest.TestPoints[ixPoint].Value.CurrentValue : 0);
		}

		/// <summary>
		/// Total time is the prefault duration, counted once per point for digital tests, plus each
		/// point's duration. Example: prefault 2 s, three points of 1 s each gives 2×3+3 = 9 s
		/// digital, or 2+3 = 5 s otherwise.
		/// </summary>
		protected void SetTotalTestTime(BoundGrid oGrid, int ixRow, int ixCol)
		{
            double dTotal = LatestTest.PrefaultDuration.CurrentValueInSeconds;
			int iNumPoints = NumPoints;
			if (LatestTest.IsDigital)
				dTotal *= iNumPoints;
			for (int i = 0; i < iNumPoints; i++)
				dTotal += ((TransducerTestBase)m_oTest).GetDuration_s(i);
			string sWidening = string.Format("0.0 {0}", CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Seconds_SYMBOL);

			oGrid.SetCellValue(ixRow, ixCol, dTotal, sWidening);
			oGrid.SetCellDisabled(ixRow, ixCol, true);
			oGrid.SetBaseStyle(ixRow, ixCol + 1, EGridBaseStyle.Standard);	// do fixed point display on unit column rather than value column - ixCol + 1
		}

		protected ResultInfoTransducerPointValue GetTransducerResult(int ixPoint)
		{
			return (ResultInfoTransducerPointValue)GetResult(ixPoint);
		}

		/// <summary>
		/// The default result is used in live mode, and in history mode when no result exists. With
		/// the default result and no point or expected value, both cells are blanked.
		/// </summary>
		protected void SetupTargetCells(int ixRow, int ixColScaledValue, int ixColRawValue, ICellChangeListener oListener, TestPoint oPoint, ResultInfoTransducerPointValue oResult, bool bIsPFTest)
		{
			bool bUsingDefaultResult = !m_bIsHistoryUsage || oResult == null;
            if (bUsingDefaultResult && (oPoint == null || oPoint.Expected == null))
			{
				m_oGrid.SetCellValue(ixRow, ixColScaledValue, string.Empty);
				m_oGrid.SetCellValue(ixRow, ixColRawValue, string.Empty);
			}
			else
			{
				PriSecConverter oConv = LatestTest.MeteringInfo.InputUnitsConverter;
				if (bUsingDefaultResult)
				{
					// The unit suffix is forced only when PriSec display is suppressed; otherwise
					// null lets the binding choose its own format.
					string sWidening = LatestTest.SuppressPriSec ? "0.0## " + LatestTest.MeteringInfo.InputRangeUnits : null;

					// bind using format strings with units from the driven channel's units converter
					m_oGrid.SetFormulaPriSecBinding(ixRow, ixColScaledValue, oListener, null, oPoint, "Value", TestPlanBase.SessionF6Preferences.PriSecMode, LatestTest.SuppressPriSec, sWidening);
					m_oGrid.SetDecimalBinding(ixRow, ixColRawValue, oListener, null, oPoint.Expected, "Value", GetFormatString(LatestTest.OutputRangeUnits));
				}
				else
				{
					string sFormatString = GetFormatString(oConv.UnitSymbol(TestPlanBase.SessionF6Preferences.PriSecMode), bIsPFTest);
					// Example: a stored value of 0.5 with a units factor of 1000 shows as 500.000
					// followed by the unit symbol.
					double dScaledValue = oResult.Value * oConv.UnitsFactor(TestPlanBase.SessionF6Preferences.PriSecMode);
					m_oGrid.SetCellValue(ixRow, ixColScaledValue, dScaledValue.ToString(sFormatString));
					m_oGrid.SetDecimalBinding(ixRow, ixColRawValue, oListener, null, oResult, "Expected", GetFormatString(LatestTest.OutputRangeUnits));

					// Both cells are flagged whenever the result's Expected no longer equals its
					// OriginalExpected.
					SetResultsChangedCue(m_oGrid, ixRow, ixColScaledValue, m_oTestRun, oResult.Expected != oResult.OriginalExpected);
					SetResultsChangedCue(m_oGrid, ixRow, ixColRawValue, m_oTestRun, oResult.Expected != oResult.OriginalExpected);
				}
			}
			// set cell valid range for the result column
			if (LatestTest.MeteringInfo.TransducerFunction == ETransducerFunction.PowerFactor)
				m_oGrid.SetMinMaxValidation(ixRow, ixColScaledValue, SR.ETransducerFunction_PowerFactor, "", -1, 1);
			else
				m_oGrid.ResetValidation(ixRow, ixColScaledValue);
		}

		/// <summary>
		/// In default mode the amplitude is the scaled action value, and GetActionAmplitude may
		/// adjust it and the phase, which it receives by ref. In history mode the stored action
		/// values are shown unchanged. The phase is normalized around zero in both cases.
		/// </summary>
		protected void SetupPowerAmplitudeAndPhase(int ixRow, int ixAmpCol, int ixPhaseCol, int ixPoint, ResultInfoTransducerPointValue oResult)
		{
			bool bUsingDefaultResult = !m_bIsHistoryUsage || oResult == null;
			PriSecConverter oConv = LatestTest.MeteringInfo.GetPriSecConverter(LatestTest.ActionSource == ETransducerActionType.Voltage);	// phase values will be as measured at the target; don't scale by 1/(MI) just for the sake of keeping the value constant if only MI is tweaked.
			string sAmpFormat = oConv.GridFormatString(TestPlanBase.SessionF6Preferences.PriSecMode);
			string sPhaseFormat = GetFormatString(CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);

			double dAmp, dPhase;
			if (bUsingDefaultResult)
			{
				dAmp = LatestTest.GetActionValue(ixPoint) * oConv.UnitsFactor(TestPlanBase.SessionF6Preferences.PriSecMode);
				dPhase = LatestTest.PhaseAngle.CurrentValue;
				dAmp = LatestTest.GetActionAmplitude(dAmp, ref dPhase);
			}
			else
			{
				dAmp = oResult.ActionValue;
				dPhase = oResult.ActionPhase;
			}
			dPhase = LatestTest.NormalizeAngleAroundZero(dPhase);

			m_oGrid.SetCellValue(ixRow, ixAmpCol, dAmp, sAmpFormat);
			m_oGrid.SetCellValue(ixRow, ixPhaseCol, dPhase, sPhaseFormat);
		}

		protected void SetupPhase(int ixRow, int ixPhaseCol, int ixPoint)
		{
			string sPhaseFormat = GetFormatString(CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);
			// The phase delta is computed from the unscaled action value, unlike the amplitude in
			// SetupPowerAmplitudeAndPhase.
			double dAmp = LatestTest.GetActionValue(ixPoint);
			double dPhase = LatestTest.GetActionPhaseDelta(dAmp, LatestTest.ActionSource == ETransducerActionType.Voltage);

			m_oGrid.SetCellValue(ixRow, ixPhaseCol, dPhase, sPhaseFormat);
		}

		/// <summary>
		/// The scaled column is blank without a result. The raw column is also blank for a manually
		/// entered result on a test that is not itself manual entry.
		/// </summary>
		protected void SetupActualCell(int ixRow, int ixColScaledValue, int ixColRawValue, ICellChangeListener oListener, ResultInfoTransducerPointValue oResult)
		{
			PriSecConverter oConv = LatestTest.MeteringInfo.InputUnitsConverter;
			string sUnitSymbol = oConv.UnitSymbol(TestPlanBase.SessionF6Preferences.PriSecMode);

			if (oResult == null)
				m_oGrid.SetCellValue(ixRow, ixColScaledValue, string.Empty);
			else
			{
				double dScaledValue = oResult.ActualScaled * oConv.UnitsFactor(TestPlanBase.SessionF6Preferences.PriSecMode);
				m_oGrid.SetCellValue(ixRow, ixColScaledValue, dScaledValue.ToString(GetFormatString(sUnitSymbol)));
			}

			if (oResult == null || (oResult.IsManualEntry && !LatestTest.IsManualEntry))
				m_oGrid.SetCellValue(ixRow, ixColRawValue, string.Empty);
			else
			{
				double dValue = oResult.Actual;
				string sUnits = LatestTest.OutputRangeUnits;
				
				// For manual-entry tests the raw column shows the actual value in scaled input
				// units rather than output range units.
				if (LatestTest.IsManualEntry)
				{
					dValue *= oConv.UnitsFactor(TestPlanBase.SessionF6Preferences.PriSecMode);
					sUnits = sUnitSymbol;
				}
				m_oGrid.SetCellValue(ixRow, ixColRawValue, dValue.ToString(GetFormatString(sUnits)));
			}
		}

		protected string GetFormatString(string sUnits)
		{
			return GetFormatString(sUnits, false);
		}

		/// <summary>
		/// Power-factor tests get four decimals and others three, followed by a space and the units
		/// as escaped by EscapedFormatString.
		/// </summary>
		protected string GetFormatString(string sUnits, bool bIsPFTest)
		{
			return (bIsPFTest ? "0.0000" : "0.000") + " " + UnitsConverterBase.EscapedFormatString(sUnits);
		}

		/// <summary>
		/// Only TestPoint sources trigger AdjustExpectedValue; any other source, such as a history
		/// result, skips it. The model-changed notification and ValuesChanged are raised either
		/// way.
		/// </summary>
		protected void HandleValueChange(object oDataSource, int ixRow)
		{
			TestPoint oPoint = oDataSource as TestPoint;
			if (oPoint != null)
			{
				LatestTest.AdjustExpectedValue(oPoint);
			}
			NotifyModelChanged(true);
			OnValuesChanged();
		}

		/// <summary>
		/// Returns the EPassFail value as an int, NotTested when there is no result. dError is
		/// written only in live mode with a result, so in every other case the caller's value is
		/// left unchanged.
		/// </summary>
		protected int GetPassFailImage(ResultInfoValue oResult, TestPoint oPoint, bool bIsPercent, ref double dError)
		{
			EPassFail ePassFail = EPassFail.NotTested;

			if (oResult != null)
			{
				if (IsHistory)
					ePassFail = oResult.PassFail;
				else
				{
					double dNominal = oPoint.Expected.Value.CurrentValue;
					// The tolerance band is derived from the nominal expected value, and the
					// result is judged against that nominal and band.
					double dMin = oPoint.Expected.Tolerance.Min(dNominal);
					double dMax = oPoint.Expected.Tolerance.Max(dNominal);
					double dErrorAbs, dErrorPct;
					ePassFail = oResult.EvaluatePassFail(oPoint.Expected.Operation, dNominal, oPoint.Expected.Severity, dMin, dMax, out dErrorAbs, out dErrorPct);
					dError = bIsPercent ? dErrorPct : dErrorAbs;
				}
			}
			return (int)ePassFail;
		}

		protected void TweakMeasurementColumns(bool bIsManualEntry, StyledGrid oGrid, int ixInputCol)
		{
			// Manual entry hides the input column and widens the column after it by integer maths.
			// Example: a default width of 80 becomes 80×6/5 = 96 for manual entry and stays 80
			// otherwise.
			oGrid.HideCols[ixInputCol] = bIsManualEntry;

            // Make this column extra wide for Manual Entry.
            // W/O this the extra width given to the other input fields results in
            //	ugly, broken looking column spacing in the Manual Entry case 
			oGrid.ColWidths[1 + ixInputCol] = DefInputColWidth(oGrid, ixInputCol) * (bIsManualEntry ? 6 : 5) / 5;  //~20% more for MEo
		}

		/// <summary>
		/// Returns the width of the first ColWidthEntries entry for the column, or 80 when there is
		/// none.
		/// </summary>
		private int DefInputColWidth(StyledGrid oGrid, int ixInputCol)
		{
            foreach (GridColWidth oWidth in oGrid.ColWidthEntries)
			{
                if (oWidth.ColIndex == ixInputCol)
					return oWidth.Width;
			}
			return 80;
		}

		#endregion

	}
}
