// Stand-in for the NationalInstruments signal generator: sums sine signals sampled at a given rate.
using System;
using System.Collections.Generic;

namespace NationalInstruments.Analysis.SignalGeneration
{
	public class SineSignal
	{
		public SineSignal(double dFrequency, double dAmplitude, double dPhase)
		{
			Frequency = dFrequency;
			Amplitude = dAmplitude;
			Phase = dPhase;
		}

		public double Frequency { get; private set; }
		public double Amplitude { get; private set; }
		/// <summary>Phase in degrees.</summary>
		public double Phase { get; private set; }

		internal double Sample(double dTime)
		{
			return Amplitude * System.Math.Sin(2 * System.Math.PI * Frequency * dTime + Phase * System.Math.PI / 180);
		}
	}

	public class SignalGenerator
	{
		private readonly double m_dSampleRate;
		private readonly int m_icSamples;
		private readonly List<SineSignal> m_cSignals = new List<SineSignal>();

		public SignalGenerator(double dSampleRate, int icSamples)
		{
			m_dSampleRate = dSampleRate;
			m_icSamples = icSamples;
		}

		public List<SineSignal> Signals
		{
			get { return m_cSignals; }
		}

		public double[] Generate()
		{
			double[] adData = new double[m_icSamples];
			for (int i = 0; i < m_icSamples; i++)
			{
				double dTime = i / m_dSampleRate;
				foreach (SineSignal oSignal in m_cSignals)
					adData[i] += oSignal.Sample(dTime);
			}
			return adData;
		}
	}
}
