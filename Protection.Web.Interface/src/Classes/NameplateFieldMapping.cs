/*
 * Pairs a PsCode with a PbFieldName, and adds extension methods on a list of these pairs that
 * translate a code into a field name and back.
 */
using System.Collections.Generic;
using System.Linq;
using Protection.Web.Interface.Classes;


namespace Protection.Web.Interface.Classes
{
    public class NameplateFieldMapping
    {
        public string PbFieldName;
        public string PsCode;
    }
}

/// <summary>
/// Declared outside any namespace, so these extension methods are available without a using
/// directive.
/// </summary>
public static class NameplateFieldMappingHelper
{
    /// <summary>
    /// Returns the first mapping's field name whose PsCode matches exactly, or null; e.g. with
    /// {PbFieldName "Serial", PsCode "SN"}, "SN" gives "Serial" and "sn" gives null.
    /// </summary>
    public static string GetPbFieldName(this List<NameplateFieldMapping> oFieldMappings, string sPsCode)
    {
        var oFieldMapping = oFieldMappings.FirstOrDefault(d => d.PsCode == sPsCode);
        if (oFieldMapping == null)
        {
            return null;
        }
        return oFieldMapping.PbFieldName;
    }

    public static string GetPsCode(this List<NameplateFieldMapping> oFieldMappings, string sPbFieldName)
    {
        // Mirror of GetPbFieldName: finds the first mapping by exact PbFieldName and returns its
        // PsCode, or null when none matches.
        var oFieldMapping = oFieldMappings.FirstOrDefault(d => d.PbFieldName == sPbFieldName);
        if (oFieldMapping == null)
        {
            return null;
        }
        return oFieldMapping.PsCode;
    }
}
