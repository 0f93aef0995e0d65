using System;

namespace Obsaro.Util
{
    public static class StringExtensions
    {
        public static bool Contains(this string source, string find, StringComparison comp)
        {
            // A null source gives false, because a null lifted int compares as false.
            return source?.IndexOf(find, comp) >= 0;
        }

        public static bool EqualsIgnoreCase(this string source, string other)
        {
            return string.Equals(source, other, StringComparison.OrdinalIgnoreCase);
        }

        public static string Replace(this string source, string search, string replace, StringComparison comp)
        {
            var iFoundAt = 0;
            // The search resumes after each inserted text, so a replacement that contains the
            // search text is not matched again.
            while ((iFoundAt = source.IndexOf(search, iFoundAt, comp)) != -1)
            {
                source = source
                    .Remove(iFoundAt, search.Length) // no need for an optimisation to check if replacement is same, IndexOf handles this just as fast
                    .Insert(iFoundAt, replace);
                iFoundAt += replace.Length; // move just after the recent replacement, to avoid potential infinite loop
            }

            return source;
        }

        /// <summary>
        /// Whether the text reads as a date and time in the current culture.
        /// </summary>
        public static bool IsDateTime(this string source)
        {
            DateTime dt;
            return DateTime.TryParse(source, out dt);
        }
    }
}
