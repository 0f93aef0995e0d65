/*
 * Query request reusing the PbQueryRequest paging and query fields unchanged.
 */
namespace Protection.Web.Interface.Classes
{
    public class PbGetSettingsRequest : PbQueryRequest
    {
    }
}
