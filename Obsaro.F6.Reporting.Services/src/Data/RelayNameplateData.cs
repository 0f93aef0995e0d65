/*
 * Adds relay-only nameplate strings to the apparatus fields. MakeDictionaryItem fills one per
 * relay and takes AssetTag from the asset code.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Data {
	public class RelayNameplateData : ApparatusNameplateData {
		public string Function { get; set; }
		public string Circuit { get; set; }
		public string FirmwareVersion { get; set; }
		public string FirmwareDate { get; set; }
		public string StationName { get; set; }
		public string AssetTag { get; set; }
		public string RegCategoryCode { get; set; }
	}
}
