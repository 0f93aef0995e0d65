namespace Obsaro.F6.Model
{
    /// <summary>
    /// Summary description for EDirPolrizingQuantity.
    /// </summary>
    public enum EDirPolrizingQuantity
    {
        /// <summary>
        /// VA.
        /// </summary>
        VA = 0,
        /// <summary>
        /// VB.
        /// </summary>
        VB = 1,
        /// <summary>
        /// VC.
        /// </summary>
        VC = 2,
        /// <summary>
        /// VAB.
        /// </summary>
        VAB = 3,
        /// <summary>
        /// VBC.
        /// </summary>
        VBC = 4,
        /// <summary>
        /// VCA.
        /// </summary>
        VCA = 5,
        /// <summary>
        /// V0.
        /// </summary>
        V0 = 6,
        /// <summary>
        /// 3V0.
        /// </summary>
        ThreeV0 = 7,
        /// <summary>
        /// VP.
        /// </summary>
        VP = 8,
        /// <summary>
        /// IP.
        /// </summary>
        IP = 9,
        /// <summary>
        /// V2.
        /// </summary>
        V2 = 10,
        /// <summary>
        /// 3V2.
        /// </summary>
        ThreeV2 = 11,

    }
}
