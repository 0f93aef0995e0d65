namespace Obsaro.ETAModel
{
    /// <summary>
    /// Defines the main circuit element under test in a test plan
    /// </summary>
    public enum EETAConfiguration
    {
        /// <summary>
        /// undefined configuration
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// simple TGF configuration (faults at the terminals bushings)
        /// </summary>
        TgfSimple = 1
    }
}
