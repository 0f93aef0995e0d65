/*
 * Converts a timed smooth ramp test, a steady-state offset test whose response is a
 * ResponseTestRampTimedSmooth. SetActionCondition splits the expanded action-condition array into
 * offset, ramp rate, limit, timer start and maximum on time, plus three expected-value entries and
 * the sense transition. FillActionCondition passes those strings to a DobFrrmptActionCondition.
 * WriteExpectedValues copies the fault type and measurement name from the test, fills the expected
 * value, and adjusts it to either the macro's time units or the time units found in the worksheet.
 */
using System;
using F6Shared = Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    internal class FrrmptTest : SteadyStateOffsetTest
    {
        string _plusMinusRampRate = string.Empty;
        string _valueLimit = string.Empty;
        string _timerStartValue = string.Empty;
        string _maxOnTime = string.Empty;

        public FrrmptTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        { }

        /// <summary>
        /// This reads ProtectionSuiteTest without a null check. The ramp rate goes to DeltaValue,
        /// and the holder order follows the values passed to DobFrrmptActionCondition.
        /// </summary>
        protected override Obsaro.FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                F6Shared.ResponseTestRampTimedSmooth rt = (F6Shared.ResponseTestRampTimedSmooth)ProtectionSuiteTest.ResponseTest;
                return new Obsaro.FormulaEngine.FormulaHolderBase[]
                {
                    rt.OffsetValue,
                    rt.OffsetDuration,
                    rt.DeltaValue,
                    rt.LimitValue,
                    rt.TimerStartValue,
                    rt.MaxOnTime
                };
            }
        }

        protected override void SetActionCondition()
        {
            // The list is cleared first, so a short array leaves it empty. The string fields then
            // keep their earlier values.
            ExpectedValueSubList.Clear();
            // Indexes up to 10 are read, so the array must hold at least eleven entries.
            if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 10)))
            {
                // The layout is: 0 and 1 the offset, 2 the rate, 3 the limit, 4 the timer start, 5
                // the maximum on time, 6 to 8 the expected values, and 9 and 10 the sense
                // transition.
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _plusMinusRampRate = ExpandedActionConditionArray[2];
                _valueLimit = ExpandedActionConditionArray[3];
                _timerStartValue = ExpandedActionConditionArray[4];
                _maxOnTime = ExpandedActionConditionArray[5];
                ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[7]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[8]);
                SenseTransitionType = ExpandedActionConditionArray[9];
                SenseTransitionValue = ExpandedActionConditionArray[10];
            }
        }

        protected override void SetExpectedActualLabels()
        {
            ExpectedLabel = new ExpLabelSimple(Test.MacroType);
            ExpectedLabel.SetLabels();
            ActualLabel = new ActualLabelSimple(Test.MacroType);
            ActualLabel.SetLabels();
        }

        protected override void FillActionCondition()
        {
            if ((TestMacro != null) && ((TestMacro.ActionConditions.Length > 0) && (ActionType != EnumActionType.NONE)))
            {
                TestActionConditions = new DobFrrmptActionCondition(ActionType, OffsetValue, OffsetDuration, _plusMinusRampRate, _valueLimit,
                                                                    _timerStartValue, _maxOnTime);
                if (TestActionConditions != null)
                {
                    TestActionConditions.CreateActionCondition();
                }
            }
        }

        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                if (TestMacro != null)
                {
                    // Without a macro, TestTimeUnits keeps whatever value it already held.
                    TestTimeUnits = TestMacro.TimeUnits;
                }

                F6Shared.ResponseTestRampTimedSmooth rt = (F6Shared.ResponseTestRampTimedSmooth)ProtectionSuiteTest.ResponseTest;
                // Test is used here without a null check, so it must be set before this method
                // runs.
                rt.SourceFaultType = Test.SrcFaultType;
                rt.MeasurementName = Test.MeasurementName;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
                // The macro's time units apply when writing a test. Otherwise, worksheet units
                // apply only when a worksheet expected result with at least three entries exists.
                // With neither, the expected value is not adjusted for time.
                if (DoWriteTest)
                {
                    AdjustExpectedForTime(rt.ExpectedValue, TestTimeUnits);
                }
                else if (IsWorksheetExpectedResultSpecified() && (WsExpectedResultArray.Length >= 3))
                {
                    // If the lookup finds nothing, WsTestTimeUnits keeps its earlier value, and
                    // only an empty string falls back to the macro's units.
                    var foundItem = CheckWsWorktableList(GetResourceText("wsTimeUnits"));
                    if (foundItem != null)
                    {
                        WsTestTimeUnits = foundItem.ValueItem;
                    }
                    if (WsTestTimeUnits.Length == 0)
                    {
                        WsTestTimeUnits = TestTimeUnits;
                    }
                    AdjustExpectedForTime(rt.ExpectedValue, WsTestTimeUnits);
                    // The display units match the units used for the adjustment. The cast below
                    // assumes the expected value is a FormulaHolderTime.
                    var displayTime = ConvertTimeUnitsString(WsTestTimeUnits);
                    ((Obsaro.Units.FormulaHolderTime)rt.ExpectedValue.Value).FormulaUnits = displayTime;
                }
            }
        }
    }
}
