using Obsaro.F6.Reporting.Services.Builders;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.Builders;
using System.Windows.Forms;

namespace Obsaro.F6.Reporting.Services.ReportTypes
{
    public class NercFercReportType : F6ReportType
    {
        /// <summary>
        /// Gets the builder for the type of report
        /// </summary>
        /// <returns></returns>
        public override ReportBuilder GetBuilder()
        {
            return new NercFercBuilder();
        }

        /// <summary>
        /// Gets report filename
        /// </summary>
        /// <returns></returns>
        public override string GetReportFilename()
        {
            return @"Reports\NercFerc.rdlc";
        }

        /// <summary>
        /// Assigns the contents for the type of report
        /// </summary>
        /// <returns></returns>
        public override ReportContents GetContents()
        {
            return new NercFercReportReportContents();
        }

        /// <summary>
        /// Batch size
        /// </summary>
        /// <remarks>
        /// Set to a high value (n.b. not Integer.MAXValue to avoid possible overflow) that 
        /// does the job of not splitting reports into multiple batches
        /// </remarks>
        public override int BatchSize
        {
            // Any run of up to 200 sources fits in one batch. A larger run would be split into
            // batches of 200.
            get { return 200; }
        }
    }
}
