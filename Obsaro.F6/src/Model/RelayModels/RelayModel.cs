using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.RelayModels
{
    /// <summary>
    /// A relay model: its nameplate and its settings, grouped in categories.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class RelayModel
    {
        public RelayModel()
        {
            SettingCategory = new List<SettingCategory>();
        }

        [XmlElement("SettingCategory")]
        public List<SettingCategory> SettingCategory { get; set; }

        [XmlAttribute()]
        public string name { get; set; }

        [XmlAttribute()]
        public string model { get; set; }

        [XmlAttribute()]
        public string type { get; set; }

        [XmlAttribute()]
        public string sub_model_number { get; set; }

        [XmlAttribute()]
        public string manufacturer { get; set; }

        [XmlAttribute()]
        public string version { get; set; }
    }
}
