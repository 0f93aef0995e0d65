/*
 * Serves one source's precomputed sample list as 16-bit test values scaled to the list's peak
 * absolute value. The constructor copies the voltage or current list for the given phase and finds
 * that peak. GetTestValue then maps each sample into the short range.
 */
using System;

namespace Obsaro.F6.Model
{
    public class F6tSwingWaveformProvider : IWaveformProvider
    {
        private double[] m_adData = null;
        private double m_dMaximum = 0;

        internal F6tSwingWaveformProvider(SourceSamples oSamples, bool bIsCurrent, int ixSource)
        {
            // An empty voltage dictionary, as in the extra SourceSamples built for fourth and
            // later sources, leaves the provider without data.
            if (oSamples != null && oSamples.Voltage.Count > 0)
            {
                m_adData = bIsCurrent ? oSamples.Current[ixSource].ToArray() : oSamples.Voltage[ixSource].ToArray();

            }

            if (m_adData != null)
            {
                for (int ixSample = 0 ; ixSample < m_adData.Length ; ixSample++)
                {
                    double dAbs = Math.Abs(m_adData[ixSample]);

                    if (dAbs > m_dMaximum)
                    {
                        m_dMaximum = dAbs;
                    }
                }
            }
        }

        public string Type
        {
            get { return null; }
        }

        public ChannelBase AsChannelBase
        {
            get { return null; }
        }

        public double TestMaximum
        {
            get { return m_dMaximum; }
        }

        public string UnitsLabel
        {
            get { return null; }
        }


        /// <summary>
        /// A sample at the peak maps to ±32767; for example, peak 10 and sample −5 give −16384.
        /// With no data or an all-zero list, every value is 0.
        /// </summary>
        public short GetTestValue(int ixSample)
        {
            if (m_adData == null || m_dMaximum == 0)
            {
                return 0;
            }
            return (short)Math.Round(short.MaxValue * m_adData[ixSample] / m_dMaximum);
        }
    }
}
