namespace Obsaro.Pdf
{
	// This is necessary for the user interface to show correctly localized strings for this dll.
    public class ObsaroPdfStringProvider : Obsaro.Util.ILocalizedStringProvider
    {
        /// <summary>
        /// One shared localizer serves the whole dll; GetString keeps no state, so any provider
        /// instance gives the same text.
        /// </summary>
        private static Obsaro.Util.ListControlLocalizer s_oLocalizer = new Obsaro.Util.ListControlLocalizer(new ObsaroPdfStringProvider());
        public static Obsaro.Util.ListControlLocalizer Localizer
        { get { return s_oLocalizer; } }

        public string GetString(string sKey)
        {
            return LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }
    }
}
