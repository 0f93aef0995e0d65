/*
 * Models a stepped ramp test that raises voltage and frequency together and judges the measured
 * volts-per-hertz ratio. The voltage side uses the base-class offset, delta, limit and delta-time
 * holders, while this class adds the frequency holders and the two rates, and registers them as
 * action parameters in the constructor. MakeAction builds one pulsed action carrying a voltage
 * ramp and a frequency ramp from those values. ProcessResults turns the measured values into a
 * ratio plus separate voltage and frequency results. When one parameter is edited,
 * CalculateParametersValue updates its paired values and limits, and then re-derives the expected
 * voltage and frequency by stepping the ramp.
 */
using Obsaro.F6.LocalizedStrings;
using System;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.F6.Protocol;
using Obsaro.F6.Validation.Messages;
using SR = Obsaro.F6.LocalizedStrings.SR;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using CysaRo.Util;
using Obsaro.Units;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    public class ResponseTestRampVperHz : ResponseTestRampStepped
    {
        #region Members

        /// <summary>
        /// If you are going to change this too, make sure to change m_oOffsetValue of parent class Ramp Test
        /// The Offset Volts per hertz.
        /// </summary>
        [XmlAttribute("offset-volts-per-hertz")]
        public double OffsetVoltsPerHertz { get; set; }

        /// <summary>
        /// If you are going to change this too, make sure to change m_oLimitValue of parent class Ramp Test
        /// The Limit Volts to hertz.
        /// </summary>
        [XmlAttribute("volts-per-hertz-limit")]
        public double VoltsPerHertzLimit { get; set; }

        protected readonly FormulaHolder<double> m_oOffsetFrequency = new FormulaHolder<double>("OffsetFrequency", SR.EActionType_Freq_Units);
        /// <summary>
        /// The Offset frequency
        /// </summary>
        [XmlElement("offset-frequency")]
        public FormulaHolder<double> OffsetFrequency 
        {
            get { return m_oOffsetFrequency; }
            // The setter copies into the readonly holder instead of replacing it, so the instance
            // registered by AddActionParameter in the constructor stays the one in use; the other
            // formula-holder properties follow the same pattern.
            set { m_oOffsetFrequency.CopyFrom(value); }
        }

        protected readonly FormulaHolderPriSec m_oVoltageRate = new FormulaHolderPriSec();
        /// <summary>
        /// The Voltage rate per second
        /// </summary>
        [XmlElement("voltage-rate")]
        public FormulaHolderPriSec VoltageRate 
        {
            get { return m_oVoltageRate; }
            set { m_oVoltageRate .CopyFrom(value); }
        }

        /// <summary>
        /// Its units are the literal "Hz/s", while the frequency holders around it take their units
        /// from the localized frequency string.
        /// </summary>
        protected readonly FormulaHolder<double> m_oFrequencyRate = new FormulaHolder<double>("FrequencyRate", "Hz/s");
        /// <summary>
        /// The frequency rate per second
        /// </summary>
        [XmlElement("frequency-rate")]
        public FormulaHolder<double> FrequencyRate 
        {
            get { return m_oFrequencyRate; }
            set { m_oFrequencyRate.CopyFrom(value); }
        }

        protected readonly FormulaHolder<double> m_oDeltaFrequency = new FormulaHolder<double>("DeltaFrequency", SR.EActionType_Freq_Units);
        /// <summary>
        /// The Delta Frequency
        /// </summary>
        [XmlElement("delta-frequency")]
        public FormulaHolder<double> DeltaFrequency
        {
            get { return m_oDeltaFrequency; }
            set { m_oDeltaFrequency.CopyFrom(value); }
        }

        protected readonly FormulaHolder<double> m_oFrequencyLimit = new FormulaHolder<double>("FrequencyLimit", SR.EActionType_Freq_Units);
        /// <summary>
        /// The frequency limit
        /// </summary>
        [XmlElement("frequency-limit")]
        public FormulaHolder<double> FrequencyLimit
        {
            get { return m_oFrequencyLimit; }
            set { m_oFrequencyLimit.CopyFrom(value); }
        }

        private ExpectedValue m_oExpectedValueVoltage = new ExpectedValue(false);
        /// <summary>
        /// Expected value for Voltage
        /// </summary>
        [System.Xml.Serialization.XmlElement("expected-value-voltage")]
        public ExpectedValue ExpectedValueVoltage
        {
            get { return m_oExpectedValueVoltage; }
            // Unlike the formula holders, the expected values are replaced by reference, so a
            // caller that assigns one gets that exact object used for point 1 (voltage) or point 2
            // (frequency).
            set { m_oExpectedValueVoltage = value; }
        }

        private ExpectedValue m_oExpectedValueFrequency = new ExpectedValue(false);
        /// <summary>
        /// Expected Value for frequency
        /// </summary>
        [XmlElement("expected-value-frequency")]
        public ExpectedValue ExpectedValueFrequency
        {
            get { return m_oExpectedValueFrequency; }
            set { m_oExpectedValueFrequency = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Each holder is registered under the same name that CalculateParametersValue switches on,
        /// except that the voltage-side names (OffsetValue, DeltaValue, LimitValue, DeltaTime) come
        /// from the base class.
        /// </summary>
        public ResponseTestRampVperHz()
        {
            AddActionParameter(m_oOffsetFrequency, "OffsetFrequency");
            AddActionParameter(m_oVoltageRate, "VoltageRate");
            AddActionParameter(m_oDeltaFrequency, "DeltaFrequency");
            AddActionParameter(m_oFrequencyRate, "FrequencyRate");
            AddActionParameter(m_oFrequencyLimit, "FrequencyLimit");
        }

        #endregion

        #region Properties
        public override ERampMode RampMode
        {
            get { return ERampMode.VperHz;}
        }
        public override ETestPointType ResultType 
        {
            get{return ETestPointType.VperHz;}
        }
        /// <summary>
        /// Three results are produced: point 0 is the ratio, point 1 the voltage and point 2 the
        /// frequency, matching GetExpectedResultForPoint and ProcessResults.
        /// </summary>
        public override int NumResultPoints 
        {
            get{return 3;}
        }

        public override ETestPointType GetResultTypeForPoint(int ixPoint)
        {
            switch(ixPoint)
            {
                case 1:
                    return ETestPointType.Voltage;
                case 2:
                    return ETestPointType.Freq;
                default:
                    // Point 0 and any index other than 1 or 2 fall through to the base
                    // implementation.
                    return base.GetResultTypeForPoint (ixPoint);
            }
        }
        public override CombinedConverters Converters
        {
            set
            {
                // The base setter runs first. Then the frequency converter goes only to the
                // frequency expectation, and the voltage converter goes to every voltage-valued
                // holder, including the base offset, delta and limit.
                base.Converters = value;

                ExpectedValueFrequency.PSConverter = value.FreqConverter;
                ExpectedValueVoltage.PSConverter = value.VoltageConverter;
                m_oVoltageRate.PSConverter = value.VoltageConverter;
                m_oLimitValue.PSConverter = value.VoltageConverter;
                m_oOffsetValue.PSConverter = value.VoltageConverter;
                m_oDeltaValue.PSConverter = value.VoltageConverter;
            }
        }

        public override ExpectedValue GetExpectedResultForPoint(int ixPoint)
        {
            switch(ixPoint)
            {
                case 0:
                    return ExpectedValue;
                case 1:
                    return ExpectedValueVoltage;
                case 2:
                    return ExpectedValueFrequency;
                default:
                    // Only indexes 0 to 2 are accepted, so a caller asking for a point beyond
                    // NumResultPoints gets an exception instead of a fallback.
                    throw new ArgumentException("point index must be 0, 1 or 2 for VphHz ramp test");
            }
        }
        #endregion

        #region Methods

        protected override PtAction MakeAction(int ixPoint, List<int> cMultipliers)
        {
            PtAction oAction = new PtAction (EPtActionType.AmplitudeFrequencyPulseRamp);

            // The cast relies on an AmplitudeFrequencyPulseRamp action carrying PtDoubleRamp data;
            // any other payload type makes it throw InvalidCastException.
            PtDoubleRamp oActionData = (PtDoubleRamp) oAction.Action;

            // Ramp 1 is the voltage ramp, built from the base limit, delta, delta time and offset;
            // ramp 2 below passes the frequency counterparts in the same argument order with the
            // same shared delta time.
            SetPulsedRampParameters( oActionData.Ramp1,
                                   m_oLimitValue.CurrentValue,
                                   m_oDeltaValue.CurrentValue,
                                   m_oDeltaTime.CurrentValueInSeconds, m_oOffsetValue.CurrentValue,
                                   0.0, m_oOffsetValue.CurrentValue); // offsetValue

            SetPulsedRampParameters( oActionData.Ramp2,
                                   m_oFrequencyLimit.CurrentValue,
                                   m_oDeltaFrequency.CurrentValue,
                                   m_oDeltaTime.CurrentValueInSeconds, OffsetFrequency.CurrentValue,
                                   0.0, OffsetFrequency.CurrentValue);

            oActionData.Start2at1 = false;
            oActionData.Wait = 0;

            return oAction;
        }

        /// <summary>
        /// This function processes the results and generates the proper results for the test point.
        /// In addition to that, it sets the final state of the test point based on results
        /// </summary>
        public override ResultInfoBase ProcessResults(int ixPoint, TestPointResult oResult, 
            ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState,
            Boolean bHasSourceError, double dAbsMinTolerance)
        {
            EResultOperation eVoltsPerHertzResult = EResultOperation.Undefined;
            double dVoltageResult= 0;
            double dFrequencyResult = 0;
            double dVoltsPerHerzFactor = 0.0;

            // The values stay zero, and the outcome carries the failure, when there is a source
            // error, when no action result was reported, or when the result is anything other than
            // Operation.
            if (bHasSourceError)
            {
                eVoltsPerHertzResult = EResultOperation.SourceError;
            }
            else if (oMeas.ActionResults.Length > 0)
            {
                PtActionResult  oActionResult = oMeas.ActionResults[0];

                eVoltsPerHertzResult = ActionResult(oActionResult, iFinalState);

                if (eVoltsPerHertzResult == EResultOperation.Operation)
                {
                    // Voltage is taken from the action result's InitialValue and frequency from
                    // its FinalValue, each divided by 1e6 and by the normalisation factor. For
                    // example, an InitialValue of 110e6 and a FinalValue of 55e6 with factor 1
                    // give 110 V, 55 Hz and a ratio of 2.
                    dVoltageResult = oActionResult.InitialValue / 1e6 / m_dNormFactor;
                    dFrequencyResult = oActionResult.FinalValue / 1e6 / m_dNormFactor;
                    dVoltsPerHerzFactor = dVoltageResult / dFrequencyResult;
                }
            }

            // Only the ratio result is returned. The voltage and frequency results are appended
            // directly to the current test run and inherit its pass/fail, so they never pass or
            // fail on their own.
            ResultInfoBase oPrimaryResult = CreatePrimaryResultForPoint(0, dVoltsPerHerzFactor, eVoltsPerHertzResult, dAbsMinTolerance);

            TestPointResult oRpresult = new TestPointResult();
            TestPointResult oRpresult2 = new TestPointResult();

            oRpresult.PrimaryResult = CreatePrimaryResultForPoint(1, dVoltageResult, eVoltsPerHertzResult, dAbsMinTolerance);
            oRpresult.PrimaryResult.PassFail = oPrimaryResult.PassFail;
            m_oTest.CurrentTestRun.TestPointResults.Add(oRpresult);

            oRpresult2.PrimaryResult = CreatePrimaryResultForPoint(2, dFrequencyResult, eVoltsPerHertzResult, dAbsMinTolerance);
            oRpresult2.PrimaryResult.PassFail = oPrimaryResult.PassFail;
            m_oTest.CurrentTestRun.TestPointResults.Add(oRpresult2);

            return oPrimaryResult;
        }


        /// <summary>
        /// Calculates the parameters value.
        /// </summary>
        /// <param name="sPropertyName">Name of the s property.</param>
        /// <param name="dNewValue">The d new value.</param>
        public void CalculateParametersValue(string sPropertyName, double dNewValue)
        {
            // Each case updates the values tied to the edited one: a delta and its rate are linked
            // through the delta time, and the limits come from the step count. For example, a
            // DeltaValue of 0.01 V with a delta time of 1 s sets VoltageRate to 0.01 V/s.
            // Unmatched names change nothing here.
            switch (sPropertyName)
            {
                case "OffsetValue":
                    // OffsetValue triggers only the voltage-limit recomputation, while LimitValue,
                    // DeltaFrequency and FrequencyLimit trigger only the frequency-limit
                    // recomputation.
                    OffsetVoltsPerHertz = dNewValue / m_oOffsetFrequency.CurrentValue;
                    CalculateLimitValue(true, false);
                    break;
                case "OffsetFrequency":
                    OffsetVoltsPerHertz = m_oOffsetValue.CurrentValue / dNewValue;
                    CalculateLimitValue(false, true);
                    break;
                case "DeltaTime":
                    m_oVoltageRate.SetCurrentValueAndClearFormula(m_oDeltaValue.CurrentValue/dNewValue);
                    break;
                case "DeltaValue":
                    m_oVoltageRate.SetCurrentValueAndClearFormula(dNewValue / m_oDeltaTime.CurrentValueInSeconds);
                    CalculateLimitValue(true, true);
                    break;
                case "VoltageRate":
                    m_oDeltaValue.SetCurrentValueAndClearFormula(dNewValue * m_oDeltaTime.CurrentValueInSeconds);
                    break;
                case "LimitValue":
                    CalculateLimitValue(false, true);
                    break;
                case "DeltaFrequency":
                    FrequencyRate.CurrentValue = dNewValue / m_oDeltaTime.CurrentValueInSeconds;
                    CalculateLimitValue(false, true);
                    break;
                case "FrequencyRate":
                    m_oDeltaFrequency.SetCurrentValueAndClearFormula(dNewValue * m_oDeltaTime.CurrentValueInSeconds);
                    break;
                case "FrequencyLimit":
                    CalculateLimitValue(false, true);
                    break;
            }
            // This runs after every call, including unmatched names, so the expected voltage and
            // frequency always track the current expected ratio.
            CalculateExpectedVoltageFrequency(ExpectedValue.Value.CurrentValue);
        }

        /// <summary>
        /// Starts at the offset voltage and frequency and adds one voltage delta and one frequency
        /// delta per step, with at most iSteps + 1 increments. It stops once the ratio reaches the
        /// target in the direction the target lies from the start ratio.
        /// </summary>
        public void CalculateExpectedVoltageFrequency(double dNewValue)
        {
            
            int iSteps = GetNoOfSteps();

            double dCurrentVperHz = 0.0;
            double dExpectedVperHzFactor = 0.0;     

            double dVoltage = m_oOffsetValue.CurrentValue;
            double dFrequency = m_oOffsetFrequency.CurrentValue;

            dExpectedVperHzFactor = dCurrentVperHz = dVoltage / dFrequency;

            double _dNewValue = dNewValue;

            for (int i = 0; i <= iSteps; i++)
            {
                // When the target is above the start ratio, the loop stops as soon as the ratio is
                // within 0.00005 below the target or above it. When the target is below, it stops
                // only once the ratio has dropped more than 0.00005 under the target. When the
                // target equals the start ratio, the offset values are kept.
                if (_dNewValue > dExpectedVperHzFactor)
                {
                    if ((dCurrentVperHz - _dNewValue) > -0.00005)
                        break;
                }
                else if (_dNewValue < dExpectedVperHzFactor)
                {
                    if ((dCurrentVperHz - _dNewValue) < -0.00005)
                        break;
                }
                else
                {
                    break;
                }
                dVoltage += m_oDeltaValue.CurrentValue;
                dFrequency += m_oDeltaFrequency.CurrentValue;
                dCurrentVperHz = dVoltage / dFrequency;
            }

            // The voltage and frequency reached at the stopping step become the expected values
            // for result points 1 and 2.
            m_oExpectedValueVoltage.Value.CurrentValue = dVoltage;
            m_oExpectedValueFrequency.Value.CurrentValue = dFrequency;
        }

        /// <summary>
        /// Sets the default value.
        /// </summary>
        /// <param name="oRelay"></param>
        public void SetDefaultValue(Relay oRelay)
        {
            m_oOffsetDuration.SetCurrentValueInUnits(1,EDisplayUnitsTime.Seconds);
            // Starting from 100 V and 50 Hz, the offset ratio is 2 V/Hz.
            m_oOffsetValue.CurrentValue = oRelay.NominalLineNeutralVoltage;
            m_oOffsetFrequency.CurrentValue = oRelay.NominalFrequency.CurrentValue;
            OffsetVoltsPerHertz = m_oOffsetValue.CurrentValue / m_oOffsetFrequency.CurrentValue;

            m_oDeltaTime.SetCurrentValueInUnits(1.0, EDisplayUnitsTime.Seconds);
            m_oDeltaValue.CurrentValue = 0.01;
            m_oVoltageRate.CurrentValue = 1.0;
            m_oDeltaFrequency.CurrentValue = 0.01;
            m_oFrequencyRate.CurrentValue = 0.01;
            
            // The limit must be set before the next line, because GetNoOfSteps reads it. With a
            // 100 V offset the limit is 120 V, which gives (120 - 100) / 0.01 = 2000 steps and a
            // frequency limit of 2000 × 0.01 + 50 = 70 Hz.
            m_oLimitValue.CurrentValue =  1.2 * OffsetValue.CurrentValue;
            m_oFrequencyLimit.CurrentValue = GetNoOfSteps() * m_oDeltaFrequency.CurrentValue + OffsetFrequency.CurrentValue;

            VoltsPerHertzLimit = m_oLimitValue.CurrentValue / m_oFrequencyLimit.CurrentValue;


            // The expected ratio is the midpoint of the offset and limit ratios. For example,
            // 1.7143 + (2 - 1.7143) / 2 ≈ 1.8571.
            double dExpectedvalue = VoltsPerHertzLimit  + (OffsetVoltsPerHertz - VoltsPerHertzLimit)/2;

            m_oExpectedValue.Value.CurrentValue = dExpectedvalue;
            // The tolerance type is written to both the expected value and the owning test. Plus
            // and minus are then each set to 5% of the expected ratio, about 0.0929 in the example
            // above.
            m_oExpectedValue.ToleranceType = m_oTest.ToleranceType = ETolerance.Percent;
            ((TolerancesAbsolute)m_oExpectedValue.Tolerance).Plus.CurrentValue = dExpectedvalue * 0.05;
            ((TolerancesAbsolute) m_oExpectedValue.Tolerance).Minus.CurrentValue = dExpectedvalue * 0.05;

            CalculateExpectedVoltageFrequency(dExpectedvalue);
        }

        /// <summary>
        /// Default configuration.
        /// </summary>
        public void AutoConfiguration()
        {
            // This applies the custom configuration with arguments 3 and 0, then makes sources 0
            // to 2 act on both amplitude and frequency, as the two-ramp action needs.
            m_oTest.ApplyCustomConfiguration(3, 0);

            for (int i = 0; i < 3; i++)
            {
                m_oTest.SourceInfo[i].AmplitudeAction = EAmplitudeAction.Action;
                m_oTest.SourceInfo[i].FrequencyAction = EFrequencyAction.Action;
            }
        }

        /// <summary>
        /// Returns the maximum duration.
        /// </summary>
        public double MaxDuration
        {
            // Round off at four decimal
            get { return Math.Round(GetNoOfSteps() * m_oDeltaTime.CurrentValueInSeconds, 4); }
        }

        /// <summary>
        /// Determines whether the expected value lies between the offset and the limit.
        /// </summary>
        /// <param name="dExpectedValue">The d expected value.</param>
        /// <returns></returns>
        public Boolean IsValid(double dExpectedValue)
        {
            // The bounds are swapped when the limit ratio is below the offset ratio, as in
            // ValidateRamp.
            double dLowVperHz = OffsetVoltsPerHertz;
            double dHighVperHz = VoltsPerHertzLimit;
            if (dLowVperHz > dHighVperHz)
            {
                TypeHelpers.Swap(ref dLowVperHz, ref dHighVperHz);
            }
            // Unlike ValidateRamp, these bounds are not rounded, so a value that passes validation
            // at four decimals can still fail here by a tiny margin.
            if (dExpectedValue < dLowVperHz || dExpectedValue > dHighVperHz)
            {
                return false;
            }
            return true;
        }

        protected override void UpdateActionType()
        {
            base.UpdateActionType();
            string sUnits = SR.EActionType_Voltage_Units;
            m_oDeltaValue.Units = sUnits;
            m_oOffsetValue.Units = sUnits;
            m_oLimitValue.Units = sUnits;
        }

        protected override void ValidateRamp(Validation.ValidationResult oResult)
        {
            // All three values are rounded to four decimals before comparison, so a ratio that
            // differs from a bound only beyond the fourth decimal is still accepted.
            double dOffsetVperHz = Math.Round(OffsetVoltsPerHertz, 4);
            double dLimitVperHz = Math.Round(VoltsPerHertzLimit, 4);

            if (dOffsetVperHz > dLimitVperHz)
            {
                TypeHelpers.Swap(ref dOffsetVperHz, ref dLimitVperHz);
            }
            if (Math.Round(ExpectedValue.Value.CurrentValue, 4) < dOffsetVperHz || Math.Round(ExpectedValue.Value.CurrentValue, 4) > dLimitVperHz)
            {
                oResult.AddError(EValidationMessages.InvalidExpectedVoltsPerHertz);
            }
        }

        /// <summary>
        /// Calculate the no of steps from the offfset and limit values
        /// </summary>
        /// <returns></returns>
        private int GetNoOfSteps()
        {
            // A zero voltage delta is replaced by 0.01 before the division. The zero-limit reset
            // to 120% of the offset is reached only when the delta was already non-zero.
            if (m_oDeltaValue.CurrentValue == 0)
            {
                m_oDeltaValue.CurrentValue = 0.01;
            }
            else if (m_oLimitValue.CurrentValue == 0)
                m_oLimitValue.CurrentValue = 1.2*OffsetValue.CurrentValue;
            // Convert.ToInt32 rounds the quotient to the nearest integer (ties to even), and
            // Math.Abs keeps the count positive for a downward ramp. For example, a limit of 80 V,
            // an offset of 100 V and a delta of 0.01 V give 2000 steps.
            return Math.Abs(Convert.ToInt32((m_oLimitValue.CurrentValue - m_oOffsetValue.CurrentValue) / m_oDeltaValue.CurrentValue));
        }

        /// <summary>
        /// Calculate the Limit value and Frequency limit based on the Delta value and Frequency, Delta Time and Offset values
        /// If bCalVoltageLimit = true: calculate the Voltage limit
        /// If bCalFrequencyLimit = true: calculate the Frequency limit
        /// </summary>
        /// <param name="bCalVoltageLimit"></param>
        /// <param name="bCalFrequencyLimit"></param>
        private void CalculateLimitValue(Boolean bCalVoltageLimit, Boolean bCalFrequencyLimit)
        {
            // The step count is taken once, from the voltage limit as it is before this call
            // changes it.
            int iSteps = GetNoOfSteps();
            double dLimit = 0.0;

            // The frequency branch runs first. When both flags are set, VoltsPerHertzLimit ends up
            // as the new voltage limit divided by the frequency limit just written, for example
            // 120 / 70 ≈ 1.7143.
            if (bCalFrequencyLimit)
            {
                dLimit = (iSteps * m_oDeltaFrequency.CurrentValue) + OffsetFrequency.CurrentValue;
                m_oFrequencyLimit.SetCurrentValueAndClearFormula(dLimit);
                VoltsPerHertzLimit = m_oLimitValue.CurrentValue/dLimit;
            }
            if (bCalVoltageLimit)
            {
                dLimit = (iSteps*m_oDeltaValue.CurrentValue) + OffsetValue.CurrentValue;
                m_oLimitValue.SetCurrentValueAndClearFormula(dLimit);
                VoltsPerHertzLimit = dLimit / m_oFrequencyLimit.CurrentValue;
             }
            }

        #endregion            
    }
}
