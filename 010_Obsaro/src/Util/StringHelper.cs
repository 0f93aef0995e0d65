using System;
using System.Globalization;

namespace Obsaro.Util
{
    public static class StringHelper
    {
        /// <summary>
        /// True when the text is a number written with the invariant culture ('.' as decimal
        /// separator, optional sign and exponent); null, empty and other text give false.
        /// </summary>
        public static bool IsInvariantNumeric(this string strVal)
        {
            double dblValue;
            return double.TryParse(strVal, NumberStyles.Float, CultureInfo.InvariantCulture, out dblValue);
        }
    }
}
