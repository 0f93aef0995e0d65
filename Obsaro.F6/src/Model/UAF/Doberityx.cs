using System;

namespace Obsaro.F6.Model.UAF
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum result
    {
        [System.Xml.Serialization.XmlEnum("")]
        Item,
        fail,
        [System.Xml.Serialization.XmlEnum("not-run")]
        notrun,
        pass,
        ran,
        undefined,
        unrated,
        warning,
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum settingfilecollectionFileAddresstype
    {
        [System.Xml.Serialization.XmlEnum("")]
        Item,
        filepath,
        uri,
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum settingfilecollectionFileEncoding
    {
        [System.Xml.Serialization.XmlEnum("")]
        Item,

        [System.Xml.Serialization.XmlEnum("windows-1252")]
        windows1252,

        [System.Xml.Serialization.XmlEnum("UTF-7")]
        UTF7,

        [System.Xml.Serialization.XmlEnum("UTF-8")]
        UTF8,

        [System.Xml.Serialization.XmlEnum("UTF-16")]
        UTF16,

        [System.Xml.Serialization.XmlEnum("UTF-32")]
        UTF32,

        [System.Xml.Serialization.XmlEnum("US-ASCII")]
        USASCII,

        [System.Xml.Serialization.XmlEnum("ISO-8859-1")]
        ISO88591,
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum settingfilecollectionFileFiletype
    {
        abb_dpu2000r_txt,
        abb_mdar_set,
        abb_relion_xrio,
        ametek_uplc_xml,
        basler_bestcoms_csv,
        beckwith_cpt,
        beckwith_ips,
        beckwith_tap,
        beckwith_tpt,
        cooper_form6_txt,
        ge_dgp,
        ge_micom_xrio,
        ge_multilin_169,
        ge_multilin_239,
        ge_multilin_269,
        ge_multilin_369,
        ge_multilin_469,
        ge_multilin_489,
        ge_multilin_735,
        ge_multilin_737,
        ge_multilin_745,
        ge_multilin_750,
        ge_multilin_760,
        ge_multilin_csv,
        ge_multilin_urs,
        micom_csv,
        omicron_generic_xrio,
        schneider_micom_xml,
        schneider_micom_xrio,
        sel_mdb,
        sel_rdb,
        siemens_digsi4_csv,
        siemens_digsi4_xml,
        siemens_digsi5_teax,
        unknown,
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum uafMasterlinkFieldType
    {
        [System.Xml.Serialization.XmlEnum("primary-key")]
        primarykey,
        barcode,
        [System.Xml.Serialization.XmlEnum("asset-id")]
        assetid,
        [System.Xml.Serialization.XmlEnum("asset-id2")]
        assetid2,
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum unit
    {
        [System.Xml.Serialization.XmlEnum("")]
        Item,
        amperes,
        baud,
        bytes,
        cycles,
        days,
        degrees,
        degrees_celsius,
        degrees_fahrenheit,
        farads,
        farads_per_kilometer,
        henrys,
        hertz,
        hertz_per_second,
        hours,
        joules,
        ohms,
        ohms_per_second,
        ohms_per_kilometer,
        meters,
        miles,
        minutes,
        months,
        newton_meters,
        radians,
        seconds,
        siemens,
        va_hours,
        var_hours,
        vars,
        vector_group_numeral,
        volts,
        volts_per_hertz,
        volt_amperes,
        watts,
        watt_hours,
        weeks,
        unknown,
        years,
    }
}
