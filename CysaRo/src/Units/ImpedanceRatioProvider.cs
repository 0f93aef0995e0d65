/*
 * Impedance ratio, VT divided by CT, in ohms. For example, VT 100 and CT 20 give 5.
 */
namespace Obsaro.Units
{
    public class ImpedanceRatioProvider : IRatioProvider
    {
        private readonly ICTVTRatioHolder m_oRatioHolder;

        public ImpedanceRatioProvider(ICTVTRatioHolder oRatioHolder)
        {
            m_oRatioHolder = oRatioHolder;
        }

        public double RatioValue => m_oRatioHolder.VTRatio / m_oRatioHolder.CTRatio;
        public string Units => "Ω";
        public string PrimaryPrefix => string.Empty;
    }
}
