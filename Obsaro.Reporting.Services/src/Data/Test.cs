/*
 * Holds one test's values as settable properties: an int Id, a Guid InternalId, a TestPlanId,
 * descriptive texts, a nullable last-run date, and instrument details and notes, both as RTF and
 * as plain text.
 */
using System;

namespace Obsaro.Reporting.Services.Data
{
	internal class Test
	{
		public int Id { get; set; }
		public Guid InternalId { get; set; }
		public int TestPlanId { get; set; }
		public string Name { get; set; }
		public DateTime? DateLastRun { get; set; }
		public string Description { get; set;}
		public string Comments { get; set; }
		public string MacroType { get; set; }
		public string ReportType { get; set; }
		public string TestType { get; set; }
		public string TestMode { get; set; }
		public string TestStatus { get; set; }
		/// <summary>
		/// The calibration date is kept as a string, so it is never parsed or formatted as a date
		/// here.
		/// </summary>
		public string TestInstrumentCalibrationDate { get; set; }
		public string TestInstrumentSerialNumber { get; set; }
		public string OriginatorNotesRTF { get; set; }
		public string UserNotesRTF { get; set; }
		public string OriginatorNotes { get; set; }
		public string UserNotes { get; set; }        
	}
}
