using Obsaro.Util;

namespace Obsaro.Plotting
{
    /// <summary>
    /// Gives the plotting library's localized strings to its list control localizer, which names
    /// enum values in lists and text.
    /// </summary>
    public class ObsaroPlot : ILocalizedStringProvider
    {
        private static ListControlLocalizer s_oLocalizer = new ListControlLocalizer(new ObsaroPlot());

        public static ListControlLocalizer Localizer
        {
            get { return s_oLocalizer; }
        }

        public string GetString(string sKey)
        {
            return LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }
    }
}
