/*
 * Generates the sample streams for a two-source swing test and holds its settings for XML
 * serialization. The formula-bearing settings live in fixed field instances that SetContext
 * attaches to the formula context, and most setters copy into those instances instead of replacing
 * them. GenerateAllSignals first gets the total loop impedance and source-1 impedance from
 * RecalculateAndGetTotalImpedance, which may adjust them for a current limit and an electric
 * center. It then appends a pre-swing stretch driven by source 1 alone, followed by a swing
 * stretch where the two sources slip in frequency, and records the impedance seen at each swing
 * sample. GetSampleCount and GetTotalSwingDuration repeat the sample-count arithmetic without
 * generating samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Util;
using Obsaro.F6.Protocol;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// XML Serialization of the classic swing test state.
    /// </summary>
    public class F6tClassicSwingTest: F6tSwingTestBase
    {

        /// <summary>
        /// These flags are plain XML attributes rather than formulas, so SetContext leaves them
        /// out; they only switch the two impedance adjustments in RecalculateAndGetTotalImpedance.
        /// </summary>
        private bool m_bSpecifyElectricCenter;
        private bool m_bEnableCurrentLimit;


        private SourceStateInfo m_oSource1Voltage = new SourceStateInfo();
        private SourceStateInfo m_oSource2Voltage = new SourceStateInfo();

        private VectorFormulaImpedance m_oSource1Impedance = new VectorFormulaImpedance(
            "Source1");
        private VectorFormulaImpedance m_oSource2Impedance = new VectorFormulaImpedance(
            "Source2");

        /// <summary>
        /// Number of slip cycles between the sources; the swing duration is this value divided by
        /// the frequency difference.
        /// </summary>
        private FormulaHolder<double> m_oNoOfSwingTurns = new FormulaHolder<double>();

        /// <summary>
        /// Used only when EnableCurrentLimit is set: the total loop impedance magnitude is raised
        /// to |Vs1+Vs2| divided by this value.
        /// </summary>
        private FormulaHolderPriSec m_oCurrentAmplLimit = new FormulaHolderPriSec();

        /// <summary>
        /// Percentage, divided by 100 in RecalculateAndGetTotalImpedance; used only when
        /// SpecifyElectricCenter is set.
        /// </summary>
        private FormulaHolder<double> m_oElectricCenter = new FormulaHolder<double>();


        private FormulaHolderTime m_oPreSwingDuration = new FormulaHolderTime();

        #region construction and initialization

        /// <summary>
        /// The field instances created at declaration get their primary/secondary converters here;
        /// the impedance setters repeat this for objects that replace them.
        /// </summary>
        public F6tClassicSwingTest()
        {
            Source1Impedance.PSConverter = Converters.ImpedanceConverter;
            Source2Impedance.PSConverter = Converters.ImpedanceConverter;
            CurrentAmplitudeLimit.PSConverter = Converters.CurrentConverter;
        }
        /// <summary>
        /// This function intializes the test 
        /// This function overrides the base class function
        /// </summary>
        /// <param name="oRelay"></param>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            // Passing null as the impedance function selects the relay-based branch of
            // SetDefaultValues, which also fills frequencies, impedances and durations.
            base.InitializeNewTest(oRelay, oCloneTest);

            // Default values
            SetDefaultValues(oRelay, null);
        }
        
        #endregion


        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.ClassicSwing;
            }
        }

        [XmlElement ("source-1-voltage")]
        public SourceStateInfo Source1Voltage
        {
            get { return m_oSource1Voltage; }
            set
            {
                // The voltage and impedance objects are stored through UpdateProperty with the
                // formula context, unlike the CopyFrom setters further down.
                FormulaContextSupport.UpdateProperty<SourceStateInfo>(
                    ref m_oSource1Voltage, value, m_oFormulaContext);
            }
        }

        [XmlElement("source-2-voltage")]
        public SourceStateInfo Source2Voltage
        {
            get { return m_oSource2Voltage; }
            set
            {
                FormulaContextSupport.UpdateProperty<SourceStateInfo>(
                    ref m_oSource2Voltage, value, m_oFormulaContext);
            }
        }

        [XmlElement("source-1-impedance")]
        public VectorFormulaImpedance Source1Impedance
        {
            get { return m_oSource1Impedance; }
            set
            {
                FormulaContextSupport.UpdateProperty<VectorFormulaImpedance>(
                    ref m_oSource1Impedance, value, m_oFormulaContext);
                // The converter is attached to the incoming object because that object was not set
                // up by the constructor.
                value.PSConverter = Converters.ImpedanceConverter;
            }
        }

        [XmlElement("source-2-impedance")]
        public VectorFormulaImpedance Source2Impedance
        {
            get { return m_oSource2Impedance; }
            set
            {
                FormulaContextSupport.UpdateProperty<VectorFormulaImpedance>(
                    ref m_oSource2Impedance, value, m_oFormulaContext);
                value.PSConverter = Converters.ImpedanceConverter;
            }
        }

        [XmlElement("pre-swing-duration")]
        public FormulaHolderTime PreSwingDuration
        {
            get
            {
                return m_oPreSwingDuration;
            }
            set
            {
                // Copying into the existing instance keeps the object that SetContext attached to
                // the formula context in use.
                m_oPreSwingDuration.CopyFrom(value);
            }
        }


        [XmlElement("number-of-swing-turns")]
        public FormulaHolder<double> NumberOfSwingTurns
        {
            get
            {
                return m_oNoOfSwingTurns;
            }
            set
            {
                m_oNoOfSwingTurns.CopyFrom(value);
            }
        }


        [XmlAttribute("enable-current-limit")]
        public bool EnableCurrentLimit
        {
            get
            {
                return m_bEnableCurrentLimit;
            }
            set
            {
                m_bEnableCurrentLimit = value;
            }
        }
       
        [XmlElement("current-amplitude-limit")]
        public FormulaHolderPriSec CurrentAmplitudeLimit
        {
            get 
            {
                return m_oCurrentAmplLimit;
            }
            set
            {
                m_oCurrentAmplLimit.CopyFrom(value);
            }
        }


        [XmlAttribute("specify-electric-center")]
        public bool SpecifyElectricCenter
        {
            get { return m_bSpecifyElectricCenter; }
            set { m_bSpecifyElectricCenter = value; }
        }

        [XmlElement("electric-center")]
        public FormulaHolder<double> ElectricCenter
        {
            get
            {
                return m_oElectricCenter;
            }
            set
            {
                m_oElectricCenter.CopyFrom(value);
            }
        }

        

        /// <summary>
        /// Returns the impedances corresponding to the differnet sample
        /// </summary>
        [XmlIgnore]
        public List<DoubleVector> GetSwingImpednces
        {
            get
            {
                // Every read regenerates all samples at InstrumentSampleRate; if
                // GenerateAllSignals rejects the inputs it returns before clearing, so the list
                // keeps the entries of the previous successful run.
                GenerateAllSignals(InstrumentSampleRate);
                return m_cSwingImepdances;
            }
        }

        /// <summary>
        /// This function sets the contexts of the components of the class
        /// This function overrides the base class function
        /// </summary>
        /// <param name="oContext"></param>
        protected override void SetContext(FormulaContext oContext)
        {
            // Pass the formula to base class
            base.SetContext(oContext);


            // Every formula-holding field must be listed here to be evaluated in the test's
            // context.
            FormulaContextSupport.SetContexts(oContext,
                       m_oSource1Voltage,
                       m_oSource2Voltage,
                       m_oSource1Impedance,
                       m_oSource2Impedance,
                       m_oPreSwingDuration,
                       m_oNoOfSwingTurns,
                       m_oCurrentAmplLimit,
                       m_oElectricCenter);


        }

        
        /// <summary>
        /// This function generates all the signal samples. 
        /// </summary>
        /// <param name="iSampleRate">Sample rate of the instrument</param>
        /// <returns></returns>
        protected override string GenerateAllSignals(uint iSampleRate)
        {
            // Source-1 frequency divides the pre-swing count and the frequency difference divides
            // the swing count, so a zero in either is rejected, as is a zero pre-swing duration;
            // the error string is returned before any buffer is touched.
            if (PreSwingDuration.CurrentValueInSeconds == 0 || Source1Voltage.Frequency.CurrentValue == 0
                || Source1Voltage.Frequency.CurrentValue == Source2Voltage.Frequency.CurrentValue)
            {
                return "Err";
            }

            // Multiplying by √2 turns each amplitude into a peak instantaneous value, so Amplitude
            // acts as an RMS value.
            const double SQRT2 = 1.4142135623730951;

            Complex oCalculatedZS1;
            // Overwritten by the adjusted value returned from RecalculateAndGetTotalImpedance.
            Complex ZS1 = Source1Impedance.ComplexValue;
            // The pre-swing is counted in whole source-1 cycles, e.g. 0.5 s at 50 Hz gives 25.5,
            // which Math.Round rounds to even, 26 cycles, then 26 / 50 × 10000 Hz = 5200 samples;
            // Convert.ToInt64 rounds the result.
            long iPreSwingSampleCount = Convert.ToInt64(Math.Round(PreSwingDuration.CurrentValueInSeconds * Source1Voltage.Frequency.CurrentValue + 0.5, 0) / Source1Voltage.Frequency.CurrentValue * iSampleRate);
            // Example: 1 turn with sources at 50 Hz and 49 Hz lasts 1 s, giving 10000 samples at
            // 10 kHz.
            long iSwingSampleCount = Convert.ToInt64(NumberOfSwingTurns.CurrentValue / Math.Abs(Source1Voltage.Frequency.CurrentValue - Source2Voltage.Frequency.CurrentValue) * iSampleRate);

            Complex Zp =RecalculateAndGetTotalImpedance(out oCalculatedZS1);
            ZS1 = oCalculatedZS1;
            
         
            // Cleared once per run so the list holds exactly one entry per swing sample, in sample
            // order.
            m_cSwingImepdances.Clear();

            #region  GENERATING EXTENDED PRE-SWING SAMPLES
            InitializeObject();

            

            //GENERATING EXTENDED PRE-SWING SAMPLES (Source 1 only)
            for (long i = 0; i < iPreSwingSampleCount; i++)
            {
                // Phases B and C are the same waveform shifted by ∓120°.
                double angleS1a = Source1Voltage.Phase.CurrentValue * RAD + 2.0 * Math.PI * Source1Voltage.Frequency.CurrentValue * i / iSampleRate;

                m_oSamples.Voltage[0].Add(Source1Voltage.Amplitude.CurrentValue * Math.Sin(angleS1a) * SQRT2);
                m_oSamples.Voltage[1].Add(Source1Voltage.Amplitude.CurrentValue * Math.Sin(angleS1a - 2.0 * Math.PI / 3.0) * SQRT2);
                m_oSamples.Voltage[2].Add(Source1Voltage.Amplitude.CurrentValue * Math.Sin(angleS1a + 2.0 * Math.PI / 3.0) * SQRT2 );
               
                
                // Currents are zero during pre-swing, which keeps the three current channels the
                // same length as the voltage channels.
                for (int Index=0;Index<3;Index++)
                {
                    m_oSamples.Current[Index].Add(0);
                }
                


            }
            #endregion

            #region GENERATION OF SWING SAMPLES

            //GENERATION OF SWING SAMPLES --  Source 1:voltage & current Source 2:voltage only
            for (long i = 0; i < iSwingSampleCount; i++)
            {
                SourceSamples oSample = new SourceSamples();
                DoubleVector impedance = new DoubleVector();

                // The index restarts at 0, so source 1 resumes at its starting phase; because the
                // pre-swing spans a whole number of source-1 cycles, the waveform stays continuous
                // whenever that cycle count maps to an exact sample count.
                double angleS1a = Source1Voltage.Phase.CurrentValue * RAD + 2.0 * Math.PI * Source1Voltage.Frequency.CurrentValue * i / iSampleRate;
                double angleS2a = Source2Voltage.Phase.CurrentValue * RAD + 2.0 * Math.PI * Source2Voltage.Frequency.CurrentValue * i / iSampleRate;

                // The phasors rotate with the sample index, so taking the sine of their angles
                // below gives instantaneous values directly.
                Complex Vs1 = Complex.FromPolarRad( Source1Voltage.Amplitude.CurrentValue, angleS1a);
                Complex Vs2 = Complex.FromPolarRad( Source2Voltage.Amplitude.CurrentValue, angleS2a);
                // Loop current from the voltage difference across the total impedance; where the
                // two phasors coincide Ip is zero and the magnitude ratio below is not finite.
                Complex Ip = (Vs1 - Vs2)/Zp;
                Complex Vp = Ip * ZS1;
                
                // Vs1fault is source 1 minus the drop across the adjusted ZS1, so the impedance
                // recorded below equals Vs1 / Ip − ZS1.
                Complex Vs1fault = Vs1 - Vp;

                impedance.Magnitude = Vs1fault.Magnitude / Ip.Magnitude;
                impedance.Angle = Vs1fault.AngleDeg - Ip.AngleDeg;

                // The relay-point voltage and loop current are each expanded into three phases
                // shifted by ∓120°.
                m_oSamples.Voltage[0].Add(Vs1fault.Magnitude * Math.Sin(Vs1fault.AngleDeg * RAD) * SQRT2);
                m_oSamples.Voltage[1].Add(Vs1fault.Magnitude * Math.Sin((Vs1fault.AngleDeg - 120.0) * RAD) * SQRT2);
                m_oSamples.Voltage[2].Add(Vs1fault.Magnitude * Math.Sin((Vs1fault.AngleDeg + 120.0) * RAD) * SQRT2);

                m_oSamples.Current[0].Add(Ip.Magnitude * Math.Sin(Ip.AngleDeg * RAD) * SQRT2);
                m_oSamples.Current[1].Add(Ip.Magnitude * Math.Sin((Ip.AngleDeg - 120.0) * RAD) * SQRT2);
                m_oSamples.Current[2].Add(Ip.Magnitude * Math.Sin((Ip.AngleDeg + 120.0) * RAD) * SQRT2);


                m_cSwingImepdances.Add(impedance);
            }

            #endregion



            // Null signals success; callers distinguish it from the "Err" string.
            return null;
        }

        /// <summary>
        /// Calculates the totla swing duration
        /// Display unit can be second, cycles or time
        /// </summary>
        public double GetTotalSwingDuration(EDisplayUnitsTime eDisplayUnitTime)
        {
            double displayUnit = TimeUnitsConverter.Instance.UnitsFactor(eDisplayUnitTime);
            // Uses GetSampleCount, so the duration is computed without generating samples; the
            // result is seconds multiplied by the factor for the chosen unit.
            return Convert.ToDouble(GetSampleCount(InstrumentSampleRate)) / InstrumentSampleRate * displayUnit;
        }

        /// <summary>
        /// Sets the default values of the test from the relay or the impedance function
        /// </summary>
        public override void SetDefaultValues(Relay oRelay, RelayFunctionImpedance oFunction)
        {
            base.SetDefaultValues(oRelay, oFunction);

            // With an impedance function only the amplitudes are set before returning, so
            // frequencies, phases, impedances and durations keep their existing values.
            if (oFunction != null)
            {
                Source1Voltage.Amplitude.CurrentValue = oFunction.NominalVoltagePhN.CurrentValue;
                // The invariant formulas tie the amplitudes to the nominal voltage, and Source2
                // uses 95 % of it.
                Source1Voltage.Amplitude.InvariantFormula = "VnPhN_Z";
                Source2Voltage.Amplitude.CurrentValue = 0.95 * oFunction.NominalVoltagePhN.CurrentValue;
                Source2Voltage.Amplitude.InvariantFormula = "0.95 * VnPhN_Z";
                return;
            }

            Source1Voltage.Amplitude.CurrentValue = oRelay.NominalLineNeutralVoltage;
            Source1Voltage.Amplitude.InvariantFormula = "RatedLNVoltage";
            Source2Voltage.Amplitude.CurrentValue = 0.95 * oRelay.NominalLineNeutralVoltage;
            Source2Voltage.Amplitude.InvariantFormula = "0.95 * RatedLNVoltage";

            Source1Voltage.Frequency.CurrentValue = oRelay.NominalFrequency.CurrentValue;
            Source1Voltage.Frequency.InvariantFormula = "RatedFrequency";
            // Source 2 runs 1 Hz below nominal, so the default single swing turn lasts 1 s.
            Source2Voltage.Frequency.CurrentValue = oRelay.NominalFrequency.CurrentValue - 1.0;
            Source2Voltage.Frequency.InvariantFormula = "RatedFrequency - 1";

            Source1Voltage.Phase.CurrentValue = 0.0;
            Source2Voltage.Phase.CurrentValue = 0.0;

            Source1Impedance.CurrentValue1 = Source2Impedance.CurrentValue1 = 5.0;
            Source1Impedance.CurrentValue2 = Source2Impedance.CurrentValue2 = 85.0;

            // At 50 Hz this 0.5 s becomes 26 whole cycles, 0.52 s, in the sample counts.
            PreSwingDuration.SetCurrentValueInUnits(0.5, EDisplayUnitsTime.Seconds);
            NumberOfSwingTurns.CurrentValue = 1.0;
            CurrentAmplitudeLimit.CurrentValue = 10.0;
            SpecifyElectricCenter = false;
            EnableCurrentLimit = false;
            ElectricCenter.CurrentValue = 2.0;
        }



		/// <summary>
		/// Returns ZS1 + ZS2 + Z1 after optional adjustments and passes the adjusted ZS1 out. The
		/// current limit runs first, so the electric-center step works on the scaled impedances and
		/// may change the total again.
		/// </summary>
		private Complex RecalculateAndGetTotalImpedance(out Complex oCalcultedZS1)
		{
			Complex ZS1 = Source1Impedance.ComplexValue;
			Complex ZS2 = Source2Impedance.ComplexValue;
			Complex Z1 = PositiveSequenceImpedance.ComplexValue;
			Complex Vs1 = Source1Voltage.ComplexValue;
			Complex Vs2 = Source2Voltage.ComplexValue;


			// check if max current limit is on?
			if (EnableCurrentLimit)
			{
				double dCurrentLimit = CurrentAmplitudeLimit.CurrentValue;
				// Voltage divided by current gives an impedance magnitude, e.g. |Vs1+Vs2| = 200 V
				// with a 10 A limit gives 20 Ω.
				Complex ImaxCurr = (Vs1 + Vs2) / dCurrentLimit;
				Complex ZTotal = ZS1 + ZS2 + Z1;



				//Compare currents ampltidute
				if (ZTotal.Magnitude < ImaxCurr.Magnitude)
				{
					Complex Z1tmp = ZS1 + ZS2; // Z-Testing source minus Z1

					Complex impNumerator = Complex.FromPolarDeg(ImaxCurr.Magnitude, ZTotal.AngleDeg) - Z1; //numerator

					// With k = (|ImaxCurr|∠angle(ZTotal) − Z1) / (ZS1 + ZS2), the new sum ZS1·k +
					// ZS2·k + Z1 equals |ImaxCurr| at ZTotal's angle; the ratio between ZS1 and
					// ZS2 is kept and Z1 is untouched.
					Complex impedanceCalc = (impNumerator / Z1tmp);

					ZS1 *= impedanceCalc;
					ZS2 *= impedanceCalc;
				}
			}


			// Electric Center calculation, if specified
			if (SpecifyElectricCenter)
			{
				// Percent to fraction: the default 2 becomes 0.02.
				double dElectricCenter = ElectricCenter.CurrentValue / 100.0;

				// This comparison adds magnitudes d and 1 − d at the Z1 angle, without scaling by
				// PositiveSequenceImpedance.CurrentValue1.
				Complex ZS1TMP = Complex.FromPolarDeg(dElectricCenter, PositiveSequenceImpedance.CurrentValue2);
				Complex ZTMP1 = ZS1 + ZS1TMP;

				Complex ZS2TMP = Complex.FromPolarDeg(1 - dElectricCenter, PositiveSequenceImpedance.CurrentValue2);
				Complex ZTMP2 = ZS2 + ZS2TMP;

				// The side that compares smaller is rebuilt from the other. In either branch, ZS1
				// + d·Z1 then equals ZS2 + (1 − d)·Z1, where Z1 is CurrentValue1 at angle
				// CurrentValue2, so the loop midpoint falls at fraction d along Z1. Example: d =
				// 0.02 and |Z1| = 10 Ω in the first branch give ZS1 = ZS2 + 9.6 Ω at the Z1 angle.
				if (ZTMP1.Magnitude < ZTMP2.Magnitude)
				{
					Complex ZS2P1 = Complex.FromPolarDeg((1 - 2.0d * dElectricCenter) * PositiveSequenceImpedance.CurrentValue1, PositiveSequenceImpedance.CurrentValue2);
					ZS1 = ZS2 + ZS2P1;
				}
				else
				{
					Complex ZS1P1 = Complex.FromPolarDeg((2.0d * dElectricCenter - 1.0) * PositiveSequenceImpedance.CurrentValue1, PositiveSequenceImpedance.CurrentValue2);
					ZS2 = ZS1 + ZS1P1;
				}

			}

			// The caller must compute the voltage drop with the same ZS1 that went into the total.
			oCalcultedZS1 = ZS1;

			return (ZS1 + ZS2 +Z1);

		}


		/// <summary>
		/// Repeats the GenerateAllSignals counts, but the int casts truncate toward zero where
		/// GenerateAllSignals rounds; there is no frequency guard here, so callers need non-zero,
		/// unequal frequencies.
		/// </summary>
		protected override int GetSampleCount(uint iSampleRate)
		{
			int iPreSwingSampleCount = (int)(Math.Round(PreSwingDuration.CurrentValueInSeconds * Source1Voltage.Frequency.CurrentValue + 0.5, 0) / Source1Voltage.Frequency.CurrentValue * iSampleRate);
			int iSwingSampleCount = (int)(NumberOfSwingTurns.CurrentValue / Math.Abs(Source1Voltage.Frequency.CurrentValue - Source2Voltage.Frequency.CurrentValue) * iSampleRate);


			return iPreSwingSampleCount + iSwingSampleCount;
        }
    }
}
