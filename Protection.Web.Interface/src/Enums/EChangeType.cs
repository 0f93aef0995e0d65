/*
 * Change outcomes; None is 0, also returned for unrecorded test plans.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EChangeType
    {
        None = 0,
        New,
        Changed,
        Unchanged,
        NameplateChangeIgnored,
    }
}
