namespace Obsaro.ETAModel.LocalizedStrings
{
    /// <summary>
    /// Builds the units text that the model's formula holders show from this library's strings.
    /// </summary>
    public static class SRExtensions
    {
        /// <summary>
        /// The text followed by the localized units, e.g. "".SRInterfaces(SR.EUnits_Ohms) gives
        /// "ohms"; a missing string adds nothing.
        /// </summary>
        public static string SRInterfaces(this string sText, string sUnits)
        {
            return string.Concat(sText, sUnits);
        }
    }
}
