/*
 * Report record for one result row of a test run. It holds expected and actual values with their
 * allowed deviations, instrument details, and phasor measurement fields, each with its own pass or
 * fail flag. It also holds harmonic fields and references to the model test and its primary
 * result.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Reporting.Services.Data
{
    public class TestResult : TestDataBase
    {
        /// <summary>
        /// Only Status is set to NotRun here. The three PF flags keep the enum's default value
        /// until they are assigned.
        /// </summary>
        public TestResult()
        {
            this.Status = EPassFail.NotRun;
        }

        public int Id { get; set; }

        /// <summary>
        /// Note: this is only needed in the model. Internal ID won't be needed in the report.
        /// </summary>
        public int TestId { get; set; } // PARENT

        /// <summary>
        /// A Guid, unlike the integer ids, that identifies the test run this row came from.
        /// </summary>
        public Guid TestRunId { get; set; }

        public DateTime? TimeStamp { get; set; }

        public string Expected { get; set; }

        public string PostiveDeviationAllowed { get; set; }
        public string NegativeDeviationAllowed { get; set; }
        public string Actual { get; set; }

        public string ErrorPercentage { get; set; }

        public string Label { get; set; }
        public string ResultInstrumentCalibrationDate { get; set; }
        public string ResultInstrumentSerialNumber { get; set; }
        public string ResultRelayFirmwareVersion { get; set; }

        public EPassFail Status { get; set; }

        public String Tester { get; set; }

        // Assume we only want the Primary Result from a given TestRun
        // we never need to create the bytes[] for voltage and current streams for all TestRuns

        public HistorizedTestBase Test { get; set; }
        public ResultInfoBase PrimaryResult { get; set; }

        public string TestValue { get; set; }
        public string TotalVectorError { get; set; }
        public EPassFail TotalVectorErrorPF { get; set; }
        public string FrequencyError { get; set; }
        public EPassFail FrequencyErrorPF { get; set; }
        public string RateOfChangeOfFrequency { get; set; }
        public EPassFail RateOfChangeOfFrequencyPF { get; set; }
        public string Amplitude { get; set; }
        public string TestDuration { get; set; }
        public string PhaseAngle { get; set; }
        public Byte[] TestOriginatorNotes { get; set; }
        public Byte[] TestUserNotes { get; set; }

        /// <summary>
        /// This property and the three below compute report text from the matching enum through the
        /// ReportValue extension on every get, so they always follow the current flag.
        /// </summary>
        public String StatusReportValue
        {
            get
            {                
                return Status.ReportValue();
            }
        }

        public String TotalVectorErrorPFReportValue
        {
            get
            {
                return TotalVectorErrorPF.ReportValue();
            }
        }

        public String FrequencyErrorPFReportValue
        {
            get
            {
                return FrequencyErrorPF.ReportValue();
            }
        }

        public String RateOfChangeOfFrequencyPFReportValue
        {
            get
            {
                return RateOfChangeOfFrequencyPF.ReportValue();
            }
        }     
        #region Harmonic Fields
        /// <summary>
        /// These hold harmonics result values as text. Nothing in the type sets them, so they stay
        /// null unless assigned.
        /// </summary>
        public string Harmonic { get; set; }
        public string Order { get; set; }
        public string Magnitude { get; set; }
        #endregion
    }
}
