/*
 * Generates the source, worksheet and sense setup for one wizard-built relay test from a single
 * wizard element and its group. A caller first calls InitializeObjects, which stores the model,
 * relay, test and fault context, runs the subclass's SetupDefaults, then derives units and
 * SourceConfigType. GenerateTestDetails then runs a fixed sequence of fill steps, most of them
 * supplied by subclasses. Source handling reads the group's source configuration name, rebuilds
 * the test's sources from it and, for generic response tests, sets each source's amplitude, phase
 * and frequency actions by fault phase before the instrument configuration is rebuilt. Every
 * method depends on the properties set in InitializeObjects.
 */
using System;
using System.Globalization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Subclasses must supply SetupDefaults, FillRelayWorksheet, FillTestWorksheet,
    /// FillTestParameters and InitializeTestRelayFunctionName, and may override the virtual fill
    /// and rounding methods. An instance is not usable until InitializeObjects has run, because
    /// almost every member dereferences Model, Group, CurrentWizElement or PsTest.
    /// </summary>
    public abstract class WizTestBase
    {
         #region Protected Symbols

        /// <summary>
        /// Worksheet symbol names that generated formulas refer to by text. A formula that names a
        /// symbol only resolves if the same string is used where the symbol is defined, so changing
        /// a value here renames it for every writer and reader.
        /// </summary>
        protected const string Sym_FaultCurrentID = "DirFI";
        protected const string Sym_FaultCurrent = "FaultCurrent";
        protected const string Sym_FaultVoltage = "FaultVoltage";

        protected const string Sym_Expected = "Expected";
        protected const string Sym_TolNeg = "TolNeg";
        protected const string Sym_TolPos = "TolPos";
        protected const string Sym_Offset = "Offset";
        protected const string Sym_Limit = "Limit";
        protected const string Sym_Delta = "Delta";
        protected const string Sym_Res = "Res";
        protected const string Sym_OffsetTime = "OffsetTime";
        protected const string Sym_Pulse = "Pulse";
        protected const string Sym_WaitTime = "WaitTime";
        protected const string Sym_OpTime = "OpTime";
        protected const string Sym_Ramp = "Ramp";
        protected const string Sym_RampType = "RampType";
        protected const string Sym_Reset = "Reset";
        protected const string Sym_Initial = "Initial";
        protected const string Sym_OnTime = "OnTime";
        protected const string Sym_Current = "Current";
        protected const string Sym_Voltage = "Voltage";
        protected const string Sym_Frequency = "Frequency";
        protected const string Sym_RawLimit = "RawLimit";
        protected const string Sym_VoltageTestValue = "VoltageTestValue";
        protected const string Sym_VoltageTestMultiplier = "VoltageTestMultiplier";
        protected const string Sym_CurrentTestValue = "CurrentTestValue";
        protected const string Sym_CurrentTestMultiplier = "CurrentTestMultiplier";
        protected const string Sym_FreqTestValue = "FreqTestValue";
        protected const string Sym_FreqTestMultiplier = "FreqTestMultiplier";
        protected const string Sym_Start = "Start";
        protected const string Sym_InitialTime = "InitialTime";
        protected const string Sym_FreqTolNeg = "FreqTolNeg";
        protected const string Sym_FreqTolPos = "FreqTolPos";
        protected const string Sym_RatedVoltage = "RatedVoltage";
        /// <summary>
        /// AddVoltageAmplitude defines this symbol in the test worksheet and
        /// SetFrequencySourceStateInfoForVI1 writes it into source amplitude formulas. The two only
        /// meet through this shared string, and Sym_CurrentAmplitude below pairs
        /// AddCurrentAmplitude with the same helper in the same way.
        /// </summary>
        protected const string Sym_VoltageAmplitude = "Voltage_Amplitude";
        protected const string Sym_CurrentAmplitude = "Current_Amplitude";
        protected const string Sym_Prefault = "Prefault";
        protected const string Sym_PrefaultTime = "PrefaultTime";
        protected const string Sym_Close = "Close";
        protected const string Sym_TolMax = "TolMax";
        protected const string Sym_TolMin = "TolMin";
        protected const string Sym_TolTotal = "TolTotal";
        protected const string Sym_TolAM = "TolAM";
       

        protected const string Sym_FaultAngle = "FaultAngle";
        protected const string Sym_Fault_Type = "Fault_Type";
        protected const string Sym_UnFaultedPhase = "UnFaultedPhase";
        protected const string Sym_OffsetPhase = "OffsetPhase";
        protected const string Sym_PhNFaultVoltage = "PhNFaultVoltage";
        protected const string Sym_FaultVAang = "FaultVAang";
        protected const string Sym_FaultVBang = "FaultVBang";
        protected const string Sym_FaultVCang = "FaultVCang";
        protected const string Sym_FaultIAang = "FaultIAang";
        protected const string Sym_FaultIBang = "FaultIBang";
        protected const string Sym_FaultICang = "FaultICang";
        protected const string Sym_FaultVAmag = "FaultVAmag";
        protected const string Sym_FaultVBmag = "FaultVBmag";
        protected const string Sym_FaultVCmag = "FaultVCmag";
        #endregion


        protected bool IsCharacteristicSelected = false;

        /// <summary>
        /// The concrete test is treated as either a StateSimulationTest or a GenericResponseTest.
        /// Most source-info methods cast it to GenericResponseTest without checking, so they are
        /// only meaningful when IsGRT holds.
        /// </summary>
        protected ProtectionSuiteTestBase PsTest { get; set; }
        protected WizardModel Model { get; set; }
        protected WizGroupBase Group { get; set; }
        protected WizTestPlanBase WizardTestPlan { get; set; }
        protected WizElementBase CurrentWizElement { get; set; }
        protected Relay PsRelay { get; set; }
        /// <summary>
        /// InitializeObjects does not assign this. It keeps the enum's default value until a
        /// subclass sets it, and that value feeds method-info lookups, symbol building and the VN
        /// rule in CreateDefaultSourcesForTest.
        /// </summary>
        protected EWizMethodType TestMethodType { get; set;}
        protected EWizFaultPhase Fault { get; set; }
        protected string RelayFunctionName { get; set; }
        protected string FaultName { get; set; }
        protected EWizProtectionFunction ProtectionFunction { get; set; }
        /// <summary>
        /// Only InitializeObjects sets this. It selects which of the relay's shared worksheets
        /// receives reference properties that have no setting name.
        /// </summary>
        protected int RelayWorksheetIndex { get; private set; }
        protected string AbsoluteMinimumFormulaSymbol { get; set; }
        protected string DefaultAmplitudeUnit { get; set; }
        protected string DefaultToleranceUnit { get; set; }
        protected string DefaultTimeUnit { get; set; }
        /// <summary>
        /// Starts as None from the constructor. GetSourceConfigType overwrites it only for a
        /// recognised configuration name, so an unknown name leaves None. AddAmplitude then adds
        /// nothing and GetAmplitudeSymbol returns an empty string.
        /// </summary>
        protected EWizSrcConfigType SourceConfigType { get; set; }

        /// <summary>
        /// Reads CurrentWizElement directly, so it can only be evaluated after InitializeObjects.
        /// </summary>
        public bool IsInverseTime
        {
            get
            {
                return CurrentWizElement.ElementType == EWizElementType.InverseTime;
            }
        }
        /// <summary>
        /// Any test type other than StateSimulation is cast to GenericResponseTest. A third test
        /// type would make this getter throw an InvalidCastException rather than return null.
        /// </summary>
        protected Worksheet TestWorksheet
        {
            get
            {
                return PsTest.TestType == EPSTestStepType.StateSimulation
                    ? ((StateSimulationTest)PsTest).Worksheet
                    : ((GenericResponseTest)PsTest).Worksheet;
            }
        }
        protected bool IsGRT { get { return PsTest.TestType == EPSTestStepType.ResponseTest; } }

        /// <summary>
        /// Non-response tests report NONE, so the MAXTAI branch in FillSourceInformation can only
        /// be taken for generic response tests.
        /// </summary>
        protected EProtestGRT GRTMacroType
        {
            get
            {
                return PsTest.TestType == EPSTestStepType.ResponseTest
                    ? ((GenericResponseTest)PsTest).ProtestMacro
                    : EProtestGRT.NONE;
            }
        }


        #region Constructors

        public WizTestBase()
        {
            SourceConfigType = EWizSrcConfigType.None;
        }

        #endregion Constructors


        /// <summary>
        /// Needs ProtectionFunction and Model.TimeUnits, which is why InitializeObjects calls it
        /// only after those are assigned. If Model.TimeUnits is not one of the three handled units,
        /// the default time unit becomes an empty string.
        /// </summary>
        private void InitializeUnits()
        {
            DefaultAmplitudeUnit = WizardHelper.GetAmplitudeUnit(ProtectionFunction);
            DefaultToleranceUnit = LocalizedStrings.SR.WizardUnit_Percent;
            DefaultTimeUnit = GetTimeUnits(Model.TimeUnits);
        }

        #region Protected Methods

        /// <summary>
        /// Runs inside InitializeObjects after all context properties are set but before
        /// InitializeUnits and GetSourceConfigType. Overrides therefore still see null default
        /// units and the SourceConfigType left by the constructor.
        /// </summary>
        protected abstract void SetupDefaults();

        /// <summary>
        /// Stores the context for one element and fault, then derives the remaining state. The
        /// order of assignments matters: SetupDefaults, InitializeUnits and GetSourceConfigType all
        /// read properties assigned above them.
        /// </summary>
        public void InitializeObjects(WizardModel oModel,
            WizTestPlanBase oWizTP,
            WizElementBase oElement,
            Relay oRelay,
            ProtectionSuiteTestBase oPsTest,
            EWizFaultPhase eWizFaultPhase,
            string sRelayFnName,
            string sFaultName,
            EWizProtectionFunction eProtectionFunction,
           int iWorksheetIndex
         )
        {
            Model = oModel;

            this.WizardTestPlan = oWizTP;
            this.PsRelay = oRelay;
            this.PsTest = oPsTest;
            this.Fault = eWizFaultPhase;
            this.RelayFunctionName = sRelayFnName;
            this.FaultName = sFaultName;
            this.ProtectionFunction = eProtectionFunction;
            this.RelayWorksheetIndex = iWorksheetIndex;
            CurrentWizElement = oElement;
            // The group is taken from the element, so oElement must be non-null.
            // GetSourceConfiguration later reads the source configuration from this group.
            Group = oElement.ParentGroup;
            SetupDefaults();
            InitializeUnits();
            // Must follow the assignment of ProtectionFunction and Group, because the
            // configuration name is chosen by function and read from the group's concrete type.
            GetSourceConfigType();
        }

        /// <summary>
        /// Builds the whole test in a fixed order, with relay worksheet entries written before the
        /// relay function name is initialised. Sources are rebuilt before sense inputs and test
        /// points, so overrides of the later steps see the final source list.
        /// </summary>
        public void GenerateTestDetails()
        {
            FillRelayWorksheet();
            InitializeTestRelayFunctionName();
            FillTestWorksheet();
            FillTestParameters();
            FillSourceInformation();
            FillSenseInformation();
            FillTestPoints();
        }

        protected abstract void FillRelayWorksheet();

        protected abstract void FillTestWorksheet();

        protected abstract void FillTestParameters();

        /// <summary>
        /// Optional hooks: the base versions do nothing, so subclasses without test points or a
        /// characteristic need no override.
        /// </summary>
        protected virtual void FillTestPoints()
        {
        }

        protected virtual void SetTestCharacteristic()
        {
        }

        protected abstract void InitializeTestRelayFunctionName();

        /// <summary>
        /// A null property is skipped silently. Otherwise the symbol name is built from the current
        /// element's ID and the given method type, and the property's value is written with no
        /// formula.
        /// </summary>
        protected void AddToWorksheet(Worksheet oWorksheet, WizPropertyBase oWizPropertyBase, EWizMethodType EWizMethodType, string sComment)
        {
            if (oWizPropertyBase == null) return;
            WizardHelper.AddToWorksheet(oWorksheet, oWizPropertyBase.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType), oWizPropertyBase.Value,
               string.Empty, sComment);
        }

        /// <summary>
        /// Same as the overload above but with a formula. How the formula interacts with the stored
        /// value is decided by WizardHelper.AddToWorksheet.
        /// </summary>
        protected void AddToWorksheet(Worksheet oWorksheet, WizPropertyBase oWizPropertyBase, EWizMethodType EWizMethodType, string sFormula, string sComment)
        {
            if (oWizPropertyBase == null) return;
            WizardHelper.AddToWorksheet(oWorksheet, oWizPropertyBase.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType), oWizPropertyBase.Value,
               sFormula, sComment);
        }

        /// <summary>
        /// Routes a reference property to one of two places. A property with a setting name becomes
        /// a relay protection setting labelled by that name and commented with the property's own
        /// Comment. Otherwise it goes to the shared relay worksheet at RelayWorksheetIndex under
        /// its element-specific symbol, with sUnits in the comment position.
        /// </summary>
        protected void AddToWorksheet(ReferenceTestInfoProperty oWizReferenceProperty, EWizMethodType EWizMethodType, string sUnits)
        {
            if (oWizReferenceProperty == null) return;

            var sSymbol = oWizReferenceProperty.GetSymbol(CurrentWizElement.ElementID, EWizMethodType);

            if (!string.IsNullOrEmpty(oWizReferenceProperty.SettingName))
                AddToRelayProtectionSettings(oWizReferenceProperty.SettingName, oWizReferenceProperty.Value, oWizReferenceProperty.Comment);
            else
                WizardHelper.AddToWorksheet(this.PsRelay.GetSharedRelayWorksheet(this.RelayWorksheetIndex), sSymbol,
                oWizReferenceProperty.Value, string.Empty, sUnits);
        }

        /// <summary>
        /// Uses whatever TestMethodType currently holds, so the symbol depends on the subclass
        /// having set it first.
        /// </summary>
        protected void AddToWorksheet(ReferenceTestInfoProperty oWizReferenceProperty, string sUnits)
        {
            AddToWorksheet(oWizReferenceProperty, TestMethodType, sUnits);
        }

        protected void AddToRelayProtectionSettings(string sLabel, string sValue, string sComments)
        {
            WizardHelper.AddToRelayProtectionSettings(this.PsRelay, sLabel, sValue, sComments);
        }

        /// <summary>
        /// double.ToString() with no culture uses the current culture, so the decimal separator in
        /// the stored text follows the machine's settings. AddVoltageAmplitude, by contrast,
        /// formats with InvariantCulture.
        /// </summary>
        protected void AddToRelayProtectionSettings(string sLabel, double dValue, string sComments)
        {
            AddToRelayProtectionSettings(sLabel, dValue.ToString(), sComments);
        }

        /// <summary>
        /// Unlike AddToWorksheet, this always labels the setting with the element-specific symbol
        /// rather than the property's SettingName.
        /// </summary>
        protected void AddToRelayProtectionSettings(ReferenceTestInfoProperty oWizReferenceProperty, EWizMethodType EWizMethodType)
        {
            if (oWizReferenceProperty == null) return;
            var sSymbol = oWizReferenceProperty.GetSymbol(CurrentWizElement.ElementID, EWizMethodType);
            AddToRelayProtectionSettings(sSymbol, oWizReferenceProperty.Value, oWizReferenceProperty.Comment);
        }

        /// <summary>
        /// Applies only to generic response tests. The trigger of the first sense input takes its
        /// label and channel ID from the same SenseInput value of the element's method info, and
        /// its input type from SenseType.
        /// </summary>
        protected virtual void FillSenseInformation()
        {
            if (!IsGRT) return;

            var oWizMethodInfoBase = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, false);
            var grtTest = (GenericResponseTest)PsTest;
            grtTest.SenseInput1.Trigger.Label = oWizMethodInfoBase.SenseInput;
            grtTest.SenseInput1.Trigger.ChannelID = oWizMethodInfoBase.SenseInput;
            grtTest.SenseInput1.Trigger.InputType = oWizMethodInfoBase.SenseType;
        }

        /// <summary>
        /// Maps the model's time display unit to its localised unit text. Any unit not listed
        /// yields an empty string.
        /// </summary>
        protected string GetTimeUnits(EDisplayUnitsTime eTime)
        {
            switch (eTime)
            {
                case EDisplayUnitsTime.Cycles: return LocalizedStrings.SR.WizardUnit_Cycles;
                case EDisplayUnitsTime.Milliseconds: return LocalizedStrings.SR.WizardUnit_Milliseconds;
                case EDisplayUnitsTime.Seconds: return LocalizedStrings.SR.WizardUnit_Seconds;
            }
            return string.Empty;
        }

        /// <summary>
        /// A null property yields an empty symbol. The nominal frequency's property ID is passed so
        /// the helper can refer to frequency when the display unit needs it.
        /// </summary>
        protected string GetSymbolByTimeUnits(ReferenceTestInfoProperty oProperty, WizElementBase oWizElement)
        {
            return oProperty != null ? WizardHelper.GetSymbolByTimeUnits(oProperty, oWizElement, Model.NominalFrequency.PropertyID, Model.TimeUnits) : string.Empty;
        }

        /// <summary>
        /// The input is always taken as seconds and converted to the model's display unit, for
        /// example a value in seconds shown in milliseconds when Model.TimeUnits is Milliseconds.
        /// </summary>
        protected string GetValueByTimeUnits(double dValue)
        {
            return WizardHelper.GetValueByTimeUnits(dValue, Model.NominalFrequency.PropertyID, EDisplayUnitsTime.Seconds, Model.TimeUnits);
        }

        /// <summary>
        /// Returns a per-unit rounding factor for time values: 2 for seconds, -1 for milliseconds,
        /// 0 for cycles. Any other unit also gets 0 from the initial value. Subclasses may override
        /// it.
        /// </summary>
        protected virtual int GetTimeRoundupValue()
        {
            int iRoundFactor = 0;
            switch (Model.TimeUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    iRoundFactor = 2;
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    iRoundFactor = -1;
                    break;
                case EDisplayUnitsTime.Cycles:
                    iRoundFactor = 0;
                    break;
            }
            return iRoundFactor;
        }

        /// <summary>
        /// Same pattern as GetTimeRoundupValue but with its own factors (3, 0 and 2), kept separate
        /// so operate times can round differently from other times.
        /// </summary>
        protected virtual int GetOptimeRoundupValue()
        {
            int iRoundFactor = 0;
            switch (Model.TimeUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    iRoundFactor = 3;
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    iRoundFactor = 0;
                    break;
                case EDisplayUnitsTime.Cycles:
                    iRoundFactor = 2;
                    break;
            }
            return iRoundFactor;
        }

        #endregion Protected Methods

        #region Source Information Methods

        /// <summary>
        /// Rebuilds the sources, then fills the test-specific details. The frequency branch is
        /// checked first for every test type. Among the others, only generic response tests get
        /// further detail, split between the MAXTAI macro and every other macro. A non-frequency
        /// state simulation test keeps just the default sources.
        /// </summary>
        protected virtual void FillSourceInformation()
        {
            CreateDefaultSourcesForTest();
            if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
            {
                PopulateFrequencyVAndISourceDetails();
            }
            else if (IsGRT && GRTMacroType != EProtestGRT.MAXTAI)
            {
                PopulateGRTAmplitudeSourceDetails();
            }
            else if (IsGRT && GRTMacroType == EProtestGRT.MAXTAI)
            {
                PopulateGRTDirectionalSourceDetails();
            }

            // The instrument configuration is rebuilt from the final source list and then given
            // ranges and ratings. It must run after every source change above, or it would
            // describe a stale set of sources.
            PsTest.Configuration = InstrumentConfiguration.BuildFromSources(PsTest.Sources, 3, false, null);
            PsTest.Configuration.SetupRangesAndRatings(PsTest);
        }

        /// <summary>
        /// Replaces all of the test's sources with a fresh set derived from the group's source
        /// configuration. Voltages come first, then VN, then currents, then IN, all at consecutive
        /// indices. If the configuration name is not recognised, the method returns before touching
        /// the existing sources or AutoUpgradeToTransient.
        /// </summary>
        protected void CreateDefaultSourcesForTest()
        {
            var channelId = string.Empty;
            var ixSource = 0;
            var numberOfSources = GetNumberOfSources();

            if (numberOfSources == null)
                return;

            PsTest.AutoUpgradeToTransient = true;

            // Removes index 0 until the list is empty, so later inserts start from position 0 and
            // indices match the creation order.
            while (PsTest.Sources.Count > 0)
                PsTest.RemoveSource(0);

            // An overcurrent test, overcurrent not directional, gets no voltage sources at all;
            // otherwise a neutral configuration reserves its last voltage slot for
            // "VN", so "V123N" (4 voltages) yields three phase channels plus VN.
            var numberOfVoltageSources = (ProtectionFunction == EWizProtectionFunction.Overcurrent && !Model.IncludeOcDirectional)?0:(numberOfSources.IncludesNeutralSource)
                ? numberOfSources.VSourcesCount - 1
                : numberOfSources.VSourcesCount;

            // ixSource is shared by the voltage and current loops. Currents therefore continue
            // numbering after the voltages and the neutral, and the index positions of the later
            // fault-phase methods rely on that layout.
            for (var ixSrv = 0; ixSrv < numberOfVoltageSources; ixSrv++)
            {
                channelId = PsTest.NextVoltageSourceName(ixSource);
                CreateDefaultSource(channelId, ixSource++);
            }

            // The neutral voltage is added only for neutral configurations that count at least one
            // voltage, and never for the FunctionalOperation method type. For example, "VI123N"
            // yields three voltages at 0 to 2, VN at 3, three currents at 4 to 6 and IN at 7.
            if (numberOfSources.IncludesNeutralSource && numberOfSources.VSourcesCount > 0 && TestMethodType != EWizMethodType.FunctionalOperation )
                CreateDefaultSource("VN", ixSource++);

            // As with voltages, the neutral is counted in the total. "IN" (one current, neutral)
            // therefore creates no phase current, only the IN source below.
            var numberOfCurrentSources = numberOfSources.IncludesNeutralSource
                ? numberOfSources.ISourcesCount - 1
                : numberOfSources.ISourcesCount;

            for (var ixSrv = 0; ixSrv < numberOfCurrentSources; ixSrv++)
            {
                channelId = PsTest.NextCurrentSourceName(ixSource);
                CreateDefaultSource(channelId, ixSource++);
            }
            if (numberOfSources.IncludesNeutralSource && numberOfSources.ISourcesCount > 0)
                CreateDefaultSource("IN", ixSource++);
        }

        /// <summary>
        /// Translates a configuration name into source counts and a neutral flag. Neutral
        /// configurations include the neutral in their count, so "I123N" counts four. An
        /// unrecognised name, including the empty string GetSourceConfiguration returns for a
        /// mismatched group, gives null, and CreateDefaultSourcesForTest then leaves the sources
        /// unchanged.
        /// </summary>
        protected NumberOfSources GetNumberOfSources()
        {
            var sConfig = GetSourceConfiguration();

            switch (sConfig)
            {
                case "IN": return new NumberOfSources(1, 0, true);
                case "VN": return new NumberOfSources(0, 1, true);
                case "I1": return new NumberOfSources(1, 0, false);
                case "V1": return new NumberOfSources(0, 1, false);
                case "I12": return new NumberOfSources(2, 0, false);
                case "V12": return new NumberOfSources(0, 2, false);
                case "VI1": return new NumberOfSources(1, 1, false);
                case "I123": return new NumberOfSources(3, 0, false);
                case "V123": return new NumberOfSources(0, 3, false);
                case "I123N": return new NumberOfSources(4, 0, true);
                case "V123N": return new NumberOfSources(0, 4, true);
                case "VI12": return new NumberOfSources(2, 2, false);
                case "VI123": return new NumberOfSources(3, 3, false);
                case "VI123N": return new NumberOfSources(4, 4, true);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the two-phase voltage names qualify. Neutral variants such as "V123N" return false
        /// here and in the three-voltage check below, which decides whether AddVoltageAmplitude
        /// scales the frequency test voltage.
        /// </summary>
        protected bool IsSourceConfigurationTwoVoltages()
        {
            var sConfig = GetSourceConfiguration();

            if (sConfig == "V12" || sConfig == "VI12")
                return true;

            return false;
        }

        protected bool IsSourceConfigurationThreeVoltages()
        {
            var sConfig = GetSourceConfiguration();

            if (sConfig == "V123" || sConfig == "VI123")
                return true;

            return false;
        }

        /// <summary>
        /// Classifies the configuration name as current-only, voltage-only or mixed. An
        /// unrecognised name falls through without assignment, leaving the previous value, which is
        /// None after construction.
        /// </summary>
        protected void GetSourceConfigType()
        {
            var sConfig = GetSourceConfiguration();

            switch (sConfig)
            {
                case "IN":
                case "I1":
                case "I12":
                case "I123":
                case "I123N":
                    SourceConfigType = EWizSrcConfigType.Current;
                    break;
                case "VN":
                case "V1":
                case "V12":
                case "V123":
                case "V123N":
                    SourceConfigType = EWizSrcConfigType.Voltage;
                    break;
                case "VI1":
                case "VI12":
                case "VI123":
                case "VI123N":
                    SourceConfigType = EWizSrcConfigType.VoltageAndCurrent;
                    break;
            }
        }

        /// <summary>
        /// Reads the group's source configuration as an enum member name. Overvoltage and
        /// undervoltage share one enum, and overfrequency and underfrequency share another. If the
        /// group is not the type expected for the function, or the function has no case here, the
        /// result is an empty string. Enum.GetName returns null for an undefined value.
        /// </summary>
        protected string GetSourceConfiguration()
        {
            var sSourceConfig = string.Empty;

            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    if (Group is WizOcGroup)
                        sSourceConfig = Enum.GetName(typeof(EWizOcSrcConfig), ((WizOcGroup)Group).SourceConfig);
                    break;

                case EWizProtectionFunction.Overvoltage:
                    if (Group is WizOvGroup)
                        sSourceConfig = Enum.GetName(typeof(EWizVSrcConfig), ((WizOvGroup)Group).SourceConfig);
                    break;

                case EWizProtectionFunction.Overfrequency:
                    if (Group is WizOfGroup)
                        sSourceConfig = Enum.GetName(typeof(EWizFreqSrcConfig), ((WizOfGroup)Group).SourceConfig);
                    break;

                case EWizProtectionFunction.Undervoltage:
                    if (Group is WizUvGroup)
                        sSourceConfig = Enum.GetName(typeof(EWizVSrcConfig), ((WizUvGroup)Group).SourceConfig);
                    break;

                case EWizProtectionFunction.Underfrequency:
                    if (Group is WizUfGroup)
                        sSourceConfig = Enum.GetName(typeof(EWizFreqSrcConfig), ((WizUfGroup)Group).SourceConfig);
                    break;
            }
            return sSourceConfig;
        }

        #endregion Source Information Methods

        #region Main Source Info Methods

        /// <summary>
        /// Inserts a new source at the given index, labels it with its channel ID, clears both
        /// connection values and links it back to the test. For generic response tests the
        /// per-source info at the same index is then initialised, so source and SourceInfo indices
        /// are assumed to stay aligned.
        /// </summary>
        private void CreateDefaultSource(string sChannelID, int ixSource)
        {
            
            var oSrc = PsTest.InsertNewSourceAt(ixSource, sChannelID);
            oSrc.Label = oSrc.ChannelID;
            oSrc.ConnectionsHI.CurrentValue = oSrc.ConnectionsLO.CurrentValue = string.Empty;
            oSrc.ParentTest = PsTest;

            if (IsGRT)
                CreateGRTDefaultSourceInformation(ixSource);
        }

        /// <summary>
        /// Sets neutral starting values for one response-test source. The prefault state is always
        /// at nominal frequency with zero amplitude and phase. The action state starts at zero
        /// amplitude and phase, except that voltage functions whose method info requests rated
        /// voltage take the rated voltage symbol as their amplitude formula.
        /// </summary>
        private void CreateGRTDefaultSourceInformation(int ixSource)
        {
            SourceInfo oSrcInfo = null;
            oSrcInfo = ((GenericResponseTest)PsTest).SourceInfo[ixSource];
            WizMethodInfoBase oWizMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, false);

            // The cast to WizVoltageMethodInfoBase is only evaluated after the null check and the
            // voltage-function check succeed, so other functions never reach it.
            bool IsInjectRatedVoltage = oWizMethodInfo != null && WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction) && ((WizVoltageMethodInfoBase)oWizMethodInfo).InjectRatedVoltage == true;

            if (!WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
            {
                // Frequency functions leave the action frequency unset here, because the
                // frequency-specific methods later mark the faulted sources as frequency actions
                // instead.
                oSrcInfo.ActionInfo.Frequency.InvariantFormula = Model.NominalFrequency.PropertyID;
            }
            if (!IsInjectRatedVoltage)
                oSrcInfo.ActionInfo.Amplitude.CurrentValue = 0;
            else
                oSrcInfo.ActionInfo.Amplitude.Formula = Sym_RatedVoltage;
            oSrcInfo.ActionInfo.Phase.CurrentValue = 0;

            oSrcInfo.PrefaultInfo.Frequency.InvariantFormula = Model.NominalFrequency.PropertyID;
            oSrcInfo.PrefaultInfo.Amplitude.CurrentValue = 0;
            oSrcInfo.PrefaultInfo.Phase.CurrentValue = 0;
        }

        /// <summary>
        /// Picks the faulted sources by position relative to iStartingIndex. That offset is the
        /// first current source for mixed configurations and 0 otherwise. For example, with "VI123"
        /// the currents start at index 3, so fault B selects source 4 and fault AB selects 3 and 4.
        /// The order of the indices matters because SetGRTAmplitudeSourceStateInfo assigns phases
        /// by position.
        /// </summary>
        private void PopulateGRTAmplitudeSourceDetails()
        {
            var iCount = PsTest.Sources.Count;
            var iStartingIndex = SourceConfigType == EWizSrcConfigType.VoltageAndCurrent ? FirstCurrentSourceIndex() : 0;

            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex);
                    break;
                case EWizFaultPhase.B:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 1);
                    break;
                case EWizFaultPhase.C:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 2);
                    break;
                case EWizFaultPhase.N:
                    // A neutral fault on a test with a single source uses that source. Otherwise
                    // it assumes the neutral sits three places after the starting index.
                    var iSrcIndex = iCount == 1 ? iStartingIndex : iStartingIndex + 3;
                    SetGRTAmplitudeSourceStateInfo(iSrcIndex);
                    break;
                case EWizFaultPhase.AB:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex, iStartingIndex + 1);
                    break;
                case EWizFaultPhase.BC:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 1, iStartingIndex + 2);
                    break;
                case EWizFaultPhase.CA:
                    // CA lists C before A, so the second-position phase value lands on phase A.
                    // ACB swaps B and C so they receive 240 and 120 degrees in reverse order.
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 2, iStartingIndex);
                    break;
                case EWizFaultPhase.AN:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.BN:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 1, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.CN:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex + 2, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.ABC:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex, iStartingIndex + 1, iStartingIndex + 2);
                    break;
                case EWizFaultPhase.ACB:
                    SetGRTAmplitudeSourceStateInfo(iStartingIndex, iStartingIndex + 2, iStartingIndex + 1);
                    break;
            }
        }

        /// <summary>
        /// For the MAXTAI macro, every source first gets a fault amplitude symbol. Then only the
        /// sources picked by fault phase, using the same index layout as the amplitude method, are
        /// marked for a phase action. Their phase values are not changed here.
        /// </summary>
        private void PopulateGRTDirectionalSourceDetails()
        {
            var iCount = PsTest.Sources.Count;
            var iStartingIndex = SourceConfigType == EWizSrcConfigType.VoltageAndCurrent ? FirstCurrentSourceIndex() : 0;
            SetMaxtaiAmplitudes();

            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetGRTPhaseSourceStateInfo(iStartingIndex);
                    break;
                case EWizFaultPhase.B:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 1);
                    break;
                case EWizFaultPhase.C:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 2);
                    break;
                case EWizFaultPhase.N:
                    var iSrcIndex = iCount == 1 ? iStartingIndex : iStartingIndex + 3;
                    SetGRTPhaseSourceStateInfo(iSrcIndex);
                    break;
                case EWizFaultPhase.AB:
                    SetGRTPhaseSourceStateInfo(iStartingIndex, iStartingIndex + 1);
                    break;
                case EWizFaultPhase.BC:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 1, iStartingIndex + 2);
                    break;
                case EWizFaultPhase.CA:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 2, iStartingIndex);
                    break;
                case EWizFaultPhase.AN:
                    SetGRTPhaseSourceStateInfo(iStartingIndex, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.BN:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 1, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.CN:
                    SetGRTPhaseSourceStateInfo(iStartingIndex + 2, iStartingIndex + 3);
                    break;
                case EWizFaultPhase.ABC:
                    SetGRTPhaseSourceStateInfo(iStartingIndex, iStartingIndex + 1, iStartingIndex + 2);
                    break;
                case EWizFaultPhase.ACB:
                    SetGRTPhaseSourceStateInfo(iStartingIndex, iStartingIndex + 2, iStartingIndex + 1);
                    break;
            }
        }

        /// <summary>
        /// Returns the position of the first current source. If no source is a current, the loop
        /// runs to the end and the last index is returned, for example 2 for three voltages. An
        /// empty list returns -1.
        /// </summary>
        protected int FirstCurrentSourceIndex()
        {
            var iIndex = -1;

            foreach (Source oSrc in PsTest.Sources)
            {
                ++iIndex;

                if (Source.GetSourceType(oSrc.ChannelID) == ESource.Current)
                    break;
            }

            return iIndex;
        }

        /// <summary>
        /// The group is cast to the overfrequency or the underfrequency group type purely by
        /// function, so it must match the function. Single-channel cases pass -1 to skip the
        /// missing channel. For example, I1 sets only the current at index 0, with phase 120, and
        /// VI1 sets the voltage at 0 and the current at 1. Configurations without a case set
        /// nothing.
        /// </summary>
        private void PopulateFrequencyVAndISourceDetails()
        {
            var eFreqSrcConfig = ProtectionFunction == EWizProtectionFunction.Overfrequency
                ? ((WizOfGroup)Group).SourceConfig
                : ((WizUfGroup)Group).SourceConfig;

            switch (eFreqSrcConfig)
            {
                case EWizFreqSrcConfig.I1:
                    SetFrequencySourceStateInfoForVI1(-1, 0, 0, 120);
                    break;
                case EWizFreqSrcConfig.I12:
                    SetFrequencySourceStateInfoForV12OrI12(false);
                    break;
                case EWizFreqSrcConfig.I123:
                    SetFrequencySourceStateInfoForV123OrI123(false);
                    break;
                case EWizFreqSrcConfig.V1:
                    SetFrequencySourceStateInfoForVI1(0, 120, -1, 0);
                    break;
                case EWizFreqSrcConfig.V12:
                    SetFrequencySourceStateInfoForV12OrI12(true);
                    break;
                case EWizFreqSrcConfig.V123:
                    SetFrequencySourceStateInfoForV123OrI123(true);
                    break;
                case EWizFreqSrcConfig.VI1:
                    SetFrequencySourceStateInfoForVI1(0, 0, 1, 0);
                    break;
                case EWizFreqSrcConfig.VI12:
                    SetFrequencySourceStateInfoForVI12();
                    break;
                case EWizFreqSrcConfig.VI123:
                    SetFrequencySourceStateInfoForVI123();
                    break;
            }
        }

        /// <summary>
        /// Chooses one amplitude rule for all listed sources, in this priority: negative-sequence
        /// group, then ground group with 3x0 unchecked, then frequency function, then a plain
        /// zero-amplitude action. It then sets phases by position: one source gets 0, two sources
        /// change only the last, and three get 0, 240 and 120.
        /// </summary>
        private void SetGRTAmplitudeSourceStateInfo(params int[] SourceIndices)
        {
            var iLength = SourceIndices.Length;
            SourceInfo oSrcInfo = null;

            for (var i = 0; i < iLength; i++)
            {
                var iSourceIndex = SourceIndices[i];
                oSrcInfo = ((GenericResponseTest)PsTest).SourceInfo[iSourceIndex];

                // Negative-sequence groups scale the source by the element's fault-type multiplier
                // symbol instead of setting an absolute amplitude.
                if (Group.IsNegSeq)
                {
                    oSrcInfo.AmplitudeAction = EAmplitudeAction.ActionMultiplier;
                    oSrcInfo.ActionInfo.Amplitude.InvariantFormula =
                        CurrentWizElement.TestInfo.NegSeqFaultTypeMultiplier.GetSymbol(CurrentWizElement.ElementID);
                }
                else if (IsGroundGroup(Group.Group) && !Is3I0Checked())
                {
                    // Only reached for ground groups, so a ground group with 3x0 unchecked never
                    // takes the frequency or plain action branches below.
                    SetAmplitudeFor3I0Unchecked(oSrcInfo);
                }
                else if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
                {
                    // GetAmplitudeSymbol returns an empty string for mixed or unset
                    // configurations, so in those cases this writes an empty formula.
                    oSrcInfo.ActionInfo.Amplitude.InvariantFormula = GetAmplitudeSymbol();
                    oSrcInfo.FrequencyAction = EFrequencyAction.Action;
                }
                else
                {
                    oSrcInfo.ActionInfo.Amplitude.Formula = string.Empty;
                    oSrcInfo.ActionInfo.Amplitude.CurrentValue = 0;
                    oSrcInfo.AmplitudeAction = EAmplitudeAction.Action;
                }


                switch (iLength)
                {
                    case 1:
                        oSrcInfo.ActionInfo.Phase.CurrentValue = 0D;
                        break;
                    case 2:
                        // With two sources, the first keeps the phase it already had, which is 0
                        // from CreateGRTDefaultSourceInformation. The second gets 180, or the
                        // voltage-specific value from GetVoltagePhaseActionValueForTwoSources.
                        if (i == iLength - 1)
                        {
                            if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
                            {
                                oSrcInfo.ActionInfo.Phase.CurrentValue = GetVoltagePhaseActionValueForTwoSources();
                            }
                            else
                            {
                                oSrcInfo.ActionInfo.Phase.CurrentValue = 180D;
                            }
                        }
                        break;
                    case 3:
                        // Phases follow position in the index list, not the phase letter. For ACB
                        // the list is A, C, B, so C receives 240 and B 120.
                        if (i == 1)
                            oSrcInfo.ActionInfo.Phase.CurrentValue = 240D;
                        else if (i == 2)
                            oSrcInfo.ActionInfo.Phase.CurrentValue = 120D;
                        else
                            oSrcInfo.ActionInfo.Phase.CurrentValue = 0D;

                        break;
                }
            }
        }

        /// <summary>
        /// A source whose channel ID starts with "V", including VN, gets the fault voltage symbol.
        /// Every other source, including IN, gets the fault current symbol. The comparison is
        /// case-sensitive.
        /// </summary>
        private void SetMaxtaiAmplitudes()
        {
            var count = ((GenericResponseTest)PsTest).Sources.Count;

            for (var i = 0; i < count; i++)
            {
                if (((GenericResponseTest)PsTest).Sources[i].ChannelID.StartsWith("V"))
                {
                    ((GenericResponseTest)PsTest).SourceInfo[i].ActionInfo.Amplitude.InvariantFormula = Sym_FaultVoltage;
                }
                else
                {
                    ((GenericResponseTest)PsTest).SourceInfo[i].ActionInfo.Amplitude.InvariantFormula = Sym_FaultCurrent;
                }
            }
        }

        /// <summary>
        /// Marks the listed sources for a phase action and changes nothing else, so amplitudes come
        /// from SetMaxtaiAmplitudes and phase values keep what was set earlier.
        /// </summary>
        private void SetGRTPhaseSourceStateInfo(params int[] sourceIndices)
        {
            var iCount = sourceIndices.Length;

            for (var i = 0; i < iCount; i++)
            {
                var iSrcIndex = sourceIndices[i];
                ((GenericResponseTest)PsTest).SourceInfo[iSrcIndex].PhaseAction = EPhaseAction.Action;
            }
        }

        /// <summary>
        /// Sets faulted channels for two-channel frequency configurations. IsVoltage decides
        /// whether indices are passed as the voltage or the current argument of
        /// SetFrequencySourceStateInfoForVI1. A alone uses index 0 and B alone index 1; AB puts A
        /// at 0 degrees and B at 180. Faults without a case set nothing.
        /// </summary>
        private void SetFrequencySourceStateInfoForV12OrI12(bool IsVoltage)
        {
            switch (Fault)
            {
                case EWizFaultPhase.A:
                    if (IsVoltage)
                        SetFrequencySourceStateInfoForVI1(0, 0, -1, 0);
                    else
                        SetFrequencySourceStateInfoForVI1(-1, 0, 0, 0);
                    break;

                case EWizFaultPhase.B:
                    if (IsVoltage)
                        SetFrequencySourceStateInfoForVI1(1, 0, -1, 0);
                    else
                        SetFrequencySourceStateInfoForVI1(-1, 0, 1, 0);
                    break;

                case EWizFaultPhase.C:
                    // Phase C needs a third source, so with only two sources this case does
                    // nothing. When called from the three-channel path, index 2 exists and is set.
                    if (PsTest.Sources.Count < 3)
                        break;
                    if (IsVoltage)
                        SetFrequencySourceStateInfoForVI1(2, 0, -1, 0);
                    else
                        SetFrequencySourceStateInfoForVI1(-1, 0, 2, 0);
                    break;

                case EWizFaultPhase.AB:
                    if (IsVoltage)
                    {
                        SetFrequencySourceStateInfoForVI1(0, 0, -1, 0);
                        SetFrequencySourceStateInfoForVI1(1, 180, -1, 0);
                    }
                    else
                    {
                        SetFrequencySourceStateInfoForVI1(-1, 0, 0, 0);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 1, 180);
                    }
                    break;
            }
        }

        /// <summary>
        /// Three-channel frequency configurations reuse the two-channel handling for A, B, C and
        /// AB. BC and CA put the first phase at 0 and the second at 180, ABC sets indices 0, 1, 2
        /// to 0, 240, 120, and ACB sets them to 0, 120, 240.
        /// </summary>
        private void SetFrequencySourceStateInfoForV123OrI123(bool IsVoltage)
        {

            switch (Fault)
            {
                case EWizFaultPhase.A:
                case EWizFaultPhase.B:
                case EWizFaultPhase.C:
                case EWizFaultPhase.AB:
                    SetFrequencySourceStateInfoForV12OrI12(IsVoltage);
                    break;
                case EWizFaultPhase.BC:
                    if (IsVoltage)
                    {
                        SetFrequencySourceStateInfoForVI1(1, 0, -1, 0);
                        SetFrequencySourceStateInfoForVI1(2, 180, -1, 0);
                    }
                    else
                    {
                        SetFrequencySourceStateInfoForVI1(-1, 0, 1, 0);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 2, 180);
                    }
                    break;
                case EWizFaultPhase.CA:
                    if (IsVoltage)
                    {
                        SetFrequencySourceStateInfoForVI1(2, 0, -1, 0);
                        SetFrequencySourceStateInfoForVI1(0, 180, -1, 0);
                    }
                    else
                    {
                        SetFrequencySourceStateInfoForVI1(-1, 0, 2, 0);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 0, 180);
                    }
                    break;
                case EWizFaultPhase.ABC:
                    if (IsVoltage)
                    {
                        SetFrequencySourceStateInfoForVI1(0, 0, -1, 0);
                        SetFrequencySourceStateInfoForVI1(1, 240, -1, 0);
                        SetFrequencySourceStateInfoForVI1(2, 120, -1, 0);
                    }
                    else
                    {
                        SetFrequencySourceStateInfoForVI1(-1, 0, 0, 0);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 1, 240);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 2, 120);
                    }
                    break;
                case EWizFaultPhase.ACB:

                    if (IsVoltage)
                    {
                        SetFrequencySourceStateInfoForVI1(0, 0, -1, 0);
                        SetFrequencySourceStateInfoForVI1(1, 120, -1, 0);
                        SetFrequencySourceStateInfoForVI1(2, 240, -1, 0);
                    }
                    else
                    {
                        SetFrequencySourceStateInfoForVI1(-1, 0, 0, 0);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 1, 120);
                        SetFrequencySourceStateInfoForVI1(-1, 0, 2, 240);
                    }
                    break;
            }
        }

        /// <summary>
        /// Configures one voltage and/or one current source, with -1 skipping that channel. Each
        /// chosen source gets its amplitude symbol as the formula, the given phase and a frequency
        /// action. A call such as (0, 0, 3, 0) therefore sets voltage 0 and current 3 together.
        /// </summary>
        private void SetFrequencySourceStateInfoForVI1(int voltIndex, int vPhaseVal, int currentIndex, int iPhaseVal)
        {
            var grtTest = ((GenericResponseTest)PsTest);

            if (voltIndex > -1)
            {
                SourceInfo oSrcInfo = grtTest.SourceInfo[voltIndex];
                oSrcInfo.ActionInfo.Amplitude.InvariantFormula = Sym_VoltageAmplitude;
                oSrcInfo.ActionInfo.Phase.CurrentValue = vPhaseVal;
                oSrcInfo.FrequencyAction = EFrequencyAction.Action;
            }

            if (currentIndex > -1)
            {
                SourceInfo oSrcInfo = grtTest.SourceInfo[currentIndex];
                oSrcInfo.ActionInfo.Amplitude.InvariantFormula = Sym_CurrentAmplitude;
                oSrcInfo.ActionInfo.Phase.CurrentValue = iPhaseVal;
                oSrcInfo.FrequencyAction = EFrequencyAction.Action;
            }
        }

        /// <summary>
        /// Mixed two-phase layout: voltages sit at 0 and 1 and currents at 2 and 3, so each phase
        /// pairs voltage i with current i + 2. Fault C sets nothing.
        /// </summary>
        private void SetFrequencySourceStateInfoForVI12()
        {
            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetFrequencySourceStateInfoForVI1(0, 0, 2, 0);
                    break;
                case EWizFaultPhase.B:
                    SetFrequencySourceStateInfoForVI1(1, 0, 3, 0);
                    break;
                case EWizFaultPhase.C:
                    break;
                case EWizFaultPhase.AB:
                    SetFrequencySourceStateInfoForVI1(0, 0, 2, 0);
                    SetFrequencySourceStateInfoForVI1(1, 180, 3, 180);
                    break;
            }
        }

        /// <summary>
        /// Mixed three-phase layout: currents follow the three voltages, so phase i pairs voltage i
        /// with current i + 3. For ACB, C (index 2 and 5) receives 240 and B (index 1 and 4)
        /// receives 120.
        /// </summary>
        private void SetFrequencySourceStateInfoForVI123()
        {
            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetFrequencySourceStateInfoForVI1(0, 0, 3, 0);
                    break;
                case EWizFaultPhase.B:
                    SetFrequencySourceStateInfoForVI1(1, 0, 4, 0);
                    break;
                case EWizFaultPhase.C:
                    SetFrequencySourceStateInfoForVI1(2, 0, 5, 0);
                    break;
                case EWizFaultPhase.AB:
                    SetFrequencySourceStateInfoForVI1(0, 0, 3, 0);
                    SetFrequencySourceStateInfoForVI1(1, 180, 4, 180);
                    break;
                case EWizFaultPhase.BC:
                    SetFrequencySourceStateInfoForVI1(1, 0, 4, 0);
                    SetFrequencySourceStateInfoForVI1(2, 180, 5, 180);
                    break;
                case EWizFaultPhase.CA:
                    SetFrequencySourceStateInfoForVI1(2, 0, 5, 0);
                    SetFrequencySourceStateInfoForVI1(0, 180, 3, 180);
                    break;
                case EWizFaultPhase.ABC:
                    SetFrequencySourceStateInfoForVI1(0, 0, 3, 0);
                    SetFrequencySourceStateInfoForVI1(1, 240, 4, 240);
                    SetFrequencySourceStateInfoForVI1(2, 120, 5, 120);
                    break;
                case EWizFaultPhase.ACB:
                    SetFrequencySourceStateInfoForVI1(0, 0, 3, 0);
                    SetFrequencySourceStateInfoForVI1(2, 240, 5, 240);
                    SetFrequencySourceStateInfoForVI1(1, 120, 4, 120);
                    break;
            }
        }

        #endregion Main Source Info Methods

        #region Source Info Utility Methods

        /// <summary>
        /// Returns true unless the function is an amplitude function whose test info reports Is3x0
        /// as false. A null TestInfo casts to null and also returns true. For amplitude functions,
        /// TestInfo is assumed to be a WizAmplitudeElementTestInfoBase.
        /// </summary>
        private bool Is3I0Checked()
        {
            bool Is3I0Checked = true;
            WizAmplitudeElementTestInfoBase oWizAmplitudeElementTestInfoBase = null;
            if (WizardHelper.IsProtectionFunctionAmplitude(ProtectionFunction))
            {
                oWizAmplitudeElementTestInfoBase = (WizAmplitudeElementTestInfoBase)this.CurrentWizElement.TestInfo;
            }

            if (oWizAmplitudeElementTestInfoBase == null)
                return true;

            if (oWizAmplitudeElementTestInfoBase.Is3x0 == false)
                Is3I0Checked = false;
            else
                Is3I0Checked = true;

            return Is3I0Checked;
        }

        private bool IsGroundGroup(EWizGroup eWizGroup)
        {
            return eWizGroup == EWizGroup.Ground || eWizGroup == EWizGroup.NeutralGround || eWizGroup == EWizGroup.ResidualGround;
        }

        /// <summary>
        /// Single-phase, neutral and phase-neutral faults scale the source by the literal formula
        /// "3" as a multiplier. AB, CA, ABC, ACB, and every other value through the default (BC
        /// among them), fix the amplitude at 0.
        /// </summary>
        private void SetAmplitudeFor3I0Unchecked(SourceInfo oSourceInfo)
        {
            switch (Fault)
            {
                case EWizFaultPhase.A:
                case EWizFaultPhase.B:
                case EWizFaultPhase.C:
                case EWizFaultPhase.N:
                case EWizFaultPhase.AN:
                case EWizFaultPhase.BN:
                case EWizFaultPhase.CN:
                    oSourceInfo.AmplitudeAction = EAmplitudeAction.ActionMultiplier;
                    oSourceInfo.ActionInfo.Amplitude.InvariantFormula = "3";
                    break;
                case EWizFaultPhase.AB:
                case EWizFaultPhase.CA:
                case EWizFaultPhase.ABC:
                case EWizFaultPhase.ACB:
                default:
                    oSourceInfo.AmplitudeAction = EAmplitudeAction.Fixed;
                    oSourceInfo.ActionInfo.Amplitude.CurrentValue = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns 120 degrees when the settings are line-neutral volts, or when the input is wired
        /// line-neutral and the settings are in per-unit or percent. Every other case, including a
        /// group without a voltage input configuration and non-VLN units, gets 180.
        /// </summary>
        private double GetVoltagePhaseActionValueForTwoSources()
        {
            if (Group.SettingUnitsV == EWizTestUnitsV.VLN
                || (Group.VoltageInputConfig != null && Group.VoltageInputConfig.Orientation == EVoltOrientation.LineNeutral
                && (Group.SettingUnitsV == EWizTestUnitsV.PU || Group.SettingUnitsV == EWizTestUnitsV.Percent)))
            {
                return 120D;
            }
            return 180D;
        }

        #endregion Source Info Utility Methods

        #region Common Utility Methods

        /// <summary>
        /// Treats the symbol's value as seconds and converts it to the model's display unit, using
        /// the nominal frequency property for the conversion where needed.
        /// </summary>
        protected string GetAbsMinByTimeUnit(string sSymbol)
        {
            return WizardHelper.GetSymbolByTimeUnits(sSymbol, Model.NominalFrequency.PropertyID, EDisplayUnitsTime.Seconds, Model.TimeUnits);
        }

        /// <summary>
        /// Unlike the other method-info lookups in this class, this passes true as the last
        /// argument. A missing method info gives null rather than an exception, so callers must
        /// handle null.
        /// </summary>
        protected WizToleranceInfo GetToleranceInfo(EWizMethodType eMethodType)
        {
            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, eMethodType, true);
            if (oMethodInfo == null) return null;
            return oMethodInfo.GetToleranceInfo(this.Model);
        }

        /// <summary>
        /// Adds the amplitude symbols that match SourceConfigType: one for voltage-only or
        /// current-only, both for mixed. None adds nothing.
        /// </summary>
        protected void AddAmplitude()
        {
            switch (SourceConfigType)
            {
                case EWizSrcConfigType.Voltage:
                    AddVoltageAmplitude();
                    break;
                case EWizSrcConfigType.Current:
                    AddCurrentAmplitude();
                    break;
                case EWizSrcConfigType.VoltageAndCurrent:
                    AddVoltageAmplitude();
                    AddCurrentAmplitude();
                    break;
            }
        }

        /// <summary>
        /// Only single-kind configurations have a symbol. Mixed and None return an empty string.
        /// </summary>
        protected string GetAmplitudeSymbol()
        {
            var sSymbol = string.Empty;
            switch (SourceConfigType)
            {
                case EWizSrcConfigType.Voltage:
                    sSymbol = Sym_VoltageAmplitude;
                    break;
                case EWizSrcConfigType.Current:
                    sSymbol = Sym_CurrentAmplitude;
                    break;
            }
            return sSymbol;
        }

        /// <summary>
        /// Writes the Voltage_Amplitude symbol to the test worksheet as a rounding formula with no
        /// stored value. The line-neutral test checks the model's orientation and only needs the
        /// group's voltage input configuration to exist, not match. For example, a frequency test
        /// voltage of 100 with three voltages on a line-neutral input becomes 57.735, giving
        /// "Round(57.735,2)". Neutral variants such as "V123N" keep the full voltage.
        /// </summary>
        protected void AddVoltageAmplitude()
        {
            var dNominalV = Model.NominalVoltage.Value;
            var bVInputConfig = Group.VoltageInputConfig != null;
            var eOrientation = Model.VoltageOrientation;

            if (ProtectionFunction == EWizProtectionFunction.Overfrequency || ProtectionFunction == EWizProtectionFunction.Underfrequency)
            {
                dNominalV = ((WizFrequencyElementTestInfoBase)CurrentWizElement.TestInfo).TestVoltage.Value;
                // For frequency tests on a grounded-wye input the test voltage is scaled per
                // source: halved for two voltages, divided by √3 for three. For other functions on
                // a grounded-wye input it is divided by √3, e.g. 120 V becomes 69.282 V.
                if (bVInputConfig && eOrientation == EVoltOrientation.LineNeutral)
                {
                    if (IsSourceConfigurationTwoVoltages())
                    {
                        dNominalV = dNominalV / 2.0;
                    }
                    else if (IsSourceConfigurationThreeVoltages())
                    {
                        dNominalV = dNominalV / Math.Sqrt(3.0);
                    }
                }
            }
            else
            {
                if (bVInputConfig && eOrientation == EVoltOrientation.LineNeutral)
                    dNominalV = dNominalV / Math.Sqrt(3);
            }
            string sFormula = string.Empty;
            // The value is first rounded to three decimals and written with InvariantCulture, so
            // the formula always uses a period as the decimal separator whatever the machine's
            // culture.
            sFormula = string.Format(CultureInfo.InvariantCulture, "Round({0},2)", Math.Round(dNominalV, 3));
            
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_VoltageAmplitude, string.Empty, sFormula,
               LocalizedStrings.SR.WizVoltsPhN, true);
        }

        /// <summary>
        /// Writes Current_Amplitude only when a formula is built. Frequency functions use the
        /// element's test current written invariantly, and directional overcurrent uses
        /// "Round(&lt;CT/VT label&gt;*5,3)" built from the group's current input label.
        /// Non-directional overcurrent and every other function write nothing, leaving any
        /// rated-current handling to other code.
        /// </summary>
        protected void AddCurrentAmplitude()
        {
            var sCTVT = WizardHelper.GetCTVTLabel(Group.CurrentInputConfig, this.Model.NominalCurrent.PropertyID);
            var sFormula = string.Empty;
            bool bUseRatedCurrent = false;
            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    var dCurrent = ((WizFrequencyElementTestInfoBase)CurrentWizElement.TestInfo).TestCurrent.Value;
                    sFormula = string.Format(CultureInfo.InvariantCulture, "{0}", dCurrent);
                    break;
                case EWizProtectionFunction.Overcurrent:
                    if (Model.IncludeOcDirectional)
                        sFormula = string.Format("Round({0}*5,3)", sCTVT);
                    else
                        bUseRatedCurrent = true;
                    break;
                default:
                    bUseRatedCurrent = true;
                    break;
            }

            if(!bUseRatedCurrent)
                WizardHelper.AddToWorksheet(TestWorksheet, Sym_CurrentAmplitude, string.Empty, sFormula,
                LocalizedStrings.SR.WizardUnit_Amps, true);
        }
        #endregion Common Utility Methods
    }
}
