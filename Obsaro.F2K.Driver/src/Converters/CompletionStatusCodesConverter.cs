/*
 * Turns the five two-letter completion status codes into ECompletionStatusCodes members and back.
 * FromString matches case-insensitively and ToSymbol produces upper-case codes, so each member
 * round-trips.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class CompletionStatusCodesConverter
    {
        internal static ECompletionStatusCodes FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "ER": return ECompletionStatusCodes.Error;
                case "NS": return ECompletionStatusCodes.NoSense;
                case "SC": return ECompletionStatusCodes.SearchComplete;
                case "SE": return ECompletionStatusCodes.Sense;
                // The code for TestAborted is "AB" and is not derived from the member name, so
                // both switches must be changed together when codes are added.
                case "AB": return ECompletionStatusCodes.TestAborted;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown completion status code.");
            }
        }

        internal static string ToSymbol(this ECompletionStatusCodes value)
        {
            // Only the five named members have a code; any other value falls to the default branch
            // and throws.
            switch (value)
            {
                case ECompletionStatusCodes.Error: return "ER";
                case ECompletionStatusCodes.NoSense: return "NS";
                case ECompletionStatusCodes.SearchComplete: return "SC";
                case ECompletionStatusCodes.Sense: return "SE";
                case ECompletionStatusCodes.TestAborted: return "AB";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown completion status code.");
            }
        }
    }
}
