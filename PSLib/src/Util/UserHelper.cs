/*
 * Turns a user type code into its localized label: blank input gives an empty string, Windows
 * gives the Windows text, and any other parsed value gives the custom text.
 */
using System;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.Util
{
    public class UserHelper
    {
        /// <summary>
        /// Returns the user type value corresponding to the specified EUserType enum string value.
        /// </summary>
        public static string GetUserTypeFromCode(string sUserTypeCode)
        {
            string sResult = string.Empty;
            if (string.IsNullOrWhiteSpace(sUserTypeCode))
            {
                return sResult;
            }

            // Parsing ignores case and throws for a name that is not in EUserType.
            if ((EUserType)Enum.Parse(typeof(EUserType), sUserTypeCode, true) == EUserType.Windows)
            {
                sResult = SR.PWebUserType_Windows;
            }
            else
            {
                sResult = SR.PWebUserType_Custom;
            }

            return sResult;
        }
    }
}
