/*
 * Defines a timed response test run over a list of test points, each with its own expected result.
 * The tap value and time dial come from the linked time characteristic when it supplies them, and
 * from local holders otherwise. TapMultiple makes TestPointValueMultiplier return the relay tap
 * value instead of 1. With MaxOnTimeQualifier set to Multiplier, ConfigureAction sets the Action
 * state's duration to a multiple of the point's expected result. When ParentTest is set, the reset
 * duration holder is taken from the parent test and swapped into the action parameter list.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.F6.Validation;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;
using Obsaro.F6.Util;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class ResponseTestMultiple : ResponseTestTimedBase
    {
        #region Constructors

        public ResponseTestMultiple()
        {
            // Registration order fixes each holder's slot in the action parameter lists. The
            // ParentTest setter writes the reset duration at index 3, so that slot must be where
            // m_oResetDuration ends up after base and derived registrations.
            AddActionParameter(m_oMaxOnTime, "MaxOnTime");
            AddActionParameter(m_oResetDuration, null);
            AddActionParameter(m_oTimeDial, "TimeDial");
            AddActionParameter(m_oTapValue, "TapValue");
            // Defaults are a tap value of 1.0 and a maximum on-time of 1.2 times the expected
            // result when the Multiplier qualifier is used.
            m_oTapValue.CurrentValue = 1.0;
            m_oMaxOnTimeMultiplier.CurrentValue = 1.2;
        }

        #endregion

        #region fields

        /// <summary>
        /// Not readonly, because UpdateProperty in the ParentTest setter replaces it with the
        /// parent's holder.
        /// </summary>
        protected FormulaHolderTime m_oResetDuration = new FormulaHolderTime(SR.Action_ResetTime, EDisplayUnitsTime.Seconds);
        /// <summary>
        /// The readonly holders change only through CopyFrom, so their registrations in the action
        /// parameter lists and contexts keep pointing at them.
        /// </summary>
        protected readonly FormulaHolder<String> m_oTimeDial = new FormulaHolder<String>(SR.Action_TimeDialNote, String.Empty);
        protected readonly FormulaHolderPriSec m_oTapValue = new FormulaHolderPriSec();
        protected bool m_bTapMultiple;
        protected EMaxOnTime m_eMaxOnTimeQualifier;
        protected readonly FormulaHolder<double> m_oMaxOnTimeMultiplier = new FormulaHolder<double>();
        protected readonly FormulaOwnerCollection<TestPoint> m_cTestPoints = new FormulaOwnerCollection<TestPoint>();
        #endregion

        // xml support

        public override ETestMode TestMode
        {
            get { return ETestMode.Multiple; }
        }

        [XmlElement("maximum-on-time-multiplier")]
        public  FormulaHolder<double> MaxOnTimeMultiplier
        {
            get { return m_oMaxOnTimeMultiplier; }
            set { m_oMaxOnTimeMultiplier.CopyFrom(value); }
        }

        /// <summary>
        /// Not serialized; the value comes from the parent test through the ParentTest setter.
        /// </summary>
        [XmlIgnore]
        public  FormulaHolderTime ResetDuration
        {
            get { return m_oResetDuration; }
        }

        [XmlElement("time-dial")]
        public FormulaHolder<String> TimeDial
        {
            get { return m_oTimeDial; }
            set { m_oTimeDial.CopyFrom(value); }
        }

        [XmlElement("setting-value")]
        public FormulaHolderPriSec TapValue
        {
            get { return m_oTapValue; }
            set { m_oTapValue.CopyFrom(value); }
        }

        [XmlAttribute("test-points-tap-multiple")]
        public bool TapMultiple
        {
            get { return m_bTapMultiple; }
            set { m_bTapMultiple = value; }
        }

        /// <summary>
        /// DefaultValue makes XmlSerializer omit the attribute when the qualifier is Time.
        /// </summary>
        [XmlAttribute("max-on-time-qualifier"), DefaultValue(EMaxOnTime.Time)]
        public EMaxOnTime MaxOnTimeQualifier
        {
            get { return m_eMaxOnTimeQualifier; }
            set { m_eMaxOnTimeQualifier = value; }
        }

        [XmlArray("test-points"), XmlArrayItem("test-point")]
        public FormulaOwnerCollection<TestPoint> TestPoints
        {
            get { return m_cTestPoints; }
        }

        [XmlIgnore]
        public FormulaHolderBase RelayFunctionTimeDial
        {
            get
            {
                // The characteristic's time dial for the IsUnder side wins when one exists. With
                // no characteristic, or one that returns null, the local m_oTimeDial is used.
                ITimeCharacteristic oChar = TimeCharacteristicElement;
                if (oChar?.TimeDialHolder(TestTimeCharacteristicInfo.IsUnder) == null)
                    return m_oTimeDial;
                return oChar.TimeDialHolder(TestTimeCharacteristicInfo.IsUnder);
            }
        }

        [XmlIgnore]
        public FormulaHolderPriSec RelayFunctionTapValue
        {
            get
            {
                // Uses the same rule as RelayFunctionTimeDial: the characteristic's holder if
                // present, otherwise the local m_oTapValue.
                ITimeCharacteristic oChar = TimeCharacteristicElement;
                if (oChar?.TapValueHolder(TestTimeCharacteristicInfo.IsUnder) == null)
                    return m_oTapValue;
                return oChar.TapValueHolder(TestTimeCharacteristicInfo.IsUnder);
            }
        }

        // UI support 
        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;
                // Set after the base setter so that the tap value uses the ValueType converter
                // from the newly supplied set.
                m_oTapValue.PSConverter = value.TypeConverter(ValueType);
            }
        }

        internal override void ResyncCharacteristicContext()
        {
            // In manual entry the local holders get the test context. With a characteristic linked
            // they are detached by a null context, and the RelayFunction properties return the
            // characteristic's holders instead.
            if (this.TimeCharacteristicElement == null) // manual entry mode
            {
                m_oTapValue.SetContext(m_oContext);
                m_oTimeDial.SetContext(m_oContext);
            }
            else
            {
                m_oTapValue.SetContext(null);
                m_oTimeDial.SetContext(null);
            }
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();
            // Only the display name of the tap value changes with the action type.
            switch (m_eActionType)
            {
                case EActionType.Phase:
                    m_oTapValue.Name = SR.Action_MTAValue;
                    break;
                case EActionType.Freq:
                    m_oTapValue.Name = SR.Action_SetPoint;
                    break;
                default:
                    m_oTapValue.Name = SR.Action_TapValue;
                    break;
            }
        }

        public override GenericResponseTest ParentTest
        {
            set
            {
                // The base setter runs first so that ParentTest is available. The parent's reset
                // duration then replaces the local holder, and index 3 in both parallel lists is
                // updated with the new holder and its property name.
                base.ParentTest = value;
                FormulaContextSupport.UpdateProperty<FormulaHolderTime>(ref m_oResetDuration,
                               this.ParentTest.ResetDuration, m_oContext);
                m_cActionParameters[3] = m_oResetDuration;
                m_cActionParameterPropertyNames[3] = "ResetDuration";
            }
        }

        public override int NumProtocolPoints
        {
            get { return m_cTestPoints.Count; }
        }

        [XmlIgnore]
        public override FormulaOwnerCollection<TestPoint> MultipleTestPoints
        {
            get { return m_cTestPoints; }
        }

        [XmlIgnore]
        public override double TestPointValueMultiplier
        {
            get
            {
                // Example: with TapMultiple on and a relay tap value of 5, the multiplier is 5.
                // With it off the multiplier is 1 whatever the tap value.
                if (!m_bTapMultiple)
                    return 1.0;
                else
                    return RelayFunctionTapValue.CurrentValue;
            }
        }

        // ResponseTestBase overrides

        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // ixPoint must be a valid index into TestPoints.
            return m_cTestPoints[ixPoint].Expected;
        }

        // Response-specific

        // The method to get the test value to use for the action phasors and pickup amplitudes
        protected override double GetTestValue(int ixPoint)
        {
            // The point's value is resolved through GetTestPointValue rather than read raw.
            return GetTestPointValue(m_cTestPoints[ixPoint]);
        }

        // Protest support

        public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
        {
            // Starts from the base maximum and, for a varying source, raises it to cover both the
            // point's action value and the offset value.
            double dAmplitude = base.GetMaximumAmplitudeForSource(ixSource, ixPoint);

            if (IsAmplitudeVaryingSource(ixSource))
            {
                // take into account the setting value changes
                double dPointAmplitude = GetTestPointValue(TestPoints[ixPoint]);

                // Modify dPointAmplitude for ActionMultiplier. 
                // Phase, Preset, and IndividualAction are all accounted for in the line above.
                SourceInfo oSource = m_oTest.SourceInfo[ixSource];
                if(oSource.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
                {
                    // Example: a point value of 3.0 with an action multiplier amplitude of 1.5
                    // gives 4.5, and an offset value of 2.0 then leaves the maximum at 4.5.
                    dPointAmplitude = dPointAmplitude * oSource.ActionInfo.Amplitude.CurrentValue;
                }

                if (dPointAmplitude > dAmplitude)
                    dAmplitude = dPointAmplitude;

                // take into account the offset values
                dPointAmplitude = m_oOffsetValue.CurrentValue;
                if (dPointAmplitude > dAmplitude)
                    dAmplitude = dPointAmplitude;
            }

            return dAmplitude;
        }

        // IFormulaOwner overrides

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // The tap value and time dial get the context here. ResyncCharacteristicContext sets
            // them back to null when a characteristic is linked, so it must run after this call to
            // take effect.
            FormulaContextSupport.SetContexts(oContext,
                new IFormulaOwner[] { m_oTimeDial, m_oTapValue, m_oMaxOnTimeMultiplier, m_cTestPoints });
        }

        // Comparisons
        internal override bool EqualTestConditions(ResponseTestBase oOther)
        {
            if (!base.EqualTestConditions(oOther))
                return false;
            // The cast throws unless oOther is a ResponseTestMultiple. Beyond the base checks,
            // only the maximum on-time multiplier and its qualifier are compared.
            ResponseTestMultiple oMult = (ResponseTestMultiple)oOther;
            if (MaxOnTimeMultiplier.CurrentValue != oMult.MaxOnTimeMultiplier.CurrentValue)
                return false;
            if (MaxOnTimeQualifier != oMult.MaxOnTimeQualifier)
                return false;
            return true;
        }

        protected override void ConfigureAction(ProtestInputReportState oStateMsg,
            EResponseTestState eState, bool bInherit, int ixPoint)
        {
            base.ConfigureAction(oStateMsg, eState, bInherit, ixPoint);

            // Only the Action state with the Multiplier qualifier is changed; otherwise the
            // duration set by the base stands.
            if (eState == EResponseTestState.Action &&
                m_eMaxOnTimeQualifier == EMaxOnTime.Multiplier)
            {
                // The expected result is scaled by 1e6, like the other times sent in these
                // messages, and truncated to ulong. Example: a multiplier of 1.2 and an expected
                // result of 0.5 give 600000.
                ulong dMaxOnTime = (ulong)(m_oMaxOnTimeMultiplier.CurrentValue * GetExpectedResultForPoint(ixPoint).Value.CurrentValue * 1e6);

                oStateMsg.Duration = dMaxOnTime;
            }
        }

        public override bool CanComputeActionPhasors
        {
            get
            {
                // In this class MultipleTestPoints returns the readonly m_cTestPoints, which is
                // created with the object, so this is true.
                return MultipleTestPoints != null;
            }
        }

        /// <summary>
        /// A point index that is negative or past the last point returns 0 rather than throwing.
        /// </summary>
        public override double GetActionPhasorValue(int ixSrc, int ixPoint, bool bAmplitude)
        {
            // No concept of offset for cycle test. We only care about action here
            if (ixPoint < 0 || ixPoint >= MultipleTestPoints.Count)
                return 0;
            
            // This is the uninterpolated relay function-aware value 
            return GetTestPointValue(MultipleTestPoints[ixPoint]);
        }
    }
}
