/*
 * Lists nameplate sources, with Undefined as the zero default.
 */
namespace Obsaro.Converter.Library
{
    public enum ENameplateSource
    {
        Undefined,
        /// <summary>
        /// Location1 to Location10 take values 1 to 10, and LocationLast, LocationLastM1 and
        /// LocationLastM2 take 11 to 13.
        /// </summary>
        Location1,
        Location2,
        Location3,
        Location4,
        Location5,
        Location6,
        Location7,
        Location8,
        Location9,
        Location10,
        LocationLast,
        LocationLastM1,
        LocationLastM2,
        RelayName,
        DatabaseName,
        TestPlanName
    }
}
