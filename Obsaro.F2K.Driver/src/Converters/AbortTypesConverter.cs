/*
 * Converts the four two-letter abort type codes to EAbortTypes and back; input is upper-cased
 * first, so "fq" yields FlushQueue.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class AbortTypesConverter
    {
        internal static EAbortTypes FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "FQ": return EAbortTypes.FlushQueue;
                // Here "AL" means AllSourcesOffAndFlushQueue, unlike the same code in the abort
                // condition and abort reason converters.
                case "AL": return EAbortTypes.AllSourcesOffAndFlushQueue;
                case "NB": return EAbortTypes.NotBatteryAndFlushQueue;
                case "SO": return EAbortTypes.SystemOutputOffAndFlushQueue;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown cycle type.");
            }
        }

        internal static string ToSymbol(this EAbortTypes value)
        {
            // The cases are in a different order from FromString, but each pair matches, so a
            // round trip returns the same member; unlisted values throw.
            switch (value)
            {
                case EAbortTypes.AllSourcesOffAndFlushQueue: return "AL";
                case EAbortTypes.FlushQueue: return "FQ";
                case EAbortTypes.NotBatteryAndFlushQueue: return "NB";
                case EAbortTypes.SystemOutputOffAndFlushQueue: return "SO";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown cycle type.");
            }
        }
    }
}
