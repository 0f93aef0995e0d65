/*
 * Holds one manufacturer's code and name and the set of apparatus types it supports; in XML the
 * set is written as a single comma-separated element.
 */
namespace Obsaro.Metadata
{
    using Obsaro.IO;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml.Serialization;

    public class Manufacturer
    {
        public Manufacturer()
        {
            this.SupportedApparatusTypes = new HashSet<EApparatus>();
        }

        [XmlElement("apparatus-types")]
        public string ApparatusTypes
        {
            get
            {
                // Joins the names with commas in the set's enumeration order, so two types give
                // "X,Y"; an empty set gives an empty string.
                StringBuilder builder = new StringBuilder();
                bool bFirst = true;
                foreach (EApparatus apparatus in this.SupportedApparatusTypes)
                {
                    if (bFirst)
                    {
                        bFirst = false;
                    }
                    else
                    {
                        builder.Append(",");
                    }
                    builder.Append(apparatus.ToString());
                }
                return builder.ToString();
            }
            set
            {
                // Adds to the existing set without clearing it, so setting the property twice
                // merges both lists. Empty pieces from doubled commas are dropped, a name that is
                // not an EApparatus member makes Enum.Parse throw, and a null value throws on
                // Split.
                foreach (string sType in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    this.SupportedApparatusTypes.Add((EApparatus) Enum.Parse(typeof(EApparatus), sType));
                }
            }
        }

        [XmlIgnore]
        public HashSet<EApparatus> SupportedApparatusTypes { get; set; }

        [XmlAttribute("code")]
        public string MfrCode { get; set; }

        [XmlAttribute("name")]
        public string FullName { get; set; }
    }
}
