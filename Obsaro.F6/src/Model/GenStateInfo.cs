/*
 * Describes one signal's periodic content for a state: the inherited source state plus a DC offset
 * and a list of harmonic entries, each with its own multiple, percent and phase, all held as
 * formulas. SetContext passes the formula context to every holder before values are read.
 * GenerateSignal, HarmonicsDescription and TotalHarmonicDistortion then read CurrentValue from
 * those holders. HarmonicInfo is the serializable entry type kept in the Harmonics collection.
 */
using Obsaro.FormulaEngine;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;
using NationalInstruments.Analysis.SignalGeneration;
using System;
using System.ComponentModel;

namespace Obsaro.F6.Model
{
	public class GenStateInfo: SourceStateInfo
	{
		private FormulaHolder<double> m_oDCPercent = new FormulaHolder<double>();
		private FormulaOwnerCollection<HarmonicInfo> m_cHarmonics = new FormulaOwnerCollection<HarmonicInfo>();

		[XmlElement("dc-percent")]
		public FormulaHolder<double> DCPercent
		{
			get { return m_oDCPercent; }
			// The setter keeps the existing holder object and passes the incoming value to its
			// CopyFrom, so the instance that SetContext registered stays in place.
			set { m_oDCPercent.CopyFrom(value); }
		}

		[XmlElement("harmonics")]
		public FormulaOwnerCollection<HarmonicInfo> Harmonics
		{
			get { return m_cHarmonics; }
		}

		[XmlIgnore]
		public string HarmonicsDescription
		{ 
			get 
			{
				// A single entry uses the singular text. Zero or several entries use the plural
				// text, where zero gives an empty list and a count of 0.
				if (Harmonics.Count == 1)
				{
					double dHarmonic = Harmonics[0].Harmonic.CurrentValue;
					return SR.SigGen_HarmonicSummarySingular(dHarmonic.ToString());
				}
				else
				{
					String sList = string.Empty;
					foreach (HarmonicInfo oInfo in Harmonics)
						sList += oInfo.Harmonic.CurrentValue + ", ";
					// Removes the trailing ", " after the last value, so "1, 3, 5, " becomes "1,
					// 3, 5". It is skipped for an empty list, where Substring would get a negative
					// length.
					if (Harmonics.Count > 0)
						sList = sList.Substring(0, sList.Length - 2);
					return SR.SigGen_HarmonicSummaryPlural(Harmonics.Count, sList);
				}
			}
		}

		public GenStateInfo()
		{
		}

		public override void SetContext(FormulaContext oContext)
		{
			// The base call runs first so the inherited frequency, phase and amplitude formulas
			// get the context too.
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oDCPercent, m_cHarmonics });
		}

		/// <summary>
		/// This method is only used for testing. In production we translate these concepts into an OSS object model,
		/// and have the Omicron CMC255/256plus compute the waveforms.
		/// </summary>
		public void GenerateSignal(double[] adData, int ixOffset, double dSampleRate, int icSamples)
		{
			// Samples are added into adData from ixOffset onward, so several sources can be summed
			// into one buffer. adData needs room for ixOffset + icSamples values.
			if (icSamples == 0)
				return;

			SignalGenerator oGenerator = new SignalGenerator( dSampleRate, icSamples );
			double dFrequency = Math.Max(0, Frequency.CurrentValue);
			double dPhase = Phase.CurrentValue;
			// Amplitude is scaled by √2, so 10 becomes a peak of about 14.14.
			double dAmplitude = Amplitude.CurrentValue * Math.Sqrt(2);

			foreach(HarmonicInfo oHarm in Harmonics)
			{
				if (oHarm.Enabled == false)
					continue;

				// Example with a 60 Hz fundamental and amplitude 10: an entry with harmonic 3 at
				// 20 percent gives a 180 Hz sine with a peak of about 2.83, and its phase is added
				// to the state phase.
				double dFreq = dFrequency * oHarm.Harmonic.CurrentValue;
				double dAmpl = dAmplitude * oHarm.Percent.CurrentValue / 100.0;
				double dPhas = dPhase + oHarm.Phase.CurrentValue;

				oGenerator.Signals.Add(new SineSignal(dFreq, dAmpl, dPhas));
			}

			var adGen = oGenerator.Generate();
			// The DC offset is a percent of the peak, not of the amplitude value. For example, 5
			// percent of a 14.14 peak adds 0.71 to every sample.
			double dDCOffset = dAmplitude * DCPercent.CurrentValue / 100.0;
			for (int i = 0; i < icSamples; i++)
				adData[i+ixOffset] += adGen[i] + dDCOffset;
		}

		public int GetNextUnusedHarmonicAfter(int iHarmonic)
		{
			// Tries the Count + 1 whole numbers above iHarmonic, and Count entries can occupy at
			// most Count of them. For example, harmonics 1, 2, 3 with iHarmonic 1 try 2 to 5 and
			// return 4.
			for(int i = iHarmonic + 1; i< 2 + iHarmonic + Harmonics.Count; i++)
			{
				if (!HasNthHarmonic(i))
					return i;
			}

			return Harmonics.Count;
		}

		private bool HasNthHarmonic(int iHarmonic)
		{
			foreach (HarmonicInfo oInfo in Harmonics)
			{
				// Values are truncated to int before comparing, so 2.7 counts as harmonic 2.
				if ((int)oInfo.Harmonic.CurrentValue == iHarmonic)
					return true;
			}

			return false;
		}

		public double TotalHarmonicDistortion
		{
			get
			{
                double fundamentalSquared = 0;

				//Calculate THD. This is the ratio between all harmonic amplitudes and 
				//the amplitude of the fundamental frequency component.
				double harmonicSumSquared = 0;
				// Example: entries 1 at 100 percent, 3 at 30 and 5 at 40 give √((0.09 + 0.16) / 1)
				// = 0.5. Disabled entries count too, and if several entries have harmonic 1, the
				// last one sets the fundamental.
				foreach (HarmonicInfo oInfo in Harmonics)
				{
					double percent = oInfo.Percent.CurrentValue / 100;
					double squared = percent * percent;
					if (oInfo.Harmonic.CurrentValue == 1)
						fundamentalSquared = squared;
					else
						harmonicSumSquared += squared;
				}

				return Math.Sqrt(harmonicSumSquared / fundamentalSquared);
			}
		}
	}

	public class HarmonicInfo: IFormulaOwner
	{
		private FormulaHolder<double> m_oHarmonic = new FormulaHolder<double>();
		private FormulaHolder<double> m_oPercent = new FormulaHolder<double>();
		private FormulaHolder<double> m_oPhase = new FormulaHolder<double>();
		private bool m_bEnabled = true;

		[XmlElement("harmonic")]
		public FormulaHolder<double> Harmonic
		{
			get { return m_oHarmonic; }
			set { m_oHarmonic.CopyFrom(value); }
		}

		[XmlElement("percent")]
		public FormulaHolder<double> Percent
		{
			get { return m_oPercent; }
			set { m_oPercent.CopyFrom(value); }
		}

		[XmlElement("phase")]
		public FormulaHolder<double> Phase
		{
			get { return m_oPhase; }
			set { m_oPhase.CopyFrom(value); }
		}

		/// <summary>
		/// With DefaultValue(true), XmlSerializer writes this attribute only for disabled entries.
		/// </summary>
		[XmlAttribute("enabled")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		public virtual void SetContext(FormulaContext oContext)
		{
			// Passes the context to the multiple, percent and phase holders. Enabled is a plain
			// flag and needs none.
			FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[] { m_oHarmonic, m_oPercent, m_oPhase });
		}

	}
}
