/*
 * Lists source configuration kinds by quantity, with Unknown as the zero default.
 */
namespace Obsaro.Converter.Library
{
    public enum ESrcConvConfigType
    {
        Unknown,
        Current,
        Transient,
        Voltage,
        VoltageAndCurrent,
        VoltageAndTransient
    }
}
