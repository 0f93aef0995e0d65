using System.Text;
using Obsaro.Util;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Provides localized strings and the list control localizer for the ETA model library.
    /// </summary>
    public class ETA : ILocalizedStringProvider
    {
        static ListControlLocalizer s_oLocalizer;

        /// <summary>
        /// Returns a reference to the ListControlLocalizer associated with objects in this library.
        /// </summary>
        public static ListControlLocalizer Localizer
        {
            get { return s_oLocalizer; }
        }

        /// <summary>
        /// The static constructor makes sure Localizer is set before first use.
        /// </summary>
        static ETA()
        {
            s_oLocalizer = new ListControlLocalizer(new ETA());
        }

        #region ILocalizedStringProvider Members

        /// <summary>
        /// Gets the localized string for a key defined in this assembly.
        /// </summary>
        /// <param name="sKey">localization key</param>
        /// <returns>The localized string for the key.</returns>
        public string GetString(string sKey)
        {
            // Keys come from this assembly's own string table.
            return LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }
        #endregion
    }
}
