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
        /// Both arguments are required; every nameplate field is read from source and the
        /// scheduling dates from descriptor.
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

            // Id is always zero here, so callers must assign identity themselves if records are to
            // be distinguished.
            Relay data = new Relay
            {
                Id = 0,
                Description = source.Nameplates.Relay.Name,
                DateLastRun = descriptor.DateLastRun.ToNullableDateTime(),
                Location = descriptor.Location,
                DateModified = descriptor.ChangeInfo.DateModified.ToNullableDateTime(),
                DateNextTest = descriptor.DateNextTest.ToNullableDateTime(),

                // apparatus
                RelayType = source.Nameplates.Relay.ApparatusType.ToString(),
                RelayFunction = source.Nameplates.Relay.Function,
                RelayCompany = source.Nameplates.Relay.Company,
                RelayDivision = source.Nameplates.Relay.Division,
                RelayModelNumber = source.Nameplates.Relay.ModelNumber,
                RelaySerialNumber = source.Nameplates.Relay.SerialNumber,
                RelayStationName = source.Nameplates.Relay.StationName,
                RelayFirmwareVersion = source.Nameplates.Relay.FirmwareVersion,
                RelayFirmwareDate = "-",
                RelayAssetTag = source.Nameplates.Relay.AssetCode,

                // nameplate
                RelayManufacturer = source.Nameplates.Relay.Manufacturer,
                RelayName = source.Nameplates.Relay.Name,
                RelaySpecialID = source.Nameplates.Relay.SpecialID,

                // Test Object
                ApparatusName = source.Nameplates.Apparatus.Name,
                ApparatusCompany = source.Nameplates.Apparatus.Company,
                ApparatusType = source.Nameplates.Apparatus.ApparatusType.ToString(),
                ApparatusDescription = source.Nameplates.Apparatus.Description,
                ApparatusDivision = source.Nameplates.Apparatus.Division,
                ApparatusLocation = source.Nameplates.Apparatus.Location,
                ApparatusManufacturer = source.Nameplates.Apparatus.Manufacturer,
                ApparatusModelNumber = source.Nameplates.Apparatus.ModelNumber,
                ApparatusSerialNumber = source.Nameplates.Apparatus.SerialNumber,
                ApparatusSpecialID = source.Nameplates.Apparatus.SpecialID,
            };
            return data;
        }

        #endregion
    }
}
