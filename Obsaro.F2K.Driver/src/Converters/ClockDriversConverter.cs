/*
 * Maps the seven two-letter clock driver codes to EClockDrivers members and back. FromString
 * upper-cases the text before matching, so "xt" gives Crystal, and it throws
 * ArgumentOutOfRangeException for unknown codes. ToSymbol returns the upper-case code and throws
 * for any value not listed.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class ClockDriversConverter
    {
        internal static EClockDrivers FromString(string name)
        {
            // ToUpper is called directly, so a null name throws NullReferenceException rather than
            // the ArgumentOutOfRangeException of the default branch; surrounding spaces are not
            // trimmed, so " XT" is rejected.
            switch (name.ToUpper())
            {
                case "XT": return EClockDrivers.Crystal;
                case "EX": return EClockDrivers.ExternalSine;
                case "ET": return EClockDrivers.ExternalTransient;
                case "LS": return EClockDrivers.LineSynchronization;
                case "SA": return EClockDrivers.SatelliteSine;
                case "TS": return EClockDrivers.SatelliteTransient;
                case "VA": return EClockDrivers.VariableFrequency;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown clock driver.");
            }
        }

        internal static string ToSymbol(this EClockDrivers value)
        {
            switch (value)
            {
                case EClockDrivers.Crystal: return "XT";
                case EClockDrivers.ExternalSine: return "EX";
                case EClockDrivers.ExternalTransient: return "ET";
                case EClockDrivers.LineSynchronization: return "LS";
                case EClockDrivers.SatelliteSine: return "SA";
                case EClockDrivers.SatelliteTransient: return "TS";
                case EClockDrivers.VariableFrequency: return "VA";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown clock driver.");
            }
        }
    }
}
