/*
 * Reasons a change can be rejected; NoPermission is 0, the rest run 1 to 3.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EChangeRejectReason 
    {
        NoPermission = 0,
        DuplicateIdentifier,
        NotFound,
        NoUniquenessKey

    }
}
