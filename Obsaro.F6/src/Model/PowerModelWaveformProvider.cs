/*
 * Presents one phase of a transient-analysis result as a waveform whose samples are scaled to the
 * signed 16-bit range. The constructor picks the transformer results, keeps a reference to the
 * chosen phase array and records its largest absolute sample. GetTestValue then divides each
 * sample by that peak. The type, channel and units-label properties return null.
 */
using System;
using Obsaro.ETAModel;

namespace Obsaro.F6.Model
{
    public class PowerModelWaveformProvider : IWaveformProvider
    {
        private double[] m_adData;
        private double m_dMaximum = 0.0; 

        internal PowerModelWaveformProvider(TransientAnalysisResults oResults, bool bIsCurrent, int ixPhase)
        {
            InstrumentTransformerResults[] aoTransformerResults = null;
            if(!(oResults is null))
            {
                // Current selects the CT results. Otherwise the VT results are used, or the CVT
                // results when the VT array is empty. A null oResults leaves no data.
                aoTransformerResults = bIsCurrent ? oResults.m_aoCTResults : oResults.m_aoVTResults.Length > 0 ? oResults.m_aoVTResults : oResults.m_aoCVTResults;
            }

            if (!(aoTransformerResults is null) && aoTransformerResults.Length > 0)
            {
                // Only the first transformer result is read. Indexes 0, 1 and 2 map to phases A, B
                // and C, and any other index leaves no data.
                switch(ixPhase)
                {
                    case 0 :
                        m_adData = aoTransformerResults[0].A;
                        break;
                    case 1:
                        m_adData = aoTransformerResults[0].B;
                        break;
                    case 2:
                        m_adData = aoTransformerResults[0].C;
                        break;
                    default :
                        m_adData = null;
                        break;
                }
            }
            if (!(m_adData is null))
            {
                // Finds the peak absolute value, so samples {3, -8, 5} give 8.
                for (int i = 0; i < m_adData.Length; i++ )
                {
                    double d = Math.Abs(m_adData[i]);
                    if(d > m_dMaximum)
                    {
                        m_dMaximum = d;
                    }
                }
            }
        }
        #region IWaveformProvider Members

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

        public short GetTestValue(int ixSample)
        {
            if (m_adData is null) return 0;
            // When there is no data or every sample is zero, the peak stays 0, so each sample
            // reads 0 instead of dividing by zero.
            if (m_dMaximum == 0.0) return 0;

            // The peak maps to ±32767. With a peak of 8, sample -8 gives -32767, and sample 4
            // gives 16383.5, which rounds to 16384.
            return (short)Math.Round(32767.0 * m_adData[ixSample] / m_dMaximum);
        }

        #endregion
    }
}
