/*
 * Object kinds, with None as 0, the value of an unset field.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EObjectType
    {
        None = 0,
        Device,
        TestPlan,
        Test,
        Result
    }
}
