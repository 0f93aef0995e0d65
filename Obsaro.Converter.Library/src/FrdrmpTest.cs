/*
 * Converts a double smooth ramp test, a steady-state offset test whose response is a
 * ResponseTestRampDoubleSmooth. SetActionCondition splits a fifteen-entry expanded
 * action-condition array into the offset, two rate-and-limit ramps with a wait between them, six
 * expected-value entries and the sense transition. FillActionCondition passes the ramp strings to
 * a DobFrdrmpActionCondition, and WriteExpectedValues fills both expected values of the response.
 */
using System;

using Obsaro.ProTesT.Common;
using F6Shared = Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class FrdrmpTest : SteadyStateOffsetTest
    {
        string _ramp1Rate = string.Empty;
        string _ramp1Limit = string.Empty;
        string _wait = string.Empty;
        string _ramp2Rate = string.Empty;
        string _ramp2Limit = string.Empty;

        public FrdrmpTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        { }

        /// <summary>
        /// This reads ProtectionSuiteTest without a null check. Each ramp's rate goes to a
        /// DeltaValue holder, and the seven holders follow the order of the values passed to
        /// DobFrdrmpActionCondition.
        /// </summary>
        protected override Obsaro.FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                F6Shared.ResponseTestRampDoubleSmooth rt = (F6Shared.ResponseTestRampDoubleSmooth)ProtectionSuiteTest.ResponseTest;
                return new Obsaro.FormulaEngine.FormulaHolderBase[]
                {
                    rt.OffsetValue,
                    rt.OffsetDuration,
                    rt.DeltaValue,
                    rt.LimitValue,
                    rt.Wait,
                    rt.DeltaValue2,
                    rt.LimitValue2
                };
            }
        }

        protected override void SetActionCondition()
        {
            // The list is cleared first, so a short array leaves it empty. The ramp fields then
            // keep their earlier values.
            ExpectedValueSubList.Clear();
            // Fifteen entries are needed: 0 and 1 are the offset, 2 and 3 the first ramp's rate
            // and limit, 4 the wait, 5 and 6 the second ramp, 7 to 12 the expected values, and 13
            // and 14 the sense transition.
            if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 14)))
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _ramp1Rate = ExpandedActionConditionArray[2];
                _ramp1Limit = ExpandedActionConditionArray[3];
                _wait = ExpandedActionConditionArray[4];
                _ramp2Rate = ExpandedActionConditionArray[5];
                _ramp2Limit = ExpandedActionConditionArray[6];
                ExpectedValueSubList.Add(ExpandedActionConditionArray[7]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[8]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[10]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[11]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[12]);
                SenseTransitionType = ExpandedActionConditionArray[13];
                SenseTransitionValue = ExpandedActionConditionArray[14];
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
                TestActionConditions = new DobFrdrmpActionCondition(ActionType, OffsetValue, OffsetDuration, _ramp1Rate, _ramp1Limit,
                                                                    _wait, _ramp2Rate, _ramp2Limit);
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
                F6Shared.ResponseTestRampDoubleSmooth rt = (F6Shared.ResponseTestRampDoubleSmooth)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
                // Index 1 is passed for the second expected value, while the first uses the
                // one-argument form.
                FillPsExpectedAndToleranceValue(rt.ExpectedValue2, 1);
            }
        }
    }
}
