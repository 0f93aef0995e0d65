/*
 * Converts the four two-letter logical output mode codes to ELogicalOutputModes members and back.
 * FromString upper-cases the text first, so "im" gives ImmediateSet, and unknown codes throw
 * ArgumentOutOfRangeException.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class LogicalOutputModesConverter
    {
        internal static ELogicalOutputModes FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "SF": return ELogicalOutputModes.SourceFollow;
                case "IM": return ELogicalOutputModes.ImmediateSet;
                // "RF" here is ReferenceZeroSet, while CycleTypesConverter reads the same code as
                // ReferenceZeroCrossing.
                case "RF": return ELogicalOutputModes.ReferenceZeroSet;
                case "TR": return ELogicalOutputModes.Transient;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown logical output mode.");
            }
        }

        internal static string ToSymbol(this ELogicalOutputModes value)
        {
            // The cases are in a different order from FromString, but each member maps back to the
            // code FromString accepts for it; unlisted values throw.
            switch (value)
            {
                case ELogicalOutputModes.ImmediateSet: return "IM";
                case ELogicalOutputModes.ReferenceZeroSet: return "RF";
                case ELogicalOutputModes.SourceFollow: return "SF";
                case ELogicalOutputModes.Transient: return "TR";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown logical output mode.");
            }
        }
    }
}
