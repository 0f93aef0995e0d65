using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The whole numbers of a list such as "1-4, 7, 10-12" (commas or spaces between items, a
        /// dash between the ends of a range); null when an item is not a number or a range. With
        /// bSortDistinct each number comes once, in ascending order.
        /// </summary>
        public static List<int> ExtractIntegersInRanges(string sText, bool bSortDistinct)
        {
            List<int> cResult = new List<int>();
            foreach (string sItem in sText.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int iFirst, iLast;
                int ixDash = sItem.IndexOf('-', 1);
                if (ixDash > 0)
                {
                    if (!int.TryParse(sItem.Substring(0, ixDash), out iFirst) || !int.TryParse(sItem.Substring(ixDash + 1), out iLast) || iLast < iFirst)
                        return null;
                }
                else if (int.TryParse(sItem, out iFirst))
                    iLast = iFirst;
                else
                    return null;
                for (int i = iFirst; i <= iLast; i++)
                    cResult.Add(i);
            }
            if (bSortDistinct)
            {
                cResult = new List<int>(new SortedSet<int>(cResult));
            }
            return cResult;
        }
    }
}
