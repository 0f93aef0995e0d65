/*
 * Converts a creep test, a steady-state offset test whose response is a ResponseTestRampManual.
 * SetActionCondition splits the expanded action-condition array into offset, limit and delta
 * strings, three expected-value entries and the sense transition. FillActionCondition passes those
 * strings to a DobCreepActionCondition. AdditionalActionCondition then makes the response's delta
 * value positive, and WriteExpectedValues fills the response's expected value.
 */
using System;

using Obsaro.ProTesT.Common;
using F6Shared = Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    internal class CreepTest : SteadyStateOffsetTest
    {
        string _valueLimit = string.Empty;
        string _deltaValue = string.Empty;

        public CreepTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        { }

        /// <summary>
        /// This reads ProtectionSuiteTest without a null check, so it must only be read once that
        /// test exists. The holders are listed in the same order as the values passed to
        /// DobCreepActionCondition.
        /// </summary>
        protected override Obsaro.FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                F6Shared.ResponseTestRampManual rt = (F6Shared.ResponseTestRampManual)ProtectionSuiteTest.ResponseTest;
                return new Obsaro.FormulaEngine.FormulaHolderBase[]
                {
                    rt.OffsetValue,
                    rt.OffsetDuration,
                    rt.LimitValue,
                    rt.DeltaValue
                };
            }
        }

        protected override void SetActionCondition()
        {
            // The list is cleared first, so a short array leaves it empty instead of holding
            // entries from an earlier call. The string fields then keep their previous values.
            ExpectedValueSubList.Clear();
            // At least nine entries are needed: 0 is the offset value, 1 the offset duration, 2
            // the limit, 3 the delta, 4 to 6 the expected values, and 7 and 8 the sense
            // transition.
            if ((TestMacro != null) && ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 8)))
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _valueLimit = ExpandedActionConditionArray[2];
                _deltaValue = ExpandedActionConditionArray[3];
                ExpectedValueSubList.Add(ExpandedActionConditionArray[4]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[5]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                SenseTransitionType = ExpandedActionConditionArray[7];
                SenseTransitionValue = ExpandedActionConditionArray[8];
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
            // With no action conditions, or with an action type of NONE, TestActionConditions is
            // left as it was.
            if ((TestMacro != null) && ((TestMacro.ActionConditions.Length > 0) && (ActionType != EnumActionType.NONE)))
            {
                TestActionConditions = new DobCreepActionCondition(ActionType, OffsetValue, OffsetDuration, _valueLimit, _deltaValue);
                if (TestActionConditions != null)
                {
                    TestActionConditions.CreateActionCondition();
                }
            }
        }

        protected override void AdditionalActionCondition()
        {
            AdjustDeltaValues();
        }

        private void AdjustDeltaValues()
        {
            if (ProtectionSuiteTest != null)
            {
                F6Shared.ResponseTestRampManual rt = (F6Shared.ResponseTestRampManual)ProtectionSuiteTest.ResponseTest;
                // Only the current value is made positive, so -0.5 becomes 0.5; the formula is not
                // touched.
                rt.DeltaValue.CurrentValue = Math.Abs(rt.DeltaValue.CurrentValue);
            }
        }

        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                F6Shared.ResponseTestRampManual rt = (F6Shared.ResponseTestRampManual)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
            }
        }
    }
}
