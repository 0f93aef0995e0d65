/*
 * One test run of a device: ids for the run, its test and plan, name and type, date, result as
 * text, the instrument used, audit fields and the results and conditions XML.
 */
using System;

namespace Protection.Web.Interface.Model
{
    public class TestRun
    {
        public Guid TestId { get; set; }
        public decimal DeviceId { get; set; }
        public Guid PsxTestPlanId { get; set; }
        public Guid PsxTestId { get; set; }
        public Guid PsxTestRunId { get; set; }
        public string TestName { get; set; }
        public string TestType { get; set; }
        public DateTime? TestRunDate { get; set; }
        public string TestRunResult { get; set; }    // EPWebPassFail enumeration (Pass, Fail, Unknown)
        /// <summary>
        /// InstrumentId is nullable, so a run can exist without a recorded instrument.
        /// </summary>
        public Guid? InstrumentId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public byte[] RowVersion { get; set; }
        public string ResultsXml { get; set; }
        public string ConditionsXml { get; set; }
    }
}
