/*
 * Converts the three source state codes "ON", "OF" and "EN" to ESourceStates and back. Input is
 * upper-cased before matching, so "on" gives On, and each member round-trips through ToSymbol.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class SourceStatesConverters
    {
        internal static ESourceStates FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "ON": return ESourceStates.On;
                // "OF" is also the ExternalEventsConverter code for Off, so the enum must be known
                // from context.
                case "OF": return ESourceStates.Off;
                case "EN": return ESourceStates.Enabled;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown source state.");
            }
        }

        internal static string ToSymbol(this ESourceStates value)
        {
            switch (value)
            {
                case ESourceStates.On: return "ON";
                case ESourceStates.Off: return "OF";
                case ESourceStates.Enabled: return "EN";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown source state.");
            }
        }
    }
}
