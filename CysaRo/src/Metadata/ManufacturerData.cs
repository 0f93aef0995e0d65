/*
 * Root of the manufacturer XML document: a list of manufacturers, a static serializer shared by
 * all instances, and a filter by apparatus type.
 */
namespace Obsaro.Metadata
{
    using Obsaro.IO;
    using Obsaro.Util;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("manufacturer-data")]
    public class ManufacturerData
    {
        public static XMLModelSerializer<ManufacturerData> Serializer = new XMLModelSerializer<ManufacturerData>();

        public ManufacturerData()
        {
            this.Manufacturers = new List<Manufacturer>();
        }

        /// <summary>
        /// Returns a new list, in stored order, of each manufacturer whose set contains the type;
        /// it is empty when none match.
        /// </summary>
        public List<Manufacturer> GetManufacturers(EApparatus eApparatusType)
        {
            List<Manufacturer> list = new List<Manufacturer>();
            foreach (Manufacturer manufacturer in this.Manufacturers)
            {
                if (manufacturer.SupportedApparatusTypes.Contains(eApparatusType))
                {
                    list.Add(manufacturer);
                }
            }
            return list;
        }

        [XmlArrayItem("manufacturer"), XmlArray("manufacturers")]
        public List<Manufacturer> Manufacturers { get; set; }
    }
}
