/*
 * Splits joined words by inserting spaces; a null source throws at the loop.
 */
using System;
using System.Linq;
using System.Text;

namespace Obsaro.Reporting.Services.Extensions
{
    public static class StringExtension
    {
        public static string Humanize(this string source)
        {
            StringBuilder newTextbuilder = new StringBuilder();
            Char previousChar = '\0';
            foreach (Char c in source)
            {
                // A space goes in only where an uppercase letter follows a lowercase one, so
                // "TestPlanName" becomes "Test Plan Name" while "HTMLFile" stays unchanged. The
                // initial '\0' is not lowercase, so no leading space appears.
                if (char.IsUpper(c) && Char.IsLower(previousChar))
                {
                    newTextbuilder.Append(' ');
                }
                newTextbuilder.Append(c);
                previousChar = c;
            }

            return newTextbuilder.ToString();
        }

    }
}
