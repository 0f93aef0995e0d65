namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible types of fault
    /// </summary>
    public enum ETgfFaultType
    {
        /// <summary>
        /// Line A to ground
        /// </summary>
        AN = 0,
        /// <summary>
        /// Line B to ground
        /// </summary>
        BN = 1,
        /// <summary>
        /// Line C to ground
        /// </summary>
        CN = 2,
        /// <summary>
        /// Line A to line B short-circuit 
        /// </summary>
        AB = 3,
        /// <summary>
        /// Line B to line C short-circuit 
        /// </summary>
        BC = 4,
        /// <summary>
        /// Line A to line C short-circuit 
        /// </summary>
        AC = 5,
        /// <summary>
        /// all three lines short-circuit 
        /// </summary>
        ABC = 6,
        EndtoEnd = 7,
        LinetoGround = 8,
        LinetoLine = 9
    }
}
