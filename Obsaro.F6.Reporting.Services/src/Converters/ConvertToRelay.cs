/*
 * Maps a model relay and its descriptor into the flat Data.Relay record used by the report. The
 * apparatus text is built first from the nameplate's apparatus type and name. The three dates come
 * from the descriptor through the ReportDateTime extension. Every other field is copied from the
 * relay nameplate, the notes, the regulatory category code and the nominal frequency.
 */
using System;
using Obsaro.F6.IO;
using Obsaro.F6.Reporting.Services.Extensions;
using CysaRo;

namespace Obsaro.F6.Reporting.Services.Converters
{
    static class ConvertToRelay
    {
        /// <summary>
        /// Extension method. Both arguments are checked first, so a missing one fails with
        /// ArgumentNullException naming that parameter before any nameplate is read.
        /// </summary>
        internal static Data.Relay Convert(this Model.Relay source, RelayDescriptor descriptor)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source", "Unspecified relay.");
            }
            if(descriptor == null)
            {
                throw new ArgumentNullException("descriptor", "Unspecified descriptor.");
            }

            Obsaro.IO.EApparatus apparatusType;
            // The parse result is not checked. If the stored text is null or names no member, the
            // out parameter holds the enum's default value.
            Enum.TryParse(source.OldNameplates.Apparatus.ApparatusType, out apparatusType);
            // An Unknown type contributes no text, so it is never shown as a localized string.
            string apparatus = 
                apparatusType == Obsaro.IO.EApparatus.Unknown ? 
                string.Empty : CysaRo.CysaRo.Localizer.EnumString(typeof(Obsaro.IO.EApparatus), apparatusType);

            // The separator is added only when both parts exist. A known type with name T1 gives
            // the localized type followed by " - T1". An Unknown type with T1 gives just T1. A
            // blank name leaves only the type text, and both missing leave an empty string.
            if(!String.IsNullOrWhiteSpace(source.OldNameplates.Apparatus.Name))
            { 
                if (apparatusType != Obsaro.IO.EApparatus.Unknown)
                {
                    apparatus += " - ";
                }
                apparatus += source.OldNameplates.Apparatus.Name;
            }

            return new Data.Relay
            {
                Id = 0,                 // no separate ID for relays - single table report only
                LastRunDate = descriptor.DateLastRun_utc.ReportDateTime(),
                DateModified = descriptor.ChangeInfo.DateModified_utc.ReportDateTime(),
                DateNextTest = descriptor.TestDue_utc.ReportDateTime(),
                RelayName = source.OldNameplates.Relay.Name,
                RelayDescription = source.OldNameplates.Relay.Description,
                RelayFunction = source.OldNameplates.Relay.Function,
                RelayCircuit = source.OldNameplates.Relay.Circuit,
                RelayStationName = source.OldNameplates.Relay.StationName,
                Location = source.OldNameplates.Relay.Location,
                RelaySerialNumber = source.OldNameplates.Relay.SerialNumber,
                RelayFirmwareVersion = source.OldNameplates.Relay.FirmwareVersion,
                RelayFirmwareDate = source.OldNameplates.Relay.FirmwareDate,
                ApparatusDescription = apparatus,
                OriginatorNotes = source.XML_OriginatorNotesPDF,
                UserNotes = source.XML_UserNotesPDF,
                Manufacturer = source.OldNameplates.Relay.Manufacturer,
                ModelNumber = source.OldNameplates.Relay.ModelNumber,
                SpecialID = source.OldNameplates.Relay.SpecialID,
                Company = source.OldNameplates.Relay.Company,
                Division = source.OldNameplates.Relay.Division,
                AssetTag = source.OldNameplates.Relay.AssetCode,
                RegCategoryCode = source.OverallRegulatoryCategoryCode,
                ReferenceFrequency = source.NominalFrequency.CurrentValue
            };
        }
    }
}
