/*
 * Response returning a single PbUser, held in a public field.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetPbUserPermissionResponse : PbResponse
    {
        public PbUser PbUser;
    }
}
