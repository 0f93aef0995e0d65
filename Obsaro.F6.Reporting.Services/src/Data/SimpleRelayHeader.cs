/*
 * Report header row. MakeDictionaryItem fills the apparatus kind, name, description and the
 * last-run and next-due dates, and leaves RelayStatus unset.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.F6.Reporting.Services.Extensions;

namespace Obsaro.F6.Reporting.Services.Data {
	public class SimpleRelayHeader {
		public string Apparatus { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string RelayStatus { get; set; }
		public DateTime? DateLastRun { get; set; }
		public DateTime? DateNextTestDue { get; set; }
	}
}
