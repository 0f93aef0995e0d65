using Obsaro.Util;
using System.Text;

namespace Obsaro.F6
{
    /// <summary>
    /// Provides access to validation messages in this assembly.
    /// </summary>
    /// <remarks>
    /// This class is here to provide the correct assembly to the EnumLocalizer when
    /// building messages in this assembly's Messages class.
    /// </remarks>
    public class F6ValidationMessages : ILocalizedStringProvider
    {
        /// <summary>
        /// A single shared localizer that resolves validation message enums from this assembly's
        /// resources.
        /// </summary>
        private static ListControlLocalizer s_oLocalizer = new ListControlLocalizer(new F6ValidationMessages());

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
            // Resolves keys from the validation message resources, not from the general strings.
            return Validation.Messages.SR.Keys_SR.GetString(sKey);
        }

        #endregion
    }
}
