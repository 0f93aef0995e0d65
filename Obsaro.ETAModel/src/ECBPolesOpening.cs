namespace Obsaro.ETAModel
{
    /// <summary>
    /// Indicates which poles should be opening
    /// </summary>
    public enum ECBPolesOpening
    {
        /// <summary>
        /// Values start at 1, so a default-initialised field holds 0, which matches no member here.
        /// </summary>
        PhaseA = 1,
        PhaseAB = 2,
        PhaseABC = 3
    }
}
