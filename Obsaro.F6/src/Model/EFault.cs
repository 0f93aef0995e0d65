namespace Obsaro.F6.Model
{
    /// <summary>
    /// Types of faults
    /// </summary>
    public enum EFault : int
    {
        /// <summary>
        /// Phase to groud fault.
        /// </summary>
        PhaseGround = 0,
        /// <summary>
        /// Multiphase fault.
        /// </summary>
        Multiphase = 1,
        /// <summary>
        /// 3-I0 fault.
        /// </summary>
        ThreeI0 = 2,
        /// <summary>
        /// 3-I2 fault.
        /// </summary>
        ThreeI2 = 3,
        /// <summary>
        /// Other type of fault that can currently not be represented
        /// by Obsaro.F6.Model.
        /// </summary>
        Other = 4
    } // enum EFault
}
