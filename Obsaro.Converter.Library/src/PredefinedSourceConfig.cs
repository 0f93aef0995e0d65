/*
 * Lists predefined source configurations; the names start with an underscore because C#
 * identifiers cannot begin with a digit.
 */
namespace Obsaro.Converter.Library
{
    public enum PredefinedSourceConfig
    {
        _4V4C,
        _4V2C,
        _4V1C,
        _3V3C,
        _3V3I,
        _3V1C,
        _3V6I,
        _3V,
        _3V3C_F6300,
        _3V9I_F6300,
        _6V6C_F6300,
        _6V6C_6350,
        _6V6C,
        _6V1C,
        _6C,
        _6V,
        _6C_LR,
        _2V2C,
        _2V1C,
        _1V2C,
        /// <summary>
        /// Auto, Custom and SV follow the twenty fixed layouts, at values 20 to 22.
        /// </summary>
        Auto,
        Custom,
        SV
    }
}
