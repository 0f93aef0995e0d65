using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Bulk update or insert of data, PbFieldMappingInfo
    /// </summary>
    public class PbUpdateLegacyNameplateCodeRequest : PbRequest
    {
        /// <summary>
        /// Field to map, with its legacy code and name.
        /// </summary>
        public string PbFieldName { get; set; }
        public string PsCode { get; set; }
        public string PsName { get; set; }
        /// <summary>
        /// Marks the field as a legacy Ps field.
        /// </summary>
        public bool IsPsField { get; set; }
    }
}
