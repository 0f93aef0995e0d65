namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible nodes
    /// </summary>
    public enum ENode
    {
        /// <summary>
        /// Location1 is pinned to 0 and the rest count up, so LocationN has the value N minus 1;
        /// for example Location26 is 25.
        /// </summary>
        Location1 = 0,
        Location2,
        Location3,
        Location4,
        Location5,
        Location6,
        Location7,
        Location8,
        Location9,
        Location10,
        Location11,
        Location12,
        Location13,
        Location14,
        Location15,
        Location16,
        Location17,
        Location18,
        Location19,
        Location20,
        Location21,
        Location22,
        Location23,
        Location24,
        Location25,
        Location26,
        /// <summary>
        /// Undefined comes last with value 26, not 0, so a default-initialised field reads as
        /// Location1, not Undefined.
        /// </summary>
        Undefined,
        /// <summary>
        /// The fault point itself, named for the measurement point that has none (27, after Undefined).
        /// </summary>
        eFaultLocation
    }

}
