/*
 * Groups three lookup values for a device: a tier id, an asset id and a Nodes string.
 */
namespace Protection.Web.Interface.Classes
{
    public class DeviceLookupKeys
    {
        public int TierId;
        public int AssetId;
        public string Nodes;
    }
}
