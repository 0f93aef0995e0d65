namespace Obsaro.F6.Model
{
    /// <summary>
    /// Summary description for EDirPolarizingQuantity.
    /// </summary>
    public enum EDirPolarizingQuantity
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
        // Used by the converter library.
        vBC = 12,
        vCA = 13,
        vAB = 14,
        v_BC = 15,
        v_3PH = 16,
        Vpoapp = 17,
        VA30V0pos = 18,
        VA3V2pos = 19,
        Vpmin = 20,
        Vpmax = 21,
        Vpavg = 22,
        V30Apos = 23,
        V3030 = 24,
        V30rZ = 25,
        V30ZL = 26,
        V32Apos = 27,
        V3230 = 28
    }
}
