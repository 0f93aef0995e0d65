using System;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.F6.Reporting.Services.Extensions;
namespace Obsaro.F6.Reporting.Services.Data {
	/// <summary>
	/// Flat structure to support the Report Writer's view of a TestRun.
	/// A "test run" is a point in the history of a test.  One execution
	/// of the Run button in the F6 UI.
	/// </summary>
	public class TestRun {
		/// <summary>
		/// Status starts as Unknown, so a run that never sets it still shows a value.
		/// </summary>
		public TestRun() {
			Status = EPassFail.Unknown;
		 }

		public int Id { get; set; }
		public int TestId { get; set; }
		public int TestHistoryIndex { get; set; }
		public DateTime TimeStamp { get; set; }
		public string TestType { get; set; }
		public EPassFail Status { get; set; }
		public string Tester { get; set; }
		/// <summary>
		/// A read-only property, so the report can bind to the display text of Status.
		/// </summary>
		public string StatusReportValue { get { return Status.ReportValue(); } }
	}
}
