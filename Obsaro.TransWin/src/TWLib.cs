/*
 * Serves localized strings through one shared ListControlLocalizer, created once around a TWLib
 * instance. GetString forwards each key to the SR key table.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Obsaro.TransWin
{
    public class TWLib : Obsaro.Util.ILocalizedStringProvider
    {
        private static Obsaro.Util.ListControlLocalizer s_oLocalizer = new Obsaro.Util.ListControlLocalizer(new TWLib());

        public static Obsaro.Util.ListControlLocalizer Localizer
        {
            get { return TWLib.s_oLocalizer; }
        }
        #region ILocalizedStringProvider Members

        public string GetString(string sKey)
        {
            return Obsaro.TransWin.LocalizedStrings.SR.Keys_SR.GetString(sKey);
        }

        #endregion
    }
}
