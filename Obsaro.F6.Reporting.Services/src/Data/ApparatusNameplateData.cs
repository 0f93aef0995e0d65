/*
 * Flat record of apparatus nameplate strings for reports. RelayData.MakeDictionaryItem fills it
 * from the model's apparatus nameplate, and RelayNameplateData extends it with relay-only fields.
 */
using System;
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Data {
	public class ApparatusNameplateData {
		public string Type { get; set; }
		public string Name { get; set; }
		public string Manufacturer { get; set; }
		public string ModelNumber { get; set; }
		public string Description { get; set; }
		public string SerialNumber { get; set; }
		public string SpecialID { get; set; }
		public string Location { get; set; }
		public string Company { get; set; }
		public string Division { get; set; }
		public DateTime? InServiceDate_utc { get; set; }
	}
}
