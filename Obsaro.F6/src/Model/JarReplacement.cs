/*
 * Records a replacement of one jar, keeping the date as a DateTime that XML serialization reads
 * and writes only through a string attribute.
 */
#region Using.t

using System;
using System.Xml.Serialization;
using Obsaro.Util;

#endregion

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Just an XML-serializable little struct
    /// </summary>
    public class JarReplacement : ICloneable
    {
        [XmlAttribute("jar-number")]
        public int JarNumber { get; set; }

        [XmlIgnore]
        public DateTime ReplacementDate_utc { get; set; }

        [XmlAttribute("replacement-date")]
        public string XML_ReplacementDate
        {
            // The serializer ignores ReplacementDate_utc, so both reading and writing the date go
            // through these DateHelper conversions.
            get { return DateHelper.DateToXMLString(ReplacementDate_utc); }
            set { ReplacementDate_utc = DateHelper.XMLStringToDate(value); }
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
