/*
 * Describes one work order item: its own id, test plan Guid, status and comments. A second group
 * of fields holds device and test plan data, including the device and test plan objects, which
 * stay null, zero or false until set.
 */
using System;
using Obsaro.F6.Model;

namespace Protection.Web.Interface.Classes
{
    public class PbWorkOrderItemInfo
    {
        #region Properties
        public Guid ItemId { get; set; }
        public Guid PsxTestPlanId { get; set; }
        public EWorkOrderItemStatus WorkOrderItemStatus { get; set; }
        public string Comments { get; set; }
        #endregion

        #region Related to PsxModel
        public string DatabaseName { get; set; }
        public decimal DeviceId { get; set; }
        public Guid? TestPlanId { get; set; }
        public Guid? DatabaseId { get; set; }
        public DateTime? LastRun { get; set; }
        public bool ItemFound { get; set; }
        public string PassFail { get; set; }
        public PbDeviceInfo DeviceInfo { get; set; }
        public PbTestPlanInfo TestPlanInfo { get; set; }

        #endregion

        public PbWorkOrderItemInfo()
        { }
    }
}
