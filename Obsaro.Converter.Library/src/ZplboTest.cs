using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Obsaro.ProTesT.Common;
using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    #region ZArcTest

    /// <summary>
    /// Class ZArcTest - class used to define various properties/methods that can be used to account for
    ///     properties/methods that differ from ZplboTest, ZpllrTest and ZplprTest
    /// </summary>
    abstract class ZArcTest : BinarySearchRampTest
    {
        // *** Private Variables ***
        private System.Collections.Generic.List<ArcTable> _arcTableList = new System.Collections.Generic.List<ArcTable>(); 

        // *** Constructors ***
        public ZArcTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        } // end Constructor

        // *** Properties ***
        protected System.Collections.Generic.List<ArcTable> ArcTableList
        {
            // The list is created once per instance and never replaced; SetActionCondition clears
            // it only when the macro carries an arc table, while the XML path only appends to it.
            get { return _arcTableList; }
        } // end ArcTableList

        /// <summary>
        /// Set the appropriate Expected and Actual Label Classes for A-ction Macros 21-31 (except 23,24)
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            ExpectedLabel = new ExpLabelBasic(Test.MacroType);
            ExpectedLabel.SetLabels();

            ActualLabel = new ActualZAngle(Test.MacroType);
            ActualLabel.SetLabels();
        } // end SetExpectedActualLabels()

        /// <summary>
        /// Generate Expected Values List from sub index's
        /// with values obtained from the ArcTable.
        /// (can also contain a Max value also indicated by an ArcTable entry)
        /// </summary>
        protected virtual void GenerateExpectedValuesFromArcTable()
        {
            // The MinValue seeds mark a range as unparsed; they are overwritten before use
            // whenever all three strings are numeric.
            double dFrom = double.MinValue, dTo = double.MinValue, dDelta = double.MinValue;
            Int32 nIndex = 0;

            foreach (ArcTable arcTable in ArcTableList)
            {
                // One-based so the invalid-table message names the entry as a user would count it,
                // e.g. the third table reports 3.
                nIndex++;

                // Reset for each element in ArcTable List
                dFrom = double.MinValue;
                dTo = double.MinValue;
                dDelta = double.MinValue;
                // A range produces points only when From, To and Delta are all non-empty and
                // numeric; a table with all three empty is skipped silently as an unused slot.
                if (arcTable.FromAngle.Length > 0 && StringHelper.IsInvariantNumeric(arcTable.FromAngle) &&
                    arcTable.ToAngle.Length > 0 && StringHelper.IsInvariantNumeric(arcTable.ToAngle) &&
                    arcTable.DeltaAngle.Length > 0 && StringHelper.IsInvariantNumeric(arcTable.DeltaAngle))
                {
                    dFrom = Convert.ToDouble(arcTable.FromAngle, CultureInfo.InvariantCulture);
                    dTo = Convert.ToDouble(arcTable.ToAngle, CultureInfo.InvariantCulture);
                    dDelta = Convert.ToDouble(arcTable.DeltaAngle, CultureInfo.InvariantCulture);

                    // A delta within 0.00001 of zero would never advance the loop, so such a range
                    // adds no points and raises no message.
                    if ((Math.Abs(dDelta - 0.0)) > .00001)
                    {
                        // Both ends are inclusive: From 0, To 90, Delta 30 adds 0, 30, 60, 90.
                        // Because the step is added repeatedly in floating point, a To that is not
                        // an exact multiple can gain or lose its last point, and From greater than
                        // To with a positive delta adds nothing.
                        for (double dIndex = dFrom; (dDelta > 0) ? (dIndex <= dTo) : (dIndex >= dTo); dIndex = dIndex + dDelta)
                        {
                            // Points are appended after those of earlier tables, so the order of
                            // the tables fixes the order of the test points and duplicates are
                            // kept.
                            ExpectedValueSubList.Add(dIndex.ToString());
                        } // end for (double dIndex = dFrom; dIndex <= dTo; dIndex = dIndex + dDelta)
                    } // end if ((Math.Abs(dDelta - 0.0)) > .00001)
                } // end if (arcTable.FromAngle.Length > 0 && StringHelper.IsInvariantNumeric(arcTable.FromAngle) && ...
                else if (arcTable.FromAngle.Length > 0 || arcTable.ToAngle.Length > 0 ||
                      arcTable.DeltaAngle.Length > 0)
                {
                    // Reached only when a table is partly filled or holds non-numeric text; the
                    // entry is reported as a failing error and contributes no points.
                    string szMessage = F6.LocalizedStrings.SR.Conv_emArcTableInvalid;
                    szMessage = ConverterHelper.BuildFormattedString(szMessage, nIndex,
                      arcTable.FromAngle, arcTable.ToAngle, arcTable.DeltaAngle);
                    AddToConverterMessage(Messages, EMessageType.FailError, EMessageSource.Test, szMessage);
                } // end else if (arcTable.FromAngle.Length > 0 || arcTable.ToAngle.Length > 0 || arcTable.DeltaAngle.Length > 0)
            } // end foreach (ArcTable arcTable in ArcTableList)

        } // end GenerateExpectedValuesFromArcTable()

        /// <summary>
        /// This method writes the Value in CharValueNameTextBox to the appropriate
        /// ResponseTest Resistive or Reactive and the Name to CharacteristicName property 
        /// in the Test.
        /// </summary>
        /// <param name="oRelayFunction"></param>
        protected override void WriteCharacteristicName(RelayFunctionBase oRelayFunction)
        {
            // Nothing is written unless the worksheet supplies a characteristic name.
            if (ProtectionSuiteTest != null)
            {
                if (WorksheetWorktableData.CharNameValue.Length > 0)
                {
                    ResponseTestSearchBase oResponseTestSearchBase = ((ResponseTestSearchBase)ProtectionSuiteTest.ResponseTest);
                    oResponseTestSearchBase.ImpedanceInfo.RelayFunctionName = WorksheetWorktableData.CharNameValue;

                    oResponseTestSearchBase.ImpedanceInfo.RelayFunctionId = oRelayFunction.Id;

                    // The cast assumes the first ABCN fault of the relay function is an impedance
                    // fault spec; a null result would fail on the Label read below.
                    ImpedanceFaultSpec oFaultSpec = (ImpedanceFaultSpec)oRelayFunction.FirstFault(
                      EFaultType.ABCN);
                    oResponseTestSearchBase.ImpedanceInfo.FaultName = oFaultSpec.Label;

                    // The zone name is set only when the name matches an entry in the settings
                    // curve list; otherwise the previous zone name stays.
                    CurveData oCurveData = CheckSettingsCurveList(WorksheetWorktableData.CharNameValue);
                    if (oCurveData != null)
                    {
                        oResponseTestSearchBase.ImpedanceInfo.ZoneName = oCurveData.CtCurve;
                    }
                } // end if (WorksheetWorktableData.CharNameValue.Length > 0)
            } // end if (ProtectionSuiteTest != null)
        } // end WriteCharacteristicName()

        /// <summary>
        /// This writes the expected test points generated from the ArcTable list.
        /// </summary>
        protected override void WriteExpectedValues()
        {
            // TestActionConditions must exist because test points are generated only after an
            // action condition was built from the macro, worksheet or XML.
            if ((ProtectionSuiteTest != null) && (TestActionConditions != null))
            {
                // Generation appends to ExpectedValueSubList, so the list must be cleared before
                // this call or points from an earlier read are written again.
                GenerateExpectedValuesFromArcTable();
                
                if (ExpectedValueSubList.Count > 0)
                {
                    ResponseTestSearchBase oResponseTestSearchBase = ((ResponseTestSearchBase)ProtectionSuiteTest.ResponseTest);

                    // Write individual test points
                    TestPoint oTestPoint = null;
                    for (Int32 nIndex = 0; nIndex < ExpectedValueSubList.Count; nIndex++)
                    {
                        oTestPoint = new TestPoint(false);
                        // Only the expected comparison changes with IsBELRAVEL; value and severity are
                        // the same for both cases.
                        if (IsBELRAVEL)
                        {
                            oTestPoint.Expected.Operation = EResultExpected.GreaterThanBELRAVEL;
                        } // end if (IsBELRAVEL)
                        else
                        {
                            oTestPoint.Expected.Operation = EResultExpected.LessThanBELRAVEL;
                        } // end else
                        // The string round trip uses the current culture both ways, so the value
                        // parses back to the angle that was generated.
                        oTestPoint.Value.CurrentValue = Convert.ToDouble(ExpectedValueSubList[nIndex]);
                        oTestPoint.Expected.Severity = ESeverity.Pass;
                        oResponseTestSearchBase.ImpedanceInfo.TestPoints.Add(oTestPoint);
                    } // end for (Int32 nIndex = 0; nIndex < ExpectedValueSubList.Count; nIndex++)
                } // end if (ExpectedValueSubList.Count > 0)
            } // end if ((ProtectionSuiteTest != null) && (TestActionConditions != null))
        } // end WriteExpectedValues()

        /// <summary>
        /// Fill action conditions from <paramref name="oXML"/> element passed in.
        /// </summary>
        /// <param name="oXML"></param>
        /// <param name="bIsResult"></param>
        protected override void FillActionConditionsFromXml(XmlElement oXML, bool bIsResult)
        {
            // The base call must run first, since it fills TestActionConditions, which the next
            // line dereferences.
            base.FillActionConditionsFromXml(oXML, bIsResult);

            // Ensure Phase Compensation value from macro is written.
            TestActionConditions.InsertPhaseCompensation(_phaseCompensationAngle);

            // XML input replaces any expected values, but the arc list is appended to without
            // clearing, so repeated reads accumulate tables.
            ExpectedValueSubList.Clear();
            // GetElementsByTagName searches all descendants, so arcTable elements at any depth are
            // picked up in document order.
            XmlNodeList arcTables = oXML.GetElementsByTagName("arcTable");

            foreach (XmlElement arcTable in arcTables)
            {
                ArcTable arcTableItem = new ArcTable();
                // Missing attributes become whatever ReadXmlString returns; an empty result is
                // treated as an unused slot during generation.
                arcTableItem.FromAngle = ReadXmlString(arcTable, "fromAngle");
                arcTableItem.ToAngle = ReadXmlString(arcTable, "toAngle");
                arcTableItem.DeltaAngle = ReadXmlString(arcTable, "deltaAngle");
                ArcTableList.Add(arcTableItem);
            } // end foreach (XmlElement arcTable in arcTables)
        } // end FillActionConditionsFromXml()
    }  // end class ZArcTest

    #endregion ZArcTest

    #region ZplboTest

    /// <summary>
    /// Macro Type: Z+/Z- Z,AngleIncrease/Decrease,AngleFixedLRTime
    /// </summary>
    class zplboTest : ZArcTest
    {
        // *** Private or Protected Variables ***
        private String _valueLimit = string.Empty;
        private String _pulseDuration = string.Empty;
        private String _wait = string.Empty;
        private String _plusMinusDeltaValue = string.Empty;
        private String _deltaTime = string.Empty;
        private String _lrTimeConstant = string.Empty;

        /// <summary>
        /// Constructor - Macro Type: Z+/Z- Z,AngleIncrease/Decrease,AngleFixedLRTime
        /// </summary>
        /// <param name="testData"></param>
        /// <param name="dbVersion"></param>
        /// <param name="baseFreq"></param>
        /// <param name="eLegacyDb"></param>
        public zplboTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        } // end constructor

        // *** Properties ****
        /// <summary>
        /// Return array of FormulaHolders to provide FormulaValues to ExpandedActionsConditionsArray
        /// depending on the ActionType
        /// </summary>
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            // The cast requires the response test to be a binary search; the order of this array
            // must match the index layout read in SetActionCondition.
            get
            {
                ResponseTestBinarySearch oResponseTest = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);
                ImpedanceInfo oImpedanceInfo = oResponseTest.ImpedanceInfo;
                return new FormulaEngine.FormulaHolderBase[] {oResponseTest.OffsetValue, oResponseTest.OffsetDuration, oResponseTest.LimitValue,
                                                    oResponseTest.PulseDuration, oResponseTest.Wait, oResponseTest.DeltaValue, oResponseTest.DeltaTime,
                                                    oImpedanceInfo.PhaseCompAngle, oResponseTest.LRTime  };
            } // end get
        } // end ActionHolders

        // *** Methods ***
        /// <summary>
        /// Set Action Condition (for proper Action to use) in Corresponding Macro
        /// </summary>
        protected override void SetActionCondition()
        {
            // Cleared up front so a macro without arc tables does not keep points from a previous
            // conversion.
            this.ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                if (ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 6)
                {
                    // Indices 0 to 6 are read, so the array must hold at least seven entries.
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    _valueLimit = ExpandedActionConditionArray[2];
                    _pulseDuration = ExpandedActionConditionArray[3];
                    _wait = ExpandedActionConditionArray[4];
                    _plusMinusDeltaValue = ExpandedActionConditionArray[5];
                    _deltaTime = ExpandedActionConditionArray[6];

                    // Does Action Condition contain an Arc Table for Expected Actual Labels (else calc values in Converter.cs)
                    if (ExpandedActionConditionArray.Length > 18)
                    {
                        ArcTableList.Clear();
                        ArcTable arcTable = null;

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[7];
                        arcTable.ToAngle = ExpandedActionConditionArray[8];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[9];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[10];
                        arcTable.ToAngle = ExpandedActionConditionArray[11];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[12];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[13];
                        arcTable.ToAngle = ExpandedActionConditionArray[14];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[15];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[16];
                        arcTable.ToAngle = ExpandedActionConditionArray[17];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[18];
                        ArcTableList.Add(arcTable);
                    }// end if (ExpandedActionConditionArray.Length > 18)

                    // Each block is taken only when the array reaches its last index: 20 for sense
                    // transition, 24 for the fault block, 25 for the LR time constant.
                    if (ExpandedActionConditionArray.Length > 20)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[19];
                        SenseTransitionValue = ExpandedActionConditionArray[20];
                    }

                    if (ExpandedActionConditionArray.Length > 24)
                    {
                        FaultEquation = ExpandedActionConditionArray[21];
                        FaultVoltage = ExpandedActionConditionArray[22];
                        _phaseCompensationAngle = ExpandedActionConditionArray[23];
                        this.FaultKFactor = ExpandedActionConditionArray[24];
                    }

                    // Does Action Condition contain a lrTimeConstant(25th value)
                    if (ExpandedActionConditionArray.Length > 25)
                    {
                        // Trimmed so surrounding blanks from the macro text do not reach the
                        // action condition.
                        _lrTimeConstant = ExpandedActionConditionArray[25].Trim();
                    } // end if(ExpandedActionConditionArray.Length > 25)
                } // end if                    
            } // end if
        } // end SetActionCondition()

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
                        // The argument order here differs from the field order in
                        // SetActionCondition and must match the constructor of
                        // DobZpxActionCondition.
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
        /// This method write macro info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalActionCondition()
        {
            ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);

            WriteTestFaultInfo();

            // Prefault mode is turned on only by a y or Y flag in the macro; any other character
            // turns it off.
            oResponseTestBinarySearch.AdvancedBinarySearch = TestMacro.UsePrefault == 'y' || TestMacro.UsePrefault == 'Y';
        } // end AdditionalActionCondition()

        /// <summary>
        /// This method write Worksheet info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            ResponseTestBinarySearch oResponseTestBinarySearch = ((ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest);

            WriteWorksheetFaultInfo();

            LabelValueUnit oLvu = CheckWsWorktableList(GetResourceText("wsBetweenPulses"));
            if (oLvu != null)
            {
                // The worksheet path can only turn advanced search on, never off, and the match
                // ignores case.
                if (oLvu.ValueItem.Equals(F6.LocalizedStrings.SR.Conv_usePrefault, StringComparison.OrdinalIgnoreCase))
                {
                    oResponseTestBinarySearch.AdvancedBinarySearch = true;
                }
            } // end if (oLvu != null)
        } // end AdditionalWsActionCondition()
    }// end class ZplboTest : ZArcTest

    #endregion ZplboTest

    #region ZpllrTest

    /// <summary>
    ///  Macro Type: Z+/Z- Z,LRTimeModelZ,AngleIncrease/Decrease
    /// </summary>
    class zpllrTest : ZArcTest
    {    
        // *** Private  Variables ***
        private string _plusMinusDeltaValue = string.Empty;
        private string _deltaTime = string.Empty;
        private string _valueLimit = string.Empty;
        private string _lrTimeConstant = string.Empty;

        /// <summary>
        /// Constructor - Macro Type: Z+/Z- Z,LRTimeModelZ,AngleIncrease/Decrease
        /// </summary>
        /// <param name="testData"></param>
        /// <param name="dbVersion"></param>
        /// <param name="baseFreq"></param>
        /// <param name="eLegacyDb"></param>
        public zpllrTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        } // end constructor

       // *** Properties ***
        /// <summary>
        /// Return array of FormulaHolders to provide FormulaValues to ExpandedActionsConditionsArray
        /// depending on the ActionType
        /// </summary>
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The cast requires a stepped ramp response test; this layout has no pulse or wait
                // entries.
                ResponseTestRampStepped oResponseTest = ((ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest);
                ImpedanceInfo oImpedanceInfo = oResponseTest.ImpedanceInfo;
                return new FormulaEngine.FormulaHolderBase[] {oResponseTest.OffsetValue, oResponseTest.OffsetDuration, 
                                                            oResponseTest.DeltaValue, oResponseTest.DeltaTime, 
                                                            oResponseTest.LimitValue,  oImpedanceInfo.PhaseCompAngle};
            } // end get
        } // end ActionHolders

        // *** Methods ***
        /// <summary>
        /// Set Action Condition (for proper Action to use) in Corresponding Macro
        /// </summary>
        protected override void SetActionCondition()
        {
            this.ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                if (ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 4)
                {
                    // This layout puts delta value, delta time and limit at 2 to 4, so the arc
                    // tables start at 5 and the thresholds are 16, 18, 22 and 23, two less than in
                    // the other arc types.
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    _plusMinusDeltaValue = ExpandedActionConditionArray[2];
                    _deltaTime = ExpandedActionConditionArray[3];
                    _valueLimit = ExpandedActionConditionArray[4];

                    // Does Action Condition contain an Arc Table for Expected Actual Labels (else calc values in Converter.cs)
                    if (ExpandedActionConditionArray.Length > 16)
                    {
                        ArcTableList.Clear();
                        ArcTable arcTable = null;

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[5];
                        arcTable.ToAngle = ExpandedActionConditionArray[6];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[7];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[8];
                        arcTable.ToAngle = ExpandedActionConditionArray[9];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[10];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[11];
                        arcTable.ToAngle = ExpandedActionConditionArray[12];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[13];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[14];
                        arcTable.ToAngle = ExpandedActionConditionArray[15];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[16];
                        ArcTableList.Add(arcTable);
                    }// end if (ExpandedActionConditionArray.Length > 16)

                    if (ExpandedActionConditionArray.Length > 18)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[17];
                        SenseTransitionValue = ExpandedActionConditionArray[18];
                    }

                    if (ExpandedActionConditionArray.Length > 22)
                    {
                        FaultEquation = ExpandedActionConditionArray[19];
                        FaultVoltage = ExpandedActionConditionArray[20];
                        _phaseCompensationAngle = ExpandedActionConditionArray[21];
                        this.FaultKFactor = ExpandedActionConditionArray[22];
                    }

                    // Does Action Condition contain a lrTimeConstant(23rd value)
                    if (ExpandedActionConditionArray.Length > 23)
                    {
                        _lrTimeConstant = ExpandedActionConditionArray[23].Trim();
                    } // end if(ExpandedActionConditionArray.Length > 23)
                } // end if                    
            } // end if
        } // end SetActionCondition()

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
                        TestActionConditions = new DobZpllrActionCondition(ActionType, OffsetValue,
                            OffsetDuration, _plusMinusDeltaValue, _deltaTime, _valueLimit, _phaseCompensationAngle,
                            _lrTimeConstant);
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
        /// This method write macro info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalActionCondition()
        {
            ResponseTestRampStepped oResponseTestRampStepped = ((ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest);

            WriteTestFaultInfo();

            // Phase Comp Angle
            if ((_phaseCompensationAngle.Length > 0) && (StringHelper.IsInvariantNumeric(_phaseCompensationAngle)))
            {
                oResponseTestRampStepped.ImpedanceInfo.PhaseCompAngle.CurrentValue = Convert.ToDouble(_phaseCompensationAngle, CultureInfo.InvariantCulture);
            }
        } // end AdditionalActionCondition()

        /// <summary>
        /// This method write Worksheet info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            ResponseTestRampStepped oResponseTestRampStepped = ((ResponseTestRampStepped)ProtectionSuiteTest.ResponseTest);

            WriteWorksheetFaultInfo();
        } // end AdditionalWsActionCondition()
    }// end class ZpllrTest : ZArcTest

    #endregion ZpllrTest

    #region ZplprTest

    /// <summary>
    /// Macro Type: Z+/Z- Z,Level,ANgleIncrease/Decrease
    /// </summary>
    class zplprTest : ZArcTest
    {
        // *** Private  Variables ***
        private String _initialValue = string.Empty;
        private String _pulseDuration = string.Empty;
        private String _wait = string.Empty;
        private String _deltaValue = string.Empty;
        private String _plusMinusDeltaValue = string.Empty;
        private String _valueLimit = string.Empty;
        private String _lrTimeConstant = string.Empty;

        /// <summary>
        /// Constructor - Macro Type: Z+/Z- Z,Level,ANgleIncrease/Decrease
        /// </summary>
        /// <param name="testData"></param>
        /// <param name="dbVersion"></param>
        /// <param name="baseFreq"></param>
        /// <param name="eLegacyDb"></param>
        public zplprTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        } // end constructor

        //*** Properties ***
        /// <summary>
        /// Return array of FormulaHolders to provide FormulaValues to ExpandedActionsConditionsArray
        /// depending on the ActionType
        /// </summary>
        protected override FormulaEngine.FormulaHolderBase[] ActionHolders
        {
            get
            {
                // The cast requires a pulsed ramp response test.
                ResponseTestRampPulsed oResponseTest = ((ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest);
                ImpedanceInfo oImpedanceInfo = oResponseTest.ImpedanceInfo;
                return new FormulaEngine.FormulaHolderBase[] {oResponseTest.OffsetValue, oResponseTest.OffsetDuration, 
                                                            oResponseTest.InitialValue,
                                                            oResponseTest.PulseDuration, oResponseTest.Wait, 
                                                            oResponseTest.DeltaValue, oResponseTest.LimitValue,
                                                            oImpedanceInfo.PhaseCompAngle};
            } // end get
        } // end ActionHolders

        // *** Methods ***
        /// <summary>
        /// Set Action Condition (for proper Action to use) in Corresponding Macro
        /// </summary>
        protected override void SetActionCondition()
        {
            this.ExpectedValueSubList.Clear();
            if (TestMacro != null)
            {
                if (ExpandedActionConditionArray != null && ExpandedActionConditionArray.Length > 6)
                {
                    // Here index 2 is the initial value and 6 the limit; the arc tables and later
                    // blocks use the same positions as the Z,AngleIncrease layout.
                    OffsetValue = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    _initialValue = ExpandedActionConditionArray[2];
                    _pulseDuration = ExpandedActionConditionArray[3];
                    _wait = ExpandedActionConditionArray[4];
                    _plusMinusDeltaValue = ExpandedActionConditionArray[5];
                    _valueLimit = ExpandedActionConditionArray[6];

                    // Does Action Condition contain an Arc Table for Expected Actual Labels (else calc values in Converter.cs)
                    if (ExpandedActionConditionArray.Length > 18)
                    {
                        ArcTableList.Clear();
                        ArcTable arcTable = null;

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[7];
                        arcTable.ToAngle = ExpandedActionConditionArray[8];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[9];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[10];
                        arcTable.ToAngle = ExpandedActionConditionArray[11];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[12];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[13];
                        arcTable.ToAngle = ExpandedActionConditionArray[14];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[15];
                        ArcTableList.Add(arcTable);

                        arcTable = new ArcTable();
                        arcTable.FromAngle = ExpandedActionConditionArray[16];
                        arcTable.ToAngle = ExpandedActionConditionArray[17];
                        arcTable.DeltaAngle = ExpandedActionConditionArray[18];
                        ArcTableList.Add(arcTable);
                    }// end if (ExpandedActionConditionArray.Length > 18)

                    if (ExpandedActionConditionArray.Length > 20)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[19];
                        SenseTransitionValue = ExpandedActionConditionArray[20];
                    }

                    if (ExpandedActionConditionArray.Length > 24)
                    {
                        FaultEquation = ExpandedActionConditionArray[21];
                        FaultVoltage = ExpandedActionConditionArray[22];
                        _phaseCompensationAngle = ExpandedActionConditionArray[23];
                        this.FaultKFactor = ExpandedActionConditionArray[24];
                    }
                    // Does Action Condition contain a lrTimeConstant(25th value)
                    if (ExpandedActionConditionArray.Length > 25)
                    {
                        _lrTimeConstant = ExpandedActionConditionArray[25].Trim();
                    } // end if(ExpandedActionConditionArray.Length > 25)

                } // end if                    
            } // end if
        } // end SetActionCondition()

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
                        // _deltaValue is never filled in SetActionCondition and is not passed;
                        // _initialValue is the seventh argument.
                        TestActionConditions = new DobZplprActionCondition(ActionType, OffsetValue,
                            OffsetDuration, _valueLimit, _pulseDuration, _wait, _plusMinusDeltaValue,
                            _initialValue, _phaseCompensationAngle, _lrTimeConstant);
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
        /// This method write macro info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalActionCondition()
        {
            ResponseTestRampPulsed oResponseTestRampPulsed = ((ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest);

            WriteTestFaultInfo();
        } // end AdditionalActionCondition()

        /// <summary>
        /// This method write Worksheet info to corresonding items in F6.
        /// </summary>
        protected override void AdditionalWsActionCondition()
        {
            ResponseTestRampPulsed oResponseTestRampPulsed = ((ResponseTestRampPulsed)ProtectionSuiteTest.ResponseTest);

            WriteWorksheetFaultInfo();
        } // end AdditionalWsActionCondition()

    }// end class ZplprTest : ZArcTest

    #endregion ZplprTest
} // end namespace Obsaro.Converter.Library
