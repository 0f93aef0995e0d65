/*
 * Gives every fault location an explicit number from 0 to 38 with no gaps, so each value has
 * exactly one name. Unknown is 0, the default of an unset field.
 */
namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible fault locations
    /// </summary>
    public enum EFaultLocation
    {
        /// <summary>
        /// uninitialized fault location
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Bus1 to Bus12 take 1 to 12, so a bus value equals its bus number.
        /// </summary>
        Bus1 = 1,
        Bus2 = 2,
        Bus3 = 3,
        Bus4 = 4,
        Bus5 = 5,
        Bus6 = 6,
        Bus7 = 7,
        Bus8 = 8,
        Bus9 = 9,
        Bus10 = 10,
        Bus11 = 11,
        Bus12 = 12,
        /// <summary>
        /// Lines start at 13, so LineN is 12 plus N; for example, Line3 is 15.
        /// </summary>
        Line1 = 13,
        Line2 = 14,
        Line3 = 15,
        Line4 = 16,
        Line5 = 17,
        Line6 = 18,
        LineTap = 19,
        Tap = 20,
        Winding1 = 21,
        Winding2 = 22,
        Winding3 = 23,
        CoupledLine1a = 24,
        CoupledLine1b = 25,

        // the fault places of the transmission test points as 027's test-point grid names them
        LocalBus = 26,
        /// <summary>
        /// The remote-bus points continue from 27 to 38 without gaps.
        /// </summary>
        RemoteBusLeg1End = 27,
        RemoteBusLeg1Middle = 28,
        RemoteBusLeg1TEEInternalEnd = 29,
        RemoteBusLeg1TEETransInternalEnd = 30,
        RemoteBusLeg1TEETransInternalMiddle = 31,
        RemoteBusLeg2End = 32,
        RemoteBusLeg2Middle = 33,
        RemoteBusLeg2TEETransInternalEnd = 34,
        RemoteBusLeg2InternalTEEEnd = 35,
        RemoteBusLeg2InternalTEEMiddle = 36,
        RemoteBusLeg3End = 37,
        RemoteBusLeg3Middle = 38
    }
}
