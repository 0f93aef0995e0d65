/*
 * Creates a new ReportBuilder on every call, picked by the report type in the parameters; a null
 * parameters object throws NullReferenceException when ReportType is read.
 */
using Obsaro.Reporting.Services.Data;
using CysaRo.LocalizedStrings;

namespace Obsaro.Reporting.Services.Builders
{
    using ReportParameters = Obsaro.Reporting.Services.Data.ReportParameters;
    static internal class BuilderFactory
    {
        static internal ReportBuilder GetReportBuilder(ReportParameters parameters)
        {
            switch (parameters.ReportType)
            {
                case ReportParameters.EReportType.NercFerc:
                    return new NercFercBuilder();

                case ReportParameters.EReportType.SimplePassFail:
                    return new SimplePassFailBuilder();

                case ReportParameters.EReportType.TestDetails:
                    return new TestDetailsBuilder();

                // Any report type not listed above falls back to the NercFerc builder, so an
                // unknown type still yields a report.
                default:
                    return new NercFercBuilder();
            }
        }
    }
}
