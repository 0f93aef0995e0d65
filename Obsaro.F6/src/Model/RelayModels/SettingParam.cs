using System.Xml.Serialization;

namespace Obsaro.F6.Model.RelayModels
{
    /// <summary>
    /// One setting of a relay model.
    /// </summary>
    public class SettingParam
    {
        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string obsaro_spec_name { get; set; }

        [XmlAttribute()]
        public string description { get; set; }

        [XmlAttribute()]
        public string type { get; set; }

        [XmlAttribute()]
        public string unit { get; set; }

        [XmlAttribute()]
        public string range { get; set; }

        [XmlAttribute()]
        public string default_value { get; set; }

        [XmlAttribute()]
        public string icm_identifier { get; set; }

        [XmlAttribute()]
        public string datatype { get; set; }

        [XmlAttribute()]
        public string scale_factor { get; set; }

        [XmlAttribute()]
        public string logical_group { get; set; }

        [XmlAttribute()]
        public string mappable { get; set; }

        [XmlAttribute()]
        public string is_element_ctrl { get; set; }

        [XmlAttribute()]
        public string icm_never_modifies { get; set; }

        [XmlAttribute()]
        public string configurable { get; set; }

        [XmlAttribute()]
        public string comments { get; set; }
    }
}
