using System.Text;
using Obsaro.Licensing.Util;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Returns resource strings.
    /// </summary>
    public class ObsaroLicensingStringProvider : ILocalizedStringProvider
    {
		static private ListControlLocalizer		s_oLocalizer = 
													new ListControlLocalizer(
														new ObsaroLicensingStringProvider()
													);
		static public ListControlLocalizer	Localizer
												{
													get { return s_oLocalizer; }
												}

	/// <summary>
        /// Returns the localized UI message based on the message key
        /// </summary>
        /// <param name="sKey">Message key</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings", Justification="Style preferred")]
        public string GetString(string sKey)
        {
            return Obsaro.Licensing.LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }
    }
}
