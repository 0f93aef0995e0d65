/*
 * Prepares a ReportViewer's local report for a per-test details report. Build sets the report path
 * from BuildRdlc, loads the report data through QueryEngine into the _reportData field, passes
 * layout settings and section toggles as report parameters, and binds flattened rows as the main
 * data source. Build also subscribes SubreportProcessing, which LocalReport raises for each
 * subreport instance during rendering. The handler reads the TestId subreport parameter and
 * supplies eight data sources filtered from _reportData to that test. So Build must have run,
 * filling _reportData, before the report renders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Builders
{
    using ReportParameters = Obsaro.Reporting.Services.Data.ReportParameters;
    internal class TestDetailsBuilder : ReportBuilder
    {
        internal TestDetailsBuilder()
            : base()
        {
        }

        /// <summary>
        /// Builds the same base parameters as NercFercBuilder: footer and header are skipped only
        /// when null, and the title when null or empty. An incomplete logo is replaced on the
        /// caller's layout. One parameter per section toggle follows.
        /// </summary>
        private List<ReportParameter> CreateRdlcReportParameters(ReportParameters parameters)
        {
            List<ReportParameter> RdlcParameters = new List<ReportParameter>();

            if (parameters.Layout.FooterText != null) ListReportParameterExtension.Add(RdlcParameters, "FooterText", parameters.Layout.FooterText);
            if (parameters.Layout.HeaderText != null) ListReportParameterExtension.Add(RdlcParameters, "HeaderText", parameters.Layout.HeaderText);
            if (!string.IsNullOrEmpty(parameters.Layout.TitleText)) ListReportParameterExtension.Add(RdlcParameters, "TitleText", parameters.Layout.TitleText);
            ListReportParameterExtension.Add(RdlcParameters, "RegularFontSize", parameters.Layout.RegularFontSize.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "HeaderFontSize", parameters.Layout.HeaderFontSize.ToString());

            // When either field is empty the whole Logo is replaced, so a lone filename is
            // discarded and the change stays on the caller's layout.
            if (string.IsNullOrEmpty(parameters.Layout.Logo.Filename) || string.IsNullOrEmpty(parameters.Layout.Logo.MIMEType))
            {
                parameters.Layout.Logo = parameters.Layout.GetDefaultLogoInformation();
            }
            ListReportParameterExtension.Add(RdlcParameters, "LogoMIMEType", parameters.Layout.Logo.MIMEType);
            ListReportParameterExtension.Add(RdlcParameters, "LogoFilename", parameters.Layout.Logo.Filename);

            // Each toggle is passed as bool.ToString(), so the report receives the text "True" or
            // "False", not a Boolean value.
            ListReportParameterExtension.Add(RdlcParameters, "IncludeRelayNameplate", parameters.Layout.IncludeRelayNameplate.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeApparatusNameplate", parameters.Layout.IncludeApparatusNameplate.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludePlan", parameters.Layout.IncludePlan.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeTest", parameters.Layout.IncludeTest.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeTestSourceSettings", parameters.Layout.IncludeTestSourceSettings.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeTestSenseSettings", parameters.Layout.IncludeTestSenseSettings.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeTestResultsPlot", parameters.Layout.IncludeTestResultsPlot.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeTestResultsTable", parameters.Layout.IncludeTestResultsTable.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeRelaySettings", parameters.Layout.IncludeRelaySettings.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "IncludeListOfInstrumentsUsed", parameters.Layout.IncludeListOfInstrumentsUsed.ToString());

            return RdlcParameters;
        }

        /// <summary>
        /// Set by Build and read later by SubreportProcessing. It holds the data of the latest
        /// Build call, and the handler's filters read it when the report evaluates them.
        /// </summary>
        private ReportData _reportData;

        internal override void Build(ReportViewer viewer, ReportParameters parameters)
        {
            string rdlcFilename = BuildRdlc(parameters);
            // The handler is attached before the report path is set and before any rendering, so
            // each subreport raised later is served from this builder's data.
            viewer.LocalReport.SubreportProcessing += SubreportProcessing;
            viewer.LocalReport.ReportPath = rdlcFilename;

            QueryEngine query = new QueryEngine();
            _reportData = query.BuildReportData(parameters);

            var reportParameters = CreateRdlcReportParameters(parameters);

            viewer.LocalReport.EnableExternalImages = true;
            viewer.LocalReport.SetParameters(reportParameters);

            // The same ReportData feeds both the flattened main table and, through _reportData,
            // the per-test subreport sources.
            List<SingleTableReportData> singleTable = ConvertToSingleTable.Convert(_reportData).ToList();
            Data = singleTable;

            // add items to trace (Debug output) to help trouble-shoot things for future readers of this code...
            TraceHelper.Trace("TestDetailsBuilder.Build", "Number of relays in report data: {0}.", _reportData.Relays.Count);
            TraceHelper.Trace("TestDetailsBuilder.Build", "Number of testplans in report data: {0}.", _reportData.TestPlans.Count);
            TraceHelper.Trace("TestDetailsBuilder.Build", "Number of tests in report data: {0}.", _reportData.Tests.Count);
            TraceHelper.Trace("TestDetailsBuilder.Build", "Number of testresults in report data: {0}.", _reportData.TestResults.Count);
            TraceHelper.Trace("TestDetailsBuilder.Build", "Number of rows in SingleTable: {0}.", singleTable.Count);


            viewer.LocalReport.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_SingleTableReportData", singleTable));

            viewer.ShowParameterPrompts = true;
        }

        /// <summary>
        /// Runs once per subreport instance. For example, a subreport with TestId "7" receives the
        /// test whose Id is 7, plus the settings, conditions, images, senses, relay settings and
        /// state rows whose TestId is 7. A test with no rows of a kind gets an empty source for it.
        /// </summary>
        private void SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Only the first value of the TestId parameter is used, and int.Parse throws if that
            // value is not an integer string.
            int testId = int.Parse(e.Parameters["TestId"].Values[0]);

            // Tests are matched on their own Id and the other collections on TestId. These queries
            // are deferred, so they run when the report reads the data sources.
            var tests = from t in _reportData.Tests where t.Id == testId select t;
            var testSettings = from s in _reportData.TestSettings where s.TestId == testId select s;
            var testConditions = from c in _reportData.TestConditions where c.TestId == testId select c;
            var testImages = from i in _reportData.TestImages where i.TestId == testId select i;

            var testSenses = from ts in _reportData.TestSenses where ts.TestId == testId select ts;
            var testRelaySettings = from rs in _reportData.TestRelaySettings where rs.TestId == testId select rs;
            var testStateDetails = from rs in _reportData.TestStateDetails where rs.TestId == testId select rs;
            var testPlaybackStateDetails = from rs in _reportData.TestPlaybackStateDetails where rs.TestId == testId select rs;

            // Each data source name must match a dataset name in the subreport definition.
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_Test", tests));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestSetting", testSettings));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestCondition", testConditions));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestImage", testImages));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestSense", testSenses));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestRelaySetting", testRelaySettings));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestStateDetails", testStateDetails));
            e.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_TestPlaybackStateDetails", testPlaybackStateDetails));
        }

    }
}
