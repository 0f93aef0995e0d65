/*
 * Results and conditions XML for one test run, keyed by TestId, with audit fields and a RowVersion
 * byte array.
 */
using System;

namespace Protection.Web.Interface.Model
{
    public class TestRunXml
    {
        public Guid TestId { get; set; }
        public string ResultsXml { get; set; }
        public string ConditionsXml { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime UpdatedDate { get; set; }
        public byte[] RowVersion { get; set; }
    }
}
