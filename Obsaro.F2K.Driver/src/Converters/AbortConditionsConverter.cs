/*
 * Maps the device's two-letter abort condition codes to EAbortConditions members and back.
 * FromString upper-cases its input, so "ns" and "NS" both give IfNotSense, and ToSymbol always
 * emits upper case, so each member survives a round trip.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class AbortConditionsConverter
    {
        internal static EAbortConditions FromString(string name)
        {
            // The name must be non-null, and any code other than the three listed throws
            // ArgumentOutOfRangeException.
            switch (name.ToUpper())
            {
                case "AL": return EAbortConditions.Always;
                case "NS": return EAbortConditions.IfNotSense;
                case "SE": return EAbortConditions.IfSense;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown abort condition.");
            }
        }

        internal static string ToSymbol(this EAbortConditions value)
        {
            switch (value)
            {
                case EAbortConditions.Always: return "AL";
                case EAbortConditions.IfNotSense: return "NS";
                case EAbortConditions.IfSense: return "SE";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown abort condition.");
            }
        }
    }
}
