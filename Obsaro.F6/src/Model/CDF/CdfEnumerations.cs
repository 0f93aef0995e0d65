using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.CDF
{
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    public enum @base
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

    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    public enum type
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
    public enum unit
    {
        [XmlEnum("")]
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
        years
    }
}
