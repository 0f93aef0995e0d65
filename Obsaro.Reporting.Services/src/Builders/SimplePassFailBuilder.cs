/*
 * Sets up a ReportViewer for the pass/fail report. Build asks BuildRdlc for a report file path,
 * has a QueryEngine collect the report data, turns the layout settings into named report
 * parameters, and flattens the data into SingleTableReportData rows. It binds those rows to the
 * viewer and also keeps them in Data. Building the parameters may replace the logo on the caller's
 * ReportParameters object, so that change stays after Build returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Builders
{
	using ReportParameters = Obsaro.Reporting.Services.Data.ReportParameters;
	internal class SimplePassFailBuilder : ReportBuilder
	{
		#region ReportParameter...
		/// <summary>
		/// Turns layout settings into named string parameters for the report. Header and footer
		/// text are skipped only when null.
		/// </summary>
		private List<ReportParameter> CreateRdlcReportParameters(ReportParameters parameters)
		{
			List<ReportParameter> result = new List<ReportParameter>();
			if (parameters.Layout.FooterText != null)
				{
                    result.Add("FooterText", parameters.Layout.FooterText);
				}
			
			if (parameters.Layout.HeaderText != null)
				{
                    result.Add("HeaderText", parameters.Layout.HeaderText);
				}

			 // FB 158125
			if(!String.IsNullOrEmpty(parameters.Layout.TitleText))
				{
                    result.Add("TitleText", parameters.Layout.TitleText);
				}
			
			// Font sizes are always sent, as the decimal text of the int values, for example "8"
			// and "10".
			result.Add("RegularFontSize", parameters.Layout.RegularFontSize.ToString());
            result.Add("HeaderFontSize", parameters.Layout.HeaderFontSize.ToString());

			// If either the logo file name or the MIME type is missing, the whole Logo is replaced
			// with a default one. This writes into the caller's parameters, so the logo values
			// sent below are never null or empty.
			if((string.IsNullOrEmpty(parameters.Layout.Logo.Filename)) ||
				(string.IsNullOrEmpty(parameters.Layout.Logo.MIMEType)))
			{
				parameters.Layout.Logo = parameters.Layout.GetDefaultLogoInformation();
			}
            result.Add("LogoMIMEType", parameters.Layout.Logo.MIMEType);			
            result.Add("LogoFilename", parameters.Layout.Logo.Filename);

			return result;
		}
		#endregion

		/// <summary>
		/// Order matters: the report path is set first, then parameters are set, then the data
		/// source is added.
		/// </summary>
		internal override void Build(ReportViewer viewer, ReportParameters parameters)
		{
			//Assign our Rdlc report to the ReportViewer
			string strReportFilePath = BuildRdlc(parameters);
			viewer.LocalReport.ReportPath = strReportFilePath;

			QueryEngine queryEngine = new QueryEngine();
			ReportData reportData = queryEngine.BuildReportData(parameters);

			List<ReportParameter> reportParameters = CreateRdlcReportParameters(parameters);

			//Need to set this to true in order to display images.
			viewer.LocalReport.EnableExternalImages = true;
			viewer.LocalReport.SetParameters(reportParameters);      

            // ToList builds the rows once, so the same list is stored in Data, counted in the
            // trace and handed to the viewer.
            var singleData = ConvertToSingleTable.Convert(reportData).ToList();
            this.Data = singleData;
			TraceHelper.Trace("ObsaroReportControl.InitializeReport", "Number of relays in report data: {0}.", reportData.Relays.Count);
			TraceHelper.Trace("ObsaroReportControl.InitializeReport", "Number of testplans in report data: {0}.", reportData.TestPlans.Count);
			TraceHelper.Trace("ObsaroReportControl.InitializeReport", "Number of tests in report data: {0}.", reportData.Tests.Count);
			TraceHelper.Trace("ObsaroReportControl.InitializeReport", "Number of testresults in report data: {0}.", reportData.TestResults.Count);
            TraceHelper.Trace("ObsaroReportControl.InitializeReport", "Number of rows in SingleTable: {0}.", singleData.Count);
            // The data source name is the class's namespace and name with dots replaced by
            // underscores, and it must match the dataset name the report definition uses.
            viewer.LocalReport.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_SingleTableReportData", singleData));
			viewer.ShowParameterPrompts = true;
		}
	}
}
