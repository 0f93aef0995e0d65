/*
 * Prepares a ReportViewer's local report in three steps. Build gets a report definition path from
 * BuildRdlc, loads the report data through QueryEngine, and passes layout settings as report
 * parameters. It then binds the data, flattened by ConvertToSingleTable, as the report's only data
 * source and also keeps those rows in the inherited Data property. CreateRdlcReportParameters
 * turns the layout into named string parameters and, as a side effect, replaces an incomplete logo
 * on the caller's layout with the default one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Reporting.WinForms;

using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Builders
{
    using ReportParameters = Obsaro.Reporting.Services.Data.ReportParameters;
    internal class NercFercBuilder : ReportBuilder
    {
        internal NercFercBuilder()
            : base()
        {
        }

        /// <summary>
        /// Optional texts are added only when set: footer and header are skipped only when null, so
        /// an empty string is still passed, while the title is skipped when null or empty. Layout
        /// and its Logo must not be null.
        /// </summary>
        private List<ReportParameter> CreateRdlcReportParameters(ReportParameters parameters)
        {
            List<ReportParameter> RdlcParameters = new List<ReportParameter>();

            if (parameters.Layout.FooterText != null) ListReportParameterExtension.Add(RdlcParameters, "FooterText", parameters.Layout.FooterText);
            if (parameters.Layout.HeaderText != null) ListReportParameterExtension.Add(RdlcParameters, "HeaderText", parameters.Layout.HeaderText);
            if (!string.IsNullOrEmpty(parameters.Layout.TitleText)) ListReportParameterExtension.Add(RdlcParameters, "TitleText", parameters.Layout.TitleText);
            ListReportParameterExtension.Add(RdlcParameters, "RegularFontSize", parameters.Layout.RegularFontSize.ToString());
            ListReportParameterExtension.Add(RdlcParameters, "HeaderFontSize", parameters.Layout.HeaderFontSize.ToString());

            // If either the logo filename or the MIME type is missing, the whole Logo object on
            // parameters.Layout is replaced, so a filename without a MIME type is discarded and
            // the caller sees the default logo afterwards.
            if (string.IsNullOrEmpty(parameters.Layout.Logo.Filename) || string.IsNullOrEmpty(parameters.Layout.Logo.MIMEType))
            {
                parameters.Layout.Logo = parameters.Layout.GetDefaultLogoInformation();
            }
            ListReportParameterExtension.Add(RdlcParameters, "LogoMIMEType", parameters.Layout.Logo.MIMEType);
            ListReportParameterExtension.Add(RdlcParameters, "LogoFilename", parameters.Layout.Logo.Filename);

            return RdlcParameters;
        }

        internal override void Build(ReportViewer viewer, ReportParameters parameters)
        {
            // ReportPath must be set before SetParameters below, because LocalReport rejects
            // parameters until a report definition is loaded.
            string rdlcFilename = BuildRdlc(parameters);
            viewer.LocalReport.ReportPath = rdlcFilename;

            QueryEngine query = new QueryEngine();
            var reportData = query.BuildReportData(parameters);

            var reportParameters = CreateRdlcReportParameters(parameters);

            // Lets the report load images from outside its definition, such as a file named by the
            // LogoFilename parameter.
            viewer.LocalReport.EnableExternalImages = true;
            viewer.LocalReport.SetParameters(reportParameters);

            List<SingleTableReportData> singleTable = ConvertToSingleTable.Convert(reportData).ToList();
            Data = singleTable;

            TraceHelper.Trace("NercFercBuilder.Build", "Number of relays in report data: {0}.", reportData.Relays.Count);
            TraceHelper.Trace("NercFercBuilder.Build", "Number of testplans in report data: {0}.", reportData.TestPlans.Count);
            TraceHelper.Trace("NercFercBuilder.Build", "Number of tests in report data: {0}.", reportData.Tests.Count);
            TraceHelper.Trace("NercFercBuilder.Build", "Number of testresults in report data: {0}.", reportData.TestResults.Count);
            TraceHelper.Trace("NercFercBuilder.Build", "Number of rows in SingleTable: {0}.", singleTable.Count);

            // The data source name must match the dataset name in the report definition, or the
            // report finds no data for that dataset.
            viewer.LocalReport.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_SingleTableReportData", singleTable));

            viewer.ShowParameterPrompts = true;
        }

    }
}
