/*
 * Builds sampled test waveforms for a harmonics test: a fundamental sine wave plus optional
 * harmonics whose percentages ramp step by step. HarmonicSourceStateInfo and HarmonicRampInfo hold
 * formula-backed settings that are attached to a formula context through SetContext.
 * HarmonicWaveformProvider reads their current values once in its constructor and precomputes each
 * harmonic's angular frequency, phase and ramp, along with a scaling maximum. GetTestValue then
 * maps each sample index to a time, a step and a position within that step, and returns the value
 * scaled to a 16-bit sample.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class HarmonicSourceStateInfo : SourceStateInfo
    {
        [XmlElement("harmonic-enabled")]
        public FormulaHolder<bool> HarmonicEnabled
        {
            get { return m_oHarmonicEnabled; }
            // The setter calls CopyFrom on the readonly holder instead of replacing it, so the
            // holder handed to SetContexts stays the one this property exposes.
            set { m_oHarmonicEnabled.CopyFrom(value); }
        }

        // -----
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            // The harmonic flag holder gets the same context as the inherited settings, so it must
            // be set after construction like them.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oHarmonicEnabled });
        }

        // -----
        private readonly FormulaHolder<bool> m_oHarmonicEnabled = new FormulaHolder<bool>();
    }

    // -----
    public class HarmonicRampInfo : HarmonicInfo
    {
        /// <summary>
        /// The amount added to the harmonic percent at each ramp step. Negative values lower the
        /// harmonic step by step, and the maximum used for scaling covers the magnitude they reach.
        /// </summary>
        [XmlElement("harmonic-ramp-delta-percent")]
        public FormulaHolder<double> RampDelta
        {
            get { return m_oDeltaPercent; }
            set { m_oDeltaPercent.CopyFrom(value); }
        }

        [XmlElement("harmonic-enabled")]
        public FormulaHolder<bool> HarmonicEnabled
        {
            get { return m_oHarmonicEnabled; }
            set { m_oHarmonicEnabled.CopyFrom(value); }
        }

        // -----
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            // Both ramp-specific holders get the context that the inherited harmonic settings
            // receive in the base call.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oDeltaPercent, m_oHarmonicEnabled });
        }

        // -----
        public HarmonicRampInfo()
        {
            // Ramp entries start enabled, while the source-level flag keeps whatever default its
            // holder has.
            m_oHarmonicEnabled.CurrentValue = true;
        }

        // -----
        private readonly FormulaHolder<double> m_oDeltaPercent = new FormulaHolder<double>();
        private readonly FormulaHolder<bool> m_oHarmonicEnabled = new FormulaHolder<bool>();
    }

    // -----
    internal class HarmonicWaveformProvider : IWaveformProvider
    {
        /// <summary>
        /// Every setting is read once here, so later formula changes do not reach an existing
        /// provider. Each item in the test's Harmonics must be a HarmonicRampInfo, or the cast in
        /// the foreach throws.
        /// </summary>
        internal HarmonicWaveformProvider(HarmonicsTest oTest, HarmonicSourceStateInfo oSourceStateInfo)
        {
            m_oTest = oTest;

            double dSampleRate = oTest.InstrumentSampleRate;
            // Seconds per sample: a 10000 Hz rate gives 0.0001 s, so sample 2500 is at 0.25 s.
            m_dSampleWidth = 1.0 / dSampleRate;

            m_dPretestDuration = oTest.PretestDuration.CurrentValueInSeconds;
            m_dDeltaDuration = oTest.DeltaTime.CurrentValueInSeconds;
            // One ramp step is a pulse of DeltaTime followed by the gap between pulses.
            m_dStepDuration = m_dDeltaDuration + oTest.BetweenPulsesTime.CurrentValueInSeconds;
            m_icMaxSteps = oTest.MaxSteps;
            m_bZeroBetweenPulses = oTest.ZeroSourcesBetweenPulses.CurrentValue;

            // Stored as angular frequency in rad/s so that time times this value gives the sine
            // argument directly.
            m_dFundamentalFreq = 2 * Math.PI * oSourceStateInfo.Frequency.CurrentValue;
            m_dFundamentalPhase = oSourceStateInfo.Phase.CurrentValue * Math.PI / 180;
            // The √2 factor turns the configured amplitude, taken as RMS, into the sine's peak
            // value.
            m_dFundamentalAmplitude = Math.Sqrt(2) * oSourceStateInfo.Amplitude.CurrentValue;

            m_bHarmonicEnabled = oSourceStateInfo.HarmonicEnabled.CurrentValue;
            // Starts at 1.0 for the fundamental's own share of the peak, and each enabled harmonic
            // adds its largest magnitude.
            double dMaxSumOfPercent = 1.0;
            foreach (HarmonicRampInfo oHarmonicInfo in oTest.Harmonics)
            {
                double dInitialHarmonic = oHarmonicInfo.Percent.CurrentValue / 100.0;
                double dDeltaHarmonic = oHarmonicInfo.RampDelta.CurrentValue / 100.0;
                if (oHarmonicInfo.Enabled)
                {
                    // The harmonic is ramped over the steps, so the worst-case maximum is the larger magnitude
                    // of the initial value and the initial value plus the delta for every possible step.
                    double dMaxCurrentHarmonicPercent = Math.Abs(dInitialHarmonic);
                    // A negative delta can drive the percent below zero, so the magnitude after
                    // every possible step is compared as well.
                    dMaxCurrentHarmonicPercent = Math.Max(dMaxCurrentHarmonicPercent, Math.Abs(dInitialHarmonic + dDeltaHarmonic * m_icMaxSteps));
                    // Example: a 20 % harmonic with a −5 % delta over 10 steps gives max(0.2, |0.2
                    // − 0.5|) = 0.3, so the sum becomes 1.3.
                    dMaxSumOfPercent += dMaxCurrentHarmonicPercent;
                }

                // Disabled harmonics still get an entry, but with zero percentages, so they add
                // nothing to the waveform.
                m_cHarmonicValues.Add(
                    new HarmonicValues()
                    {
                        Freq = oHarmonicInfo.Harmonic.CurrentValue * m_dFundamentalFreq,
                        PhaseOffset = m_dFundamentalPhase + oHarmonicInfo.Phase.CurrentValue * Math.PI / 180,
                        InitialHarmonic = oHarmonicInfo.Enabled ? dInitialHarmonic : 0.0,
                        DeltaHarmonic = oHarmonicInfo.Enabled ? dDeltaHarmonic : 0.0,
                    }
                );
            }

            // Example: an amplitude of 10 gives a peak of 14.142, and with a sum of 1.3 the
            // maximum is about 18.38.
            m_dTestMaximum = m_dFundamentalAmplitude * dMaxSumOfPercent;
        }

        // -----
        public string Type
        {
            get { return null; }
        }

        // -----
        public ChannelBase AsChannelBase
        {
            get { return null; }
        }

        // -----
        public double TestMaximum
        {
            get { return m_dTestMaximum; }
        }

        // -----
        public string UnitsLabel
        {
            get { throw new NotImplementedException(); }
        }

        // -----
        public short GetTestValue(int ixSample)
        {
            double dTime = ixSample * m_dSampleWidth;
            // Example: with a 1 s pretest and 0.5 s pulse plus 0.5 s gap, t = 2.7 s gives step
            // floor(1.7) = 1 and 0.7 s into the step, which falls in the gap. Times before the
            // pretest ends give a negative step.
            int iCurrentStep = (int)Math.Floor((dTime - m_dPretestDuration) / m_dStepDuration);
            double dTimeInStep = dTime - m_dPretestDuration - iCurrentStep * m_dStepDuration;
            double dArg = dTime * m_dFundamentalFreq + m_dFundamentalPhase;

            double dValue = m_dFundamentalAmplitude * Math.Sin(dArg);

            // True only while the test has not operated and the step lies in the range 0 to
            // MaxSteps − 1; outside that range only the plain fundamental is produced.
            bool bIsPretest = !(m_oTest.Operated || (iCurrentStep < 0 || iCurrentStep >= m_icMaxSteps));
            bool bIsBetweenPulses = (dTimeInStep >= m_dDeltaDuration);

            // Harmonics are added only during the pulse part of a step, and only when the source
            // enables them.
            if (bIsPretest && !bIsBetweenPulses && m_bHarmonicEnabled) // Calculation for the pulse (DTM)
            {
                foreach (HarmonicValues oHarmonics in m_cHarmonicValues)
                {
                    double dCurrentArg = dTime * oHarmonics.Freq + oHarmonics.PhaseOffset;
                    // The ramp is linear: step 0 uses the initial percent, and each later step
                    // adds one delta.
                    double dCurrentPercent = oHarmonics.InitialHarmonic + oHarmonics.DeltaHarmonic * iCurrentStep;
                    double dCurrentValue = m_dFundamentalAmplitude * dCurrentPercent * Math.Sin(dCurrentArg);

                    dValue += dCurrentValue;
                }
            }

            // The gap is zeroed only inside the same step window and only if the test asks for it.
            // Otherwise the bare fundamental continues between pulses.
            if (bIsPretest && bIsBetweenPulses)
            {
                if (m_bZeroBetweenPulses)
                {
                    dValue = 0.0;
                }
            }

            // Scales the value to the full signed 16-bit range. Inside the step window every
            // percent lies between its initial and final values, so the magnitude stays within
            // m_dTestMaximum and the result fits in a short.
            return (short)Math.Round(32767.0 * dValue / m_dTestMaximum);
        }

        // -----
        private class HarmonicValues
        {
            internal double Freq;
            internal double PhaseOffset;
            internal double InitialHarmonic;
            internal double DeltaHarmonic;
        }

        // -----
        private readonly List<HarmonicValues> m_cHarmonicValues = new List<HarmonicValues>();
        private readonly HarmonicsTest m_oTest;
        private readonly double m_dSampleWidth;
        private readonly double m_dFundamentalFreq;
        private readonly double m_dFundamentalPhase;
        private readonly double m_dFundamentalAmplitude;
        private readonly bool m_bHarmonicEnabled;
        private readonly double m_dTestMaximum;

        private readonly double m_dPretestDuration;
        private readonly double m_dDeltaDuration;
        private readonly double m_dStepDuration;
        private readonly bool m_bZeroBetweenPulses;
        private readonly int m_icMaxSteps;
    }
}
