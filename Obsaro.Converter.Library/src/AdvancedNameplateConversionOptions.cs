/*
 * Holds per-field choices of where each relay and protection-application nameplate value comes
 * from during conversion, plus a list of custom pick-list mappings, and reads and writes these
 * choices as XML. The abstract base owns the shared serializer and the mapping list, and two
 * concrete subclasses carry the same set of field names typed with different source enums:
 * ENameplateSource for the Pt variant and EF6TestNameplateSource for the F6t variant. Each
 * subclass writes itself through the shared serializer. The static DeSerializeFromString reads XML
 * back and casts the result to the subclass the caller names with its flag, so that flag must
 * match the variant that produced the XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// XmlInclude lists both subclasses so that a serializer built for the abstract base type can
    /// recognise and produce either concrete type under the shared root element.
    /// </summary>
    [XmlRoot("advanced-nameplate-conversions-options")]
    [XmlInclude(typeof(PtAdvancedNameplateConversionOptions))]
    [XmlInclude(typeof(F6tAdvancedNameplateConversionOptions))]
    public abstract class AdvancedNameplateConversionOptions
    {
        /// <summary>
        /// One static serializer instance typed to the base class is used for reading and writing
        /// both subclasses.
        /// </summary>
        public static XMLModelSerializer<AdvancedNameplateConversionOptions> Serializer = new XMLModelSerializer<AdvancedNameplateConversionOptions>();
        public abstract string SerializeToString();

        /// <summary>
        /// Starting with an empty list means code that reads or appends mappings never meets a null
        /// list, even when the XML holds no mapping elements.
        /// </summary>
        public AdvancedNameplateConversionOptions()
        {
            CustomNameplateMappingOptions = new List<CustomNameplateMapping>();
        }

        /// <summary>
        /// Each mapping is written as a cn-mapping-option element inside a cn-mapping-options
        /// wrapper, and CustomNameplateMapping controls its own attribute names.
        /// </summary>
        [XmlArray("cn-mapping-options")]
        [XmlArrayItem("cn-mapping-option")]
        public List<CustomNameplateMapping> CustomNameplateMappingOptions { get; set; }

        /// <summary>
        /// The flag only chooses the cast, not how the XML is parsed. If the XML holds the F6t
        /// variant and IsProtest is true (or the reverse), the cast throws InvalidCastException. A
        /// null result from the serializer passes through either cast as null.
        /// </summary>
        public static AdvancedNameplateConversionOptions DeSerializeFromString(string sXML, bool IsProtest)
        {
            if(IsProtest)
            {
                return (PtAdvancedNameplateConversionOptions)Serializer.DeserializeFromString(sXML);
            }
            else
            {
                return (F6tAdvancedNameplateConversionOptions)Serializer.DeserializeFromString(sXML);
            }
        }
    }

    public class PtAdvancedNameplateConversionOptions : AdvancedNameplateConversionOptions
    {
        public PtAdvancedNameplateConversionOptions() : base()
        {
        }

        /// <summary>
        /// Each property chooses the source for one relay nameplate field. A value absent from the
        /// XML stays default(ENameplateSource).
        /// </summary>
        public ENameplateSource RelayNameplateName { get; set; }
        public ENameplateSource RelayNameplateStationName { get; set; }
        public ENameplateSource RelayNameplateCircuit { get; set; }
        public ENameplateSource RelayNameplateFunction { get; set; }
        public ENameplateSource RelayNameplateLocation { get; set; }
        public ENameplateSource RelayNameplateCompany { get; set; }
        public ENameplateSource RelayNameplateDivision { get; set; }
        public ENameplateSource RelayNameplateDescription { get; set; }
        public ENameplateSource RelayNameplateSpecialID { get; set; }
        public ENameplateSource RelayNameplateManufacturer { get; set; }
        public ENameplateSource RelayNameplateSerialNumber { get; set; }
        public ENameplateSource RelayNameplateFirmwareVersion { get; set; }
        public ENameplateSource RelayNameplateFirmwareDate { get; set; }
        public ENameplateSource RelayNameplateRelayModel { get; set; }
        public ENameplateSource RelayNameplateRelayDevFunc { get; set; }
        public ENameplateSource RelayNameplateRelayAssetC { get; set; }

        /// <summary>
        /// Protection-application nameplate fields use the same per-field source choice as the
        /// relay fields above.
        /// </summary>
        public ENameplateSource ProtAppNameplateName { get; set; }
        public ENameplateSource ProtAppNameplateDescription { get; set; }
        public ENameplateSource ProtAppNameplateLocation { get; set; }
        public ENameplateSource ProtAppNameplateCompany { get; set; }
        public ENameplateSource ProtAppNameplateDivision { get; set; }
        public ENameplateSource ProtAppNameplateManufacturer { get; set; }
        public ENameplateSource ProtAppNameplateModel { get; set; }
        public ENameplateSource ProtAppNameplateSerialNumber { get; set; }
        public ENameplateSource ProtAppNameplateSpecialId { get; set; }
        /// <summary>
        /// This output is meant to be read back by DeSerializeFromString with IsProtest set to
        /// true.
        /// </summary>
        public override string SerializeToString()
        {
            return AdvancedNameplateConversionOptions.Serializer.SerializeToRawString(this);
        }
    }

    public class F6tAdvancedNameplateConversionOptions : AdvancedNameplateConversionOptions
    {
        public F6tAdvancedNameplateConversionOptions() : base()
        {
        }

        /// <summary>
        /// Same property names as the Pt variant, typed with EF6TestNameplateSource, so the two
        /// variants map the same nameplate fields from different source sets.
        /// </summary>
        public EF6TestNameplateSource RelayNameplateName { get; set; }
        public EF6TestNameplateSource RelayNameplateStationName { get; set; }
        public EF6TestNameplateSource RelayNameplateCircuit { get; set; }
        public EF6TestNameplateSource RelayNameplateFunction { get; set; }
        public EF6TestNameplateSource RelayNameplateLocation { get; set; }
        public EF6TestNameplateSource RelayNameplateCompany { get; set; }
        public EF6TestNameplateSource RelayNameplateDivision { get; set; }
        public EF6TestNameplateSource RelayNameplateDescription { get; set; }
        public EF6TestNameplateSource RelayNameplateSpecialID { get; set; }
        public EF6TestNameplateSource RelayNameplateManufacturer { get; set; }
        public EF6TestNameplateSource RelayNameplateSerialNumber { get; set; }
        public EF6TestNameplateSource RelayNameplateFirmwareVersion { get; set; }
        public EF6TestNameplateSource RelayNameplateFirmwareDate { get; set; }
        public EF6TestNameplateSource RelayNameplateRelayModel { get; set; }
        public EF6TestNameplateSource RelayNameplateRelayDevFunc { get; set; }
        public EF6TestNameplateSource RelayNameplateRelayAssetC { get; set; }

        public EF6TestNameplateSource ProtAppNameplateName { get; set; }
        public EF6TestNameplateSource ProtAppNameplateDescription { get; set; }
        public EF6TestNameplateSource ProtAppNameplateLocation { get; set; }
        public EF6TestNameplateSource ProtAppNameplateCompany { get; set; }
        public EF6TestNameplateSource ProtAppNameplateDivision { get; set; }
        public EF6TestNameplateSource ProtAppNameplateManufacturer { get; set; }
        public EF6TestNameplateSource ProtAppNameplateModel { get; set; }
        public EF6TestNameplateSource ProtAppNameplateSerialNumber { get; set; }
        public EF6TestNameplateSource ProtAppNameplateSpecialId { get; set; }
        /// <summary>
        /// This output is meant to be read back by DeSerializeFromString with IsProtest set to
        /// false.
        /// </summary>
        public override string SerializeToString()
        {
            return AdvancedNameplateConversionOptions.Serializer.SerializeToRawString(this);
        }
    }
}
