/*
 * Converts a binary search test macro into a ResponseTestBinarySearch. SetActionCondition splits
 * the expanded action condition array into seven action strings, three expected entries and a
 * sense transition pair, plus fault data and an LR time on longer rows. FillActionCondition passes
 * those strings to DobBinarySearchRampActionCondition, and WriteExpectedValues hands the expected
 * holder to the base helper. The advanced binary search flag is taken from the macro's UsePrefault
 * character on the macro path, or from a worksheet label on the worksheet path.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal class BinarySearchTest : BinarySearchRampTest
    {
        #region Fields
        /// <summary>
        /// Raw action strings filled by SetActionCondition and read by FillActionCondition. _lrTime
        /// stays empty unless the row has at least 17 entries.
        /// </summary>
        private string _valueLimit = string.Empty;
        private string _pulseDuration = string.Empty;
        private string _wait = string.Empty;
        private string _plusMinusDeltaValue = string.Empty;
        private string _deltaTime = string.Empty;
        private string _lrTime = string.Empty;
        #endregion

        public BinarySearchTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {}

        #region Methods
        #region Ps Methods

        #region GetTestValues Support - read xml for values to use for this test and write to Ps object.
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The holders follow the order of the action strings, with LRTime last to match
                // the final constructor argument in FillActionCondition. The cast throws
                // InvalidCastException if ResponseTest is of another type.
                ResponseTestBinarySearch rt = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;
                 return new FormulaHolderBase[]
                               {
                                   rt.OffsetValue,
                                   rt.OffsetDuration,
                                   rt.LimitValue,
                                   rt.PulseDuration,
                                   rt.Wait,
                                   rt.DeltaValue,
                                   rt.DeltaTime,
                                   rt.LRTime
                               };
            }
        }

        protected override void SetActionCondition()
        {
            // Cleared first. If the row has 11 or fewer entries nothing else changes, so the list
            // stays empty and the fields keep their earlier values.
            ExpectedValueSubList.Clear();
            if (TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 11)
            {
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                _valueLimit = ExpandedActionConditionArray[2];
                _pulseDuration = ExpandedActionConditionArray[3];
                _wait = ExpandedActionConditionArray[4];
                _plusMinusDeltaValue = ExpandedActionConditionArray[5];
                _deltaTime = ExpandedActionConditionArray[6];

                // Indexes 7 to 9 are expected entries, and 10 and 11 are the sense transition
                // pair.
                ExpectedValueSubList.Add(ExpandedActionConditionArray[7]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[8]);
                ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                SenseTransitionType = ExpandedActionConditionArray[10];
                SenseTransitionValue = ExpandedActionConditionArray[11];

                // Fault data needs at least 15 entries. For example, a 12-entry row sets
                // everything up to the sense pair and leaves the fault fields as they were. The LR
                // time comes from index 16, skipping index 15, and is trimmed of surrounding
                // whitespace.
                if (ExpandedActionConditionArray.Length > 14)
                {
                    FaultEquation = ExpandedActionConditionArray[12];
                    FaultVoltage = ExpandedActionConditionArray[13];
                    FaultKFactor = ExpandedActionConditionArray[14];
                }
                if (ExpandedActionConditionArray.Length > 16)
                    _lrTime = ExpandedActionConditionArray[16].Trim();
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
            // Runs only for a macro with action conditions and a known ActionType, using the
            // strings set by SetActionCondition.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.UnKnown)
            {
                TestActionConditions = new DobBinarySearchRampActionCondition(ActionType, OffsetValue, OffsetDuration, _valueLimit, _pulseDuration, _wait, _plusMinusDeltaValue, _deltaTime, _lrTime);
                if (TestActionConditions != null)
                    TestActionConditions.CreateActionCondition();
            }
        }

        /// <summary>
        /// Advanced search is turned on only for 'y' or 'Y'; any other character turns it off.
        /// </summary>
        protected override void AdditionalActionCondition()
        {   // DR1356 Advanced binary search is an option on  Main Ashtabula Test Action Screen
            ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest).AdvancedBinarySearch = (TestMacro.UsePrefault == 'y' || TestMacro.UsePrefault == 'Y');
        }

        /// <summary>
        /// Build Action and Conditions from Spreadsheet data
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            // DR1356 Advanced binary search is an option on  Main Ashtabula Test Action Screen
            ResponseTestBinarySearch rt = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;
            // Compares the between-pulses worksheet value with the localized use-prefault text,
            // ignoring case under the current culture. A match turns advanced search on, and no
            // match leaves the flag unchanged rather than clearing it.
            LabelValueUnit lvu = CheckWsWorktableList(GetResourceText("wsBetweenPulses"));
            if (lvu != null && lvu.ValueItem.Equals(F6.LocalizedStrings.SR.Conv_usePrefault, StringComparison.CurrentCultureIgnoreCase))
                 rt.AdvancedBinarySearch = true;
        }
        #endregion

        #endregion

        #region Ps Methods

        #region Set Ps' expected and action.
        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                // The expected value and tolerance go to the ExpectedValue holder through the base
                // helper. Nothing is written when ProtectionSuiteTest is null.
                ResponseTestBinarySearch rt = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;
                FillPsExpectedAndToleranceValue(rt.ExpectedValue);
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
