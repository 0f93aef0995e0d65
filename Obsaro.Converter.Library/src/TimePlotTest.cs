/*
 * Converts a legacy time-plot test into the response-test model. SetActionCondition splits the
 * expanded action-condition array into 48 expected values and several timing settings, which are
 * kept as text in fields. FillActionCondition and FillActionConditionsFromXml move those settings
 * to and from a DobTimePlotActionCondition. UpdateMaxOnTimeValue turns a percent max-on-time into
 * a multiplier. WriteExpectedValues takes the point and time units from the test macro or from the
 * worksheet, depending on DoWriteTest, and then writes the test points; AddTestPoint rescales each
 * point by those time units. Every write goes to the ResponseTestMultiple held by
 * ProtectionSuiteTest, so the parsing steps must run before the write steps read the fields.
 */
using System.Xml;
using Obsaro.ProTesT.Common;

using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.Converter.Library
{
    internal class TimePlotTest : SteadyStateOffsetTest
    {
        /// <summary>
        /// Timing settings parsed by SetActionCondition; they stay as raw text until
        /// FillActionCondition hands them to the action condition.
        /// </summary>
        private string _maxOnTime = string.Empty;
        private string _resetTime = string.Empty;
        private string _timeDial = string.Empty;
        private string _settingValue = string.Empty;
        private string _plotType = string.Empty;
        /// <summary>
        /// Unit text for the max on time. "%" makes UpdateMaxOnTimeValue treat the value as a
        /// percent of total on time, empty leaves the response test untouched, and any other text
        /// makes the value absolute.
        /// </summary>
        private string _maxOnTimeUnit = string.Empty;

        public TimePlotTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb) : base(testData, dbVersion, baseFreq, eLegacyDb) { }

        protected string MaxOnTime { get =>_maxOnTime;set => _maxOnTime = value; }
        protected string ResetTime { get => _resetTime; set => _resetTime = value; }
        protected string TimeDial { get =>_timeDial; set => _timeDial = value; }
        protected string SettingValue { get =>  _settingValue; set => _settingValue = value; }
        protected string PlotType {get=>_plotType; set => _plotType = value;}
        protected string MaxOnTimeUnit { get => _maxOnTimeUnit; set => _maxOnTimeUnit = value; }

        /// <summary>
        /// the formula holders that receive the action condition values
        /// </summary>
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The cast requires the suite's response test to be a ResponseTestMultiple; the
                // same instance is the one that the write methods of this class fill.
                ResponseTestMultiple test = (ResponseTestMultiple)ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[] { test.OffsetValue, test.OffsetDuration, test.MaxOnTime, test.ResetDuration, test.TimeDial, test.TapValue };
            }
        }

        /// <summary>
        /// get the action condition from the condition array
        /// </summary>
        protected override void SetActionCondition()
        {
            // Cleared first so a repeated call does not append a second set of 48 values; it stays
            // empty when the array has 55 entries or fewer.
            ExpectedValueSubList.Clear();
            //ADD TIME PLOT Actioncondition
            if( TestMacro != null && ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 55)
            {
                // Array layout: [0] test point units, [1]–[48] expected values, [49]–[50] sense
                // transition type and value, [51] time dial, [52] setting value, [53] max on time,
                // [54] reset time, [55] plot type, then optional [56]–[57] offset value and
                // duration and [58] max-on-time unit.
                TestPointUnits = ExpandedActionConditionArray[0];

                // Copies exactly 48 entries, indices 1 through 48 inclusive, leaving index 0 for
                // the units read above.
                for (int i = 1; i <= 48; i++)
                {
                    ExpectedValueSubList.Add(ExpandedActionConditionArray[i]);
                }

                //0-48
                if (ExpandedActionConditionArray.Length > 49)
                {
                    SenseTransitionType = ExpandedActionConditionArray[49];
                    SenseTransitionValue = ExpandedActionConditionArray[50]; 
                }

                _timeDial = ExpandedActionConditionArray[51];
                _settingValue = ExpandedActionConditionArray[52];
                _maxOnTime = ExpandedActionConditionArray[53];
                _resetTime = ExpandedActionConditionArray[54];
                _plotType = ExpandedActionConditionArray[55];
                if (ExpandedActionConditionArray.Length > 56)
                {
                    // Offsets are only overwritten when present, so a 56-entry array keeps
                    // whatever offset text the fields held before.
                    OffsetValue = ExpandedActionConditionArray[56];
                    OffsetDuration = ExpandedActionConditionArray[57];
                }

                if (ExpandedActionConditionArray.Length > 58)
                {
                    MaxOnTimeUnit = ExpandedActionConditionArray[58];
                   
                }
                else
                {
                    // With no unit entry the max on time is taken as seconds; an array of 58
                    // entries, for example, ends up here.
                    MaxOnTimeUnit = SR.Conv_unitSec;
                }
            }

       
        }
        /// <summary>
        /// Set the expected value and actual label array
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            ExpectedLabel = new ExpLabelTestPoint(Test.MacroType);  //don't need to use factory since it is not only for testing
            ExpectedLabel.SetLabels();
            string units = string.Empty;
            // The unit of the expected test point follows the first action-condition entry: X-tap
            // when IsXTap accepts it, otherwise amplitude.
            if(ExpandedActionConditionArray !=null && IsXTap(ExpandedActionConditionArray[0]))
            {
                units = Obsaro.F6.LocalizedStrings.SR.Conv_unitXTap;
            }
            else
            {
                units = Obsaro.F6.LocalizedStrings.SR.Conv_unitAmpl;
            }
            ((ExpLabelTestPoint)ExpectedLabel).TestPoint.UnitItem = units;
            ActualLabel = new ActualLabelSimple(Test.MacroType); //don't need to use factory since it is not only for testing
            ActualLabel.SetLabels();
        }
        /// <summary>
        /// Get the action condition from existing conditions
        /// </summary>
        /// <param name="oXML"></param>
        /// <param name="bResult"></param>
        protected override void FillActionConditionsFromXml(XmlElement oXML, bool bResult)
        {
            base.FillActionConditionsFromXml(oXML, bResult);
            // The unit is read from the third action condition, the same slot that
            // FillActionCondition writes it to, so the unit survives a round trip through XML.
            MaxOnTimeUnit = TestActionConditions.ActionConditions[2].UnitItem;
        }
        /// <summary>
        /// Write action condition to pw testmodel
        /// </summary>
        protected override void FillActionCondition()
        {
            // Nothing is built when there is no macro, when the macro has no action conditions, or
            // when the action type is none; TestActionConditions then keeps its earlier value.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0 && ActionType != EnumActionType.enumATNone)
            {
                TestActionConditions = new DobTimePlotActionCondition(ActionType, OffsetValue, OffsetDuration, MaxOnTime, ResetTime, TimeDial, SettingValue);
                if (TestActionConditions != null)
                {
                    TestActionConditions.CreateActionCondition();
                }

                ((DobTimePlotActionCondition)TestActionConditions).ActionConditions[2].UnitItem = MaxOnTimeUnit;
            }
        }

        protected override void AdditionalActionCondition()
        {
            // Applies the unit already parsed into the field to the response test.
            UpdateMaxOnTimeValue();
        }

        protected override void AdditionalWsActionCondition()
        {
            // The worksheet unit is the second-to-last entry, trimmed; a row ending in " % ", "x"
            // gives the unit "%".
            int length = WsActionConditionsArray.Length;
            string unit = string.Empty;
            unit = WsActionConditionsArray[length-2].Trim();
            _maxOnTimeUnit = unit;
            UpdateMaxOnTimeValue();
        }
        
        /// <summary>
        /// Called after the unit field is set, from both the database path and the worksheet path.
        /// </summary>
        private void UpdateMaxOnTimeValue()
        {
            //if % then adjust max time
            //adjust max on time 
            if (_maxOnTimeUnit.Length > 0)
            {
                ResponseTestMultiple test = (ResponseTestMultiple)ProtectionSuiteTest.ResponseTest;
                // For "%" the max on time moves into the multiplier scaled by 0.01, as the formula
                // "0.01*(f)" when a formula exists or as a number when the value is positive.
                // Example: a value of 50 with no formula gives a multiplier of 0.5.
                if (_maxOnTimeUnit == "%")
                {
                    test.MaxOnTimeQualifier = EMaxOnTime.MaxOnIsPercentOfTotalOnTime;
                    if (test.MaxOnTime.Formula != null && test.MaxOnTime.Formula.Length > 0)
                    {
                        test.MaxOnTimeMultiplier.InvariantFormula = "0.01*(" + test.MaxOnTime.Formula + ")";
                    }
                    else if (test.MaxOnTime.CurrentValue > 0)
                    {
                        test.MaxOnTimeMultiplier.CurrentValue = System.Convert.ToDouble(test.MaxOnTime.CurrentValue * 0.01);
                    }
                    // Max on time is then reset to 0 with no formula. A second call with "%"
                    // therefore finds neither a formula nor a positive value, and it leaves the
                    // multiplier as it was.
                    test.MaxOnTime.SetCurrentValueAndClearFormula(0);

                }
                else
                {
                    // Absolute units keep the max on time as it is and leave the multiplier
                    // unchanged.
                    test.MaxOnTimeQualifier = EMaxOnTime.MaxOnIsAbsolute;
                }
            }
        }

        /// <summary>
        /// Save test points   
        /// </summary>
        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                ResponseTestMultiple responseTest = (ResponseTestMultiple)ProtectionSuiteTest.ResponseTest;
                // The fault type and measurement name are copied whenever a suite test exists, in
                // either branch below.
                responseTest.SourceFaultType = Test.SrcFaultType;
                responseTest.MeasurementName = Test.MeasurementName;
                // Units come from the test macro when DoWriteTest is set. Otherwise they come from
                // the worksheet, but only when it specifies expected results for at least 48
                // points.
                if (DoWriteTest)
                {
                    if (TestActionConditions != null && ExpectedValueSubList.Count >0)
                    {
                        // Both time-plot macros set TapMultiple when the point units are "X";
                        // other macro types leave TapMultiple unchanged.
                        if (Test.MacroType == "TOCPLT")//let's make same for both timeplot
                        {
                            responseTest.TapMultiple = (TestPointUnits == "X");
                        }
                        else if(Test.MacroType == "TOVPLT")
                        {
                            responseTest.TapMultiple = (TestPointUnits == "X");
                        }
                    }
                    if (TestMacro != null)
                    {
                        TestTimeUnits = TestMacro.TimeUnits;
                    }
                    
                }
                else if (IsWorksheetExpectedResultSpecified() && WsExpectedResultArray.Length >= 48)
                {
                    // Worksheet units are looked up by their localized label. A missing entry
                    // keeps the earlier value, and an empty value falls back to the test's own
                    // units below.
                    LabelValueUnit pair = CheckWsWorktableList(GetResourceText("wsTestUnits"));
                    if (pair != null)
                    {
                        WsTestPointUnits = pair.ValueItem;
                    }
                    pair = CheckWsWorktableList(GetResourceText("wsTimeUnits"));
                    if (pair != null)
                    {
                        WsTestTimeUnits = pair.ValueItem;
                    }
                    //override units if it is not defined in ws
                    if (WsTestPointUnits.Length == 0)
                    {
                        WsTestPointUnits = TestPointUnits;//E.g. enums.enumDTTL4
                    }
                    if (WsTestTimeUnits.Length == 0)
                    {
                        WsTestTimeUnits = TestTimeUnits;
                    }

                    // Worksheet units are compared with the text "X Tap", not with "X" as in the
                    // macro branch.
                    responseTest.TapMultiple = WsTestPointUnits == "X Tap";
                }
                //always do to make sure has values
                WriteTestPoints();
            }
        }


        /// <summary>
        /// add test point
        /// </summary>
        /// <param name="oTestPoint"></param>
        protected override void AddTestPoint( TestPoint oTestPoint,int row, int col)
        {
            ResponseTestMultiple responseTest = (ResponseTestMultiple)ProtectionSuiteTest.ResponseTest;
            
            // A null point is ignored and nothing is added.
            if (oTestPoint != null)
            {
                // Expected times are rescaled by the macro's time units when writing from the
                // test, or by the worksheet's units otherwise; a point that fits neither case is
                // added without rescaling.
                if (DoWriteTest)
                {
                    // convert for times
                    AdjustExpectedForTime(oTestPoint.Expected, TestTimeUnits);

                }
                else if (IsWorksheetExpectedResultSpecified())
                {
                    //convert for seconds
                    AdjustExpectedForTime(oTestPoint.Expected, WsTestTimeUnits);

                    //we do it here because oTestPoint.Expected call ws stuff
                    EDisplayUnitsTime unit = ConvertTimeUnitsString(WsTestTimeUnits);
                    ((FormulaHolderUnits<EDisplayUnitsTime>)(FormulaHolderTime)oTestPoint.Expected.Value).FormulaUnits = unit;
                }
                // Runs for every non-null point, whichever branch ran above, before the point
                // joins the response test's list.
                AdjustExpectedForZeroValue(oTestPoint);
                 responseTest.TestPoints.Add(oTestPoint);
            }
            
        }

        protected override void WriteCharacteristicName(RelayFunctionBase oRelayFunction)
        {
            // Writes nothing unless the worksheet names a characteristic, and stops early when the
            // response test has no time-characteristic info.
            if (ProtectionSuiteTest != null && WorksheetWorktableData.CharNameValue.Length > 0)
            {
                ResponseTestTimeCharacteristicInfo characteristic = ((ResponseTestMultiple)ProtectionSuiteTest.ResponseTest).TestTimeCharacteristicInfo;
                if (characteristic == null)
                {
                    return;
                }

                characteristic.RelayFunctionName = WorksheetWorktableData.CharNameValue;
                characteristic.RelayFunctionId = oRelayFunction.Id;
                // The element index is fixed at 0, and the fault name comes from the relay
                // function's first overcurrent fault.
                characteristic.ElementIndex = 0;
                TimeFaultSpec overCurrentFault = (TimeFaultSpec)oRelayFunction.FirstFault(EFaultType.OverCurrent);
                characteristic.FaultName = overCurrentFault.Label;
            }

        }
    }
}
