/*
 * Defines a response test that drives two ramps in one hardware action and reports two result
 * points. The constructor registers four extra parameters after the inherited ones.
 * UpdateActionType and the Converters setter keep the second ramp's names, units and converters in
 * line with the first ramp's. MakeAction reads every parameter through CurrentValue to fill the
 * first and second ramp of one double-ramp action. Validation checks the second delta time and the
 * second ramp's range, and ProcessResults hands the second limit to the inherited double-ramp
 * processing, whose points 0 and 1 map to ExpectedValue and ExpectedValue2.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampDoubleStepped : ResponseTestRampStepped
    {
        protected readonly FormulaHolderTime m_oWait = new FormulaHolderTime(SR.Action_Wait, EDisplayUnitsTime.Cycles);
        protected readonly FormulaHolderTime m_oDeltaTime2 = new FormulaHolderTime(SR.Action_DeltaValue(SR.Time, " #2"), EDisplayUnitsTime.Cycles);
        protected readonly FormulaHolderPriSec m_oDeltaValue2 = new FormulaHolderPriSec();
        protected readonly FormulaHolderPriSec m_oLimitValue2 = new FormulaHolderPriSec();
        /// <summary>
        /// Stays null unless F6Dispatcher.IncludeF6TesTFeatures is set; when it is created, it
        /// exposes the second expected value's Value under the synonym EXP2.
        /// </summary>
        private SynonymFormulaHolder<double> m_oEXP2;
        private ExpectedValue m_oExpectedValue2 = new ExpectedValue(false);

        public override ERampMode RampMode
        {
            get { return ERampMode.DoubleStepped; }
        }

        public ResponseTestRampDoubleStepped()
        {
            // These are appended after the parameters the base constructor registered, in this
            // order: wait, second delta value, second delta time, second limit.
            AddActionParameter(m_oWait, "Wait");
            AddActionParameter(m_oDeltaValue2, "DeltaValue2");
            AddActionParameter(m_oDeltaTime2, "DeltaTime2");
            AddActionParameter(m_oLimitValue2, "LimitValue2");

            if (F6Dispatcher.IncludeF6TesTFeatures)
            {
                m_oEXP2 = new SynonymFormulaHolder<double>("EXP2", m_oExpectedValue2.Value);
            }

            // Renames the inherited delta time so that the two ramps' times read as #1 and #2.
            m_oDeltaTime.Name = SR.Action_DeltaValue(SR.Time, " #1");
        }

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // Passes the formula context to the second expected value and the EXP2 holder as well
            // as to the inherited holders.
            FormulaContextSupport.SetContexts(oContext, m_oExpectedValue2, m_oEXP2);
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            if (F6Dispatcher.IncludeF6TesTFeatures)
            {
                // Rebuilds the EXP2 synonym after deserialization. Like the constructor, it binds to
                // m_oExpectedValue2.Value.
                FormulaContextSupport.UpdateProperty(ref m_oEXP2, new SynonymFormulaHolder<double>("EXP2", m_oExpectedValue2.Value), m_oContext);
            }
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();
            string eActionTypeName = ActionTypeName;
            m_oDeltaValue.Name = SR.Action_DeltaValue(eActionTypeName, " #1");
            m_oDeltaValue2.Name = SR.Action_DeltaValue(eActionTypeName, " #2");
            // The second delta and limit copy the first ramp's units each time the action type
            // changes, so both ramps are always shown in the same units.
            m_oDeltaValue2.Units = m_oDeltaValue.Units;
            m_oLimitValue.Name = SR.Action_LimitValue(SR.Ramp + " 1");
            m_oLimitValue2.Name = SR.Action_LimitValue(SR.Ramp + " 2");
            m_oLimitValue2.Units = m_oLimitValue.Units;
        }

        public override CombinedConverters Converters
        {
            set
            {
                // Base is set first so the inherited holders get their converters. The second
                // delta and limit use the action-value converter and the second expected value
                // uses the result converter, matching their first-ramp counterparts.
                base.Converters = value;
                m_oDeltaValue2.PSConverter = value.TypeConverter(ActionValueType);
                m_oLimitValue2.PSConverter = value.TypeConverter(ActionValueType);
                m_oExpectedValue2.PSConverter = value.TypeConverter(ResultType);
            }
        }

        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            // Index 0 is the first ramp's result and 1 the second's, matching NumResultPoints of
            // 2; any other index throws.
            switch(ixPoint)
            {
                case 0: return ExpectedValue;
                case 1: return ExpectedValue2;
                default:
                    throw new ArgumentException("point index must be 0 or 1 for double ramp tests");
            }
        }

        public override double GetActionAmplitude(int ixPoint)
        {
            // Ignores ixPoint, so both points report offset plus first delta: offset 10 and delta
            // 2 give 12, the same value passed as the last argument for ramp 1 in MakeAction.
            return m_oOffsetValue.CurrentValue + m_oDeltaValue.CurrentValue;
        }

        [XmlElement("wait")]
        public FormulaHolderTime Wait
        {
            get { return m_oWait; }
            set { m_oWait.CopyFrom(value); }
        }

        [XmlElement("delta-value-2")]
        public FormulaHolderPriSec DeltaValue2
        {
            get { return m_oDeltaValue2; }
            set { m_oDeltaValue2.CopyFrom(value); }
        }

        [XmlElement("delta-time-2")]
        public FormulaHolderTime DeltaTime2
        {
            get { return m_oDeltaTime2; }
            set { m_oDeltaTime2.CopyFrom(value); }
        }

        [XmlElement("limit-value-2")]
        public FormulaHolderPriSec LimitValue2
        {
            get { return m_oLimitValue2; }
            set { m_oLimitValue2.CopyFrom(value); }
        }

        [XmlElement("expected-value-2")]
        public ExpectedValue ExpectedValue2
        {
            get { return m_oExpectedValue2; }
            set { m_oExpectedValue2 = value; }
        }

        public override int NumResultPoints
        {
            get { return 2; }
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            EPtActionType iActionType;
            // Without multipliers the pulse type follows the action type; with multipliers only
            // amplitude actions are accepted, and phase or frequency throw ArgumentException.
            if (cMultipliers == null)
            {
                switch (ActionType)
                {
                    case EActionType.Phase: iActionType = EPtActionType.PhasePulseDoubleRamp; break;
                    case EActionType.Freq: iActionType = EPtActionType.FrequencyPulseDoubleRamp; break;
                    default: iActionType = EPtActionType.AmplitudePulseDoubleRamp; break;
                }
            }
            else
            {
                switch (ActionType)
                {
                    case EActionType.Phase:
                    case EActionType.Freq:
                        throw new ArgumentException("multipliers only valid on amplitude actions");
                    default: iActionType = EPtActionType.ScaleAmplitudePulseDoubleRamp; break;
                }
            }

            var oAction = new PtAction(iActionType);
            if (cMultipliers != null)
            {
                ((PtScaledDoubleRamp)oAction.Action).AmplitudeScales = cMultipliers;
            }
            PtDoubleRamp oRamp = (PtDoubleRamp)oAction.Action;

            // Ramp 1 takes the first limit, delta and delta time, and ramp 2 the second set; the
            // last argument is the start amplitude for ramp 1 and 0 for ramp 2.
            SetPulsedRampParameters(oRamp.Ramp1, m_oLimitValue.CurrentValue,
                m_oDeltaValue.CurrentValue, m_oDeltaTime.CurrentValueInSeconds,
                0.0, 0.0,
                m_oOffsetValue.CurrentValue + m_oDeltaValue.CurrentValue);

            SetPulsedRampParameters(oRamp.Ramp2, m_oLimitValue2.CurrentValue,
                m_oDeltaValue2.CurrentValue, m_oDeltaTime2.CurrentValueInSeconds,
                0.0, 0.0, 0.0);

            oRamp.Start2at1 = true;
            // The wait in seconds is scaled by HardwareConstants.CONV_S_TO_US and rounded to the
            // nearest whole count before the cast to long.
            oRamp.Wait = (long)Math.Round(m_oWait.CurrentValueInSeconds * HardwareConstants.CONV_S_TO_US);
            return oAction;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);
            // The second delta time must be positive, and ValidateRampParameters checks the second
            // delta against the span between the two limits.
            ValidateParameterGTZero(oResult, m_oDeltaTime2.CurrentValue, m_oDeltaTime2.Name);
            ValidateTestParameters.ValidateRampParameters(oResult,
                m_oLimitValue.CurrentValue, m_oLimitValue2.CurrentValue,
                m_oDeltaValue2.CurrentValue, m_oDeltaValue2.Name);
        }

        internal override void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
            base.ValidateSenseParams( oResult, dTotalSense );
            // Adds the second delta time to the sense checks made against dTotalSense.
            ValidateSenseParam(oResult, dTotalSense, DeltaTime2 );
        }

        public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, 
            ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, 
            short iFinalState, bool bHasSourceError, double dAbsMinTolerance)
        {
            // The second limit is the only value this class adds to the inherited double-ramp
            // processing.
            return ProcessDoubleRamp(ixPoint, oResult,
                oTimers, oMeas, iFinalState, bHasSourceError, dAbsMinTolerance, m_oLimitValue2.CurrentValue);
        }
    }
}
