/*
 * Request identifying a device to delete by its decimal DeviceId.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbDeleteDeviceRequest : PbRequest
    {
        public decimal DeviceId { get; set; }
    }
}
