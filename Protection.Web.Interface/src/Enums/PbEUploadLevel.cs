/*
 * Upload levels: Settings is 0, the default, and None comes last at 2.
 */
namespace Protection.Web.Interface.Enums
{
    public enum PbEUploadLevel
    {
        Settings = 0,
        Results,
        None
    }
}
