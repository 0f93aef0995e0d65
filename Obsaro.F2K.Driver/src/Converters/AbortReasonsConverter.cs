/*
 * Translates two-letter abort reason codes to EAbortReasons members and back, with one switch for
 * each direction. FromString is case-insensitive through ToUpper, while ToSymbol returns the
 * upper-case code, so FromString(ToSymbol(v)) gives v back for each of the nine members. Codes
 * such as "AL", "NS" and "SE" also appear in other converters with different meanings, so the
 * right converter must be chosen by context.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class AbortReasonsConverter
    {
        internal static EAbortReasons FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "FS": return EAbortReasons.FailedSearch;
                case "FR": return EAbortReasons.Framing;
                case "FP": return EAbortReasons.FrontPanel;
                case "AL": return EAbortReasons.HostComputer;
                case "NS": return EAbortReasons.NoSense;
                case "OV": return EAbortReasons.Overrun;
                case "PA": return EAbortReasons.ParityError;
                case "SE": return EAbortReasons.SenseTest;
                case "SF": return EAbortReasons.SourceFailure;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown abort condition.");
            }
        }

        /// <summary>
        /// Values outside the nine named members, such as an integer cast to the enum, reach the
        /// default branch and throw.
        /// </summary>
        internal static string ToSymbol(this EAbortReasons value)
        {
            switch (value)
            {
                case EAbortReasons.FailedSearch: return "FS";
                case EAbortReasons.Framing: return "FR";
                case EAbortReasons.FrontPanel: return "FP";
                case EAbortReasons.HostComputer: return "AL";
                case EAbortReasons.NoSense: return "NS";
                case EAbortReasons.Overrun: return "OV";
                case EAbortReasons.ParityError: return "PA";
                case EAbortReasons.SenseTest: return "SE";
                case EAbortReasons.SourceFailure: return "SF";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown abort condition.");
            }
        }
    }
}
