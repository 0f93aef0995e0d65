using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.RelayModels
{
    /// <summary>
    /// A category of a relay model's settings: its parameters and its sub-categories, in order.
    /// </summary>
    public class SettingCategory
    {
        public SettingCategory()
        {
            Items = new List<object>();
        }

        [XmlElement("SettingParam", typeof(SettingParam))]
        [XmlElement("SettingCategory", typeof(SettingCategory))]
        public List<object> Items { get; set; }

        [XmlAttribute()]
        public string type { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string sgindicator { get; set; }

        [XmlAttribute()]
        public string logical_group { get; set; }

        [XmlAttribute()]
        public string ifm_identifier { get; set; }

        [XmlAttribute()]
        public string icm_identifier { get; set; }

        [XmlAttribute()]
        public string description { get; set; }
    }
}
