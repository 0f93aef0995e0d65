namespace Obsaro.F6.Model
{
    /// <summary>
    /// Summary description for EDirOperationgQuantity.
    /// </summary>
    public enum EDirOperationgQuantity
    {
        /// <summary>
        /// IA.
        /// </summary>
        IA = 0,
        /// <summary>
        /// IB.
        /// </summary>
        IB = 1,
        /// <summary>
        /// IC.
        /// </summary>
        IC = 2,
        /// <summary>
        /// IAB.
        /// </summary>
        IAB = 3,
        /// <summary>
        /// IBC.
        /// </summary>
        IBC = 4,
        /// <summary>
        /// ICA.
        /// </summary>
        ICA = 5,
        /// <summary>
        /// I0.
        /// </summary>
        I0 = 6,
        /// <summary>
        /// 3I0.
        /// </summary>
        ThreeI0 = 7,
        /// <summary>
        /// IN.
        /// </summary>
        IN = 8,
        /// <summary>
        /// I2.
        /// </summary>
        I2 = 9,
        /// <summary>
        /// 3I2.
        /// </summary>
        ThreeI2 = 10
    }
}
