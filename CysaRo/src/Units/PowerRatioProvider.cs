/*
 * Power ratio, VT times CT, in watts with a "k" primary prefix. For example, VT 100 and CT 20 give
 * 2000.
 */
namespace Obsaro.Units
{
    public class PowerRatioProvider : IRatioProvider
    {
        private readonly ICTVTRatioHolder m_oRatioHolder;

        public PowerRatioProvider(ICTVTRatioHolder oRatioHolder)
        {
            m_oRatioHolder = oRatioHolder;
        }

        public double RatioValue => m_oRatioHolder.VTRatio * m_oRatioHolder.CTRatio;

        public string Units => "W";
        public string PrimaryPrefix => "k";
    }
}
