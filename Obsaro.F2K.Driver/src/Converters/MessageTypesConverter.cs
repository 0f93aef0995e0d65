/*
 * Maps the four two-letter message type codes, "IC", "MC", "QC" and "SD", to EMessageTypes members
 * and back. FromString matches case-insensitively and ToSymbol returns upper-case codes.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class MessageTypesConverter
    {
        /// <summary>
        /// The parameter is named type, so the thrown ArgumentOutOfRangeException reports "type" as
        /// the parameter name.
        /// </summary>
        internal static EMessageTypes FromString(string type)
        {
            switch (type.ToUpper())
            {
                case "IC":
                    return EMessageTypes.InstantCommand;
                case "MC":
                    return EMessageTypes.MiniControllerCommand;
                case "QC":
                    return EMessageTypes.QueuedCommand;
                case "SD":
                    return EMessageTypes.StatusDataMessage;
                default:
                    throw new ArgumentOutOfRangeException("type", type, "Unknown message type.");
            }
        }

        /// <summary>
        /// Unlike the ToSymbol methods of the other converters, this one is not an extension
        /// method, so it must be called as MessageTypesConverter.ToSymbol(value).
        /// </summary>
        internal static string ToSymbol(EMessageTypes value)
        {
            switch (value)
            {
                case EMessageTypes.InstantCommand:
                    return "IC";
                case EMessageTypes.MiniControllerCommand:
                    return "MC";
                case EMessageTypes.QueuedCommand:
                    return "QC";
                case EMessageTypes.StatusDataMessage:
                    return "SD";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown message type.");
            }
        }
    }
}
