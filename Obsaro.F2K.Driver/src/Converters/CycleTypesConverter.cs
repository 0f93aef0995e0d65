/*
 * Converts the two cycle type codes, "LO" and "RF", to ECycleTypes and back; FromString ignores
 * letter case and ToSymbol returns upper case.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class CycleTypesConverter
    {
        internal static ECycleTypes FromString(string name)
        {
            switch (name.ToUpper())
            {
                // "LO" also appears in EndSearchConverter, where it means LowSearchAmplitude, so
                // the code alone does not identify the enum.
                case "LO": return ECycleTypes.LocalZeroCrossing;
                case "RF": return ECycleTypes.ReferenceZeroCrossing;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown cycle type.");
            }
        }

        internal static string ToSymbol(this ECycleTypes value)
        {
            switch (value)
            {
                case ECycleTypes.LocalZeroCrossing: return "LO";
                case ECycleTypes.ReferenceZeroCrossing: return "RF";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown cycle type.");
            }
        }
    }
}
