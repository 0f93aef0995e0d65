/*
 * Flattens a model relay and its descriptor into the reporting Relay record. The relay, apparatus
 * and nameplate fields come from the source's OldNameplates, while location and the three dates
 * come from the descriptor. The descriptor's UTC values pass through ToNullableDateTime, and the
 * two enum apparatus types become their name text through ToString. A null source or descriptor
 * raises ArgumentNullException before any field is read.
 */
using System;
using Obsaro.F6.IO;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Converters
{
    static internal class ConvertToRelay
    {    
        #region Static access

        /// <summary>
        /// Only source and descriptor are null-checked; OldNameplates, its Relay and Apparatus
        /// parts, and descriptor.ChangeInfo are dereferenced directly, so any of them being null
        /// throws NullReferenceException partway through.
        /// </summary>
        static internal Relay Convert(F6.Model.Relay source, RelayDescriptor descriptor)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source", "Unspecified relay.");
            }

            if (descriptor == null)
            {
                throw new ArgumentNullException("descriptor", "Unspecified descriptor.");
            }

            // Id is left at 0 and Description repeats the relay nameplate name, which is also
            // stored in RelayName. RelayFirmwareDate is fixed at "-" and not read from the source.
            // The result is a new object whose fields hold the source's values as they are.
            Relay data = new Relay
            {
                Id = 0,
                Description = source.OldNameplates.Relay.Name,
                DateLastRun = descriptor.DateLastRun_utc.ToNullableDateTime(),
                Location = descriptor.Location,
                DateModified = descriptor.ChangeInfo.DateModified_utc.ToNullableDateTime(),
                DateNextTest = descriptor.TestDue_utc.ToNullableDateTime(),

                // apparatus
                RelayType = source.OldNameplates.Relay.ApparatusType.ToString(),
                RelayFunction = source.OldNameplates.Relay.Function,
                RelayCompany = source.OldNameplates.Relay.Company,
                RelayDivision = source.OldNameplates.Relay.Division,
                RelayModelNumber = source.OldNameplates.Relay.ModelNumber,
                RelaySerialNumber = source.OldNameplates.Relay.SerialNumber,
                RelayStationName = source.OldNameplates.Relay.StationName,
                RelayFirmwareVersion = source.OldNameplates.Relay.FirmwareVersion,
                RelayFirmwareDate = "-",
                RelayAssetTag = source.OldNameplates.Relay.AssetCode,

                // nameplate
                RelayManufacturer = source.OldNameplates.Relay.Manufacturer,
                RelayName = source.OldNameplates.Relay.Name,
                RelaySpecialID = source.OldNameplates.Relay.SpecialID,

                // Test Object
                ApparatusName = source.OldNameplates.Apparatus.Name,
                ApparatusCompany = source.OldNameplates.Apparatus.Company,
                ApparatusType = source.OldNameplates.Apparatus.ApparatusType.ToString(),
                ApparatusDescription = source.OldNameplates.Apparatus.Description,
                ApparatusDivision = source.OldNameplates.Apparatus.Division,
                ApparatusLocation = source.OldNameplates.Apparatus.Location,
                ApparatusManufacturer = source.OldNameplates.Apparatus.Manufacturer,
                ApparatusModelNumber = source.OldNameplates.Apparatus.ModelNumber,
                ApparatusSerialNumber = source.OldNameplates.Apparatus.SerialNumber,
                ApparatusSpecialID = source.OldNameplates.Apparatus.SpecialID,
            };
            return data;
        }

        #endregion
    }
}
