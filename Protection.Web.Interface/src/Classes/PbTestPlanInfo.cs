/*
 * Summary of one test plan: ids, name, compliance run time, pass/fail, regulatory category, due
 * date, user interval and optional work order.
 */
using System;
using Protection.Web.Interface.Enums;

// ReSharper disable once CheckNamespace

namespace Protection.Web.Interface.Classes
{
    public class PbTestPlanInfo
    {
        public Guid TestPlanId { get; set; }
        public Guid PsxTestPlanId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Only the compliance run time is nullable; TestDue_utc always holds a DateTime.
        /// </summary>
        public DateTime? ComplianceRun_utc { get; set; }
        public EPWebPassFail PassFail { get; set; }
        public string RegulatoryCategoryCode { get; set; }
        public DateTime TestDue_utc { get; set; }
        public int UserTestInterval { get; set; }
        public Guid? WorkOrderId { get; set; }
        public string WorkOrderNumber { get; set; }
    }
}
