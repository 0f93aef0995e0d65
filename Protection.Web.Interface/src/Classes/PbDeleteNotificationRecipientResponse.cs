/*
 * Response type that adds no members to those of PbResponse.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbDeleteNotificationRecipientResponse : PbResponse
    {
    }
}
