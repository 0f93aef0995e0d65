/*
 * Two states plus All, numbered 0, 1 and 2.
 */
namespace Protection.Web.Interface.Classes
{
    public enum UserEnabledType
    { 
        Disabled = 0,
        Enabled = 1,
        All = 2
    }
}
