/*
 * Maps "HI" and "LO" to the two EEndSearch members and back. Input is upper-cased before matching,
 * so "hi" gives HighSearchAmplitude, and any other code throws ArgumentOutOfRangeException.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class EndSearchConverter
    {
        internal static EEndSearch FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "HI": return EEndSearch.HighSearchAmplitude;
                case "LO": return EEndSearch.LowSearchAmplitude;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown source state.");
            }
        }

        internal static string ToSymbol(this EEndSearch value)
        {
            // Each member's code matches what FromString accepts, so FromString(ToSymbol(v))
            // returns v.
            switch (value)
            {
                case EEndSearch.HighSearchAmplitude: return "HI";
                case EEndSearch.LowSearchAmplitude: return "LO";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown source state.");
            }
        }
    }
}
