/*
 * Orders users case-insensitively by first name, then middle initials, then last name, joined with
 * spaces.
 */
using System.Collections.Generic;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.Util
{
    public class UserInfoFullNameSorter : IComparer<UserInfo>
    {
        public int Compare(UserInfo o1, UserInfo o2)
        {
            return string.Compare(ToString(o1), ToString(o2), true);
        }

        public static string ToString(UserInfo oInfo)
        {
            return oInfo.FirstName + " " + oInfo.MiddleInitials + " " + oInfo.LastName;
        }
    }
}
