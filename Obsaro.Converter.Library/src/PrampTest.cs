/*
 * Converts a pulsed ramp test macro into a ResponseTestRampPulsed. SetActionCondition reads the
 * offset, initial value, pulse duration, wait, delta and limit strings from the expanded action
 * condition array, along with expected entries, a sense pair and optional fault data.
 * FillActionCondition passes those strings to DobPulseRampActionCondition, and WriteExpectedValues
 * sends the expected holder to the base helper.
 */
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal class PrampTest : BinarySearchRampTest
    {
        #region Fields

        /// <summary>
        /// Raw action strings set by SetActionCondition. They stay empty until then and are passed
        /// unparsed when the action condition is built.
        /// </summary>
        private string _initialValue = string.Empty;
        private string _pulseDuration = string.Empty;
        private string _wait = string.Empty;
        private string _plusMinusDeltaValue = string.Empty;
        private string _valueLimit = string.Empty;
        #endregion

        public PrampTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {}

        #region Methods
        #region Ps Methods

        #region GetTestValues Support - read xml for values to use for this test and write to Ps object.
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                // Seven holders in the order of indexes 0 to 6. The cast throws
                // InvalidCastException for any other response test type.
                ResponseTestRampPulsed rt = (ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest;
                return new FormulaEngine.FormulaHolderBase[]
                               {
                                   rt.OffsetValue,
                                   rt.OffsetDuration,
                                   rt.InitialValue,
                                   rt.PulseDuration,
                                   rt.Wait,
                                   rt.DeltaValue,
                                   rt.LimitValue
                               };
            }
        }

        protected override void SetActionCondition()
        {
            ExpectedValueSubList.Clear();
            // Needs at least 12 entries: 0 to 6 are action strings, 7 to 9 expected entries, and
            // 10 and 11 the sense pair. Fault data at 12 to 14 needs 15 entries. With 12 to 14
            // entries it is skipped, and the fault fields keep their earlier values.
            if (TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 11)
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _initialValue = ExpandedActionConditionArray[2];
                _pulseDuration = ExpandedActionConditionArray[3];
                _wait = ExpandedActionConditionArray[4];
                _plusMinusDeltaValue = ExpandedActionConditionArray[5];
                _valueLimit = ExpandedActionConditionArray[6];

                ExpectedValueSubList.Add(ExpandedActionConditionArray[7]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[8]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                SenseTransitionType = ExpandedActionConditionArray[10];
                SenseTransitionValue = ExpandedActionConditionArray[11];

                if (ExpandedActionConditionArray.Length > 14)
                {
                    FaultEquation = ExpandedActionConditionArray[12];
                    FaultVoltage = ExpandedActionConditionArray[13];
                    FaultKFactor = ExpandedActionConditionArray[14];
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
            // Builds the condition only for a macro with action conditions and a known ActionType.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.UnKnown)
            {
                TestActionConditions = new DobPulseRampActionCondition(ActionType, OffsetValue, OffsetDuration, _initialValue, _pulseDuration, _wait, _plusMinusDeltaValue, _valueLimit);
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
                ResponseTestRampPulsed rt = (ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
            }
        }

        #endregion


        #endregion

        #endregion
    }
}
