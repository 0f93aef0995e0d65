/*
 * Request carrying a single flag to enable or disable a user.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbEnableUserRequest : PbRequest
    {
        public bool UserEnabled { get; set; }
    }
}
