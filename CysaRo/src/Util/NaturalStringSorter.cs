using System;
using System.Collections.Generic;

namespace Obsaro.Util
{
    /// <summary>
    /// Orders strings so that runs of digits compare by their numeric value: "Field 2" comes
    /// before "Field 10". Text runs compare case-insensitively.
    /// </summary>
    public static class NaturalStringSorter
    {
        public static int Compare(string s1, string s2)
        {
            if (s1 == null || s2 == null)
                return string.Compare(s1, s2, StringComparison.OrdinalIgnoreCase);

            int i1 = 0;
            int i2 = 0;
            while (i1 < s1.Length && i2 < s2.Length)
            {
                if (char.IsDigit(s1[i1]) && char.IsDigit(s2[i2]))
                {
                    int iStart1 = i1;
                    int iStart2 = i2;
                    while (i1 < s1.Length && char.IsDigit(s1[i1]))
                        i1++;
                    while (i2 < s2.Length && char.IsDigit(s2[i2]))
                        i2++;
                    string sNum1 = s1.Substring(iStart1, i1 - iStart1).TrimStart('0');
                    string sNum2 = s2.Substring(iStart2, i2 - iStart2).TrimStart('0');
                    // Without leading zeros the longer run is the larger number; equal lengths
                    // compare digit by digit.
                    if (sNum1.Length != sNum2.Length)
                        return sNum1.Length < sNum2.Length ? -1 : 1;
                    int iNum = string.CompareOrdinal(sNum1, sNum2);
                    if (iNum != 0)
                        return iNum < 0 ? -1 : 1;
                }
                else
                {
                    int iChar = char.ToUpperInvariant(s1[i1]).CompareTo(char.ToUpperInvariant(s2[i2]));
                    if (iChar != 0)
                        return iChar;
                    i1++;
                    i2++;
                }
            }
            // The string with characters left over sorts after the other.
            return (s1.Length - i1).CompareTo(s2.Length - i2);
        }

        public static void SortList(List<string> cList)
        {
            cList.Sort(Compare);
        }
    }
}
