/*
 * Converts a go/no-go relay test, whose result is only whether the relay operated or not.
 * SetActionCondition splits the action-condition array into offset, test value, max on time and
 * sense transition fields, and stores the optional expected text in ExpectedValueSubList.
 * WriteExpectedValues later reads that list, or the worksheet expected result array, to set the
 * expected operation. SetActionCondition must run before WriteExpectedValues for the
 * action-condition text to be seen. Both the action-condition path and the worksheet path convert
 * max on time from cycles.
 */
using System;
using Common = Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    internal class GoNoGoTest : SimpleTest
    {
        public GoNoGoTest(TestData testData, int dbVersion, double baseFreq, Common.ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        protected override void SetActionCondition()
        {
            // Clearing first means that a missing macro or a short array leaves the list empty
            // rather than holding old text, so WriteExpectedValues skips setting the operation.
            ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                // Indexes 0 to 5 are read, so the array must hold at least six entries.
                if ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 5))
                {
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    TestValue = ExpandedActionConditionArray[2];
                    MaxOnTime = ExpandedActionConditionArray[3];
                    SenseTransitionType = ExpandedActionConditionArray[4];
                    SenseTransitionValue = ExpandedActionConditionArray[5];

                    // The seventh entry holding the expected text is optional; an empty string is
                    // added instead so that index 0 of ExpectedValueSubList always exists after an
                    // array of six or more entries.
                    if (ExpandedActionConditionArray.Length > 6)
                    {
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[6]);
                    }
                    else
                    {
                        ExpectedValueSubList.Add(string.Empty);
                    }
                }
            }
        }

        protected override void AdditionalActionCondition()
        {
            // Both the action-condition input and the worksheet input go through the same
            // max-on-time conversion.
            SetMaxOnTime();
        }

        protected override void AdditionalWsActionCondition()
        {
            // This function is to update actioncondition when using worksheet as input.
            SetMaxOnTime();
        }

        /// <summary>
        /// Convert Max OnTime to seconds.
        /// </summary>
        private void SetMaxOnTime()
        {
            //Convert Max OnTime to seconds.
            if (ProtectionSuiteTest != null)
            {
                // The cast throws InvalidCastException if the response test is not a
                // ResponseTestSingle.
                ResponseTestSingle oRelayTestSingle = (ResponseTestSingle)ProtectionSuiteTest.ResponseTest;
                // The source units are taken from the localized "cycles" string, so the stored max
                // on time is read as a count of cycles.
                EDisplayUnitsTime maxOnTimeUnits = ConvertTimeUnitsString(F6.LocalizedStrings.SR.Conv_unitCycles);
                // A zero or negative max on time is left as it is, and only the units below are
                // updated.
                if (oRelayTestSingle.MaxOnTime.CurrentValue > 0)
                {
                    // The base frequency is passed because the length of one cycle depends on it.
                    oRelayTestSingle.MaxOnTime.CurrentValue = ConvertTimeValue(maxOnTimeUnits, oRelayTestSingle.MaxOnTime.CurrentValue, _baseFrequency);
                }

                oRelayTestSingle.MaxOnTime.FormulaUnits = maxOnTimeUnits;
            }
        }

        protected override void SetExpectedActualLabels()
        {
            // The basic label classes are chosen for the macro type, and SetLabels fills them
            // after construction.
            ExpectedLabel = new Common.ExpLabelBasic(Test.MacroType);
            ExpectedLabel.SetLabels();
            ActualLabel = new Common.ActualLabelBasic(Test.MacroType);
            ActualLabel.SetLabels();
        }

        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                ResponseTestSingle oRelayTestSingle = (ResponseTestSingle)ProtectionSuiteTest.ResponseTest;
                // DoWriteTest chooses the source of the expected result: the action-condition text
                // when true, otherwise the worksheet expected result if one is specified.
                if (DoWriteTest)
                {
                    //The 'OP' and 'NO OP' because the expected value is text
                    if ((TestActionConditions != null) && (ExpectedValueSubList.Count > 0))
                    {
                        // IsOp is tested before IsNoOp, and text matching neither leaves the
                        // expected operation unchanged.
                        if (Common.ConverterHelper.IsOp(ExpectedValueSubList[0]))
                        {
                            oRelayTestSingle.TestPoint.Expected.Operation = EResultExpected.Operated;
                        }
                        else if (Common.ConverterHelper.IsNoOp(ExpectedValueSubList[0]))
                        {
                            oRelayTestSingle.TestPoint.Expected.Operation = EResultExpected.NoOp;
                        }
                    }
                }
                else if (IsWorksheetExpectedResultSpecified())
                {
                    if (WsExpectedResultArray.Length >= 1)
                    {
                        // An empty first worksheet entry is skipped, so the expected operation
                        // keeps its previous value.
                        if (WsExpectedResultArray[0].Length > 0)
                        {
                            if (Common.ConverterHelper.IsOp(WsExpectedResultArray[0]))
                            {
                                oRelayTestSingle.TestPoint.Expected.Operation = EResultExpected.Operated;
                            }
                            else if (Common.ConverterHelper.IsNoOp(WsExpectedResultArray[0]))
                            {
                                oRelayTestSingle.TestPoint.Expected.Operation = EResultExpected.NoOp;
                            }
                        }
                    }
                }
            }
        }
    }
}
