/*
 * Maps each report type to the RDLC file that defines its layout and to any subreport RDLC files
 * it needs. Both switches must be kept in step: an enum value present in only one of them makes
 * the other method throw.
 */
using System;
using System.Collections.Generic;

using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Rdl;

namespace Obsaro.Reporting.Services.Extensions
{
    using ReportParameters = Obsaro.Reporting.Services.Data.ReportParameters;
    internal static class EReportTypeExtension
    {
        /// <summary>
        /// Paths are relative to the working directory. An unknown report type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string GetFilename(this ReportParameters.EReportType report)
        {
            switch (report)
            {
                // The escaped "\\" yields a single backslash, so this returns
                // Reports\NercFerc.rdlc.
                case ReportParameters.EReportType.NercFerc: return "Reports\\NercFerc.rdlc";
                case ReportParameters.EReportType.SimplePassFail: return "Reports\\SimplePassFail.rdlc";
                case ReportParameters.EReportType.TestDetails: return "Reports\\TestDetails.rdlc";
                default:
                    throw new ArgumentOutOfRangeException("report");
            }
        }

        /// <summary>
        /// Lists the subreport RDLC files that must exist alongside the main report. Only
        /// TestDetails has any.
        /// </summary>
        internal static List<string> GetSubReportFilenames(this ReportParameters.EReportType report)
        {
            // A new list is built on each call, so callers may change it freely.
            List<string> filenames = new List<string>();
            switch (report)
            {
                // Known types without subreports return an empty list rather than throwing.
                case ReportParameters.EReportType.NercFerc: break;
                case ReportParameters.EReportType.SimplePassFail: break;
                case ReportParameters.EReportType.TestDetails:
                    {
                        // TestDetails yields five paths, in this order.
                        filenames.Add("Reports\\TestDetails_RelaySettings.rdlc");

                        filenames.Add("Reports\\TestDetails_Generic.rdlc");
                        filenames.Add("Reports\\TestDetails_StateSimulation.rdlc");
                        filenames.Add("Reports\\TestDetails_TransientPlayback.rdlc");
                        filenames.Add("Reports\\TestDetails_Notebook.rdlc");
                    }
                    break;
                default:
                    // A newly added report type lands here until it gets its own case.
                    throw new ArgumentOutOfRangeException("report");
            }
            return filenames;
        }

    }
}
