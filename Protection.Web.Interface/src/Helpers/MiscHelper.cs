// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Helpers
{
    /// <summary>
    /// Static helpers for regulatory category codes and string truncation and comparison; they keep
    /// no state.
    /// </summary>
    public class MiscHelper
    {
        /// <summary>
        /// Any non-empty code is returned unchanged, including whitespace such as " ".
        /// </summary>
        public static string HealedRegulatoryCategoryCode(string code)
        {            
            if (string.IsNullOrEmpty(code))
            {
                // null are treated as Manual
                return "Manual";
            }
            return code;
        }

        public static bool IsInherit(string sCode)
        {
            // Exact, case-sensitive match: "inherit" returns false.
            return sCode == "Inherit";
        }

        /// <summary>
        /// Cuts to at most length characters: ("abcdef", 3) gives "abc", and null or empty is
        /// returned as is; a negative length with a non-empty string makes Substring throw.
        /// </summary>
        public static string GetLengthTruncatedString(string stringValue, int length)
        {
            if (!string.IsNullOrEmpty(stringValue))
            {
                if (stringValue.Length > length)
                {
                    return stringValue.Substring(0, length);
                }
            }
            return stringValue;
        }
        
        /// <summary>
        /// Treats null and empty as equal and otherwise compares ordinally: (null, "") is true,
        /// ("a", "") is false, and ("a", "A") is false.
        /// </summary>
        public static bool CompareStrings(string oString1, string oString2)
        {
            if(string.IsNullOrEmpty(oString1))
            {
                return string.IsNullOrEmpty(oString2);
            }
            if (string.IsNullOrEmpty(oString2))
            {
                return string.IsNullOrEmpty(oString1);
            }
            else
            {
                return string.CompareOrdinal(oString1, oString2) == 0;
            }
        }
    }
}
