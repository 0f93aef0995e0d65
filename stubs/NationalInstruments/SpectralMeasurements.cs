// Stand-in for the NationalInstruments single-tone measurement: finds the strongest tone of a
// sampled signal from its spectrum and reports its frequency, peak amplitude and phase.
using System;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
	public class SingleToneInformation
	{
		public SingleToneInformation(double[] adData, double dSampleRate)
		{
			int n = adData.Length;
			if (n < 2 || dSampleRate <= 0)
				return;
			// Coarse search: the largest bin of the DFT, DC left out.
			int ixBest = 1;
			double dBest = -1;
			for (int k = 1; k <= n / 2; k++)
			{
				double dMag = Magnitude(adData, (double)k / n);
				if (dMag > dBest)
				{
					dBest = dMag;
					ixBest = k;
				}
			}
			// Fine search between the neighbouring bins (golden section on the DFT magnitude).
			double dLo = (ixBest - 1.0) / n, dHi = (ixBest + 1.0) / n;
			double g = (System.Math.Sqrt(5) - 1) / 2;
			for (int i = 0; i < 60; i++)
			{
				double d1 = dHi - g * (dHi - dLo), d2 = dLo + g * (dHi - dLo);
				if (Magnitude(adData, d1) < Magnitude(adData, d2))
					dLo = d1;
				else
					dHi = d2;
			}
			double dCycles = (dLo + dHi) / 2;
			double dRe, dIm;
			Dft(adData, dCycles, out dRe, out dIm);
			Frequency = dCycles * dSampleRate;
			Amplitude = 2 * System.Math.Sqrt(dRe * dRe + dIm * dIm) / n;
			// x = A sin(wt + p) gives a DFT term of (A/2) e^(j(p - 90deg)).
			Phase = System.Math.Atan2(dIm, dRe) * 180 / System.Math.PI + 90;
			if (Phase > 180)
				Phase -= 360;
		}

		public double Frequency { get; private set; }
		public double Amplitude { get; private set; }
		/// <summary>Phase in degrees of the sine at the first sample.</summary>
		public double Phase { get; private set; }

		private static double Magnitude(double[] adData, double dCycles)
		{
			double dRe, dIm;
			Dft(adData, dCycles, out dRe, out dIm);
			return dRe * dRe + dIm * dIm;
		}

		private static void Dft(double[] adData, double dCycles, out double dRe, out double dIm)
		{
			dRe = 0;
			dIm = 0;
			for (int i = 0; i < adData.Length; i++)
			{
				double dAngle = -2 * System.Math.PI * dCycles * i;
				dRe += adData[i] * System.Math.Cos(dAngle);
				dIm += adData[i] * System.Math.Sin(dAngle);
			}
		}
	}
}
