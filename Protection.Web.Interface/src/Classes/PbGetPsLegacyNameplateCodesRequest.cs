/*
 * Request type that adds no members to those of PbRequest.
 */
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    public class PbGetPsLegacyNameplateCodesRequest : PbRequest
    {
    }    
}
