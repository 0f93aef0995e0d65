/*
 * Response returning a PbUser in its User property.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbCreateUserResponse : PbResponse
    {
        public PbUser User { get; set; }
    }
}
