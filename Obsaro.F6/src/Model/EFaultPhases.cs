namespace Obsaro.F6.Model
{
    /// <summary>
    /// Faulted phases.
    /// </summary>
    // 010 declares an EFaultPhases too, and a plan holds both; the XML type name tells them apart.
    [System.Xml.Serialization.XmlType("F6EFaultPhases")]
    public enum EFaultPhases : int
    {
        /// <summary>
        /// No faulted phases.
        /// </summary>
        None = 0,
        /// <summary>
        /// A-Phase Faulted
        /// </summary>
        AN = 1,
        /// <summary>
        /// B-Phase Faulted
        /// </summary>
        BN = 2,
        /// <summary>
        /// C-Phase Faulted
        /// </summary>
        CN = 3,
        /// <summary>
        /// AB phases Faulted
        /// </summary>
        AB = 4,
        /// <summary>
        /// BC phases Faulted
        /// </summary>
        BC = 5,
        /// <summary>
        /// CA Phases Faulted
        /// </summary>
        CA = 6,
        /// <summary>
        /// All Phases Faulted
        /// </summary>
        ABC = 7
    } // enum EFaultPhases
}
