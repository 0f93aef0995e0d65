/*
 * Response carrying a PbWorkOrderCreateInfo in its PbWorkOrderStatus property.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbAddWorkOrderResponse : PbResponse
    {
        public PbWorkOrderCreateInfo PbWorkOrderStatus { get; set; }
    }
}
