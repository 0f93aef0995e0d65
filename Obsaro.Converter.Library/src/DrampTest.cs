/*
 * Converts a double stepped ramp test, a steady-state offset test whose response is a
 * ResponseTestRampDoubleStepped. SetActionCondition splits a seventeen-entry expanded
 * action-condition array into the offset, two stepped ramps with a wait between them, six
 * expected-value entries and the sense transition. FillActionCondition passes the ramp strings to
 * a DobDrampActionCondition, and WriteExpectedValues fills both expected values of the response.
 */
using System;
using Obsaro.ProTesT.Common;
using F6Shared = Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class DrampTest : SteadyStateOffsetTest
    {
        string _deltaCurrent1 = string.Empty;
        string _deltaTime1 = string.Empty;
        string _ramp1Limit = string.Empty;
        string _wait = string.Empty;
        string _deltaCurrent2 = string.Empty;
        string _deltaTime2 = string.Empty;
        string _ramp2Limit = string.Empty;

        public DrampTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        { }

        /// <summary>
        /// This reads ProtectionSuiteTest without a null check. The nine holders follow the order
        /// of the values passed to DobDrampActionCondition: offset, the first ramp's delta, time
        /// and limit, the wait, then the second ramp's three values.
        /// </summary>
        protected override Obsaro.FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                F6Shared.ResponseTestRampDoubleStepped rt = (F6Shared.ResponseTestRampDoubleStepped)ProtectionSuiteTest.ResponseTest;
                return new Obsaro.FormulaEngine.FormulaHolderBase[]
                {
                    rt.OffsetValue,
                    rt.OffsetDuration,
                    rt.DeltaValue,
                    rt.DeltaTime,
                    rt.LimitValue,
                    rt.Wait,
                    rt.DeltaValue2,
                    rt.DeltaTime2,
                    rt.LimitValue2
                };
            }
        }

        protected override void SetActionCondition()
        {
            // The list is cleared first, so an array that is too short leaves no expected entries
            // from an earlier call. The ramp fields then keep their earlier values.
            ExpectedValueSubList.Clear();
            // Seventeen entries are needed: 0 and 1 are the offset, 2 to 4 the first ramp, 5 the
            // wait, 6 to 8 the second ramp, 9 to 14 the expected values, and 15 and 16 the sense
            // transition.
            if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 16)))
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _deltaCurrent1 = ExpandedActionConditionArray[2];
                _deltaTime1 = ExpandedActionConditionArray[3];
                _ramp1Limit = ExpandedActionConditionArray[4];
                _wait = ExpandedActionConditionArray[5];
                _deltaCurrent2 = ExpandedActionConditionArray[6];
                _deltaTime2 = ExpandedActionConditionArray[7];
                _ramp2Limit = ExpandedActionConditionArray[8];
                ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[10]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[11]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[12]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[13]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[14]);
                SenseTransitionType = ExpandedActionConditionArray[15];
                SenseTransitionValue = ExpandedActionConditionArray[16];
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
            // Without action conditions, or with action type NONE, TestActionConditions is left
            // unchanged.
            if ((TestMacro != null) && ((TestMacro.ActionConditions.Length > 0) && (ActionType != EnumActionType.NONE)))
            {
                TestActionConditions = new DobDrampActionCondition(ActionType, OffsetValue, OffsetDuration, _deltaCurrent1, _deltaTime1,
                                                                   _ramp1Limit, _wait, _deltaCurrent2, _deltaTime2, _ramp2Limit);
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
                F6Shared.ResponseTestRampDoubleStepped rt = (F6Shared.ResponseTestRampDoubleStepped)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
                // The second expected value is filled by passing index 1, while the first uses the
                // one-argument form.
                FillPsExpectedAndToleranceValue(rt.ExpectedValue2, 1);
            }
        }
    }
}
