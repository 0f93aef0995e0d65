/*
 * Maps three kinds of F6 model plans into the reporting TestPlan record, with one overload per
 * source type. Each overload sets Id to 0, copies the label and plan XML version, and builds the
 * description from a last-run timestamp. Only the protection suite overload fills LastModified and
 * NextTestDate; the other two leave them null.
 */
using System;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Converters
{
    internal static class ConvertToTestPlan
    {
        internal static TestPlan Convert(ProtectionSuiteTestPlan plan)
        {
            TestPlan testPlan = new TestPlan
            {
                Id = 0,
                Name = plan.Label,
                Description = "This plan was last run on: " + plan.LastRunDate_utc,
                Version = plan.XML_PlanXmlVersion.ToString(),
                LastModified = plan.ChangeInfo.DateModified_utc.ToNullableDateTime(),
                NextTestDate = plan.TestDue_utc.ToNullableDateTime()
            };

            return testPlan;
        }

        internal static TestPlan Convert(F6.Model.TW.StateSimulationTestPlan plan)
        {
            // The last-run value comes from the first test in the list, not the latest one. An
            // empty Tests list gives the default value of the timestamp's type, and that value is
            // appended to the description.
            var lastDate = plan.Tests.Select(test => test.TimestampLastRun).FirstOrDefault();

            var testPlan = new TestPlan
            {
                Id = 0,
                Name = plan.Label,
                Description = "This plan was last run on: " + lastDate,
                Version = plan.XML_PlanXmlVersion.ToString(),
                LastModified = null,
                NextTestDate = null
            };

            return testPlan;
        }

        internal static TestPlan Convert(F6.Model.TW.PlaybackTestPlan plan)
        {
            // Uses the same first-test rule and empty-list default as the state simulation
            // overload.
            var lastDate = plan.Tests.Select(test => test.TimestampLastRun).FirstOrDefault();

            var testPlan = new TestPlan
            {
                Id = 0,
                Name = plan.Label,
                Description = "This plan was last run on: " + lastDate,
                Version = plan.XML_PlanXmlVersion.ToString(),
                LastModified = null,
                NextTestDate = null
            };

            return testPlan;
        }
    }
}
