/*
 * Holds four public integer fields. The parameterless constructor leaves each at zero, and the
 * other constructor assigns each from its matching argument.
 */
namespace Obsaro.F6.Calibration
{
    public class FrequencyResponse
    {
        public int FreqCount;
        public int GateCount;
        public int DribCount;

        public int OscFreq;
        public FrequencyResponse()
        {
        }
        public FrequencyResponse(int iFreqCount, int iGateCount, int iDribCount, int iOscFreq)
        {
            FreqCount = iFreqCount;
            GateCount = iGateCount;
            DribCount = iDribCount;
            OscFreq = iOscFreq;
        }
    }
}
