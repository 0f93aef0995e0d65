/*
 * Maps a ProtectionSuiteTestPlan onto a report TestPlan, copying the label, run dates, notes and
 * last runner, and building the description from the plan's modification date; Id is set to 0 and
 * each date goes through ReportDateTime.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;

namespace Obsaro.F6.Reporting.Services.Converters {
	internal static class ConvertToTestPlan {
		internal static TestPlan Convert (this ProtectionSuiteTestPlan oPlan) {
			return new TestPlan {
				Id = 0,
				Name = oPlan.Label,
				Description = string.Format ("This plan was last modified on: {0:yyyy-MMM-dd HH:mm}",
					oPlan.ChangeInfo.DateModified_utc.ReportDateTime ()),
				LastRunDate = oPlan.LastRunDate_utc.ReportDateTime (),
				NextTestDate = oPlan.TestDue_utc.ReportDateTime (),
				OriginatorNotes = oPlan.XML_OriginatorNotesPDF,
				UserNotes = oPlan.XML_UserNotesPDF,
				LastRunBy = oPlan.LastRunBy
			};
		}
	}
}
