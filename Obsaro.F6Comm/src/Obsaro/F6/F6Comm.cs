/*
 * Exposes one shared EnumLocalizer built around an F6Comm instance. That instance serves as the
 * string provider, and GetString forwards each key to the Keys_SR resource lookup.
 */
using System.Text;
using Obsaro.Util;

namespace Obsaro.F6
{
    public class F6Comm : ILocalizedStringProvider
    {
        /// <summary>
        /// Created once in the static initializer, so every caller of Localizer shares it.
        /// </summary>
        private static EnumLocalizer s_oLocalizer = new EnumLocalizer(new F6Comm());
        public static EnumLocalizer Localizer
        {
            get
            {
                return s_oLocalizer;
            }
        }

        #region ILocalizedStringProvider Members

        public string GetString(string sKey)
        {
            return Obsaro.F6Comm.LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }

        #endregion
    }
}
