/*
 * Three groups numbered 0 to 2; PB_Admin is 0, the default.
 */
namespace Protection.Web.Interface.Enums
{
    public enum SecurityGroup
    {
        PB_Admin = 0,
        PB_User = 1,
        PB_ReadOnly = 2
    }
}
