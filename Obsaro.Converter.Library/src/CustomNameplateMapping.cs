/*
 * A single custom pick-list entry, given by code and name, mapped to an ENameplateSource and
 * stored as three XML attributes.
 */
using System;
using Obsaro.Util;
using System.Xml.Serialization;

namespace Obsaro.Converter.Library
{
    public class CustomNameplateMapping
    {
        [XmlAttribute("code")]
        public string PickListCode { get; set; }
        [XmlAttribute("name")]
        public string PickListName { get; set; }
        [XmlAttribute("value")]
        public ENameplateSource NameplateSourceValue { get; set; }

        /// <summary>
        /// XML deserialization needs a parameterless constructor and then fills the properties from
        /// the attributes.
        /// </summary>
        public CustomNameplateMapping()
        {
        }

        public CustomNameplateMapping(string sCode, string sName, ENameplateSource eSource)
        {
            this.PickListCode = sCode;
            this.PickListName = sName;
            this.NameplateSourceValue = eSource;
        }
    }
}
