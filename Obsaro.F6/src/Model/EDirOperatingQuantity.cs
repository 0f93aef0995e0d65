namespace Obsaro.F6.Model
{
    /// <summary>
    /// Summary description for EDirOperatingQuantity.
    /// </summary>
    public enum EDirOperatingQuantity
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
        ThreeI2 = 10,
        // Used by the converter library.
        iA = 11,
        iB = 12,
        iC = 13,
        i_BC = 14,
        i_3PH = 15,
        Ipoa = 16,
        IOp30I0 = 17,
        IOpAB = 18,
        IOp330IA = 19,
        IOp3Ph = 20,
        IOp3330 = 21,
        Ipoa30I0pos = 22,
        IU30I0pos = 23,
        I0rZ = 24,
        IopA3I2pos = 25,
        IUA3I2pos = 26
    }
}
