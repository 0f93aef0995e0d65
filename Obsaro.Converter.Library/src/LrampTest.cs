/*
 * Converts a stepped ramp test macro into a ResponseTestRampStepped. SetActionCondition reads the
 * offset, delta value, delta time and limit strings from the expanded action condition array,
 * together with expected entries, a sense pair and optional fault data. FillActionCondition builds
 * a DobLrampActionCondition from those strings. For the LRMPFS macro type, the delta time holder
 * is rescaled by the base frequency whenever AdditionalActionCondition or
 * AdditionalWsActionCondition runs.
 */
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using FormulaHolderBase = Obsaro.FormulaEngine.FormulaHolderBase;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal class LrampTest : BinarySearchRampTest
    {
        #region Fields

        /// <summary>
        /// Raw action strings filled by SetActionCondition and passed unparsed to
        /// DobLrampActionCondition.
        /// </summary>
        private string _plusMinusDeltaValue = string.Empty;
        private string _deltaTime = string.Empty;
        private string _valueLimit = string.Empty;

        #endregion

        #region Properties


        #endregion

        public LrampTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {}

        #region Methods
        #region Ps Methods

        #region GetTestValues Support - read xml for values to use for this test and write to Ps object.
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The holders follow the order of the action strings at indexes 0 to 4. The cast
                // throws InvalidCastException for any other response test type.
                ResponseTestRampStepped rt = (ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[]
                               {
                                   rt.OffsetValue,
                                   rt.OffsetDuration,
                                   rt.DeltaValue,
                                   rt.DeltaTime,
                                   rt.LimitValue
                               };
            }
        }

        protected override void SetActionCondition()
        {
            ExpectedValueSubList.Clear();
            // Needs at least 10 entries: 0 to 4 are action strings, 5 to 7 expected entries, and 8
            // and 9 the sense pair. Fault data at 10 to 12 is read only when the row has 13 or
            // more entries. Shorter rows leave the fault fields as they were.
            if (TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 9)
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _plusMinusDeltaValue = ExpandedActionConditionArray[2];
                _deltaTime = ExpandedActionConditionArray[3];
                _valueLimit = ExpandedActionConditionArray[4];

                ExpectedValueSubList.Add(ExpandedActionConditionArray[5]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[7]);
                SenseTransitionType = ExpandedActionConditionArray[8];
                SenseTransitionValue = ExpandedActionConditionArray[9];

                if (ExpandedActionConditionArray.Length > 12)
                {
                    FaultEquation = ExpandedActionConditionArray[10];
                    FaultVoltage = ExpandedActionConditionArray[11];
                    FaultKFactor = ExpandedActionConditionArray[12];
                }
            }
        }

        /// <summary>
        /// Build Action and Conditions from Spreadsheet data
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            // The worksheet path and the macro path apply the same delta time adjustment.
            AdjustDeltaTime();
        }

        protected override void AdditionalActionCondition()
        {
            AdjustDeltaTime();
        }

        /// <summary>
        /// Rescales rt.DeltaTime.CurrentValue in place, so each call multiplies it again. For
        /// example, 100 at a base frequency of 60 becomes 100 / 1000 * 60 = 6. Only the LRMPFS
        /// macro type is changed, and its display units are then set to seconds.
        /// </summary>
        private void AdjustDeltaTime()
        {
            // Need to convert the LRMPFS test action from milliseconds to Hz once the test frequency is known.
            ResponseTestRampStepped rt = (ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest;
            if (Test.MacroType == "LRMPFS")
            {
                rt.DeltaTime.CurrentValue = rt.DeltaTime.CurrentValue/1000* _baseFrequency; // milliseconds --> Hz
                rt.DeltaTime.FormulaUnits = EDisplayUnitsTime.Seconds;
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
                TestActionConditions = new DobLrampActionCondition(ActionType, OffsetValue, OffsetDuration, _plusMinusDeltaValue, _deltaTime, _valueLimit);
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
                // The expected value and tolerance are written to the ExpectedValue holder through
                // the base helper.
                ResponseTestRampStepped rt = (ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
