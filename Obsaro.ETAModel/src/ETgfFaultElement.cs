namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible faulted elements. Names that stand for one element share its value: the buses
    /// 3 and 4 are the north bus bars (0 percent), 5 and 6 the south ones (100 percent); relay
    /// locations I and IV are the first and the last of these buses.
    /// </summary>
    public enum ETgfFaultElement
    {
        /// <summary>
        /// Feeder A
        /// </summary>
        FeederA = 0,
        SourceFeederA = 0,

        /// <summary>
        /// Feeder B
        /// </summary>
        FeederB = 1,
        SourceFeederB = 1,

        /// <summary>
        /// HV Bus
        /// </summary>
        Bus3 = 2,
        NorthBusBarWithCapacitorBank = 2,
        RelayLocationI = 2,

        /// <summary>
        /// LV Bus
        /// </summary>
        Bus4 = 3,
        NorthBusBarWithoutCapacitorBank = 3,

        /// <summary>
        /// CT Bus
        /// </summary>
        Bus5 = 4,
        SouthBusBarWithCapacitorBank = 4,

        /// <summary>
        /// PT Bus
        /// </summary>
        Bus6 = 5,
        SouthBusBarWithoutCapacitorBank = 5,
        RelayLocationIV = 5
    }
}
