/*
 * Ratio provider for voltage or current quantities. It supplies the VT ratio for voltage and the
 * CT ratio otherwise, and builds a unit string of V or A, optionally per second or per hertz.
 */
using System;

namespace Obsaro.Units
{
    public class AmplitudeRatioProvider : IRatioProvider
    {
        private readonly ICTVTRatioHolder m_oRatioHolder;
        private readonly bool m_bIsVoltage;
        private readonly bool m_bIsRateOfChange;
        private readonly bool m_bIsPerHz;

        public AmplitudeRatioProvider(ICTVTRatioHolder oRatioHolder, bool bIsVoltage, bool bIsRateOfChange, bool bIsPerHz)
        {
            m_oRatioHolder = oRatioHolder;
            m_bIsVoltage = bIsVoltage;
            m_bIsRateOfChange = bIsRateOfChange;
            m_bIsPerHz = bIsPerHz;
        }

        public double RatioValue => m_bIsVoltage ? m_oRatioHolder.VTRatio : m_oRatioHolder.CTRatio;

        /// <summary>
        /// Rate of change wins when both flags are set, giving "V/s" or "A/s", never "/Hz".
        /// </summary>
        public string Units => (m_bIsVoltage ? "V" : "A") +
                                   (m_bIsRateOfChange ? "/s" : m_bIsPerHz ? "/Hz" : String.Empty);

        public string PrimaryPrefix => string.Empty;
    }
}
