/*
 * Converts a smooth ramp test macro into a ResponseTestRampSmooth. SetActionCondition takes the
 * offset, ramp rate and limit strings from the expanded action condition array, plus expected
 * entries, a sense pair and optional fault data. FillActionCondition builds a
 * DobLRampFreqActionCondition from those strings, and WriteExpectedValues writes the expected
 * holder through the base helper.
 */
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal class LrampfTest : BinarySearchRampTest
    {
        #region Fields

        /// <summary>
        /// Raw strings set by SetActionCondition. The ramp rate is carried in the response test's
        /// DeltaValue holder.
        /// </summary>
        private string _plusMinusRampRate = string.Empty;
        private string _valueLimit = string.Empty;
        #endregion

        #region Properties


        #endregion

        public LrampfTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {}

        #region Methods
        #region Ps Methods

        #region GetTestValues Support - read xml for values to use for this test and write to Ps object.
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                // Four holders in the order of indexes 0 to 3. The cast throws
                // InvalidCastException for any other response test type.
                ResponseTestRampSmooth rt = (ResponseTestRampSmooth)ProtectionSuiteTest.ResponseTest;
                return new FormulaEngine.FormulaHolderBase[]
                               {
                                   rt.OffsetValue,
                                   rt.OffsetDuration,
                                   rt.DeltaValue,    // Actually PlusMinusRampRate
                                   rt.LimitValue
                               };
            }
        }
        
        protected override void SetActionCondition()
        {
            ExpectedValueSubList.Clear();
            // Needs at least 9 entries: 0 to 3 are action strings, 4 to 6 expected entries, and 7
            // and 8 the sense pair. Fault data at 9 to 11 is read only when the row has 12 or more
            // entries; otherwise the fault fields keep their earlier values.
            if (TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 8)
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _plusMinusRampRate = ExpandedActionConditionArray[2];
                _valueLimit = ExpandedActionConditionArray[3];

                ExpectedValueSubList.Add(ExpandedActionConditionArray[4]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[5]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                SenseTransitionType = ExpandedActionConditionArray[7];
                SenseTransitionValue = ExpandedActionConditionArray[8];

                if (ExpandedActionConditionArray.Length > 11)
                {
                    FaultEquation = ExpandedActionConditionArray[9];
                    FaultVoltage = ExpandedActionConditionArray[10];
                    FaultKFactor = ExpandedActionConditionArray[11];
                }
            }
        }
        #endregion

        #region Expected/Actual labels support for all Ramp-figure tests
        /// <summary>
        /// Sets the expected and actual result labels.
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            // Both labels are selected by the macro type.
            ExpectedLabel = new ExpLabelSimple(Test.MacroType);
            ExpectedLabel.SetLabels();

            ActualLabel = new ActualLabelSimple(Test.MacroType);
            ActualLabel.SetLabels();
        }
        #endregion


        #region Converter Methods

        /// <summary>
        /// Fills the condition. __xml__
        /// </summary>
        protected override void FillActionCondition()
        {
            // Runs only with action conditions and a known ActionType, using the strings from
            // SetActionCondition.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.UnKnown)
            {
                TestActionConditions = new DobLRampFreqActionCondition(ActionType, OffsetValue, OffsetDuration, _plusMinusRampRate, _valueLimit);
                if (TestActionConditions != null)
                    TestActionConditions.CreateActionCondition();
            }
        }
        #endregion

        #endregion

        #region Ps Methods

        #region Set Ps' expected and action.
        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                // Nothing is written when ProtectionSuiteTest is null.
                ResponseTestRampSmooth rt = (ResponseTestRampSmooth)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
