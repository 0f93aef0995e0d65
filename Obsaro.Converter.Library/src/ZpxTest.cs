using System;
using System.Linq;
using System.Xml;
using Obsaro.ProTesT.Common;
using Obsaro.Util;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// ZpxTest Class - contains info specific to Binary Search Macro Types 3,4
    /// </summary>
    class ZpxTest : BinarySearchRampTest
    {
        // *** Private  Variables ***
        private String _valueLimit = string.Empty;
        private String _pulseDuration = string.Empty;
        private String _wait = string.Empty;
        private String _plusMinusDeltaValue = string.Empty;
        private String _deltaTime = string.Empty;
        private String _lrTimeConstant = string.Empty;

        /// <summary>
        /// Constructor - contains info specific to Binary Search Macro Types 3,4
        /// </summary>
        /// <param name="testData"></param>
        /// <param name="dbVersion"></param>
        /// <param name="baseFreq"></param>
        /// <param name="eLegacyDb"></param>
        public ZpxTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        } // end Constructor

        // *** Properties ***
        /// <summary>
        /// Return array of FormulaHolders to provide FormulaValues to ExpandedActionsConditionsArray
        /// depending on the ActionType
        /// </summary>
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The cast requires a binary search response test; the holders are listed in the
                // same order as the indices read in SetActionCondition.
                ResponseTestBinarySearch oResponseTest = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);
                return new FormulaEngine.FormulaHolderBase[] {oResponseTest.OffsetValue, oResponseTest.OffsetDuration, 
                                                    oResponseTest.LimitValue,
                                                    oResponseTest.PulseDuration, oResponseTest.Wait, 
                                                    oResponseTest.DeltaValue, oResponseTest.DeltaTime,
                                                     oResponseTest.ImpedanceInfo.PhaseCompAngle,
                                                     oResponseTest.LRTime};
            } // end get
        } // end ActionHolders

        // *** Methods ***
        /// <summary>
        /// Set Action Condition (for proper Action to use) in Corresponding Macro
        /// </summary>
        protected override void SetActionCondition()
        {
            // Cleared first so reference points from a previous conversion do not carry over when
            // this macro has none.
            this.ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                if (ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 8)
                {
                    // Indices 0 to 8, including the sense transition pair, are read
                    // unconditionally, so the array must hold at least nine entries.
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    _valueLimit = ExpandedActionConditionArray[2];
                    _pulseDuration = ExpandedActionConditionArray[3];
                    _wait = ExpandedActionConditionArray[4];
                    _plusMinusDeltaValue = ExpandedActionConditionArray[5];
                    _deltaTime = ExpandedActionConditionArray[6];
                    SenseTransitionType = ExpandedActionConditionArray[7];
                    SenseTransitionValue = ExpandedActionConditionArray[8];
                    // The fault block at 9 to 12 is taken only when the array reaches index 12.
                    if (ExpandedActionConditionArray.Length > 12)
                    {
                        FaultEquation = ExpandedActionConditionArray[9];
                        FaultVoltage = ExpandedActionConditionArray[10];
                        _phaseCompensationAngle = ExpandedActionConditionArray[11];
                        this.FaultKFactor = ExpandedActionConditionArray[12];
                    }
                    // Expected Values
                    // Does Action Condition contain Reference Points for Expected Actual Labels (else calc values in Converter.cs)
                    if (ExpandedActionConditionArray.Length > 60)
                    {                       
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[13]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[14]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[15]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[16]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[17]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[18]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[19]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[20]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[21]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[22]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[23]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[24]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[25]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[26]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[27]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[28]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[29]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[30]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[31]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[32]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[33]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[34]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[35]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[36]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[37]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[38]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[39]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[40]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[41]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[42]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[43]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[44]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[45]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[46]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[47]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[48]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[49]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[50]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[51]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[52]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[53]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[54]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[55]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[56]);

                        ExpectedValueSubList.Add(ExpandedActionConditionArray[57]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[58]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[59]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[60]);
                    }// end if (ExpandedActionConditionArray.Length > 60)

                    // Does Action Condition contain a LRTime constant value(61st value)
                    if (ExpandedActionConditionArray.Length > 61)
                    {
                        _lrTimeConstant = ExpandedActionConditionArray[61].Trim();
                    } // end if(ExpandedActionConditionArray.Length > 61)
                } // end if
            } // end if
        } // end SetActionCondition()

        /// <summary>
        /// This method reads the action conditions and test results to fill our variables
        /// </summary>
        protected override void FillActionConditionsFromXml(XmlElement oXML, bool bIsResult)
        {
            // The base call must run first because it fills TestActionConditions, which is
            // dereferenced next.
            base.FillActionConditionsFromXml(oXML, bIsResult);

            // Ensure Phase Compensation value from macro is written.
            TestActionConditions.InsertPhaseCompensation(_phaseCompensationAngle);
        } // end FillActionConditionsFromXml()

        /// <summary>
        /// Set the appropriate Expected and Actual Label Classes for A-ction Macro Types >= 30
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            // This type uses the test point label and secondary unit classes instead of the angle
            // labels of the arc types.
            ExpectedLabel = new ExpLabelTestPoint(Test.MacroType);
            ExpectedLabel.SetLabels();

            ActualLabel = new ActualLabelSecondaryUnit(Test.MacroType);
            ActualLabel.SetLabels();
        } // end SetExpectedActualLabels()

        /// <summary>
        /// Fill the Action Condition
        /// </summary>
        protected override void FillActionCondition()
        {
            if (TestMacro != null)
            {
                if (TestMacro.ActionConditions.Length > 0)
                {
                    if (ActionType != EnumActionType.NA)
                    {
                        // Same constructor and argument order as the Z,AngleIncrease arc type, so
                        // both layouts give the same action condition format.
                        TestActionConditions = new DobZpxActionCondition(ActionType, OffsetValue,
                            OffsetDuration, _valueLimit, _pulseDuration, _wait, _plusMinusDeltaValue,
                            _deltaTime, _phaseCompensationAngle, _lrTimeConstant);
                        // Create a ToString() of the Action Condition
                        if (TestActionConditions != null)
                        {
                            TestActionConditions.CreateActionCondition();
                        }
                    }// end if(ActionType != EnumActionType.NA)
                } // end if(TestMacro.ActionConditions.Length > 0)
            } // end if(TestMacro != null)
        } // end FillActionCondition()

        /// <summary>
        /// This method write macro info to corresponding items in F6.
        /// </summary>
        protected override void AdditionalActionCondition()
        {
            ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);

            WriteTestFaultInfo();

            // Prefault mode is turned on only by a y or Y flag in the macro.
            oResponseTestBinarySearch.AdvancedBinarySearch = TestMacro.UsePrefault == 'y' || TestMacro.UsePrefault == 'Y';
        } // end AdditionalActionCondition()

        /// <summary>
        /// This method write Worksheet info to corresponding items in F6.
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);

            WriteWorksheetFaultInfo();

            LabelValueUnit oLvu = CheckWsWorktableList(GetResourceText("wsBetweenPulses"));
            if (oLvu != null)
            {
                // The worksheet path can only turn advanced search on, and the comparison ignores
                // case.
                if (oLvu.ValueItem.Equals(F6.LocalizedStrings.SR.Conv_usePrefault, StringComparison.OrdinalIgnoreCase))
                {
                    oResponseTestBinarySearch.AdvancedBinarySearch = true;
                }
            } // end if (oLvu != null)
        } // end AdditionalWsActionCondition()

        /// <summary>
        /// This method write the expected test points, in this case it is described in the embedded table, but we have a concept of expected points
        /// </summary>
        protected override void WriteExpectedValues()
        {
            // Points come from WriteTestPoints, which calls AddTestPoint for each one, rather than
            // from ExpectedValueSubList directly.
            if (ProtectionSuiteTest != null)
            {
                ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);

                // Write individual test points
                WriteTestPoints();
            } // end if (ProtectionSuiteTest != null)
        } // end WriteExpectedValues()

        /// <summary>
        /// Test point population logic - Add test point
        /// </summary>
        protected override void AddTestPoint(TestPoint testPoint, int row, int col)
        {
            ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);
            // Every point is appended regardless of row and column, so the order of calls fixes
            // the order of points.
            oResponseTestBinarySearch.ImpedanceInfo.TestPoints.Add(testPoint);
        } // end AddTestPoint()

        /// <summary>
        /// This method writes the Value in CharValueNameTextBox to the appropriate
        /// ResponseTest Resistive or Reactive and the Name to CharacteristicName property 
        /// in the Test.
        /// </summary>
        /// <param name="oRelayFunction"></param>
        protected override void WriteCharacteristicName(RelayFunctionBase oRelayFunction)
        {
            if (ProtectionSuiteTest != null)
            {
                if (WorksheetWorktableData.CharNameValue.Length > 0)
                {
                    ResponseTestSearchBase oResponseTestSearchBase = ((ResponseTestSearchBase)ProtectionSuiteTest.ResponseTest);
                    oResponseTestSearchBase.ImpedanceInfo.RelayFunctionName = WorksheetWorktableData.CharNameValue;

                    oResponseTestSearchBase.ImpedanceInfo.RelayFunctionId = oRelayFunction.Id;

                    // The cast assumes the first ABCN fault is an impedance fault spec; a null
                    // result would fail on the Label read.
                    ImpedanceFaultSpec oFaultSpec = (ImpedanceFaultSpec)oRelayFunction.FirstFault(
                      EFaultType.ABCN);
                    oResponseTestSearchBase.ImpedanceInfo.FaultName = oFaultSpec.Label;

                    // The zone name is set only when the name matches an entry in the settings
                    // curve list.
                    CurveData oCurveData = CheckSettingsCurveList(WorksheetWorktableData.CharNameValue);
                    if (oCurveData != null)
                    {
                        oResponseTestSearchBase.ImpedanceInfo.ZoneName = oCurveData.CtCurve;
                    }
                } // end if (WorksheetWorktableData.CharNameValue.Length > 0)
            } // end if (ProtectionSuiteTest != null)
        } // end WriteCharacteristicName()
    } // end class ZpxTest
} // end namespace Obsaro.Converter.Library
