/*
 * Models a two-source system joined by a line for one state: each source has a voltage phasor and
 * an impedance, and the line has its own impedance. GenerateSignal turns these into either the
 * loop current or a voltage and adds the waveform into a shared buffer. It can optionally ramp
 * source 2's frequency from source 1's toward its own. SetContext passes the context to every
 * formula holder, and SignalGeneratorModel sets ImpedanceConverter on creation and after loading.
 */
using Obsaro.FormulaEngine;
using Obsaro.F6;
using System;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using NationalInstruments.Analysis.SignalGeneration;
using Obsaro.Units;
using Obsaro.Infrastructure;
using System.Xml;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	public class SwingModel: IFormulaOwner
	{
		private SourceStateInfo m_oSource1Voltage = new SourceStateInfo();
		private SourceStateInfo m_oSource2Voltage = new SourceStateInfo();
		private VectorFormulaImpedance m_oSource1Impedance = new VectorFormulaImpedance("Source1");
		private VectorFormulaImpedance m_oSource2Impedance = new VectorFormulaImpedance("Source2");
		private VectorFormulaImpedance m_oLineImpedance = new VectorFormulaImpedance("Line");
		private bool m_bEnableRamp;
		private bool m_bEnableInState;
		private FormulaHolder<double> m_oRampRate = new FormulaHolder<double>("Ramprate", SR.Units_PerSec(SR.EActionType_Freq_Units));
		private FormulaHolderTime m_oRampDuration = new FormulaHolderTime("RampDuration", EDisplayUnitsTime.Seconds);

		[XmlAttribute("active")]
		public bool EnableInState
		{
			get { return m_bEnableInState; }
			set { m_bEnableInState = value; }
		}

		/// <summary>
		/// The XML name must stay as written so that existing files still load.
		/// </summary>
		[XmlAttribute("enamble-time-varying")]
		public bool EnableRamp
		{
			get { return m_bEnableRamp; }
			set { m_bEnableRamp = value; }
		}

		[XmlElement("source-1-voltage")]
		public SourceStateInfo Source1Voltage
		{
			get { return m_oSource1Voltage; }
			set { m_oSource1Voltage = value; }
		}

		[XmlElement("source-2-voltage")]
		public SourceStateInfo Source2Voltage
		{
			get { return m_oSource2Voltage; }
			set { m_oSource2Voltage = value; }
		}

		[XmlElement("source-1-impedance")]
		public VectorFormulaImpedance Source1Impedance
		{
			get { return m_oSource1Impedance; }
			set { m_oSource1Impedance = value; }
		}

		[XmlElement("source-2-impedance")]
		public VectorFormulaImpedance Source2Impedance
		{
			get { return m_oSource2Impedance; }
			set { m_oSource2Impedance = value; }
		}

		[XmlElement("line-impedance")]
		public VectorFormulaImpedance LineImpedance
		{
			get { return m_oLineImpedance; }
			set { m_oLineImpedance = value; }
		}


		[XmlElement("ramp-rate")]
		public FormulaHolder<double> RampRate
		{
			get { return m_oRampRate; }
			set { m_oRampRate.CopyFrom(value); }
		}

		[XmlElement("ramp-duration")]
		public FormulaHolderTime RampDuration
		{
			get { return m_oRampDuration; }
			set { m_oRampDuration.CopyFrom(value); }
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oSource1Voltage, m_oSource2Voltage, m_oSource1Impedance, m_oSource2Impedance, m_oLineImpedance, m_oRampRate, m_oRampDuration });
		}

		/// <summary>
		/// This method is only used for testing. In production we translate these concepts into an OSS object model,
		/// and have the Omicron CMC255/256plus compute the waveforms.
		/// </summary>
		public void GenerateSignal(double[] adData, int ixOffset, double dSampleRate, int icSamples, bool bIsVoltage, double dPhase)
		{
			if (icSamples == 0)
				return;

			// States whose model is not active add nothing to the buffer.
			if (m_bEnableInState == false)
				return;

            Complex clxZs1 = m_oSource1Impedance.ComplexValue;
            Complex clxZs2 = m_oSource2Impedance.ComplexValue;
            Complex clxZl = m_oLineImpedance.ComplexValue;
			// Zt is the total loop impedance Zs1 + Zs2 + Zl.
			Complex clxZt = clxZs1 + clxZs2 + clxZl;

			Complex clxVs1 = m_oSource1Voltage.ComplexValue / clxZt;
			// Dividing by Zt turns each source voltage into a current phasor, so clxVs1 + clxVs2 =
			// (V1 − V2)/Zt.
			Complex clxVs2 = -m_oSource2Voltage.ComplexValue / clxZt;

			if (bIsVoltage)
			{
				// For a voltage channel the phasors combine to V1 − Zs1·(V1 − V2)/Zt, that is
				// V1·(Zt − Zs1)/Zt plus V2·Zs1/Zt.
				clxVs1 *= clxZt - clxZs1;
				clxVs2 *= -clxZs1;
			}

			double dFrequency1 = Math.Max(0, m_oSource1Voltage.Frequency.CurrentValue);
			double dFrequency2 = Math.Max(0, m_oSource2Voltage.Frequency.CurrentValue);
			// dPhase arrives in degrees, and both phase accumulators start at its value in
			// radians.
			double dPhase1 = (dPhase * Math.PI / 180);  /* Dealing with radians*/
			double dPhase2 = dPhase1;

			int cdRamp = 0;
			if (EnableRamp)
			{
				double dStepFrequency = RampRate.CurrentValue / dSampleRate;
				// Example: f1 = 50 Hz, f2 = 52 Hz and RampRate 1 per second at 1000 samples/s give
				// a step of 0.001 Hz per sample and a ramp of 2000 samples.
				cdRamp = (int)Math.Round((dFrequency2 - dFrequency1) / dStepFrequency);
				// When f2 is below f1, the count is made positive and the step negative, so the
				// ramp still moves toward f2.
				if (cdRamp < 0)
				{
					cdRamp = -cdRamp;
					dStepFrequency = -dStepFrequency;
				}
				// A ramp longer than the buffer is cut to icSamples, which leaves no steady part.
				if (cdRamp > icSamples)
					cdRamp = icSamples;

				double dSamplePhase = 2 * Math.PI / dSampleRate;
				double dFrequency1i = dFrequency1;
				for (int i = 0; i < cdRamp; i++)
				{
                    Complex clxG1 = clxVs1 * Complex.FromAngle(dPhase1);
                    Complex clxG2 = clxVs2 * Complex.FromAngle(dPhase2);
					// The real parts of the rotating phasors are cosines, scaled by √2 like the
					// steady part.
					adData[i + ixOffset] += Math.Sqrt(2) * (clxG1.Real + clxG2.Real);

					// Source 1 advances at its fixed frequency, while source 2 starts at f1 and
					// steps toward f2 on each sample.
					dPhase1 += dSamplePhase * dFrequency1;
					dPhase2 += dSamplePhase * dFrequency1i;
					dFrequency1i += dStepFrequency;
				}
				icSamples -= cdRamp;
			}

			if (icSamples > 0)
			{
				SignalGenerator oGenerator = new SignalGenerator(dSampleRate, icSamples);
				// Phases continue from where the ramp stopped, converted to degrees. The added 90
				// makes the generator's sine match the cosine used in the ramp, and the steady
				// samples start at ixOffset + cdRamp.
				oGenerator.Signals.Add(new SineSignal(dFrequency1, Math.Sqrt(2) *  clxVs1.Magnitude, clxVs1.Angle * 180 / Math.PI + dPhase1 * 180 / Math.PI + 90));
				oGenerator.Signals.Add(new SineSignal(dFrequency2, Math.Sqrt(2) *  clxVs2.Magnitude, clxVs2.Angle * 180 / Math.PI + dPhase2 * 180 / Math.PI + 90));

				var adGen = oGenerator.Generate();
				for (int i = 0; i < icSamples; i++)
					adData[i + ixOffset + cdRamp] += adGen[i];
			}
		}

		//------------------------------------------------------------------------
		#region Internals

		internal PriSecConverter ImpedanceConverter
		{
			set
			{
				// The same converter is given to all three impedances.
				Source1Impedance.PSConverter = value;
				Source2Impedance.PSConverter = value;
				LineImpedance.PSConverter = value;
			}
		}

		#endregion

	}

}
