/*
 * Flat, all-settable record describing one relay, its schedule dates and its test-object
 * apparatus, filled field by field by ConvertToRelay for reports.
 */
using System;

namespace Obsaro.Reporting.Services.Data
{
    internal class Relay
    {
        /// <summary>
        /// ConvertToRelay always sets Id to 0.
        /// </summary>
        public int Id { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// The three dates are nullable. ConvertToRelay fills them from the descriptor's UTC values
        /// through ToNullableDateTime, so an empty source date can stay null.
        /// </summary>
        public DateTime? DateModified { get; set; }
        public DateTime? DateLastRun { get; set; }
        public DateTime? DateNextTest { get; set; }
        /// <summary>
        /// The type is held as text; ConvertToRelay stores the enum's ToString name.
        /// </summary>
        public string RelayType { get; set; }
        public string RelayFunction { get; set; }
        public string RelayCompany { get; set; }
        public string RelayDivision { get; set; }
        public string RelayModelNumber { get; set; }
        public string RelaySerialNumber { get; set; }
        public string RelayStationName { get; set; }
        public string RelayFirmwareVersion { get; set; }
        /// <summary>
        /// ConvertToRelay always sets this to "-".
        /// </summary>
        public string RelayFirmwareDate { get; set; }
        public string RelayName { get; set; }
        public string RelaySpecialID { get; set; }
        public string RelayManufacturer { get; set; }
        public string RelayAssetTag { get; set; }

        // Apparatus
        public string ApparatusName { get; set; }
        public string ApparatusCompany { get; set; }
        public string ApparatusType { get; set; }
        public string ApparatusDescription { get; set; }
        public string ApparatusDivision { get; set; }
        public string ApparatusLocation { get; set; }
        public string ApparatusManufacturer { get; set; }
        public string ApparatusModelNumber { get; set; }
        public string ApparatusSerialNumber { get; set; }
        public string ApparatusSpecialID { get; set; }
    }
}
