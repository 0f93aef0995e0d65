/*
 * Looks up localized strings through a shared ResourceManager over the
 * "Obsaro.F6.LocalizedStrings.SR.srt" resources in the SR assembly. A null Culture makes lookups
 * use the current UI culture, and the args overload passes the found text to string.Format.
 */
using System.Text;

namespace Obsaro.F6.LocalizedStrings
{
    public partial class SR
    {
        internal partial class Keys_SR
        {
            public static System.Globalization.CultureInfo Culture { get { return _culture; } set { _culture = value; } }
            public static string GetString(string key) { return resourceManager.GetString(key, _culture); }
            public static string GetString(string key, object[] args) { return string.Format(resourceManager.GetString(key, _culture), args); }
            public static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Obsaro.F6.LocalizedStrings.SR.srt", typeof(Obsaro.F6.LocalizedStrings.SR).Assembly);
            private static System.Globalization.CultureInfo _culture = null;
        }
    }
}
