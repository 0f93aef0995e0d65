/*
 * Exposes one shared ListControlLocalizer built over an F6Shared instance, which answers each key
 * lookup by passing it to SR.GetString from the Keys_SR string resources.
 */
using Obsaro.Util;

using SR = Obsaro.F6.LocalizedStrings.SR.Keys_SR;

namespace Obsaro.F6
{
    public class F6Shared : ILocalizedStringProvider
    {
        private static ListControlLocalizer s_oLocalizer = new ListControlLocalizer(new F6Shared());

        public static ListControlLocalizer Localizer
        {
            get
            {
                return s_oLocalizer;
            }
        }

        #region ILocalizedStringProvider Members

        public string GetString(string sKey)
        {
            return SR.GetString(sKey);
        }

        #endregion
    }
}
