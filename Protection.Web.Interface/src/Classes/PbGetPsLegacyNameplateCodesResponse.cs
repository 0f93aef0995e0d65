/*
 * Response returning nameplate codes as a StringCollection of strings.
 */
using System.Collections.Specialized;

namespace Protection.Web.Interface.Classes
{
    public class PbGetPsLegacyNameplateCodesResponse : PbResponse
    {
        public StringCollection NameplateCodes { get; set; }
    }
}
