// Stand-in for the NationalInstruments spectral measurements: the single-sided amplitude (RMS) and phase spectrum
// of a sampled signal, computed by a discrete Fourier transform.
using System;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
	public static class Measurements
	{
		/// <summary>
		/// Bin k of the results is the frequency k * df, df = 1 / (n * dt). Amplitudes are RMS (bin 0
		/// is the mean); phases are in radians, unwrapped across bins when bUnwrapPhase is set.
		/// </summary>
		public static void AmplitudePhaseSpectrum(double[] adSignal, bool bUnwrapPhase, double dt,
			out double[] adAmplitude, out double[] adPhase, out double df)
		{
			int n = adSignal.Length;
			int nBins = n / 2 + 1;
			adAmplitude = new double[nBins];
			adPhase = new double[nBins];
			df = (n > 0 && dt > 0) ? 1.0 / (n * dt) : 0;
			for (int k = 0; k < nBins && n > 0; k++)
			{
				double dRe = 0, dIm = 0;
				for (int i = 0; i < n; i++)
				{
					double dAngle = 2 * System.Math.PI * k * i / n;
					dRe += adSignal[i] * System.Math.Cos(dAngle);
					dIm -= adSignal[i] * System.Math.Sin(dAngle);
				}
				double dMag = System.Math.Sqrt(dRe * dRe + dIm * dIm) / n;
				adAmplitude[k] = (k == 0 || (n % 2 == 0 && k == n / 2)) ? dMag : dMag * System.Math.Sqrt(2);
				adPhase[k] = System.Math.Atan2(dIm, dRe);
				if (bUnwrapPhase && k > 0)
				{
					while (adPhase[k] - adPhase[k - 1] > System.Math.PI) adPhase[k] -= 2 * System.Math.PI;
					while (adPhase[k] - adPhase[k - 1] < -System.Math.PI) adPhase[k] += 2 * System.Math.PI;
				}
			}
		}
	}
}
