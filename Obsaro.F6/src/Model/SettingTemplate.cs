using System;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    // We could have different templates for each type of filter.
    // The filter abstract class could then be inherited from
    //
    public class SettingTemplate
    {
        /// <summary>
        /// One serializer instance is shared by every template, for both string and file round
        /// trips.
        /// </summary>
        public static XMLModelSerializer<SettingTemplate> Serializer = new XMLModelSerializer<SettingTemplate>();

        /// <summary>
        /// Only SettingFilterName is mapped, written as "setting-filter-names". Any other
        /// SettingFilter subclass assigned here is not registered with the XML serializer.
        /// </summary>
        [XmlElement("setting-filter-names", typeof(SettingFilterName))]
        public SettingFilter Filter { get; set; }

        //// Constructor
        ////
        public SettingTemplate()
        {
        }

        //// Constructor
        ////
        public SettingTemplate(ESettingFilterType eFilterType)
        {
            // Only the Names type creates a filter; any other value leaves Filter null.
            switch (eFilterType)
            {
                case ESettingFilterType.Names:
                    this.Filter = new SettingFilterName();
                 break;
            }
        }

        /// <summary>
        /// Serialize to XML
        /// </summary>
        /// <returns></returns>
        public String SerializeToString()
        {
            return Serializer.SerializeToRawString(this);
        }

        /// <summary>
        /// De-serialize from an XML string
        /// </summary>
        /// <param name="sXML"></param>
        /// <returns></returns>
        public static SettingTemplate DeSerializeFromString(String sXML)
        {
            return SettingTemplate.Serializer.DeserializeFromString(sXML);
        }

        /// <summary>
        /// Serialize to an XML file
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public Boolean Serialize(String sFilePath)
        {
            return Serializer.Serialize(this, sFilePath);
        }

        /// <summary>
        /// De-serialize from an XML file
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        public static SettingTemplate DeSerialize(String sFilePath)
        {
            // Static, so it builds a new template from the file rather than filling an existing
            // one.
            return Serializer.Deserialize(sFilePath);
        }
    }
}
