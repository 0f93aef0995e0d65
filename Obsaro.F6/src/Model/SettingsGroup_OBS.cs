/*
 * A named group of setting values, serialized as a name attribute and a list of value strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class SettingsGroup_OBS
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlArray("values"), XmlArrayItem("value")]
        public List<string> Values { get; } = new List<string>();
    }
}
