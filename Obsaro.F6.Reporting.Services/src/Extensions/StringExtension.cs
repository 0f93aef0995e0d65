/*
 * Splits camel-case text for display by inserting a space wherever a lowercase letter is followed
 * by an uppercase one, so "TestPlanName" becomes "Test Plan Name".
 */
using System;
using System.Text;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    public static class StringExtension
    {
        public static string Humanize(this string source)
        {
            StringBuilder newText = new StringBuilder();
            // Starting from the null character means the first letter never gets a space before
            // it.
            Char prev = '\0';
            foreach (Char c in source)
            {
                if (char.IsLower(prev) && char.IsUpper(c))
                {
                    newText.Append(' ');
                }
                newText.Append(c);
                prev = c;
            }

            return newText.ToString();
        }
    }
}
