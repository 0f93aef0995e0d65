/*
 * Request naming a device by its decimal DeviceId to list archive entries.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetArchiveDeviceListRequest : PbRequest
    {
        public decimal DeviceId { get; set; }
    }
}
