using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.UAF
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        max,
        min,
        minus,
        plus
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType1
    {
        max,
        min,
        minus,
        plus
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum criteriaExpectedbehavior
    {
        none,
        value,
        operation,
        [XmlEnum("no-operation")]
        nooperation
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum criteriaTolerancesAbsoluteType
    {
        min,
        max,
        [XmlEnum("min-max")]
        minmax,
        minus,
        plus,
        [XmlEnum("minus-plus")]
        minusplus
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum criteriaTolerancesPercentType
    {
        min,
        max,
        [XmlEnum("min-max")]
        minmax,
        minus,
        plus,
        [XmlEnum("minus-plus")]
        minusplus
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum criteriaTolerancesType
    {
        none,
        percent,
        absolute,
        [XmlEnum("percent-or-absolute")]
        percentorabsolute,
        [XmlEnum("percent-and-absolute")]
        percentandabsolute
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(TypeName = "data-type")]
    public enum datatype
    {
        bitset,
        @bool,
        date,
        @enum,
        float16,
        float32,
        float64,
        int16,
        int32,
        int64,
        @string,
        variant
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum filecollectionFileAddresstype
    {
        [XmlEnum("")]
        Item,
        filepath,
        uri
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum filecollectionFileEncoding
    {
        [XmlEnum("")]
        Item,
        [XmlEnum("windows-1252")]
        windows1252,
        [XmlEnum("UTF-7")]
        UTF7,
        [XmlEnum("UTF-8")]
        UTF8,
        [XmlEnum("UTF-16")]
        UTF16,
        [XmlEnum("UTF-32")]
        UTF32,
        [XmlEnum("US-ASCII")]
        USASCII,
        [XmlEnum("ISO-8859-1")]
        ISO88591
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(TypeName = "numeric-base")]
    public enum numericbase
    {
        [XmlEnum("")]
        Item,
        percent,
        [XmlEnum("per-unit")]
        perunit,
        physical
    }

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    public enum prefix
    {
        exa,
        peta,
        tera,
        giga,
        mega,
        kilo,
        hecto,
        deca,
        [XmlEnum("")]
        Item,
        deci,
        centi,
        milli,
        micro,
        nano,
        pico,
        femto,
        atto
    }
}
