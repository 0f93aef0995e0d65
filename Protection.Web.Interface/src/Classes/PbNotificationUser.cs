/*
 * Names a notification user or group by decimal id, name and type text.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbNotificationUser
    {
        public decimal UserId { get; set; }
        public string UserName { get; set; }
        public string UserType { get; set; }   // user, userGroup
    }
}
