namespace Obsaro.ETAModel
{
    /// <summary>
    /// Names of all possible related to Two-Winding transformer equipment items
    /// </summary>
    public enum e2Xfmr
    {
        /// <summary>
        /// tgf variant
        /// </summary>
        TGF = 0,

        /// <summary>
        /// main-intermediate
        /// </summary>
        MI = 1,

        /// <summary>
        /// two winding transformer
        /// </summary>
        TWO = 2

    }
}
