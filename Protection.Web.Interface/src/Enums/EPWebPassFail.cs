/*
 * Pass/fail states; Undefined is -1, so the default 0 is Unrated.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EPWebPassFail
    {
        Undefined = -1,
        Unrated = 0,
        Pass = 1,
        Warning = 2,
        NotRun = 3,
        Fail = 4
    }
}
