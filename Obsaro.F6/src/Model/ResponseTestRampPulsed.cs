/*
 * Implements the pulsed ramp mode of a response test. It adds an initial value, a pulse duration
 * and a wait time to the delta and limit values that the base already holds. The constructor
 * registers all five formula holders as action parameters. MakeAction reads their current values,
 * together with the per-point offset and delta, into a pulsed ramp protocol action. Validation
 * adds a positive pulse duration, the multipoint ramp checks and, except for phase actions, a
 * non-negative initial value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampPulsed : ResponseTestRampBase
    {
        public override ERampMode RampMode
        {
            get { return ERampMode.Pulsed; }
        }

        [XmlElement("initial-value")]
        public FormulaHolder<double> InitialValue
        {
            get { return m_oInitialValue; }
            // The setter copies into the existing holder instead of replacing the field, so the
            // object the constructor registered as an action parameter stays the one that is read
            // and validated.
            set { m_oInitialValue.CopyFrom(value); }
        }

        [XmlElement("pulse-duration")]
        public FormulaHolderTime PulseDuration
        {
            get { return m_oPulseDuration; }
            set { m_oPulseDuration.CopyFrom(value); }
        }

        [XmlElement("wait")]
        public FormulaHolderTime Wait
        {
            get { return m_oWait; }
            set { m_oWait.CopyFrom(value); }
        }

        protected FormulaHolderPriSec m_oInitialValue = new FormulaHolderPriSec();
        protected FormulaHolderTime m_oPulseDuration = new FormulaHolderTime(SR.Action_PulseDuration, EDisplayUnitsTime.Seconds);
        protected FormulaHolderTime m_oWait = new FormulaHolderTime(SR.Action_Wait, EDisplayUnitsTime.Seconds);

        public ResponseTestRampPulsed()
        {
            AddActionParameter(m_oInitialValue, "InitialValue");
            AddActionParameter(m_oPulseDuration, "PulseDuration");
            AddActionParameter(m_oWait, "Wait");
            AddActionParameter(m_oDeltaValue, "DeltaValue");
            AddActionParameter(m_oLimitValue, "LimitValue");
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();

            // The name is built from the action type name, so the label is rebuilt each time the
            // action type changes.
            m_oInitialValue.Name = SR.Action_InitialValue(ActionTypeName);
        }

        public override CombinedConverters Converters
        {
            set
            {
                base.Converters = value;

                // With differential info, the initial value uses the shared percent preset
                // converter; otherwise it uses the converter for the current action value type.
                m_oInitialValue.PSConverter = HasDifferentialInfo ? ResponseTestSearchBase.s_oPercentPresetConverter : value.TypeConverter(ActionValueType);
            }
        }

        public override double GetActionAmplitude(int ixPoint)
        {
            double ret = m_oInitialValue.CurrentValue;

            // The test point value acts as a percentage, e.g. an initial value of 2.0 at a test
            // point of 50 gives 2.0 * 50 / 100 = 1.0.
            if (IsDifferentialTest)
                ret *= DifferentialInfo.TestPoints[ixPoint].Value.CurrentValue / 100.0;

            return ret;
        }

        public override double GetActionPhaseAngle(int ixPoint, bool bIncludeDeltaAngleIfPresent)
        {
            double ret = base.GetActionPhaseAngle(ixPoint, bIncludeDeltaAngleIfPresent);

            // For phase actions the initial value replaces the angle from the base, so
            // bIncludeDeltaAngleIfPresent then has no effect on the result.
            if (this.ActionType == EActionType.Phase)
                ret = m_oInitialValue.CurrentValue;

            return ret;
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            PtAction act = MakePulsedRamp(cMultipliers);
            PtPulsedRamp pullsedRamp = (PtPulsedRamp)act.Action;

            // This amplitude already includes the differential scaling, so the protocol action
            // gets the scaled initial value.
            double dInitialValue = GetActionAmplitude(ixPoint);

            // Argument order is limit, delta, pulse duration, offset, wait, initial value; both
            // times are passed in seconds whatever their display units.
            SetPulsedRampParameters(pullsedRamp,
                m_oLimitValue.CurrentValue,
                GetDeltaValue(ixPoint),
                m_oPulseDuration.CurrentValueInSeconds,
                GetOffsetAmplitude(ixPoint),
                m_oWait.CurrentValueInSeconds,
                dInitialValue
                );

            return act;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);

            // A zero or negative pulse duration is rejected; the wait time gets no range check
            // here.
            ValidateParameterGTZero(oResult, m_oPulseDuration.CurrentValue, m_oPulseDuration.Name);

            ValidateMultipointRamp(oResult);

            // Phase initial values are angles and may be negative, so only non-phase actions must
            // be zero or greater.
            if (ActionType != EActionType.Phase)
                ValidateParameterGEZero(oResult, m_oInitialValue);
        }

        internal override void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
            base.ValidateSenseParams(oResult, dTotalSense);

            // The pulse duration is also checked against the total sense time given by the caller.
            ValidateSenseParam(oResult, dTotalSense, PulseDuration);
        }

        public void AddResult(double dActionResult, EResultOperation eResult)
        {
            // A current test run must exist on the parent test; each call appends a new point
            // result rather than updating an earlier one.
            TestRun oRun = ParentTest.CurrentTestRun;
            TestPointResult oPointResult = new TestPointResult();
            oRun.TestPointResults.Add(oPointResult);

            oPointResult.PrimaryResult = new ResultInfoValue();
            ((ResultInfoValue)oPointResult.PrimaryResult).Set(eResult, dActionResult, this.ExpectedValue, oRun.AbsMinTolerance, 0, this.ActionType == EActionType.Phase);
        }
    }
}
