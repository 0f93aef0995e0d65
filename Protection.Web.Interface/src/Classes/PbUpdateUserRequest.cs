/*
 * Request carrying a PbUser together with a password string.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbUpdateUserRequest : PbRequest
    {
        public PbUser User { get; set; }
        public string Password { get; set; }
    }
}
