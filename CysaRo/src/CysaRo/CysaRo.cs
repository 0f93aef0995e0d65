/*
 * Serves localized strings by key from SR.Keys_SR and shares one static ListControlLocalizer built
 * around an instance of this class.
 */
namespace CysaRo
{
    using Obsaro.FormulaEngine;
    using Obsaro.Metadata;
    using global::CysaRo.LocalizedStrings;
    using Obsaro.Util;

    public class CysaRo : ILocalizedStringProvider
    {
        private static ListControlLocalizer s_oLocalizer = new ListControlLocalizer(new CysaRo());

        public string GetString(string sKey)
        {
            return SR.Keys_SR.GetString(sKey);
        }

        // Properties
        public static ListControlLocalizer Localizer
        {
            get
            {
                return s_oLocalizer;
            }
        }
    }
}
