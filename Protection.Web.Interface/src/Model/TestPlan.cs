/*
 * One test plan of a device version: its ordering, name, regulatory category and whether that
 * category is inherited, compliance date, interval, pass/fail as text, audit fields, a RowVersion
 * byte array and the plan's XML.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Model
{
    public class TestPlan
    {
        /// <summary>
        /// TestPlanId is this row's own key, while PsxTestPlanId is a separate Guid carried
        /// alongside it.
        /// </summary>
        public Guid TestPlanId { get; set; }
        public Guid DeviceVersionId { get; set; }
        public Guid PsxTestPlanId { get; set; }
        public int OrderNumber { get; set; }
        public string TestPlanName { get; set; }
        public string RegulatoryCategoryCode { get; set; }
        public DateTime? ComplianceDateUtc { get; set; }
        public int UserTestInterval { get; set; }
        public string PassFail { get; set; }               // EPWebPassFail enumeration (Pass, Fail, Unknown)
        public bool RegCatCodeIsInherited { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }
        public byte[] RowVersion { get; set; }
        public string Xml { get; set; }
    }
}
