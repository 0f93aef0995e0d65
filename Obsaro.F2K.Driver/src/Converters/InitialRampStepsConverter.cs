/*
 * Maps the two space-prefixed codes, " T" and " F", to EInitialRampSteps and back; ToSymbol
 * returns the same two-character strings, with the space included.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class InitialRampStepsConverter
    {
        internal static EInitialRampSteps FromString(string name)
        {
            switch (name.ToUpper())
            {
                // The leading space is part of the match and ToUpper does not trim, so "T" or "t"
                // without the space throws, while " t" is accepted as StartWithAmplitude.
                case " T": return EInitialRampSteps.StartWithAmplitude;
                case " F": return EInitialRampSteps.StartWithWaitingStepLength;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown initial ramp step.");
            }
        }

        internal static string ToSymbol(this EInitialRampSteps value)
        {
            switch (value)
            {
                case EInitialRampSteps.StartWithAmplitude: return " T";
                case EInitialRampSteps.StartWithWaitingStepLength: return " F";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown initial ramp step.");
            }
        }
    }
}
