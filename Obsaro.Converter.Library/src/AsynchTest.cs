/*
 * Converts a test macro carrying slip-frequency and synchronization settings into a
 * ResponseTestAsynch. SetActionCondition splits the expanded action condition array into nine
 * string settings, an expected-value sub-list and a sense transition pair. FillActionCondition
 * wraps those settings in a DobAsynchActionCondition, and WriteExpectedValues pushes expected
 * values and tolerances into the response test. The array layout depends on _dbVersion: from
 * schema version 38 the row holds eight expected entries instead of four. Data passes between the
 * methods only through the string properties and the inherited ExpectedValueSubList, so
 * SetActionCondition has to run before the other two for them to see any values.
 */
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Pertinent data for steady-state pickup and dropout tests.
    /// </summary>
    internal class AsynchTest : SteadyStateOffsetTest
    {
        #region Fields

        /// <summary>
        /// Each field holds the raw text of one action setting, copied from the expanded action
        /// condition array by SetActionCondition. They stay empty strings until that runs and are
        /// handed unparsed to DobAsynchActionCondition.
        /// </summary>
        private string _testFrequency = string.Empty; // steady state Hz
        private string _slipFrequency = string.Empty;
        private string _initialPhaseOffset = string.Empty;
        private string _synchronizationAttempts = string.Empty;
        private string _advanceTime = string.Empty;
        private string _outputOperateTime = string.Empty;
        private string _maxOnTime = string.Empty;

        #endregion

        public AsynchTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        #region Properties

        public string TestFrequency
        {
            get { return _testFrequency; }
            set { _testFrequency = value; }
        }

        public string SlipFrequency
        {
            get { return _slipFrequency; }
            set { _slipFrequency = value; }
        }

        public string InitialPhaseOffset
        {
            get { return _initialPhaseOffset; }
            set { _initialPhaseOffset = value; }
        }

        public string SynchronizationAttempts
        {
            get { return _synchronizationAttempts; }
            set { _synchronizationAttempts = value; }
        }

        public string AdvanceTime
        {
            get { return _advanceTime; }
            set { _advanceTime = value; }
        }

        public string OutputOperationTime
        {
            get { return _outputOperateTime; }
            set { _outputOperateTime = value; }
        }

        public string MaxOnTime
        {
            get { return _maxOnTime; }
            set { _maxOnTime = value; }
        }
        #endregion

        #region Methods
        #region Ps Methods

        #region GetTestValues Support - read xml for values to use for this test and write to Ps object.
        /// <summary>
        /// The holders follow the order of the action values at indexes 0 to 8 of the expanded
        /// array, with TestFrequency lining up with TestValue and AdvanceTime with CBClosingTime.
        /// The cast throws InvalidCastException if ResponseTest is of another type.
        /// </summary>
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                ResponseTestAsynch rt = (ResponseTestAsynch)ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[]
                               {
                                   rt.OffsetValue,
                                   rt.OffsetDuration,
                                   rt.TestValue,
                                   rt.SlipFrequency,
                                   rt.InitialPhaseOffset,
                                   rt.SyncAttempts,
                                   rt.CBClosingTime,
                                   rt.OutputOperateTime,
                                   rt.MaxOnTime
                               };
            }
        }

        protected override void SetActionCondition()
        {
            // Cleared first so that no expected entries from an earlier call survive. When the
            // guard below fails, the list stays empty and the nine properties keep their previous
            // values.
            ExpectedValueSubList.Clear();
            // The fixed indexes below need at least 17 entries from version 38 on and 13 before
            // it.
            if (TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > (_dbVersion >= PtDbConstants.DB_SCHEMA_VERSION_38 ? 16 : 12))
            {
                // Indexes 0 to 8 hold the action settings in both schema layouts.
                OffsetValue = ExpandedActionConditionArray[0];
                OffsetDuration = ExpandedActionConditionArray[1];
                TestFrequency = ExpandedActionConditionArray[2];
                SlipFrequency = ExpandedActionConditionArray[3];
                InitialPhaseOffset = ExpandedActionConditionArray[4];
                SynchronizationAttempts = ExpandedActionConditionArray[5];
                AdvanceTime = ExpandedActionConditionArray[6];
                OutputOperationTime = ExpandedActionConditionArray[7];
                MaxOnTime = ExpandedActionConditionArray[8];
                if (_dbVersion >= PtDbConstants.DB_SCHEMA_VERSION_38) // Increase to support multiple blocks and worksheet spreadsheet data.
                {
                    // From version 38 on, indexes 9 to 16 give eight expected entries, which
                    // WriteExpectedValues later reads by position.
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[10]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[11]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[12]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[13]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[14]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[15]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[16]);
                    // The sense transition pair follows the expected entries only on a longer row.
                    // For example, a 19-entry row at version 38 takes the type from index 17 and
                    // the value from index 18, while a 17-entry row leaves both as they were.
                    if (ExpandedActionConditionArray.Length > 17)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[17];
                        SenseTransitionValue = ExpandedActionConditionArray[18];
                    }
                }
                else
                {
                    // Before version 38 only four expected entries sit at indexes 9 to 12, with
                    // the sense pair at 13 and 14. WriteExpectedValues reads the sub-list only at
                    // version 38 or later and only when it holds at least eight entries.
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[9]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[10]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[11]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[12]);
                    if (ExpandedActionConditionArray.Length > 13)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[13];
                        SenseTransitionValue = ExpandedActionConditionArray[14];
                    }
                }
            }
        }

        /// <summary>
        /// Build Action and Conditions from Spreadsheet data
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {}

        /// <summary>
        /// Collects seven expected strings from one of two sources and writes them into the
        /// response test. When DoWriteTest is true, the values come from ExpectedValueSubList as
        /// plain values with empty formulas. Otherwise the worksheet expected result array is
        /// parsed. If DoWriteTest is true but its inner conditions fail, the worksheet is not
        /// consulted and empty strings are written.
        /// </summary>
        protected override void WriteExpectedValues()
        {
           if (ProtectionSuiteTest != null)
           {
               ResponseTestAsynch rt = (ResponseTestAsynch)ProtectionSuiteTest.ResponseTest;
               string action, actionFormula, condition, conditionFormula, stcAction, stcActionFormula, stcCondition, stcConditionFormula, testAction, testActionFormula, testCondition, testConditionFormula;
               // Every value and formula starts empty, so whichever source is skipped, the calls
               // at the end still receive empty strings rather than null.
               string maximumTime = action = actionFormula = condition = conditionFormula = stcAction = stcActionFormula = stcCondition = stcConditionFormula = testAction = testActionFormula = testCondition = testConditionFormula = string.Empty;
               if (DoWriteTest)
               {
                   // This branch needs TestActionConditions to have been built, at least eight
                   // sub-list entries and schema version 38 or later.
                   if (TestActionConditions != null && ExpectedValueSubList.Count >= 8 && _dbVersion >= PtDbConstants.DB_SCHEMA_VERSION_38)
                   {
                       action = ExpectedValueSubList[0];
                       condition = ExpectedValueSubList[1];
                       stcAction = ExpectedValueSubList[2];
                       stcCondition = ExpectedValueSubList[4];
                       testAction = ExpectedValueSubList[5];
                       testCondition = ExpectedValueSubList[6];
                       maximumTime = ExpectedValueSubList[7];
                   }
               }
               else if (IsWorksheetExpectedResultSpecified() && WsExpectedResultArray.Length > 8 && _dbVersion >= PtDbConstants.DB_SCHEMA_VERSION_38)
               {
                   // Each worksheet entry is parsed only when it is non-empty, and
                   // GetValueOrFormula splits it into a value and a formula. Position 3 is
                   // skipped, as in the sub-list branch. Position 7, the maximum time, is copied
                   // as plain text.
                   if (WsExpectedResultArray[0].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[0], out action, out actionFormula); }
                   if (WsExpectedResultArray[1].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[1], out condition, out conditionFormula); }
                   if (WsExpectedResultArray[2].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[2], out stcAction, out stcActionFormula); }
                   if (WsExpectedResultArray[4].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[4], out stcCondition, out stcConditionFormula); }
                   if (WsExpectedResultArray[5].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[5], out testAction, out testActionFormula); }
                   if (WsExpectedResultArray[6].Length > 0) { ConverterHelper.GetValueOrFormula(WsExpectedResultArray[6], out testCondition, out testConditionFormula); }
                   if (WsExpectedResultArray[7].Length > 0) { maximumTime = WsExpectedResultArray[7]; }
               }
               // The values go out in two groups of three. Action, condition and stcAction feed
               // rt.ExpectedAngle. stcCondition, testAction and testCondition feed
               // rt.TestPoint.Expected, which AdjustExpectedForTime then adjusts using
               // maximumTime.
               InitializePsExpectedToleranceValues(action, actionFormula, condition, conditionFormula, stcAction, stcActionFormula, rt.ExpectedAngle);
               InitializePsExpectedToleranceValues(stcCondition, stcConditionFormula, testAction, testActionFormula, testCondition, testConditionFormula, rt.TestPoint.Expected);
               AdjustExpectedForTime(rt.TestPoint.Expected, maximumTime);
           }
        }

        #endregion
        #endregion

        #region Converter Methods

        /// <summary>
        /// Fills the condition. __xml__
        /// </summary>
        protected override void FillActionCondition()
        {
            // Builds the action condition only when the macro has action conditions and a known
            // ActionType. It uses the properties filled by SetActionCondition, so running it
            // before that method passes empty strings.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.UnKnown)
            {
                TestActionConditions = new DobAsynchActionCondition(ActionType, OffsetValue, OffsetDuration, TestFrequency, SlipFrequency, InitialPhaseOffset, SynchronizationAttempts, AdvanceTime, OutputOperationTime, MaxOnTime);
                if (TestActionConditions != null)
                    TestActionConditions.CreateActionCondition();
            }
        }

        #endregion

        #endregion

    }
}
