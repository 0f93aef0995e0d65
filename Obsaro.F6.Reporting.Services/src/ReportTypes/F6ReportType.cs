/*
 * Serves as the base for F6 report types: it lists the kinds of source an F6 report can come from
 * and builds a file-based report source carrying a file name and a display name.
 */
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services.ReportTypes
{
    public abstract class F6ReportType : ReportType
    {
        public enum ESource
        {
            ProtectionSuite = 0,
            TransWinPlayback = 1,
            TransWinStateSimulation = 2,
            ReadMemoryF6R = 3,
            PrintedReport = 4
        }

        public ReportSource GetF6ReportSource(string filename, ESource source, string sName)
        {
            ReportFileSource reportFileSource = new ReportFileSource
            {
                Filename = filename
            };
            reportFileSource.Name = sName;
            return reportFileSource;
        }
    }
}
