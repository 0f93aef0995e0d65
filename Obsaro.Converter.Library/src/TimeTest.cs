/*
 * Converts a timed relay test. SetActionCondition needs an action-condition array of at least nine
 * entries. Indexes 0 to 3 and 7 to 8 go to the offset, test value, max on time and sense
 * transition fields, and indexes 4 to 6 become three entries of ExpectedValueSubList.
 * WriteExpectedValues copies the fault type and measurement name, fills the expected and tolerance
 * values, then adjusts them for time units. It uses the macro's units, or the worksheet's units
 * with a fallback to the macro's. WriteCharacteristicName links the response test's time
 * characteristic to the relay function named in the worksheet.
 */
using System;
using Common = Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    internal class TimeTest : SimpleTest
    {
        private string _testTimeUnits = string.Empty;
        private string _wsTestTimeUnits = string.Empty;

        public TimeTest(TestData testData, int dbVersion, double baseFreq, Common.ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        protected override void SetActionCondition()
        {
            ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                // Length > 8 means nine or more entries. With a shorter array the fields keep
                // their earlier values and the expected list stays empty.
                if ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 8))
                {
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    TestValue = ExpandedActionConditionArray[2];
                    MaxOnTime = ExpandedActionConditionArray[3];
                    // The three expected entries keep their array order, at list indexes 0, 1 and
                    // 2.
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[4]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[5]);
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                    SenseTransitionType = ExpandedActionConditionArray[7];
                    SenseTransitionValue = ExpandedActionConditionArray[8];
                }
            }
        }

        protected override void SetExpectedActualLabels()
        {
            ExpectedLabel = new Common.ExpLabelSimple(Test.MacroType);
            ExpectedLabel.SetLabels();
            ActualLabel = new Common.ActualLabelSimple(Test.MacroType);
            ActualLabel.SetLabels();
        }

        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                ResponseTestSingle oRelayTestSingle = (ResponseTestSingle)ProtectionSuiteTest.ResponseTest;
                oRelayTestSingle.SourceFaultType = Test.SrcFaultType;
                oRelayTestSingle.MeasurementName = Test.MeasurementName;

                if (TestMacro != null)
                {
                    // Without a macro, TestTimeUnits keeps whatever value it already held.
                    TestTimeUnits = TestMacro.TimeUnits;
                }

                // The expected and tolerance values are filled first, so the time adjustment below
                // works on them.
                FillPsExpectedAndToleranceValue(oRelayTestSingle.TestPoint.Expected);

                if (DoWriteTest)
                {
                    AdjustExpectedForTime(oRelayTestSingle.TestPoint.Expected, TestTimeUnits);
                }
                else if (IsWorksheetExpectedResultSpecified())
                {
                    // Time adjustment from the worksheet runs only when it gives at least three
                    // expected result entries.
                    if (WsExpectedResultArray.Length >= 3)
                    {
                        // The worksheet's time units are looked up by the label read from the
                        // "wsTimeUnits" resource.
                        Common.LabelValueUnit oItem = CheckWsWorktableList(GetResourceText("wsTimeUnits"));
                        if (oItem != null)
                        {
                            WsTestTimeUnits = oItem.ValueItem;
                        }

                        // If the worksheet gives no units, the macro's time units are used
                        // instead.
                        if (WsTestTimeUnits.Length == 0)
                        {
                            WsTestTimeUnits = TestTimeUnits;
                        }

                        AdjustExpectedForTime(oRelayTestSingle.TestPoint.Expected, WsTestTimeUnits);
                        // The cast below assumes the expected value is a FormulaHolderTime, and
                        // throws InvalidCastException otherwise.
                        EDisplayUnitsTime unit = ConvertTimeUnitsString(WsTestTimeUnits);
                        ((FormulaHolderTime)oRelayTestSingle.TestPoint.Expected.Value).FormulaUnits = unit;
                    }
                }
            }
        }

        protected override void WriteCharacteristicName(RelayFunctionBase oRelayFunction)
        {
            // Reset the test relay function if it has result characteristic name
            if (ProtectionSuiteTest != null && WorksheetWorktableData.CharNameValue.Length > 0)
            {
                ResponseTestTimeCharacteristicInfo oTestTimeCharacteristicInfo = ProtectionSuiteTest.ResponseTest.TestTimeCharacteristicInfo;
                oTestTimeCharacteristicInfo.RelayFunctionName = WorksheetWorktableData.CharNameValue;
                oTestTimeCharacteristicInfo.RelayFunctionId = oRelayFunction.Id;
                // Index 0 selects the first element of the relay function.
                oTestTimeCharacteristicInfo.ElementIndex = 0;

                // The first pickup-time fault is cast to TimeFaultSpec so that its label can be
                // copied as the fault name.
                TimeFaultSpec oPTime = (TimeFaultSpec)oRelayFunction.FirstFault(EFaultType.PickupTime);
                oTestTimeCharacteristicInfo.FaultName = oPTime.Label;
            }
        }
    }
}
