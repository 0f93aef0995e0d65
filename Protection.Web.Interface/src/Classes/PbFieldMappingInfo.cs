// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Maps a PsCode and PsName to a PbFieldName, with display settings: label, grid order, row and
    /// column, required flag, tab name and an IsPsField flag.
    /// </summary>
    public class PbFieldMappingInfo
    {
        public string PsCode { get; set; }
        public string PsName { get; set; }
        public string PbFieldName { get; set; }
        public string PbDisplay { get; set; }
        public int PbGridOrder { get; set; }
        public int PbRow { get; set; }
        public int PbColumn { get; set; }
        public bool PbRequired { get; set; }
        public string PbTabName { get; set; }
        public bool IsPsField { get; set; }
    }
}
