/*
 * Request type that adds no members to those of PbRequest.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetPbUserPermissionRequest : PbRequest
    {
    }
}
