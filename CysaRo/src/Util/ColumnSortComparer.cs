/*
 * Compares two items by the key KeyFunc extracts for the current Column, using the keys' own
 * CompareTo. The sign is negated when Ascending is false, which reverses the order.
 */
using System;
using System.Collections.Generic;

namespace Obsaro.Util
{
    public class ColumnSortComparer<T> : IComparer<T>
    {
        public int Column { get; set; }
        public Boolean Ascending { get; set; }
        public Func<T, int, IComparable> KeyFunc { get; set; }

        public int Compare(T oPoint1, T oPoint2)
        {
            var oKey1 = KeyFunc.Invoke(oPoint1, Column);
            var oKey2 = KeyFunc.Invoke(oPoint2, Column);
            var iCompared = oKey1.CompareTo(oKey2);

            if (!Ascending) iCompared = -iCompared;
            return iCompared;
        }
    }
}
