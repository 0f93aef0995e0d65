/*
 * Supplies localized strings by key from LocalizedStrings.SR.Keys_SR. It also exposes a single
 * static ListControlLocalizer built around one PS instance when the type is initialized.
 */
using Obsaro.Util;
using System.Text;

namespace Obsaro.PSLib
{
    public class PS : ILocalizedStringProvider
    {
        #region Public Properties

        public static ListControlLocalizer Localizer
        {
            get { return s_oLocalizer; }
        }

        #endregion Public Properties

        #region ILocalizedStringProvider members

        #region Methods

        public string GetString(string sKey)
        {
            return LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }

        #endregion Methods

        #endregion ILocalizedStringProvider members



        #region Private Data Members

        private static ListControlLocalizer s_oLocalizer = new ListControlLocalizer(new PS());

        #endregion Private Data Members
    }
}
