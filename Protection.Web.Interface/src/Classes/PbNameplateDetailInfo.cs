/*
 * Holds a nameplate field's Code, Name and Value, and adds list extensions that read a detail's
 * Value either by Code or by Name.
 */
using System.Collections.Generic;
using System.Linq;
using Protection.Web.Interface.Classes;

namespace Protection.Web.Interface.Classes
{
    public class PbNameplateDetailInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}

namespace Protection.Web.Interface.Extensions
{
    /// <summary>
    /// The extensions work on List&lt;NameplateDetail&gt;, not on PbNameplateDetailInfo, and use
    /// the same first-match rule as Device.GetValue.
    /// </summary>
    public static class NamplateDetailHelper
    {
        public static string GetValue(this List<NameplateDetail> oNameplateDetails, string sCode)
        {
            // Compares Code with ordinal, case-sensitive ==; the first match wins and no match
            // gives null.
            var oNameplateDetail = oNameplateDetails.FirstOrDefault(d => d.Code == sCode);
            if (oNameplateDetail == null)
            {
                return null;
            }
            return oNameplateDetail.Value;
        }

        public static string GetValueByName(this List<NameplateDetail> oNameplateDetails, string sName)
        {
            // Same lookup keyed on Name instead of Code, so two details that share a Name return
            // the earlier one's Value.
            var oNameplateDetail = oNameplateDetails.FirstOrDefault(d => d.Name == sName);
            if (oNameplateDetail == null)
            {
                return null;
            }
            return oNameplateDetail.Value;
        }
    }
}
