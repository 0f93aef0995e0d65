/*
 * Holds the settings that derived response tests share: action type, offset value and duration,
 * timer flag, fault phases and a list of named action parameters. It turns these settings into
 * per-state messages for the test hardware. XML properties copy incoming formula holders into the
 * fields created at construction rather than replacing them, so the action-parameter list and the
 * formula contexts keep referring to the same objects. ConfigureState builds the common part of
 * each state message through SetupState or SetupInherit, then hands the message to the derived
 * ConfigureAction. The source queries read m_oTest.SourceInfo by source index, so ParentTest must
 * be assigned before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using SR = Obsaro.F6.LocalizedStrings.SR;


using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

using Obsaro.Units;

using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Implements IFormulaOwner through SetContext, which passes one FormulaContext to every
    /// formula holder this object owns.
    /// </summary>
    public abstract class ResponseTestBase : SerializationBase, IFormulaOwner
    {
        //formula holders
        protected FormulaHolder<double> m_oActionAngleOffset = new FormulaHolder<double>();
        /// <summary>
        /// Parallel to m_cActionParameters: entry i names the holder at entry i. The insert and
        /// remove helpers change both lists together, and EqualTestConditions relies on that
        /// pairing by index.
        /// </summary>
        protected List<string> m_cActionParameterPropertyNames = new List<string>();
        /// <summary>
        /// The constructor places OffsetValue at index 0 and OffsetDuration at index 1; derived
        /// tests may add or insert further holders through the protected helpers.
        /// </summary>
        protected FormulaOwnerCollection<FormulaHolderBase> m_cActionParameters = new FormulaOwnerCollection<FormulaHolderBase>();
        protected FormulaHolderPriSec m_oOffsetValue = new FormulaHolderPriSec();
        /// <summary>
        /// A nonzero offset duration makes the Offset state active (see IsStateActive), which in
        /// turn makes the Action state inherit instead of being set up afresh.
        /// </summary>
        protected FormulaHolderTime m_oOffsetDuration = new FormulaHolderTime(SR.Action_OffsetDuration, EDisplayUnitsTime.Cycles);
        /// <summary>
        /// Set by SetContext; kept so derived code can reach the same context that was pushed into
        /// the holders.
        /// </summary>
        protected FormulaContext m_oContext;

        protected EActionType m_eActionType;
        protected ECanVarySource m_eCanVarySource;
        protected bool m_bEnableTimer;

        protected EFaultPhases m_eFaultPhases;
        /// <summary>
        /// Created in the constructor as a FaultPhasesHolder, so it is never null by the time the
        /// FaultPhases setter calls UpdateDependencies on it.
        /// </summary>
        protected FormulaHolder<string> m_oFaultPhases;

        protected EGenerateFaultSources m_eGenerateFaultSources;

        protected GenericResponseTest m_oTest;

        /// <summary>
        /// Formula holder whose value is not stored but computed on each read from the owning
        /// test's FaultPhases. Neutral phases are shown with G, for example AN gives "A-G" and ABC
        /// gives "A-B-C". None and any unlisted member give an empty string.
        /// </summary>
        class FaultPhasesHolder : PseudoFormulaHolder<string, ResponseTestBase>
        {
            public FaultPhasesHolder(string sSymbol, ResponseTestBase oDataSource)
                : base(sSymbol, oDataSource)
            {

            }

            public override string CurrentValue
            {
                get
                {
                    switch (DataSource.FaultPhases)
                    {
                        case EFaultPhases.AB:
                            return "A-B";
                        case EFaultPhases.BC:
                            return "B-C";
                        case EFaultPhases.CA:
                            return "C-A";
                        case EFaultPhases.AN:
                            return "A-G";
                        case EFaultPhases.BN:
                            return "B-G";
                        case EFaultPhases.CN:
                            return "C-G";
                        case EFaultPhases.ABC:
                            return "A-B-C";
                        default:
                            return string.Empty;
                    }
                }
            }
        }

        [XmlIgnore]
        public abstract bool IsTimerTest { get; }

        public abstract ETestMode TestMode { get; }

        #region XML Serialization

        [XmlAttribute("selected-point-index")]
        public int SelectedPointIndex { get; set; }

        /// <summary>
        /// The setter copies into the existing holder instead of assigning the field. The instance
        /// registered at index 0 of m_cActionParameters therefore stays the one that is serialized
        /// and evaluated.
        /// </summary>
        [XmlElement("offset-value")]
        public FormulaHolderPriSec OffsetValue
        {
            get
            {
                return m_oOffsetValue;
            }
            set
            {
                m_oOffsetValue.CopyFrom(value);
            }
        }

        /// <summary>
        /// Copies into the existing holder for the same reason as OffsetValue; this keeps the entry
        /// at index 1 of the action parameters valid.
        /// </summary>
        [XmlElement("offset-duration")]
        public FormulaHolderTime OffsetDuration
        {
            get
            {
                return m_oOffsetDuration;
            }
            set
            {
                m_oOffsetDuration.CopyFrom(value);
            }
        }

        /// <summary>
        /// Virtual so derived tests can react to action-type changes beyond UpdateActionType.
        /// </summary>
        [XmlAttribute("action-type")]
        public virtual EActionType ActionType
        {
            get
            {
                return m_eActionType;
            }
            set
            {
                // Assigning the current value returns early. This keeps UpdateActionType from
                // renaming holders and from overwriting a CanVarySource that was chosen by hand.
                if (value == m_eActionType)
                    return;

                m_eActionType = value;
                UpdateActionType();
            }
        }

        /// <summary>
        /// A value set here is replaced by UpdateActionType whenever ActionType changes to Current,
        /// Voltage or Freq; for other action types it is left as set.
        /// </summary>
        [XmlAttribute("sources-can-vary")]
        public ECanVarySource CanVarySource
        {
            get
            {
                return m_eCanVarySource;
            }
            set
            {
                m_eCanVarySource = value;
            }
        }

        [XmlAttribute("enable-timer")]
        public bool EnableTimer
        {
            get
            {
                return m_bEnableTimer;
            }
            // Calls EnableTimerChanged on every assignment, even when the value is unchanged; the
            // base hook does nothing.
            set
            {
                m_bEnableTimer = value;
                EnableTimerChanged();
            }
        }

        /// <summary>
        /// DefaultValue lets XmlSerializer omit the attribute when the value is None.
        /// </summary>
        [XmlAttribute("fault-phases")]
        [DefaultValue(EFaultPhases.None)]
        public EFaultPhases FaultPhases
        {
            get
            {
                return m_eFaultPhases;
            }
            set
            {
                // After storing the new value, UpdateDependencies on the fault-phases holder lets
                // formulas that use its "FaultType" symbol see the new text.
                m_eFaultPhases = value;
                m_oFaultPhases.UpdateDependencies();
            }
        }

        [XmlAttribute("generate-fault-sources")]
        [DefaultValue(EGenerateFaultSources.None)]
        public EGenerateFaultSources GenerateFaultSources
        {
            get
            {
                return m_eGenerateFaultSources;
            }
            set
            {
                m_eGenerateFaultSources = value;
            }
        }

        [XmlElement("action-angle-offset")]
        public FormulaHolder<double> ActionAngleOffset
        {
            get
            {
                return m_oActionAngleOffset;
            }
            set
            {
                m_oActionAngleOffset.CopyFrom(value);
            }
        }

        /// <summary>
        /// Reads the numeric value of the GenerateFaultSources enum member directly as a count.
        /// </summary>
        [XmlIgnore]
        public int CurrentSourceCount
        {
            get
            {
                return (int)m_eGenerateFaultSources;
            }
        }

        /// <summary>
        /// Setting this also sets m_oTest, which the source queries and state setup read. It does
        /// not push converters by itself; UpdateActionType does that when a parent is present.
        /// </summary>
        [XmlIgnore]
        public virtual GenericResponseTest ParentTest
        {
            get
            {
                return m_oTest;
            }
            set
            {
                m_oTest = value;
            }
        }

        /// <summary>
        /// The base returns null and ignores assignment, so XmlSerializer writes no element for
        /// tests that do not override it. SetExpected treats null as "not under".
        /// </summary>
        [XmlElement("test-time-characteristic-info")]
        public virtual ResponseTestTimeCharacteristicInfo TestTimeCharacteristicInfo
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion

        /// <summary>
        /// Renames and re-units the offset value from the localized name of the new action type. It
        /// sets CanVarySource for Current, Voltage and Freq only. It then reapplies the parent's
        /// converters, because the offset value's converter depends on ActionValueType, which has
        /// just changed.
        /// </summary>
        protected virtual void UpdateActionType()
        {
            string sTypeName = ActionTypeName;
            string sTypeUnits = ActionTypeUnits;

            m_oOffsetValue.Name = SR.Action_OffsetValue(sTypeName);
            m_oOffsetValue.Units = sTypeUnits;

            switch (m_eActionType)
            {
                case EActionType.Current:
                    m_eCanVarySource = ECanVarySource.Current;
                    break;
                case EActionType.Voltage:
                    m_eCanVarySource = ECanVarySource.Voltage;
                    break;
                case EActionType.Freq:
                    m_eCanVarySource = ECanVarySource.Any;
                    break;
            }

            if (ParentTest != null)
                Converters = ParentTest.Converters;
        }

        /// <summary>
        /// Set-only. The value must not be null, because its TypeConverter is called at once to
        /// pick the offset value's converter for the current action value type.
        /// </summary>
        public virtual CombinedConverters Converters
        {
            set
            {
                m_oOffsetValue.PSConverter = value.TypeConverter(ActionValueType);

                if (MultipleTestPoints != null)
                {
                    // Only a ResponseTestMultiple with TapMultiple set passes true; every other
                    // test passes false.
                    bool bTapMultiple = (this as ResponseTestMultiple)?.TapMultiple ?? false;
                    // Each test point receives the same converters together with this test's
                    // ValueType and ResultType, so a point's display follows the test's action and
                    // result kinds.
                    foreach (TestPoint oPoint in MultipleTestPoints)
                    {
                        oPoint.SetConverters(value, ValueType, ResultType, bTapMultiple);
                    }
                }
            }
        }

        /// <summary>
        /// Registers the offset value and duration as the first two action parameters under fixed
        /// symbols matching their property names, then creates the fault-phases holder under the
        /// symbol "FaultType".
        /// </summary>
        public ResponseTestBase()
        {
            AddActionParameter(m_oOffsetValue, "OffsetValue");
            AddActionParameter(m_oOffsetDuration, "OffsetDuration");

            m_oFaultPhases = new FaultPhasesHolder("FaultType", this);
        }

        /// <summary>
        /// Appends by inserting at the current count, so the holder and its name land at the same
        /// final index.
        /// </summary>
        protected void AddActionParameter(FormulaHolderBase oFormulaHolder, string sPropertyName)
        {
            InsertActionParameter(m_cActionParameters.Count, oFormulaHolder, sPropertyName);
        }

        /// <summary>
        /// Removes from both lists at the same position to keep holders and names aligned.
        /// </summary>
        protected void RemoveActionParameter(int ixPosition)
        {
            m_cActionParameters.RemoveAt(ixPosition);
            m_cActionParameterPropertyNames.RemoveAt(ixPosition);
        }

        /// <summary>
        /// A null property name is still stored in the names list to keep indexes aligned, but the
        /// holder then gets no fixed symbol.
        /// </summary>
        protected void InsertActionParameter(int ixPosition, FormulaHolderBase oFormulaHolder, string sPropertyName)
        {
            m_cActionParameters.Insert(ixPosition, oFormulaHolder);
            m_cActionParameterPropertyNames.Insert(ixPosition, sPropertyName);

            if (sPropertyName != null)
                oFormulaHolder.SetFixedSymbol(sPropertyName);
        }

        /// <summary>
        /// Localized display name of the current action type; UpdateActionType uses it to name the
        /// offset value.
        /// </summary>
        public virtual string ActionTypeName
        {
            get
            {
                return F6Shared.Localizer.EnumString(typeof(EActionType), m_eActionType);
            }
        }

        /// <summary>
        /// Reads the same enum member through its "Units_SYMBOL" variant, giving the units text
        /// that UpdateActionType assigns to the offset value.
        /// </summary>
        public virtual string ActionTypeUnits
        {
            get
            {
                return F6Shared.Localizer.EnumString(typeof(EActionType), m_eActionType, "Units_SYMBOL");
            }
        }

        /// <summary>
        /// Symbols for the current action type; Phase uses the localized degree symbol, and
        /// VoltageFreq, None and any other value give an empty string.
        /// </summary>
        [XmlIgnore]
        public string ActionUnits
        {
            get
            {
                switch (ActionType)
                {
                    case EActionType.Current:
                        return "A";
                    case EActionType.Freq:
                        return "Hz";
                    case EActionType.Phase:
                        return CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL;
                    case EActionType.Voltage:
                        return "V";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the live collection; changing it directly bypasses ActionParameterPropertyNames
        /// and breaks the index pairing.
        /// </summary>
        [XmlIgnore]
        public FormulaOwnerCollection<FormulaHolderBase> ActionParameters
        {
            get
            {
                return m_cActionParameters;
            }
        }

        [XmlIgnore]
        public List<string> ActionParameterPropertyNames
        {
            get
            {
                return m_cActionParameterPropertyNames;
            }
        }

        /// <summary>
        /// The test point type that matches the action type. It selects the offset value's
        /// converter, while ValueType, which derived tests may override, is what the test points
        /// receive.
        /// </summary>
        protected ETestPointType ActionValueType { get { return ActionTypeToTestPointType(m_eActionType); } }

        public virtual ETestPointType ValueType { get { return ActionValueType; } }

        /// <summary>
        /// Maps each action type to its test point type, for example VoltageFreq to VperHz. Any
        /// enum value outside the six handled members throws.
        /// </summary>
        protected static ETestPointType ActionTypeToTestPointType(EActionType eActionType)
        {
            switch (eActionType)
            {
                case EActionType.Current:
                    return ETestPointType.Current;
                case EActionType.Voltage:
                    return ETestPointType.Voltage;
                case EActionType.Phase:
                    return ETestPointType.PhaseAngle;
                case EActionType.Freq:
                    return ETestPointType.Freq;
                case EActionType.VoltageFreq:
                    return ETestPointType.VperHz;
                case EActionType.None:
                    return ETestPointType.None;
                default:
                    throw new Exception("invalid action type");
            }
        }

        /// <summary>
        /// Localized name of the derived test's TestMode.
        /// </summary>
        public virtual string Description
        {
            get
            {
                return F6Shared.Localizer.EnumString(typeof(ETestMode), TestMode);
            }
        }

        /// <summary>
        /// The base returns None, so IsTimeCharacteristic, IsImpedanceTest and IsDifferentialTest
        /// are all false unless a derived test overrides this.
        /// </summary>
        public virtual EFunctionType CharacteristicType
        {
            get { return EFunctionType.None; }
        }

        public virtual string CharacteristicName
        {
            get
            {
                return null;
            }
        }

        public virtual void CopyCharacteristic(ResponseTestBase responseTestBase)
        {
        }

        /// <summary>
        /// The base ignores ixPoint and returns the fixed maximum over the source's states.
        /// </summary>
        public virtual double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            return MaxFixedAmplitudeForSource(ixSource);
        }

        /// <summary>
        /// Starts at 0 and counts the action amplitude only when the source's amplitude action is
        /// Preset. Prefault and reset amplitudes count only when those states are active. Example:
        /// action Preset at 5 and prefault 7 gives 5 when the prefault duration is 0 and 7 when it
        /// is nonzero. A non-preset action with inactive other states gives 0.
        /// </summary>
        protected double MaxFixedAmplitudeForSource(int ixSource)
        {
            double dMaxAmplitude = 0;
            SourceInfo oInfo = m_oTest.SourceInfo[ixSource];
            if (oInfo.AmplitudeAction == EAmplitudeAction.Preset)
                dMaxAmplitude = oInfo.ActionInfo.Amplitude.CurrentValue;

            if (oInfo.PrefaultInfo.Amplitude.CurrentValue > dMaxAmplitude && IsStateActive(EResponseTestState.Prefault))
                dMaxAmplitude = oInfo.PrefaultInfo.Amplitude.CurrentValue;
            if (oInfo.ResetInfo.Amplitude.CurrentValue > dMaxAmplitude && IsStateActive(EResponseTestState.Reset))
                dMaxAmplitude = oInfo.ResetInfo.Amplitude.CurrentValue;

            return dMaxAmplitude;
        }

        /// <summary>
        /// Marks the source as preset when it does not vary along the dimension the action moves:
        /// phase for Phase tests, frequency for Freq tests and amplitude for all others.
        /// </summary>
        public virtual void ConfigureSource(PtDetailedSrcCfg oCfg, int ixSource)
        {
            bool bAmplitudeVaries = IsAmplitudeVaryingSource(ixSource);
            bool bFrequencyVaries = IsFrequencyVaryingSource(ixSource);
            bool bPhaseVaries = IsPhaseVaryingSource(ixSource);

            switch (ActionType)
            {
                case EActionType.Phase:
                    oCfg.Preset = !bPhaseVaries;
                    break;
                case EActionType.Freq:
                    oCfg.Preset = !bFrequencyVaries;
                    break;
                default:
                    oCfg.Preset = !bAmplitudeVaries;
                    break;
            }

            // For Freq tests the base frequency is used exactly when the source's frequency
            // varies. Otherwise the parent test decides from whether all of the source's states
            // share one frequency.
            if (ActionType == EActionType.Freq)
                oCfg.UseBaseFrequency = bFrequencyVaries;
            else
                oCfg.UseBaseFrequency = m_oTest.AllStatesSameFrequency(ixSource);
        }

        internal virtual void ReconcileRelayFunction()
        {
        }

        #region Test Characteristics

        /// <summary>
        /// True for the four function types that CalculateExpected handles through a time
        /// characteristic.
        /// </summary>
        public bool IsTimeCharacteristic
        {
            get
            {
                return (CharacteristicType == EFunctionType.Current
                       || CharacteristicType == EFunctionType.Voltage
                       || CharacteristicType == EFunctionType.Frequency
                       || CharacteristicType == EFunctionType.VperHz);
            }
        }

        #endregion Test Characteristics


        /// <summary>
        /// Looks for an action source of the requested kind: sampled-value sources when
        /// bSampledValues is true, other sources when it is false. Sources that are not action
        /// sources are ignored. Example: a single sampled-value action source gives true for true
        /// and false for false.
        /// </summary>
        public bool HasActionSourceType(bool bSampledValues)
        {
            int iSources = m_oTest.Sources.Count;

            for (int ixSource = 0; ixSource < iSources; ixSource++)
            {
                if (IsActionSource(ixSource))
                {
                    if (m_oTest.Sources[ixSource].IsSVSource)
                    {
                        if (bSampledValues)
                            return true;
                    }
                    else if (!bSampledValues)
                        return true;
                }
            }
            return false;
        }

        internal virtual void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
        }

        /// <summary>
        /// Offset duration may be zero but not negative. Multi-point tests must have at least one
        /// point. Tests with no point collection skip that check.
        /// </summary>
        internal virtual void ValidateParameters(ValidationResult oResult)
        {
            ValidateParameterGEZero(oResult, m_oOffsetDuration);

            if (MultipleTestPoints != null)
            {
                if (MultipleTestPoints.Count == 0)
                    oResult.AddError(EValidationMessages.MustHaveTestPoints);
            }
        }

        protected virtual void EnableTimerChanged()
        {

        }

        /// <summary>
        /// The base accepts only single sensing; derived tests widen this.
        /// </summary>
        public virtual bool AllowsSenseType(ESenseType eType)
        {
            return eType == ESenseType.Single;
        }

        public bool IsImpedanceTest
        {
            get
            {
                return CharacteristicType == EFunctionType.Impedance;
            }
        }

        public bool IsDifferentialTest
        {
            get
            {
                return CharacteristicType == EFunctionType.Differential;
            }
        }

        /// <summary>
        /// Differential tests search in differential mode; every other test has no binary search
        /// mode.
        /// </summary>
        [XmlIgnore]
        public virtual EBinarySearchMode BinarySearchMode
        {
            get { return IsDifferentialTest ? EBinarySearchMode.Differential : EBinarySearchMode.None; }
        }

        /// <summary>
        /// Returns null for non-impedance tests. Otherwise it reads the impedance info through a
        /// ResponseTestSearchBase cast and asks the parent's relay for the matching zone.
        /// </summary>
        public ZoneElementBase ImpedanceZone
        {
            get
            {
                if (!IsImpedanceTest)
                    return null;

                ImpedanceInfo oInfo = (this as ResponseTestSearchBase).ImpedanceInfo;
                return ParentTest.Relay.FindImpedanceZone(oInfo);
            }
        }

        /// <summary>
        /// Passes TestTimeCharacteristicInfo to the relay even when it is null, which it is for
        /// tests that do not override that property.
        /// </summary>
        public ITimeCharacteristic TimeCharacteristicElement
        {
            get
            {
                var oInfo = TestTimeCharacteristicInfo;
                return ParentTest.Relay.FindTimeCharacteristicElement(oInfo);
            }
        }

        /// <summary>
        /// A null characteristic leaves the point's expected value untouched. Otherwise the
        /// expected value is computed from the point's scaled test value and stored with the
        /// point's operation adjusted.
        /// </summary>
        public void SetExpected(TestPoint oPoint, object oCharacteristic)
        {
            if (oCharacteristic == null)
                return;

            bool bUnder = (TestTimeCharacteristicInfo != null) && TestTimeCharacteristicInfo.IsUnder;
            double dfExpected = CalculateExpected(CharacteristicType, oCharacteristic, bUnder, GetTestPointValue(oPoint));

            oPoint.Expected.SetValueAndAdjustOperation(dfExpected);
        }

        /// <summary>
        /// Returns -1 when the characteristic is null, when the function type is not handled, or
        /// when the tap value is missing or zero. Time types use the ratio of test value to tap
        /// value: test 10 with tap 2 asks for the expected time at multiple 5. Impedance asks the
        /// zone directly with the unscaled ratio input.
        /// </summary>
        public static double CalculateExpected(EFunctionType eType, object oCharacteristic, bool bIsUnder, double dTestValue)
        {
            double dfExpected = -1;

            if (oCharacteristic != null)
            {
                switch (eType)
                {
                    case EFunctionType.Current:
                    case EFunctionType.Voltage:
                    case EFunctionType.Frequency:
                    case EFunctionType.VperHz:
                        {
                            ITimeCharacteristic oTimeElement = (ITimeCharacteristic)oCharacteristic;
                            FormulaHolder<double> oOperatingBase = oTimeElement.TapValueHolder(bIsUnder);
                            double dOperatingValue = oOperatingBase?.CurrentValue ?? 0.0;
                            dfExpected = -1;
                            if (dOperatingValue != 0)
                                dfExpected = oTimeElement.GetExpectedTime(dTestValue / dOperatingValue, bIsUnder);
                            break;
                        }
                    case EFunctionType.Impedance:
                        {
                            ZoneElementBase oZone = (ZoneElementBase)oCharacteristic;
                            dfExpected = oZone.GetExpectedValue(dTestValue);
                            break;
                        }
                }
            }
            return dfExpected;
        }

        /// <summary>
        /// double.MinValue marks an unset point and is returned unscaled so it stays recognizable.
        /// Other values are scaled, for example 2.0 with a multiplier of 1.5 gives 3.0.
        /// </summary>
        public double GetTestPointValue(TestPoint oPoint)
        {
            double dfValue = oPoint.Value.CurrentValue;
            if (dfValue != double.MinValue)
            {
                dfValue *= TestPointValueMultiplier;
            }

            return dfValue;
        }

        public double GetTestPointValue(int iIndex)
        {
            // Rejects indexes at or beyond the point count with ArgumentOutOfRangeException before
            // indexing.
            if (iIndex >= MultipleTestPoints.Count)
            {
                throw new ArgumentOutOfRangeException("iIndex");
            }

            TestPoint oPoint = MultipleTestPoints[iIndex];

            return this.GetTestPointValue(oPoint);
        }

        /// <summary>
        /// Multi-point tests return their live collection. Single-point and smooth timed ramp tests
        /// return a new one-element list on each call. Any other test returns an empty list.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<TestPoint> CharacteristicTestPoints
        {
            get
            {
                if (MultipleTestPoints != null)
                    return MultipleTestPoints;

                if (this is ResponseTestSingle)
                    return new List<TestPoint>() { (this as ResponseTestSingle).TestPoint };

                if (this is ResponseTestRampTimedSmooth)
                    return new List<TestPoint>() { (this as ResponseTestRampTimedSmooth).TestPoint };

                return new List<TestPoint>();
            }
        }

        /// <summary>
        /// Every point is evaluated against the parent's current characteristic, so points are left
        /// unchanged when that characteristic is null.
        /// </summary>
        public void SetAllExpected()
        {
            foreach (TestPoint oPoint in CharacteristicTestPoints)
            {
                SetExpected(oPoint, ParentTest.CurrentCharacteristic);
            }
        }

        /// <summary>
        /// An ActionMultiplier with a multiplier of 0 counts as not varying, since the action would
        /// scale the source to zero; Preset never varies; any other amplitude action does.
        /// </summary>
        public bool IsAmplitudeVaryingSource(int ixSource)
        {
            SourceInfo oSrc = m_oTest.SourceInfo[ixSource];
            if (oSrc.AmplitudeAction == EAmplitudeAction.ActionMultiplier && oSrc.ActionInfo.Amplitude.CurrentValue == 0.0)
                return false;

            return oSrc.AmplitudeAction != EAmplitudeAction.Preset;
        }

        /// <summary>
        /// Any phase action except Preset counts as varying.
        /// </summary>
        public bool IsPhaseVaryingSource(int ixSource)
        {
            return m_oTest.SourceInfo[ixSource].PhaseAction != EPhaseAction.Preset;
        }

        /// <summary>
        /// As with amplitude, a zero ActionMultiplier is not varying. Preset and SystemMultiplier
        /// are not varying either, because they do not follow the action value.
        /// </summary>
        public bool IsFrequencyVaryingSource(int ixSource)
        {
            SourceInfo oSrc = m_oTest.SourceInfo[ixSource];
            if (oSrc.FrequencyAction == EFrequencyAction.ActionMultiplier && oSrc.ActionInfo.Frequency.CurrentValue == 0.0)
                return false;

            return (oSrc.FrequencyAction != EFrequencyAction.Preset
                && oSrc.FrequencyAction != EFrequencyAction.SystemMultiplier);
        }

        /// <summary>
        /// A source whose amplitude action is Preset or PresetMultiplier is never an action source,
        /// even if its phase or frequency varies. Otherwise it qualifies by varying amplitude or
        /// frequency, or by varying phase in a Phase test.
        /// </summary>
        public bool IsActionSource(int ixSource)
        {
            SourceInfo oSrc = m_oTest.SourceInfo[ixSource];
            if (oSrc.AmplitudeAction == EAmplitudeAction.Preset || oSrc.AmplitudeAction == EAmplitudeAction.PresetMultiplier)
                return false;

            return IsAmplitudeVaryingSource(ixSource) || (IsPhaseVaryingSource(ixSource) && (ActionType == EActionType.Phase)) ||
                    IsFrequencyVaryingSource(ixSource);
        }

        /// <summary>
        /// Decides whether a source may be varied along a given dimension under the current action
        /// type. Amplitude follows the source kind, frequency is open to all sources in Freq tests,
        /// and phase has the layered rules below.
        /// </summary>
        public bool CanVary(EVaryType eVary, Source oSrc)
        {
            switch (eVary)
            {
                case EVaryType.Amplitude:
                    switch (m_eActionType)
                    {
                        case EActionType.Voltage:
                            return oSrc.IsVoltageSource;
                        case EActionType.Current:
                            return oSrc.IsAnyCurrentSource;
                        case EActionType.VoltageFreq:
                            return oSrc.IsVoltageSource;
                        default:
                            return false;
                    }
                case EVaryType.Freq:
                    switch (m_eActionType)
                    {
                        case EActionType.Freq:
                            return true;
                        case EActionType.VoltageFreq:
                            return oSrc.IsVoltageSource;
                        default:
                            return false;
                    }
                // Asynch tests allow every source, and impedance tests reuse the amplitude rule.
                // Otherwise only Phase tests allow phase variation, limited by CanVarySource.
                // Example: with CanVarySource Voltage, a current source gives false.
                case EVaryType.Phase:
                    {
                        if (this is ResponseTestAsynch)
                            return true;

                        if (IsImpedanceTest)
                            return CanVary(EVaryType.Amplitude, oSrc);

                        if (m_eActionType != EActionType.Phase)
                            return false;

                        if (oSrc.IsVoltageSource)
                            return m_eCanVarySource == ECanVarySource.Any || m_eCanVarySource == ECanVarySource.Voltage;
                        else
                            return m_eCanVarySource == ECanVarySource.Any || m_eCanVarySource == ECanVarySource.Current;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// One protocol point by default; NumResultPoints defaults to the same count.
        /// </summary>
        public virtual int NumProtocolPoints { get { return 1; } }

        /// <summary>
        /// Tests without a point collection are always valid. A multi-point entry is invalid when
        /// its raw value is the double.MinValue marker.
        /// </summary>
        public bool IsProtocolPointValid(int ixPoint)
        {
            FormulaOwnerCollection<TestPoint> oMultipleTestPoints = MultipleTestPoints;
            if (oMultipleTestPoints == null)
                return true;

            return oMultipleTestPoints[ixPoint].Value.CurrentValue != double.MinValue;
        }

        public virtual bool NoMorePointsNeeded(int ixPoint)
        {
            return false;
        }

        public virtual int NumResultPoints { get { return NumProtocolPoints; } }

        [XmlIgnore]
        public virtual FormulaOwnerCollection<TestPoint> MultipleTestPoints
        {
            get
            {
                return null;
            }
        }

        [XmlIgnore]
        public virtual double TestPointValueMultiplier
        {
            get
            {
                return 1.0;
            }
        }

        public void RemoveTestPointAt(int ixPos)
        {
            MultipleTestPoints.RemoveAt(ixPos);
        }

        /// <summary>
        /// A negative position counts back from one past the end. With 3 points, -1 becomes 3
        /// (append) and -2 becomes 2 (before the last point).
        /// </summary>
        public void InsertTestPointAt(TestPoint oPoint, int ixPos)
        {
            FormulaOwnerCollection<TestPoint> oMultTP = MultipleTestPoints;
            if (oMultTP == null)
                throw new InvalidOperationException("Cannot insert test point unless test is a multi-point test");

            if (ixPos < 0)
                ixPos = ixPos + oMultTP.Count + 1;

            oMultTP.Insert(ixPos, oPoint);
        }

        /// <summary>
        /// Sorting is done by the parent; the impedance flag is passed along to it.
        /// </summary>
        public void SortTestPoints()
        {
            if (MultipleTestPoints != null)
                ParentTest.SortTestPoints<TestPoint>(MultipleTestPoints, IsImpedanceTest);
        }

        /// <summary>
        /// A state is active when its duration is nonzero. Offset uses this test's own duration,
        /// while the other timed states use the parent's. Action is always active, and unlisted
        /// states are inactive.
        /// </summary>
        public virtual bool IsStateActive(EResponseTestState eState)
        {
            switch (eState)
            {
                case EResponseTestState.Prefault:
                    return m_oTest.PrefaultDuration.CurrentValue != 0.0;
                case EResponseTestState.Offset:
                    return m_oOffsetDuration.CurrentValue != 0.0;
                case EResponseTestState.Action:
                    return true;
                case EResponseTestState.Extend:
                    return m_oTest.ExtendDuration.CurrentValue != 0.0;
                case EResponseTestState.Reset:
                    return m_oTest.ResetDuration.CurrentValue != 0.0;
            }
            return false;
        }

        /// <summary>
        /// SenseCheckState starts at -1 and only the Action case replaces it, with -6. bInherit
        /// records whether the message holds only inherited action-source entries, so
        /// ConfigureAction can index them the same way.
        /// </summary>
        public void ConfigureState(ProtestInputReportState oStateMsg, int ixPoint, EResponseTestState eState, List<Source> cAltSources)
        {
            bool bInherit = false;

            oStateMsg.SenseCheckState = -1;


            switch (eState)
            {
                case EResponseTestState.Prefault:
                    SetupState(oStateMsg, EResponseTestState.Prefault, m_oTest.PrefaultDuration.CurrentValueInSeconds, ixPoint, cAltSources);
                    break;
                case EResponseTestState.Offset:
                    // The Offset period is set up with the Action source settings but the offset
                    // duration.
                    SetupState(oStateMsg, EResponseTestState.Action, m_oOffsetDuration.CurrentValueInSeconds, ixPoint, cAltSources);
                    break;
                case EResponseTestState.Action:
                    // After an active offset, the Action state inherits what the offset set up and
                    // has duration 0 instead of rebuilding every source.
                    if (IsStateActive(EResponseTestState.Offset))
                    {
                        SetupInherit(oStateMsg, 0.0, ixPoint);
                        bInherit = true;
                    }
                    else
                        SetupState(oStateMsg, eState, 0.0, ixPoint, cAltSources);

                    oStateMsg.SenseCheckState = -6;
                    oStateMsg.TransitionState = -8;
                    break;
                case EResponseTestState.Extend:
                    // Extend always inherits, and it inherits the base frequency even in Freq
                    // tests, where SetupInherit returns before doing so.
                    SetupInherit(oStateMsg, m_oTest.ExtendDuration.CurrentValueInSeconds, ixPoint);
                    oStateMsg.BaseFrequency.SetInherit();
                    oStateMsg.TransitionState = -1;
                    bInherit = true;
                    break;
                case EResponseTestState.Reset:
                    SetupState(oStateMsg, eState, m_oTest.ResetDuration.CurrentValueInSeconds, ixPoint, cAltSources);
                    oStateMsg.TransitionState = -1;
                    break;
            }

            // Runs for every state after the common setup; the derived test adds the
            // action-specific values.
            ConfigureAction(oStateMsg, eState, bInherit, ixPoint);
        }

        /// <summary>
        /// The alternate frequency is always inherited, and the duration is scaled by
        /// HardwareConstants.CONV_S_TO_US and truncated to an unsigned integer.
        /// </summary>
        protected void SetupInherit(ProtestInputReportState oStateMsg, double dDuration, int ixPoint)
        {
            oStateMsg.AlternateFrequency.SetInherit();

            oStateMsg.Duration = (UInt64)(dDuration * HardwareConstants.CONV_S_TO_US);

            // In non-asynch Freq tests the base frequency and sources are not marked inherited and
            // no source entries are added.
            if (ActionType == EActionType.Freq && !(this is ResponseTestAsynch))
                return;

            oStateMsg.BaseFrequency.SetInherit();

            // Adds one inherit entry per action source, in source order. Entry positions in
            // SourceStates therefore differ from test source indexes, and SetActionValues keeps a
            // separate counter for that reason.
            for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
            {
                if (IsActionSource(ixSource))
                {
                    PtSrcState oPtSource = new PtSrcState();
                    oPtSource.FrontPanelLabel = m_oTest.GetEffectiveChannelID(ixSource,ixPoint);
                    oPtSource.Amplitude.SetInherit();
                    oPtSource.Phase.SetInherit();
                    oPtSource.Harmonic.SetInherit();

                    oStateMsg.SourceStates.Add(oPtSource);
                }
            }
        }

        /// <summary>
        /// Builds a full state in which every test source is added in test order, with its
        /// state-specific settings and its own frequency group.
        /// </summary>
        protected void SetupState(ProtestInputReportState oStateMsg, EResponseTestState eState, double dDuration, int ixPoint, List<Source> cAltSources)
        {
            int ilSrcBaseFrequency;
            int ilAltFrequency;
            List<SourceInfo> cAltSourceInfos = new List<SourceInfo>();

            // Freq actions put the offset value as the base frequency and the relay nominal
            // frequency as the alternate, both times 1,000,000 and rounded. For example, 59.5
            // becomes 59500000. Every source is then given 1000000.
            if (ActionType == EActionType.Freq && (eState == EResponseTestState.Action || eState == EResponseTestState.Offset))
            {
                oStateMsg.BaseFrequency.Set((int)Math.Round(1000000 * m_oOffsetValue.CurrentValue));
                oStateMsg.AlternateFrequency.Set((int)Math.Round(1000000 * m_oTest.RelayNominalFrequency));
                ilSrcBaseFrequency = 1000000;
                ilAltFrequency = ilSrcBaseFrequency;
            }
            else
            {
                // Collects the SourceInfo entries of sources listed in cAltSources, so the two
                // groups can get separate base frequencies.
                for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
                {
                    if (cAltSources.Contains(m_oTest.Sources[ixSource]))
                        cAltSourceInfos.Add(m_oTest.SourceInfo[ixSource]);
                }
                ilSrcBaseFrequency = CalculateFrequencyForState(eState, cAltSourceInfos, true);
                ilAltFrequency = CalculateFrequencyForState(eState, cAltSourceInfos, false);

                m_oTest.SetupFrequencies(oStateMsg, ilSrcBaseFrequency, ilAltFrequency);
            }

            oStateMsg.Duration = (UInt64)(dDuration * HardwareConstants.CONV_S_TO_US);
            oStateMsg.NextState = -8;

            for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
            {
                SourceInfo oSrcInfo = m_oTest.SourceInfo[ixSource];
                SourceStateInfo oSrcState = GetSourceState(oSrcInfo, eState);
                // Sources in cAltSources take the frequency computed from that group; all other
                // sources take the frequency computed from the rest.
                int ilFrequency = (cAltSourceInfos.Contains(oSrcInfo) ? ilSrcBaseFrequency : ilAltFrequency);


                m_oTest.AddSource(oStateMsg,
                                m_oTest.GetEffectiveChannelID(ixSource, ixPoint),
                                oSrcState,
                                ilFrequency,
                                oSrcState.Frequency.CurrentValue,
                                m_oTest.GetAmplitudeFactor(ixSource));

                // In Freq action and offset states, a source that does not use the action
                // frequency gets harmonic 1. Its entry is found by its test source index.
                if (ActionType == EActionType.Freq && (eState == EResponseTestState.Action || eState == EResponseTestState.Offset) && !oSrcInfo.ActionFrequencyUsed)
                    oStateMsg.SourceStates[ixSource].Harmonic.Value = 1;
            }
        }

        /// <summary>
        /// Gathers the state frequencies of either the alternate-source group or the remaining
        /// sources and lets the parent reduce them to one base frequency. ConfigureState passes
        /// only Prefault, Action or Reset as eState here, all of which GetSourceState maps.
        /// </summary>
        private int CalculateFrequencyForState(EResponseTestState eState, IEnumerable<SourceInfo> cAltSourceInfos, bool bUseAltSources)
        {
            var cFreqs = m_oTest.SourceInfo.Where(s => (bUseAltSources) ? cAltSourceInfos.Contains(s) : !cAltSourceInfos.Contains(s)).Select(s => GetSourceState(s, eState).Frequency.CurrentValue);

            return m_oTest.CalculateBaseFrequency(cFreqs);
        }

        /// <summary>
        /// The last point and the Action state each select their own next-state and transition
        /// codes; every non-Action state uses -1 for the transition.
        /// </summary>
        public virtual void SetupLastState(ProtestInputReportState oStateMsg, EResponseTestState eState, bool bLastPoint)
        {
            if (bLastPoint)
            {
                oStateMsg.NextState = -5;
                oStateMsg.TransitionState = (eState == EResponseTestState.Action) ? (short)-4 : (short)-1;
            }
            else
            {
                oStateMsg.NextState = -3;
                oStateMsg.TransitionState = (eState == EResponseTestState.Action) ? (short)-2 : (short)-1;
            }
        }

        /// <summary>
        /// Returns null for Offset, Extend and any other state without its own source settings.
        /// </summary>
        protected SourceStateInfo GetSourceState(SourceInfo oInfo, EResponseTestState eState)
        {
            switch (eState)
            {
                case EResponseTestState.Action:
                    return oInfo.ActionInfo;
                case EResponseTestState.Prefault:
                    return oInfo.PrefaultInfo;
                case EResponseTestState.Reset:
                    return oInfo.ResetInfo;
            }
            return null;
        }

        /// <summary>
        /// Freq tests set no amplitude or phase here. Otherwise ixPtSource walks the message's
        /// source entries. When inheriting, only action sources have entries, so non-action sources
        /// are skipped without advancing the counter.
        /// </summary>
        protected void SetActionValues(ProtestInputReportState oStateMsg, bool bInherit, double dActionAmplitude, double dPhaseDelta)
        {
            if (ActionType == EActionType.Freq)
                return;

            int ixPtSource = 0;
            for (int ixSrc = 0; ixSrc < m_oTest.Sources.Count; ixSrc++)
            {
                if (!bInherit || IsActionSource(ixSrc))
                {
                    PtSrcState oPtSource = oStateMsg.SourceStates[ixPtSource++];
                    SourceInfo oSrcInfo = m_oTest.SourceInfo[ixSrc];
                    SourceStateInfo oSrcStateInfo = GetSourceState(oSrcInfo, EResponseTestState.Action);
                    if (IsAmplitudeVaryingSource(ixSrc))
                    {
                        // The amplitude is the action amplitude, times the source multiplier for
                        // ActionMultiplier, times the parent's amplitude factor, then rounded. For
                        // example, 2.0 × 1.5 × 10 gives 30.
                        double dAmplitude = dActionAmplitude;
                        if (oSrcInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
                            dAmplitude *= oSrcInfo.ActionInfo.Amplitude.CurrentValue;
                        dAmplitude *= m_oTest.GetAmplitudeFactor(ixSrc);
                        oPtSource.Amplitude.Set((int)Math.Round(dAmplitude));
                    }
                    if (IsPhaseVaryingSource(ixSrc))
                    {
                        // An ActionDelta source adds the delta to its own action phase, and the
                        // result is scaled by 1E6 and rounded. For example, 10 + 30 gives
                        // 40000000.
                        double dPhaseAmount = dPhaseDelta;
                        if (oSrcInfo.PhaseAction == EPhaseAction.ActionDelta)
                            dPhaseAmount += oSrcStateInfo.Phase.CurrentValue;
                        oPtSource.Phase.Set((int)Math.Round(dPhaseAmount * 1E6));
                    }
                }
            }
        }

        /// <summary>
        /// Sets one context on every action parameter, the fault-phases holder and the angle
        /// offset, so formulas in any of them resolve against the same symbols.
        /// </summary>
        public virtual void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(oContext, m_cActionParameters, m_oFaultPhases, m_oActionAngleOffset);
        }

        /// <summary>
        /// For tests whose result is a time, each expected result is converted to time after
        /// loading. Asynch tests skip point 0, as SetToleranceType also does.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            if (ResultType == ETestPointType.Time)
            {
                for (int ixPoint = 0; ixPoint < NumResultPoints; ixPoint++)
                {
                    if (!(this is ResponseTestAsynch && ixPoint == 0))
                    {
                        GetExpectedResultForPoint(ixPoint).ConvertToTime();
                    }
                }
            }
        }

        /// <summary>
        /// Single-point tests produce a plain value result. Multi-point tests record the point's
        /// scaled test value as well. Impedance tests keep the raw final value as amplitude and,
        /// for an operation result, convert the final value to ohms. The last argument marks phase
        /// tests.
        /// </summary>
        protected virtual ResultInfoBase CreatePrimaryResultForPoint(int ixPoint, double dfFinalValue, EResultOperation eResultOp, double dAbsMinTolerance)
        {
            ExpectedValue oExpectedValue = GetExpectedResultForPoint(ixPoint);
            ResultInfoValue oResult;

            if (MultipleTestPoints == null)
            {
                oResult = new ResultInfoValue();
            }
            else
            {
                ResultInfoTestPointValue oPointValue;
                if (IsImpedanceTest)
                {
                    oPointValue = new ResultInfoImpedanceValue();

                    ((ResultInfoImpedanceValue)oPointValue).Amplitude = dfFinalValue;

                    if (eResultOp == EResultOperation.Operation)
                        dfFinalValue = (this as ResponseTestSearchBase).ImpedanceInfo.CalculateOhms(dfFinalValue);
                }
                else
                {
                    oPointValue = new ResultInfoTestPointValue();
                }
                oPointValue.Value = GetTestPointValue(MultipleTestPoints[ixPoint]);
                oResult = oPointValue;
            }

            oResult.Set(eResultOp, dfFinalValue, oExpectedValue, dAbsMinTolerance, 0.0, (ActionType == EActionType.Phase));

            return oResult;
        }

        /// <summary>
        /// Matches the parent's timers in order with the hardware timer results. It stops when the
        /// results run out, and results beyond the timer count are left unused.
        /// </summary>
        public void ProcessTimerResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers)
        {
            ParentTest.AllocateTimerResults(oResult);

            int ixTimer = 0;
            foreach (PSResponseTestTimer oTimer in ParentTest.Timers)
            {
                if (oTimers.TimerResults.Length <= ixTimer)
                    break;

                oTimer.AddResultToTimer(ixPoint, oTimers.TimerResults[ixTimer++]);
            }
        }

        /// <summary>
        /// Multi-point tests update each point's expected value. Otherwise each result point's
        /// expected value is updated, with point 0 of asynch tests skipped.
        /// </summary>
        internal void SetToleranceType(ETolerance m_eToleranceType, double dAbsMinTolerance)
        {
            FormulaOwnerCollection<TestPoint> cMultipleTestPoints = MultipleTestPoints;

            if (cMultipleTestPoints != null)
            {
                foreach (TestPoint oPoint in cMultipleTestPoints)
                {
                    oPoint.Expected.ToleranceType = m_eToleranceType;
                    oPoint.Expected.SetAbsMin(dAbsMinTolerance);
                }
            }
            else
            {
                for (int ixResult = 0; ixResult < NumResultPoints; ixResult++)
                {
                    if (!(this is ResponseTestAsynch && ixResult == 0))
                    {
                        ExpectedValue oExpectedValue = GetExpectedResultForPoint(ixResult);

                        oExpectedValue.ToleranceType = m_eToleranceType;
                        oExpectedValue.SetAbsMin(dAbsMinTolerance);
                    }
                }
            }
        }

        /// <summary>
        /// Compares offset, timer, action type and parameter count, then parameter text by index.
        /// "TimeDial" and "TapValue" are excluded from the text comparison. The index pairing holds
        /// only when both tests registered their parameters in the same order.
        /// </summary>
        internal virtual bool EqualTestConditions(ResponseTestBase oOther)
        {
            if (OffsetValue.CurrentValue != oOther.OffsetValue.CurrentValue)
                return false;

            if (OffsetDuration.CurrentValue != oOther.OffsetDuration.CurrentValue)
                return false;

            if (EnableTimer != oOther.EnableTimer)
                return false;

            if (ActionType != oOther.ActionType)
                return false;

            if (ActionParameters.Count != oOther.ActionParameters.Count)
                return false;

            for (int ixParam = 0; ixParam < ActionParameters.Count; ixParam++)
            {
                string sProperty = ActionParameterPropertyNames[ixParam];

                if (sProperty != "TimeDial" && sProperty != "TapValue")
                {
                    if (ActionParameters[ixParam].CurrentValueString != oOther.ActionParameters[ixParam].CurrentValueString)
                        return false;
                }
            }
            return true;
        }

        public abstract double GetActionAmplitude(int ixPoint);

        public abstract double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngeIfPresent);

        /// <summary>
        /// Called last by ConfigureState for every state, with bInherit true when the message holds
        /// only inherited action-source entries.
        /// </summary>
        protected abstract void ConfigureAction(ProtestInputReportState oStateMsg, EResponseTestState eState, bool bInherit, int ixPoint);

        public abstract void SetupDetailedConfig(ProtestDetailedConfiguration oCfg);

        public abstract ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError, double dAbsMinTolerance);

        public abstract ETestPointType ResultType { get; }

        /// <summary>
        /// The base gives every point the test's single result type.
        /// </summary>
        public virtual ETestPointType GetResultTypeForPoint(int ixPoint)
        {
            return ResultType;
        }

        public abstract ExpectedValue GetExpectedResultForPoint(int ixPoint);

        /// <summary>
        /// Zero passes; only negative values add an error naming the parameter.
        /// </summary>
        protected void ValidateParameterGEZero(ValidationResult oResult, FormulaHolder<double> oParam)
        {
            if (oParam.CurrentValue < 0.0)
                oResult.AddError(EValidationMessages.MustBePositive, oParam.Name);
        }

        /// <summary>
        /// Unlike ValidateParameterGEZero, zero fails here.
        /// </summary>
        protected void ValidateParameterGTZero(ValidationResult oResult, double dfStepValue, string sStepName)
        {
            if (dfStepValue <= 0.0)
            {
                oResult.AddError(EValidationMessages.MustBeGTZero, sStepName);
            }
        }

        /// <summary>
        /// A total sense time equal to the duration in seconds passes; only a larger one adds an
        /// error.
        /// </summary>
        protected void ValidateSenseParam(ValidationResult oResult, double dTotalSense, FormulaHolderTime oParam)
        {
            if (dTotalSense > oParam.CurrentValueInSeconds)
                oResult.AddError(EValidationMessages.SenseTimesExceedPulse, oParam.Name);
        }

        public virtual bool CanComputeActionPhasors
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasLR
        {
            get
            {
                return false;
            }
        }

        public virtual double GetActionPhasorValue(int ixSrc, int ixPoint, bool bAmplitude)
        {
            return 0;
        }

        public void RemoveAllTestPoints()
        {
            MultipleTestPoints.Clear();
        }

        /// <summary>
        /// For each point, overwrites the lower and/or upper tolerance bound as selected. The
        /// tolerance object is cast according to the point's tolerance type, and any other type is
        /// left unchanged.
        /// </summary>
        public void ApplyAllToleranceValues(ToleranceSelectionInfo oTolInfo)
        {
            foreach (TestPoint oPoint in MultipleTestPoints)
            {
                ExpectedValue oExpected = oPoint.Expected;
                Tolerances oTol = oExpected.Tolerance;

                if (oTolInfo.ApplyMinValue)
                {
                    switch (oExpected.ToleranceType)
                    {
                        case ETolerance.Percent:
                            (oTol as TolerancesPercent).Minus.CurrentValue = oTolInfo.MinValue;
                            break;
                        case ETolerance.Absolute:
                            (oTol as TolerancesAbsolute).Minus.CurrentValue = oTolInfo.MinValue;
                            break;
                        case ETolerance.MinMax:
                            (oTol as TolerancesMinMax).Minus.CurrentValue = oTolInfo.MinValue;
                            break;
                    }
                }

                if (oTolInfo.ApplyMaxValue)
                {
                    switch (oExpected.ToleranceType)
                    {
                        case ETolerance.Percent:
                            (oTol as TolerancesPercent).Plus.CurrentValue = oTolInfo.MaxValue;
                            break;
                        case ETolerance.Absolute:
                            (oTol as TolerancesAbsolute).Plus.CurrentValue = oTolInfo.MaxValue;
                            break;
                        case ETolerance.MinMax:
                            (oTol as TolerancesMinMax).Plus.CurrentValue = oTolInfo.MaxValue;
                            break;
                    }
                }
            }
        }

        public void AddResult(int ixTestPoint, double dActionResult, EResultOperation eResult)
        {
            // An index of -1 means there is no point to record, so nothing is added.
            if (ixTestPoint == -1)
                return;

            TestRun oTestRun = ParentTest.CurrentTestRun;


            // A new result is appended to the run only if no result already exists at this index;
            // otherwise the result already at the index receives the new primary.
            ResultInfoBase oResultInfo = CreatePrimaryResultForPoint(ixTestPoint, dActionResult, eResult, oTestRun.AbsMinTolerance);

            TestPointResult oResult = GetTestPointResultForPoint(ixTestPoint);

            if (oResult == null)
            {
                TestPointResult oResults = new TestPointResult();
                oTestRun.TestPointResults.Add(oResults);
                oResult = oResults;
            }

            oResult.PrimaryResult = oResultInfo;
        }

        /// <summary>
        /// Returns null when there is no current run or the index lies outside its results.
        /// </summary>
        public TestPointResult GetTestPointResultForPoint(int ixPoint)
        {
            TestRun oTestRun = ParentTest.CurrentTestRun;
            if (oTestRun == null)
                return null;

            if ((ixPoint < 0) || (ixPoint >= oTestRun.TestPointResults.Count))
                return null;

            return oTestRun.TestPointResults[ixPoint];
        }

        /// <summary>
        /// No-op hook in the base; derived tests override it.
        /// </summary>
        internal virtual void ResyncCharacteristicContext()
        {
            return;
        }

        /// <summary>
        /// No-op hook in the base; derived tests override it.
        /// </summary>
        internal virtual void PerformAllCalculations()
        {
            return;
        }
    }
}
