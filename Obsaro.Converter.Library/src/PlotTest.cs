/*
 * Converts a plot test into a binary-search response test: the expanded action-condition strings
 * are parsed into the string properties, which are then turned into an action-condition object and
 * written to the response test. The string properties are the shared state. SetActionCondition or
 * FillActionConditionsFromXml fill them, and FillActionCondition, WriteActionCondition and
 * WritePlotFormula read them, so they must be filled first to have any effect. The preset/action
 * text goes through two steps. CleanupPlotActionCondition rewrites old compact names into
 * "formula:phase" text, and WritePlotFormula matches the space-stripped formula against a table to
 * choose the X and Y axis formulas and a label.
 */
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;
using Obsaro.Util;
using System;
#pragma warning disable 618

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Converter to represent a ObsaRo Plot Test
    /// </summary>
    class PlotTest : SteadyStateTest
    {
        /// <summary>
        /// Holds the offset, taken from index 0 of the expanded action-condition array. Like every
        /// string property here it starts empty rather than null, so Length checks on the backing
        /// fields need no null test unless a caller assigns null.
        /// </summary>
        private string _actionOffset = String.Empty;
        public string ActionOffset
        {
            get { return _actionOffset; }
            set { _actionOffset = value; }
        }

        /// <summary>
        /// Indices 1 to 7 of the expanded array fill this property and the six that follow, in the
        /// same order that ActionHolders lists the response test's formula holders.
        /// </summary>
        private string _offsetDuration = String.Empty;
        public string OffsetDuration
        {
            get { return _offsetDuration; }
            set { _offsetDuration = value; }
        }

        private string _actionLimit = String.Empty;
        public string ActionLimit
        {
            get { return _actionLimit; }
            set { _actionLimit = value; }
        }

        private string _pulseDuration = String.Empty;
        public string PulseDuration
        {
            get { return _pulseDuration; }
            set { _pulseDuration = value; }
        }

        private string _wait = String.Empty;
        public string Wait
        {
            get { return _wait; }
            set { _wait = value; }
        }

        private string _plusMinusDeltaValue = String.Empty;
        public string PlusMinusDeltaValue
        {
            get { return _plusMinusDeltaValue; }
            set { _plusMinusDeltaValue = value; }
        }

        private string _deltaTime = String.Empty;
        public string DeltaTime
        {
            get { return _deltaTime; }
            set { _deltaTime = value; }
        }

        private string _resetTime = String.Empty;
        public string ResetTime
        {
            get { return _resetTime; }
            set { _resetTime = value; }
        }

        /// <summary>
        /// Holds the part of index 8 before the first ':' after conversion by
        /// CleanupPlotActionCondition, or the XML "formulaType" value. Its space-stripped form
        /// selects the axis formulas in WritePlotFormula.
        /// </summary>
        private string _presetActionFormula = String.Empty;
        public string PresetActionFormula
        {
            get { return _presetActionFormula; }
            set { _presetActionFormula = value; }
        }

        /// <summary>
        /// Holds the part of index 8 after the first ':', or the XML "tripCondition" value.
        /// WritePlotFormula compares it with "In_Phase"; any other value, including empty, selects
        /// the out-of-phase formulas.
        /// </summary>
        private string _presetActionPhase = String.Empty;
        public string PresetActionPhase
        {
            get { return _presetActionPhase; }
            set { _presetActionPhase = value; }
        }

        private string _senseType = String.Empty;
        public string SenseType
        {
            get { return _senseType; }
            set { _senseType = value; }
        }

        private string _senseTransition = String.Empty;
        public string SenseTransition
        {
            get { return _senseTransition; }
            set { _senseTransition = value; }
        }

        /// <summary>
        /// Tap values are kept as text and parsed only when written. WriteActionCondition ignores
        /// text that is not invariant-numeric and raises non-positive values to 1.
        /// </summary>
        private string _presetTap = String.Empty;
        public string PresetTap
        {
            get { return _presetTap; }
            set { _presetTap = value; }
        }

        private string _actionTap = String.Empty;
        public string ActionTap
        {
            get { return _actionTap; }
            set { _actionTap = value; }
        }

        /// <summary>
        /// Taken from index 13 when present. WriteActionCondition passes it to SetGraphItem only
        /// when it is non-empty.
        /// </summary>
        private string _graphType = String.Empty;
        public string GraphType
        {
            get { return _graphType; }
            set { _graphType = value; }
        }

        /// <summary>
        /// Pairs of old compact names and their "formula:phase" replacements, used by
        /// CleanupPlotActionCondition. The double spaces in the new forms vanish when
        /// WritePlotFormula strips spaces. For example, "Preset  Action:" yields the formula
        /// "Preset  Action", which matches the old name "PresetAction" again once stripped. Each
        /// new form in this table, once cut at ':' and stripped of spaces, matches a case label in
        /// WritePlotFormula.
        /// </summary>
        private const string PRESET_ACTION_OLD = "PresetAction";
        private const string PRESET_ACTION_NEW = "Preset  Action:";

        private const string PRESET_ACTION_MINUS_PRESET_OLD = "PresetAction-Preset";
        private const string PRESET_ACTION_MINUS_PRESET_NEW = "Preset  Action-Preset:";

        private const string PRESET_ACTION_PLUS_PRESET_OLD = "PresetAction+Preset";
        private const string PRESET_ACTION_PLUS_PRESET_NEW = "Preset  Action+Preset:";

        private const string BDD_ACTION_OLD = "BDDAction";
        private const string BDD_ACTION_NEW = "BDD  %Slope Method 2:180_Out_Of_Phase";

        private const string BDD_ACTION_MINUS_PRESET_OLD = "BDDAction-Preset";
        private const string BDD_ACTION_MINUS_PRESET_NEW = "BDD  %Slope Method 1:";

        private const string BE187T_ACTION_OLD = "BE187TAction";
        private const string BE187T_ACTION_NEW = "BE1-87T  IOP Method 2:";

        private const string BE187T_ACTION_MINUS_PRESET_OLD = "BE187TAction-Preset";
        private const string BE187T_ACTION_MINUS_PRESET_NEW = "BE1-87T  IOP Method 1:";

        private const string DT92_ACTION_OLD = "DT92Action";
        private const string DT92_ACTION_NEW = "DT92 IOP Method2:";

        private const string DT92_ACTION_MINUS_PRESET_OLD = "DT92Action-Preset";
        private const string DT92_ACTION_MINUS_PRESET_NEW = "DT92 IOP Method1:";

        /// <summary>
        /// HU-1 has two old spellings, underscore and dash, and both convert to the same new form.
        /// </summary>
        private const string HU1_ACTION_OLD = "HU_1Action";
        private const string HU1_ACTION_OLD1 = "HU-1Action";
        private const string HU1_ACTION_NEW = "HU  IOP Method 2:180_Out_Of_Phase";

        private const string HU1_ACTION_PLUS_PRESET_OLD = "HU_1Action+Preset";
        private const string HU1_ACTION_PLUS_PRESET_NEW = "HU  IOP Method 1:";

        /// <summary>
        /// Both HU-4 spellings convert to the dashed new form. That form, once stripped, equals
        /// HU4_ACTION_OLD1, which is the only HU-4 spelling WritePlotFormula tests.
        /// </summary>
        private const string HU4_ACTION_OLD = "HU_4Action";
        private const string HU4_ACTION_OLD1 = "HU-4Action";
        private const string HU4_ACTION_NEW = "HU-4  Action:";

        private const string HU4_ACTION_PLUS_PRESET_OLD = "HU_4Action+Preset";
        private const string HU4_ACTION_PLUS_PRESET_OLD1 = "HU-4Action+Preset";
        private const string HU4_ACTION_PLUS_PRESET_NEW = "HU-4  Action+Preset:";

        private const string MBCH_ACTION_OLD = "MBCHAction";
        private const string MBCH_ACTION_NEW = "MBCH  IOP Method 2:180_Out_Of_Phase";

        private const string MBCH_ACTION_MINUS_PRESET_OLD = "MBCHAction-Preset";
        private const string MBCH_ACTION_MINUS_PRESET_NEW = "MBCH  IOP Method 1:";

        private const string RADSB_ACTION_OLD = "RADSBAction";
        private const string RADSB_ACTION_NEW = "RADSB(E) %Slope (2):180_Out_Of_Phase";

        private const string RADSB_ACTION_MINUS_PRESET_OLD = "RADSBAction-Preset";
        private const string RADSB_ACTION_MINUS_PRESET_NEW = "RADSB(E) %Slope(1):";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="testData">original data values</param>
        /// <param name="dbVersion">version number of current obsaro database</param>
        /// <param name="baseFreq">the base frequency of the system: 50 or 60</param>
        public PlotTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        /// <summary>
        /// Exposes the eight formula holders of the binary-search response test, in the same order
        /// as the eight offset to reset properties. The cast throws InvalidCastException if the
        /// response test is of another type.
        /// </summary>
        protected override FormulaHolderBase[] ActionHolders
        {
            get
            {
                ResponseTestBinarySearch test = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;
                return new FormulaHolderBase[]
                {
                    test.OffsetValue,
                    test.OffsetDuration,
                    test.LimitValue,
                    test.PulseDuration,
                    test.Wait,
                    test.DeltaValue,
                    test.DeltaTime,
                    test.ResetDuration
                };
            }
        }

        /// <summary>
        /// Used to fill in the appropriate action condition values
        /// </summary>
        protected override void SetActionCondition()
        {
            // Only ExpectedValueSubList is cleared here. TestConditionsExpectedValues keeps
            // whatever it already holds and is only appended to.
            ExpectedValueSubList.Clear();

            if (TestMacro != null)
            {
                if ((ExpandedActionConditionArray != null) && (ExpandedActionConditionArray.Length > 8))
                {
                    // Indices 0 to 8 are read without a length check, so the array must hold at
                    // least 9 entries.
                    int actionConditionCount = ExpandedActionConditionArray.Length;

                    // Indices 0 to 7 are copied as raw strings without parsing. Numeric conversion
                    // is left to the action-condition object built in FillActionCondition.
                    ActionOffset = ExpandedActionConditionArray[0];
                    OffsetDuration = ExpandedActionConditionArray[1];
                    ActionLimit = ExpandedActionConditionArray[2];
                    PulseDuration = ExpandedActionConditionArray[3];
                    Wait = ExpandedActionConditionArray[4];
                    PlusMinusDeltaValue = ExpandedActionConditionArray[5];
                    DeltaTime = ExpandedActionConditionArray[6];
                    ResetTime = ExpandedActionConditionArray[7];

                    // read the preset and action formula and the trip condition, separate between ':'
                    String videString = CleanupPlotActionCondition(ExpandedActionConditionArray[8]);
                    // The text is split at every ':'. For example, "BDDAction-Preset" is first
                    // converted to "BDD  %Slope Method 1:" and then split into "BDD  %Slope Method
                    // 1" and an empty phase. Any further colon-separated parts are ignored.
                    String[] aductArr = videString.Split(new char[] { ':' });
                    int count = aductArr.Length;

                    // Text with no ':' yields a single element, so the phase is set only when the
                    // text holds a colon. An unrecognised old name converts to an empty string,
                    // which leaves the formula empty.
                    if (count > 0)
                    {
                        PresetActionFormula = aductArr[0];
                    }
                    if (count > 1)
                    {
                        PresetActionPhase = aductArr[1];
                    }

                    // The two sense-transition values are read as a pair and only when the array
                    // holds at least 11 entries. A 10-entry array leaves both untouched.
                    if (ExpandedActionConditionArray.Length > 10)
                    {
                        SenseTransitionType = ExpandedActionConditionArray[9];
                        SenseTransitionValue = ExpandedActionConditionArray[10];
                    }

                    // Each optional trailing field is read only if its index exists, so shorter
                    // arrays keep the previous or default values for the taps and graph type.
                    if (actionConditionCount > 11)
                        PresetTap = ExpandedActionConditionArray[11];
                    if (actionConditionCount > 12)
                        ActionTap = ExpandedActionConditionArray[12];

                    // Fill the graph type
                    if (actionConditionCount > 13)
                        GraphType = ExpandedActionConditionArray[13];

                    // The expected values are read only when the array holds at least 61 entries.
                    // Indices 14 to 61 form twelve groups of four, and all four values of each
                    // group go to ExpectedValueSubList. The first value of each group, at index
                    // 14, 18, 22 and so on up to 58, is also added to
                    // TestConditionsExpectedValues, which gives 48 and 12 entries.
                    if (ExpandedActionConditionArray.Length > 60)
                    {
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[14]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[14]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[15]); ExpectedValueSubList.Add(ExpandedActionConditionArray[16]); ExpectedValueSubList.Add(ExpandedActionConditionArray[17]); ExpectedValueSubList.Add(ExpandedActionConditionArray[18]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[18]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[19]); ExpectedValueSubList.Add(ExpandedActionConditionArray[20]); ExpectedValueSubList.Add(ExpandedActionConditionArray[21]); ExpectedValueSubList.Add(ExpandedActionConditionArray[22]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[22]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[23]); ExpectedValueSubList.Add(ExpandedActionConditionArray[24]); ExpectedValueSubList.Add(ExpandedActionConditionArray[25]); ExpectedValueSubList.Add(ExpandedActionConditionArray[26]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[26]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[27]); ExpectedValueSubList.Add(ExpandedActionConditionArray[28]); ExpectedValueSubList.Add(ExpandedActionConditionArray[29]); ExpectedValueSubList.Add(ExpandedActionConditionArray[30]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[30]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[31]); ExpectedValueSubList.Add(ExpandedActionConditionArray[32]); ExpectedValueSubList.Add(ExpandedActionConditionArray[33]); ExpectedValueSubList.Add(ExpandedActionConditionArray[34]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[34]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[35]); ExpectedValueSubList.Add(ExpandedActionConditionArray[36]); ExpectedValueSubList.Add(ExpandedActionConditionArray[37]); ExpectedValueSubList.Add(ExpandedActionConditionArray[38]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[38]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[39]); ExpectedValueSubList.Add(ExpandedActionConditionArray[40]); ExpectedValueSubList.Add(ExpandedActionConditionArray[41]); ExpectedValueSubList.Add(ExpandedActionConditionArray[42]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[42]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[43]); ExpectedValueSubList.Add(ExpandedActionConditionArray[44]); ExpectedValueSubList.Add(ExpandedActionConditionArray[45]); ExpectedValueSubList.Add(ExpandedActionConditionArray[46]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[46]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[47]); ExpectedValueSubList.Add(ExpandedActionConditionArray[48]); ExpectedValueSubList.Add(ExpandedActionConditionArray[49]); ExpectedValueSubList.Add(ExpandedActionConditionArray[50]);
                        TestConditionsExpectedValues.Add(ExpandedActionConditionArray[50]);
                        ExpectedValueSubList.Add(ExpandedActionConditionArray[51]); ExpectedValueSubList.Add(ExpandedActionConditionArray[52]); ExpectedValueSubList.Add(ExpandedActionConditionArray[53]); ExpectedValueSubList.Add(actionConditionCount > 54 ? ExpandedActionConditionArray[54] : string.Empty);
                        TestConditionsExpectedValues.Add(actionConditionCount > 54 ? ExpandedActionConditionArray[54] : string.Empty);
                        ExpectedValueSubList.Add(actionConditionCount > 55 ? ExpandedActionConditionArray[55] : string.Empty); ExpectedValueSubList.Add(actionConditionCount > 56 ? ExpandedActionConditionArray[56] : string.Empty); ExpectedValueSubList.Add(actionConditionCount > 57 ? ExpandedActionConditionArray[57] : string.Empty); ExpectedValueSubList.Add(actionConditionCount > 58 ? ExpandedActionConditionArray[58] : string.Empty);
                        TestConditionsExpectedValues.Add(actionConditionCount > 58 ? ExpandedActionConditionArray[58] : string.Empty);
                        // With a length of exactly 61, index 61 is absent and an empty string is
                        // added in its place, which keeps ExpectedValueSubList at 48 entries.
                        ExpectedValueSubList.Add(actionConditionCount > 59 ? ExpandedActionConditionArray[59] : string.Empty); ExpectedValueSubList.Add(actionConditionCount > 60 ? ExpandedActionConditionArray[60] : string.Empty); ExpectedValueSubList.Add(actionConditionCount > 61 ? ExpandedActionConditionArray[61] : string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Set the Action conditions from Xml file
        /// </summary>
        /// <param name="oXML">xml data element</param>
        /// <param name="bResult">indicates whether values are of a result or a test</param>
        protected override void FillActionConditionsFromXml(System.Xml.XmlElement oXML, bool bResult)
        {
            // The base class reads the common action conditions first. The plot-specific element
            // is then chosen by bResult, "summaryPlotDetails" for results and "plotDetails" for
            // tests.
            base.FillActionConditionsFromXml(oXML, bResult);
            System.Xml.XmlElement rootElement = GetSingleElement(oXML, bResult ? "summaryPlotDetails" : "plotDetails", false);
            // When the element is missing, the four plot properties keep their previous values.
            // XML values are not passed through CleanupPlotActionCondition, so old compact names
            // reach WritePlotFormula unchanged.
            if (rootElement != null)
            {
                PresetActionFormula = ReadXmlString(rootElement, "formulaType");
                PresetActionPhase = ReadXmlString(rootElement, "tripCondition");
                PresetTap = ReadXmlString(rootElement, "presetTap");
                ActionTap = ReadXmlString(rootElement, "ActionTap");
            }
        }

        /// <summary>
        /// Sets the expected and actual labels for the macro type
        /// </summary>
        protected override void SetExpectedActualLabels()
        {
            // Test points use the test-point expected label and the simple actual label, both
            // keyed by the macro type.
            ExpectedLabel = new ExpLabelTestPoint(Test.MacroType);
            ExpectedLabel.SetLabels();

            ActualLabel = new ActualLabelSimple(Test.MacroType);
            ActualLabel.SetLabels();
        }

        /// <summary>
        /// Creates the correct IDobActionCondition object based on the actionType
        /// </summary>
        protected override void FillActionCondition()
        {
            if (TestMacro != null)
            {
                // An action-condition object is built only when the macro has action conditions
                // and a specified action type. Otherwise TestActionConditions is left as it was.
                if ((TestMacro.ActionConditions.Length > 0) && (ActionType != EnumActionType.notSpecifiedType))
                {
                    // The eight strings are passed in the order they were read from indices 0 to
                    // 7. CreateActionCondition then builds the condition from them.
                    TestActionConditions = new DobPlotActionCondition(ActionType, ActionOffset, OffsetDuration, ActionLimit, PulseDuration, Wait, PlusMinusDeltaValue, DeltaTime, ResetTime);
                    if (TestActionConditions != null)
                    {
                        TestActionConditions.CreateActionCondition();
                    }
                }
            }
        }

        /// <summary>
        /// used to write a Obsaro Plot Test object
        /// </summary>
        protected override void WriteActionCondition()
        {
            if (ProtectionSuiteTest != null)
            {
                // The cast happens before the base write, so a response test of another type
                // throws before anything is written.
                ResponseTestBinarySearch test = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;

                // The base class writes the common action conditions first. The differential
                // settings below are applied on top.
                base.WriteActionCondition();

                // The label is set to the raw formula text here. WritePlotFormula replaces it
                // whenever the formula is non-empty, so this value survives only when it is empty.
                test.DifferentialInfo.FormulaLabel = _presetActionFormula;
                // Taps are parsed with the invariant culture, so "2.5" reads as two and a half on
                // any system locale. Text that is not invariant-numeric leaves the current tap
                // value unchanged.
                if (_presetTap.IsInvariantNumeric())
                    test.DifferentialInfo.PresetTap.CurrentValue = Convert.ToDouble(_presetTap, System.Globalization.CultureInfo.InvariantCulture);
                if (_actionTap.IsInvariantNumeric())
                    test.DifferentialInfo.ActionTap.CurrentValue = Convert.ToDouble(_actionTap, System.Globalization.CultureInfo.InvariantCulture);

                // Tap values must be positive. A zero or negative value, whether parsed here or
                // already present, becomes 1. For example, a preset tap of "-3" is stored as 1.
                if (test.DifferentialInfo.PresetTap.CurrentValue <= 0)
                    test.DifferentialInfo.PresetTap.CurrentValue = 1;
                if (test.DifferentialInfo.ActionTap.CurrentValue <= 0)
                    test.DifferentialInfo.ActionTap.CurrentValue = 1;

                if (_graphType.Length > 0)
                {
                    SetGraphItem(_graphType);
                }

                // The axis formulas are chosen only when a preset/action formula exists. The order
                // matters, because WritePlotFormula overwrites the FormulaLabel set above.
                if (_presetActionFormula.Length > 0)
                {
                    WritePlotFormula();
                }
            }
        }

        /// <summary>
        /// Used to write the expected test point values
        /// </summary>
        protected override void WriteExpectedValues()
        {
            if (ProtectionSuiteTest != null)
            {
                // Test points are written only when a response test exists, and AddTestPoint
                // receives each one.
                WriteTestPoints();
            }
        }

        /// <summary>
        /// Used to create and add an F6 test point
        /// </summary>
        protected override void AddTestPoint(TestPoint oTestPoint, int row, int col)
        {
            // Test points go to the differential info of the binary-search response test, and null
            // points are dropped. The row and column arguments have no effect on where a point is
            // stored.
            ResponseTestBinarySearch test = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;

            if (oTestPoint != null)
            {
                test.DifferentialInfo.TestPoints.Add(oTestPoint);
            }
        }

        /// <summary>
        /// Writes the plot axis formulas and label for the preset/action formula
        /// </summary>
        private void WritePlotFormula()
        {
            double actionTap = 5;
            double presetTap = 5;

            if (_actionTap.IsInvariantNumeric())
            {
                actionTap = Convert.ToDouble(_actionTap);
            }
            if (_presetTap.IsInvariantNumeric())
            {
                presetTap = Convert.ToDouble(_presetTap);
            }
            string xAxisFormula = string.Empty;
            string yAxisFormula = string.Empty;
            string label = string.Empty;
            string presetAction = string.Empty;

            if (_presetActionFormula.Length > 0)
            {
                // All spaces are removed before matching, so "BDD  %Slope Method 1" matches the
                // case label "BDD%SlopeMethod1".
                presetAction = _presetActionFormula.Replace(" ", "");
            }

            if (ProtectionSuiteTest != null)
            {
                ResponseTestBinarySearch test = (ResponseTestBinarySearch)ProtectionSuiteTest.ResponseTest;

                // An empty value after stripping means the formula held only spaces, because the
                // only caller runs this method just for non-empty formula text.
                if (presetAction.Length > 0)
                {
                    // When no case matches, both axis formulas and the label stay empty, and those
                    // empty values are still written below.
                    switch (presetAction)
                    {
                        case PRESET_ACTION_OLD:
                            // Only the PLOTII and PLOTVV macro types get formulas in this case,
                            // current-based and voltage-based respectively. Other types leave them
                            // empty.
                            if (Test.MacroType == "PLOTII")
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "Ip";
                                label = "Preset (Action)";
                            }
                            else if (Test.MacroType == "PLOTVV")
                            {
                                yAxisFormula = "Va";
                                xAxisFormula = "Vp";
                                label = "Preset (Action)";
                            }
                            break;

                        case PRESET_ACTION_MINUS_PRESET_OLD:
                            if (Test.MacroType == "PLOTII")
                            {
                                yAxisFormula = "ABS (Ia-Ip)";
                                xAxisFormula = "Ip";
                                label = "Preset (Action-Preset)";
                            }
                            else if (Test.MacroType == "PLOTVV")
                            {
                                yAxisFormula = "ABS (Va-Vp)";
                                xAxisFormula = "Vp";
                                label = "Preset (Action-Preset)";
                            }
                            break;

                        // Unlike the two cases above, every macro type other than PLOTII gets the
                        // voltage formulas here.
                        case PRESET_ACTION_PLUS_PRESET_OLD:
                            if (Test.MacroType == "PLOTII")
                            {
                                yAxisFormula = "Ia+Ip";
                                xAxisFormula = "Ip";
                                label = "Preset (Action+Preset)";
                            }
                            else
                            {
                                yAxisFormula = "Va+Vp";
                                xAxisFormula = "Vp";
                                label = "Preset (Action+Preset)";
                            }
                            break;

                        // The old compact name reaches this case only when the formula did not
                        // pass through CleanupPlotActionCondition, for example when it was read
                        // from XML. Converted text arrives as "BDD%SlopeMethod2" instead.
                        case BDD_ACTION_OLD:
                            yAxisFormula = "100 * Ia * Ta/(Ip-Ia)";
                            xAxisFormula = "(Ip - Ia)/Ta";
                            label = "BDD\t(% Slope Method 2 - Ia, Ip 180° out Of phase)";
                            break;

                        case BDD_ACTION_MINUS_PRESET_OLD:
                        case "BDD%SlopeMethod1":
                            yAxisFormula = "ABS (IF (Ip>Ia, (Ip/Ia)*(Ta/Tp),(Ia/Ip)*(Tp/Ta))-1) * 100";
                            xAxisFormula = "IF (Ip>Ia, Ia/Ta, Ip/Tp)";
                            label = "BDD\t(% Slope Method 1)";
                            break;

                        case "BDD%SlopeMethod2":
                            // The phase comparison is exact and case-sensitive. For example, the
                            // converted "BDDAction" gives the phase "180_Out_Of_Phase", which
                            // selects the out-of-phase formulas in the else branch.
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "100 * Ia * Tp/Ip";
                                xAxisFormula = "Ip/Tp";
                                label = "BDD\t(% Slope Method 2 - Ia, Ip in phase)";
                            }
                            else
                            {
                                yAxisFormula = "100 * Ia * Ta/(Ip-Ia)";
                                xAxisFormula = "(Ip - Ia)/Ta";
                                label = "BDD\t(% Slope Method 2 - Ia, Ip 180° out Of phase)";
                            }
                            break;

                        // No entry in the conversion table produces this name, so it is reached
                        // only by formula text that already had this form.
                        case "BDDIOPMethod1":
                            yAxisFormula = "ABS((Ip/Tp)-(Ia/Ta))";
                            xAxisFormula = "IF(Ip>Ia,Ia/Ta, Ip/Tp)";
                            label = "BDD\t(IOP Method 1)";
                            break;

                        case "BDDIOPMethod2":
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "Ip/Tp";
                                label = "BDD\t(IOP Method 2 - Ia, Ip in phase)";
                            }
                            else
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "(Ip - Ia)/Ta";
                                label = "BDD\t(IOP Method 2 - Ia, Ip 180° out Of phase)";
                            }
                            break;

                        case "BE1-87TAction":
                        case "BE1-87TIOPMethod2":
                            yAxisFormula = "Ia/Ta";
                            xAxisFormula = "(Ip+Ia)/Tp";
                            label = "BE1-87T\t(IOP Method 2)";
                            break;

                        case "BE1-87TAction-Preset":
                        case "BE1-87TIOPMethod1":
                            yAxisFormula = "IF ((Ip/Tp)>(Ia/Ta), (Ip/Tp)-(Ia/Ta), (Ia/Ta)-(Ip/Tp))";
                            xAxisFormula = "IF ((Ip/Tp)>(Ia/Ta), Ip/Tp, Ia/Ta)";
                            label = "BE1-87T\t(IOP Method 1)";
                            break;

                        case DT92_ACTION_OLD:
                        case "DT92IOPMethod2":
                            yAxisFormula = "Ia/Ta";
                            xAxisFormula = "((Ip/Tp)+((Ip+Ia)/Ta))/2";
                            label = "DT92\t(IOP Method 2 - Ia, Ip in phase))";
                            break;

                        case DT92_ACTION_MINUS_PRESET_OLD:
                        case "DT92IOPMethod1":
                            yAxisFormula = "ABS (Ia-Ip)/Ta";
                            xAxisFormula = "((Ip/Tp)+(Ia/Ta))/2";
                            label = "DT92\t(IOP Method 1)";
                            break;

                        // The underscore and dash HU-1 names both convert to "HU  IOP Method
                        // 2:180_Out_Of_Phase", which arrives here as "HUIOPMethod2" with an
                        // out-of-phase phase. HU1_ACTION_OLD itself matches only unconverted text.
                        case HU1_ACTION_OLD:
                        case "HUIOPMethod2":
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "(Ip+Ia)/Ta";
                                label = "HU-1\t(IOP Method 2 - Ia, Ip in phase))";
                            }
                            else
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "Ip/Tp";
                                label = "HU-1\t(IOP Method 2 - Ia, Ip 180° out Of phase)";
                            }

                            break;

                        case HU1_ACTION_PLUS_PRESET_OLD:
                        case "HUIOPMethod1":
                            yAxisFormula = "ABS ((Ip/Tp)-(Ia/Ta))";
                            xAxisFormula = "IF (Ip>Ia, Ip/Tp, Ia/Ta)";
                            label = "HU-1\t(IOP Method 1)";
                            break;

                        // Both old HU-4 spellings reach this case through the conversion, which
                        // rewrites them to the dashed form that this label matches once stripped.
                        case HU4_ACTION_OLD1:
                            yAxisFormula = "ABS ((Ia/Ta)-(Ip/Tp))";
                            xAxisFormula = "(Ia/Ta)+(Ip/Tp)";
                            label = "HU-4";
                            break;

                        case HU4_ACTION_PLUS_PRESET_OLD1:
                            yAxisFormula = "ABS (((Ia+Ip)/Ta)-(Ip/Tp))";
                            xAxisFormula = "((Ia+Ip)/Ta)+(Ip/Tp)";
                            label = "HU-4";
                            break;

                        case MBCH_ACTION_OLD:
                        case "MBCHIOPMethod2":
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "((2*Ip)+Ia)/2";
                                label = "MBCH (IOP Method 2 - Ia, Ip in phase))";
                            }
                            else
                            {
                                yAxisFormula = "Ia";
                                xAxisFormula = "((2*Ip)-Ia)/2";
                                label = "MBCH (IOP Method 2 - Ia, Ip 180° out Of phase)";
                            }
                            break;

                        case MBCH_ACTION_MINUS_PRESET_OLD:
                        case "MBCHIOPMethod1":
                            yAxisFormula = "ABS (Ip-Ia)";
                            xAxisFormula = "(Ip+Ia)/2";
                            label = "MBCH\t(IOP Method 1)";
                            break;

                        // This case and the next, together with the harmonic restraint, SEL-587
                        // and TPU2000 cases, are not produced by the conversion table and need
                        // formula text already in this form.
                        case "RADSB(E)IOPMethod1":
                            yAxisFormula = "ABS (Ip-Ia)/Tp";
                            xAxisFormula = "(Ip+Ia)/(2*Tp)";
                            label = "RADSB-E (IOP Method 1";
                            break;

                        case "RADSB(E)IOPMethod2":
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "Ia/Tp";
                                xAxisFormula = "((2*Ip)+Ia)/(2*Tp)";
                                label = "RADSB-E (IOP Method 2 - Ia, Ip in phase))";
                            }
                            else
                            {
                                yAxisFormula = "Ia/Tp";
                                xAxisFormula = "((2*Ip)-Ia)/(2*Tp)";
                                label = "RADSB-E (IOP Method 2 - Ia, Ip 180 out Of phase)";
                            }
                            break;

                        case RADSB_ACTION_MINUS_PRESET_OLD:
                        case "RADSB(E)%Slope(1)":
                            yAxisFormula = "200 * (ABS(Ip - Ia) / (Ip + Ia))";
                            xAxisFormula = "(Ip+Ia)/(2*Tp)";
                            label = "RADSB-E (% Slope Method 1)";
                            break;

                        // The converted RADSB name carries the phase "180_Out_Of_Phase", so it
                        // selects the out-of-phase branch. Only text whose phase is exactly
                        // "In_Phase" gets the in-phase formulas.
                        case RADSB_ACTION_OLD:
                        case "RADSB(E)%Slope(2)":
                            if (_presetActionPhase == "In_Phase")
                            {
                                yAxisFormula = "200 * Ia/((2*Ip)+Ia)";
                                xAxisFormula = "((2*Ip)+Ia)/(2*Tp)";
                                label = "RADSB-E (% Slope Method 2 - Ia, Ip in phase))";
                            }
                            else
                            {
                                yAxisFormula = "200 * Ia/((2*Ip)-Ia)";
                                xAxisFormula = "((2*Ip)-Ia)/(2*Tp)";
                                label = "RADSB-E (% Slope Method 2 - Ia, Ip 180 out Of phase)";
                            }
                            break;

                        case "HarmonicRestraint":
                            yAxisFormula = "100 * Ip / SQRT ((Ia*Ia) + (Ip*Ip))";
                            xAxisFormula = "Ip";
                            label = "Harmonic Restraint";
                            break;

                        case "Sel-587IOPMethod1":
                            yAxisFormula = "ABS((Ip/Tp)-(Ia/Ta))";
                            xAxisFormula = "((Ip/Tp)+(Ia/Ta))/2";
                            label = "SEL-587";
                            break;

                        case "TPU2000IOPMethod1":
                            yAxisFormula = "ABS ((Ip/Tp)-(Ia/Ta))";
                            xAxisFormula = "IF ((Ip/Tp)>(Ia/Ta), Ia/Ta, Ip/Tp)";
                            label = "TPU2000 (IOP Method 1)";
                            break;
                    }
                }
                else
                {
                    // This branch is for a formula made only of spaces. It mirrors the
                    // PRESET_ACTION_OLD case, so a macro type other than PLOTII or PLOTVV still
                    // gets empty formulas.
                    if (Test.MacroType == "PLOTII")
                    {
                        yAxisFormula = "Ia";
                        xAxisFormula = "Ip";
                        label = "Preset (Action)";
                    }
                    else if (Test.MacroType == "PLOTVV")
                    {
                        yAxisFormula = "Va";
                        xAxisFormula = "Vp";
                        label = "Preset (Action)";
                    }
                }

                // The formulas and label are written even when empty, replacing the raw label set
                // in WriteActionCondition.
                test.DifferentialInfo.InvariantXAxisFormula = xAxisFormula;
                test.DifferentialInfo.InvariantYAxisFormula = yAxisFormula;
                test.DifferentialInfo.FormulaLabel = label;

                // FixupOldFormulas runs only after both axis formulas and the label have been
                // assigned.
                test.DifferentialInfo.FixupOldFormulas();
            }
        }

        /// <summary>
        /// Converts an old style plot action condition into the new "formula:phase" form
        /// </summary>
        /// <param name="acString"></param>
        private String CleanupPlotActionCondition(String acString)
        {
            // Text that already holds a ':' is returned unchanged, spaces included.
            // WritePlotFormula removes those spaces later when it matches the formula. A null
            // argument throws from IndexOf.
            if(acString.IndexOf(':')>-1)
            {
                return acString; // don't mess with it
            }
            String retVal = String.Empty;
            // Spaces are removed before matching, so "BDD Action" and "BDDAction" both convert to
            // "BDD  %Slope Method 2:180_Out_Of_Phase". The match is otherwise exact and
            // case-sensitive.
            acString = acString.Replace(" ", "");
            switch (acString)
            {
                case PRESET_ACTION_OLD:
                    retVal = PRESET_ACTION_NEW;
                    break;
                case PRESET_ACTION_MINUS_PRESET_OLD:
                    retVal = PRESET_ACTION_MINUS_PRESET_NEW;
                    break;
                case PRESET_ACTION_PLUS_PRESET_OLD:
                    retVal = PRESET_ACTION_PLUS_PRESET_NEW;
                    break;
                case BDD_ACTION_OLD:
                    retVal = BDD_ACTION_NEW;
                    break;
                case BDD_ACTION_MINUS_PRESET_OLD:
                    retVal = BDD_ACTION_MINUS_PRESET_NEW;
                    break;
                case BE187T_ACTION_OLD:
                    retVal = BE187T_ACTION_NEW;
                    break;
                case BE187T_ACTION_MINUS_PRESET_OLD:
                    retVal = BE187T_ACTION_MINUS_PRESET_NEW;
                    break;
                case DT92_ACTION_OLD:
                    retVal = DT92_ACTION_NEW;
                    break;
                case DT92_ACTION_MINUS_PRESET_OLD:
                    retVal = DT92_ACTION_MINUS_PRESET_NEW;
                    break;
                case HU1_ACTION_OLD:
                case HU1_ACTION_OLD1:
                    retVal = HU1_ACTION_NEW;
                    break;
                case HU1_ACTION_PLUS_PRESET_OLD:
                    retVal = HU1_ACTION_PLUS_PRESET_NEW;
                    break;
                case HU4_ACTION_OLD:
                case HU4_ACTION_OLD1:
                    retVal = HU4_ACTION_NEW;
                    break;
                case HU4_ACTION_PLUS_PRESET_OLD:
                case HU4_ACTION_PLUS_PRESET_OLD1:
                    retVal = HU4_ACTION_PLUS_PRESET_NEW;
                    break;
                case MBCH_ACTION_OLD:
                    retVal = MBCH_ACTION_NEW;
                    break;
                case MBCH_ACTION_MINUS_PRESET_OLD:
                    retVal = MBCH_ACTION_MINUS_PRESET_NEW;
                    break;
                case RADSB_ACTION_OLD:
                    retVal = RADSB_ACTION_NEW;
                    break;
                case RADSB_ACTION_MINUS_PRESET_OLD:
                    retVal = RADSB_ACTION_MINUS_PRESET_NEW;
                    break;
                default:
                    // An unrecognised name becomes an empty string. SetActionCondition then sets
                    // an empty formula and no phase, and WriteActionCondition skips
                    // WritePlotFormula.
                    retVal = String.Empty;
                    break;
            }
            return retVal;
        }
    }
}
