using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The firmware constraints of the metadata, one per firmware type.
    /// </summary>
    public class FirmwareConstraintList
    {
        [XmlArray("constraints")]
        [XmlArrayItem("constraint")]
        public List<FirmwareConstraint> Constraints { get; set; }

        /// <summary>
        /// Set once an administrator has changed the list; the user can then no longer edit it.
        /// </summary>
        [XmlAttribute("modified-by-admin")]
        public bool IsModifiedByAdmin { get; set; }

        public FirmwareConstraintList()
        {
            Constraints = new List<FirmwareConstraint>();
        }

        /// <summary>
        /// Fills the list with one constraint per firmware type, accepting any version.
        /// </summary>
        public void Initialize()
        {
            Constraints = new List<FirmwareConstraint>();
            foreach (EFirmwareType eType in Enum.GetValues(typeof(EFirmwareType)))
            {
                Constraints.Add(new FirmwareConstraint { FwType = eType, FWVersionPolicy = EVersionPolicy.Any, FwVersion = new Version(0, 0, 0) });
            }
        }

        public FirmwareConstraint GetConstraint(EFirmwareType eType)
        {
            return Constraints.Find(oConstraint => oConstraint.FwType == eType);
        }
    }
}
