using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The firmware version an instrument of one firmware type must have, and how strictly.
    /// </summary>
    public class FirmwareConstraint : ICloneable
    {
        [XmlAttribute("type")]
        public EFirmwareType FwType { get; set; }

        [XmlAttribute("policy")]
        public EVersionPolicy FWVersionPolicy { get; set; }

        [XmlIgnore]
        public Version FwVersion { get; set; }

        /// <summary>
        /// FwVersion as saved; System.Version itself does not serialize.
        /// </summary>
        [XmlAttribute("version")]
        public string FwVersionString
        {
            get { return FwVersion == null ? null : FwVersion.ToString(); }
            set { FwVersion = string.IsNullOrEmpty(value) ? null : new Version(value); }
        }

        public object Clone()
        {
            FirmwareConstraint oClone = (FirmwareConstraint)MemberwiseClone();
            oClone.FwVersion = FwVersion == null ? null : (Version)FwVersion.Clone();
            return oClone;
        }
    }
}
