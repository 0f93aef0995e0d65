/*
 * Supplies the GCD used by the base-frequency search and a string-based fractional-part test.
 */
#region Namespaces

using System.Globalization;
using System.Linq;

#endregion

namespace Obsaro.F2K.Driver.Helpers
{
    internal static class MathHelper
    {
        internal static int CalculateGreatestCommonDenominator(int[] numbers)
        {
            // Folds Euclid's algorithm across the array, so gcd(18, 12) goes to (12, 6), then (6,
            // 0), giving 6. Aggregate throws on an empty array.
            return numbers.Aggregate(CalculateGreatestCommonDenominator);
        }

        internal static int CalculateGreatestCommonDenominator(int a, int b)
        {
            if (b == 0)
                return a;

            return CalculateGreatestCommonDenominator(b, a % b);
        }

        internal static int FractionalPart(double n)
        {
            // Formats with the current culture and parses the digits after its decimal separator:
            // 2.5 gives 5, and 3.0 formats as "3" and gives 0.
            string number = n.ToString();
            int location = number.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            return location > 0 ? int.Parse(number.Substring(location + 1)) : 0;
        }
    }
}
