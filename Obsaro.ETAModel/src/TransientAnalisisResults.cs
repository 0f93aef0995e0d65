/*
 * Holds sampled phase A, B, C and N waveforms for each enabled CT, VT and CVT, with every array
 * allocated up front. RunAnalysis sizes it from the sample count and the enabled counts, then
 * GetResultsFromDLL writes into it by index.
 */
namespace Obsaro.ETAModel
{
    public class TransientAnalysisResults
    {
        public int m_icSamples { get; set; }
        
        public InstrumentTransformerResults[] m_aoCTResults { get; set; }
        public InstrumentTransformerResults[] m_aoVTResults { get; set; }
        public InstrumentTransformerResults[] m_aoCVTResults { get; set; }

        /// <summary>
        /// A count of zero gives an empty array, so the matching loop below creates no entries for
        /// that transformer kind.
        /// </summary>
        public TransientAnalysisResults(int icSamples, int icCTs, int icVTs,int icCVTs)
        {
            m_icSamples = icSamples;
            m_aoCTResults = new InstrumentTransformerResults[icCTs];
            m_aoVTResults = new InstrumentTransformerResults[icVTs];
            m_aoCVTResults = new InstrumentTransformerResults[icCVTs];

            for (int i = 0; i < m_aoCTResults.Length; i++)
                m_aoCTResults[i] = new InstrumentTransformerResults(m_icSamples);

            for (int i = 0; i < m_aoVTResults.Length; i++)
                m_aoVTResults[i] = new InstrumentTransformerResults(m_icSamples);

            for (int i = 0; i < m_aoCVTResults.Length; i++)
                m_aoCVTResults[i] = new InstrumentTransformerResults(m_icSamples);
        }
    }

    public class InstrumentTransformerResults
    {
        public int TransformerNum { get; set; }
        public double[] A { get; set; }
        public double[] B { get; set; }
        public double[] C { get; set; }
        public double[] N { get; set; }

        /// <summary>
        /// All four phase arrays get the same length, which is the sample count passed on by
        /// TransientAnalysisResults.
        /// </summary>
        public InstrumentTransformerResults(int icSamples)
        {
            A = new double[icSamples];
            B = new double[icSamples];
            C = new double[icSamples];
            N = new double[icSamples];
        }
    }
}
