/*
 * Translates the five two-letter external event codes to EExternalEvents members and back.
 * FromString upper-cases its input before matching and ToSymbol returns the upper-case code, so
 * every member round-trips, and unknown values throw ArgumentOutOfRangeException.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
    static class ExternalEventsConverter
    {
        internal static EExternalEvents FromString(string name)
        {
            switch (name.ToUpper())
            {
                case "AF": return EExternalEvents.ACGoingOff;
                case "AO": return EExternalEvents.ACGoingOn;
                // "CO" and "OC" differ only in letter order: "CO" is close-to-open and "OC" is
                // open-to-close, so swapping them reverses the contact transition.
                case "CO": return EExternalEvents.ContactCloseToOpen;
                case "OC": return EExternalEvents.ContactOpenToClose;
                case "OF": return EExternalEvents.Off;
                default:
                    throw new ArgumentOutOfRangeException("name", name, "Unknown external event.");
            }
        }

        internal static string ToSymbol(this EExternalEvents value)
        {
            switch (value)
            {
                case EExternalEvents.ACGoingOff: return "AF";
                case EExternalEvents.ACGoingOn: return "AO";
                case EExternalEvents.ContactCloseToOpen: return "CO";
                case EExternalEvents.ContactOpenToClose: return "OC";
                case EExternalEvents.Off: return "OF";
                default:
                    throw new ArgumentOutOfRangeException("value", value, "Unknown external event.");
            }
        }
    }
}
