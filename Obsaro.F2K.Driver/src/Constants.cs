using System.Collections.Generic;

namespace Obsaro.F2K.Driver
{
    /// <summary>
    /// Contains the internal constants of the driver.
    /// </summary>
    internal static class Constants
    {
        #region Frequency macros range limits

        /// <summary>
        /// F2000 frequency low limit.
        /// Taken from macro command.
        /// </summary>
        internal const int cFrequencyLowLimit = 8000;

        /// <summary>
        /// F2000 frequency high limit.
        /// Taken from macro command.
        /// </summary>
        internal const int cFrequencyHighLimit = 9999000;

        /// <summary>
        /// F2000 harmonic high limit.
        /// Taken from macro command.
        /// </summary>
        internal const int cHarmonicHighLimit = 20;

        /// <summary>
        /// F2000 harmonic low limit.
        /// Taken from macro command.
        /// </summary>
        internal const int cHarmonicLowLimit = 1;

        /// <summary>
        /// Names of the macro commands that set frequency. Their frequency arguments are held to
        /// the cFrequencyLowLimit to cFrequencyHighLimit range above.
        /// </summary>
        internal static readonly List<string> FrequencyMacros = new List<string>()
            {
                "GONGOF",
                "TIMEF",
                "LRAMPF",
                "FRRMPT",
                "FRDRMP",
                "CREEPF",
                "ASYNCH"
            };
        #endregion
    }
}
