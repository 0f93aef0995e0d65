/*
 * Implements the stepped ramp by reusing the pulsed ramp protocol action. MakeAction passes the
 * delta time as the pulse duration, a zero wait, and an initial value of offset plus delta. The
 * constructor registers delta value, delta time and limit as action parameters. Validation
 * requires a positive delta time, checks it against the total sense time, and runs the multipoint
 * ramp checks through the overridable ValidateRamp.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Validations;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampStepped : ResponseTestRampBase
    {
        public override ERampMode RampMode
        {
            get { return ERampMode.Stepped; }
        }

        [XmlElement("delta-time")]
        public FormulaHolderTime DeltaTime
        {
            get { return m_oDeltaTime; }
            set { m_oDeltaTime.CopyFrom(value); }
        }

        /// <summary>
        /// The label is built from the time name with an empty units string.
        /// </summary>
        protected FormulaHolderTime m_oDeltaTime = new FormulaHolderTime(SR.Action_DeltaValue(SR.Time, ""), EDisplayUnitsTime.Seconds);

        public ResponseTestRampStepped()
        {
            AddActionParameter(m_oDeltaValue, "DeltaValue");
            AddActionParameter(m_oDeltaTime, "DeltaTime");
            AddActionParameter(m_oLimitValue, "LimitValue");
        }

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            PtAction act = MakePulsedRamp(cMultipliers);
            PtPulsedRamp pullsedRamp = (PtPulsedRamp)act.Action;

            // Offset and delta are per-point values; e.g. an offset of 10 and a delta of 0.5 give
            // an initial value of 10.5 with a wait of 0.
            double dOffset = GetOffsetAmplitude(ixPoint);
            double dDelta = GetDeltaValue(ixPoint);

            // Set all other start-up conditions to the delta value so that we go there immediately
            SetPulsedRampParameters(pullsedRamp, m_oLimitValue.CurrentValue, dDelta,
                m_oDeltaTime.CurrentValueInSeconds, dOffset, 0, dDelta + dOffset);

            return act;
        }

        internal override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);

            // Verify that the Pause is not zero.
            ValidateParameterGTZero(oResult, m_oDeltaTime.CurrentValue, m_oDeltaTime.Name);

            // ValidateRamp is virtual, so a subclass can replace the multipoint check while
            // keeping the delta time check above.
            ValidateRamp(oResult);
        }

        internal override void ValidateSenseParams(ValidationResult oResult, double dTotalSense)
        {
            base.ValidateSenseParams(oResult, dTotalSense);

            // The delta time stands in the place of the pulse duration here, so it gets the same
            // check against the total sense time.
            ValidateSenseParam(oResult, dTotalSense, DeltaTime);
        }

        protected virtual void ValidateRamp(ValidationResult oResult)
        {
            ValidateMultipointRamp(oResult);
        }
    }
}
