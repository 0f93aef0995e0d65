/*
 * Lists nameplate sources; RelayName is 7 here but 14 in ENameplateSource, so convert by name, not
 * number.
 */
namespace Obsaro.Converter.Library
{
    public enum EF6TestNameplateSource
    {
        Undefined,
        Location1,
        Location2,
        Location3,
        LocationLast,
        LocationLastM1,
        LocationLastM2,
        RelayName,
        DatabaseName
    }
}
