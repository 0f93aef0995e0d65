using System;
using System.Collections.Generic;

namespace Obsaro.Util
{
    /// <summary>
    /// Compares two collections. Collections are dictionaries where the Key is a string, and the Value is 
    /// any type. The result of the comparison is a list of differences. Differences include deletions, 
    /// additions, or changes.
    /// </summary>
    public class CollectionComparer<T>
    {
        /// <summary>
        /// Constructor of the collection comparer.
        /// </summary>
        /// <param name="cCollection1">Collection 1, which is the base.</param>
        /// <param name="cCollection2">Collection 2, which is compared to the base.</param>
        public CollectionComparer(Dictionary<string, T> cCollection1, Dictionary<string, T> cCollection2)
        {
            m_cCollection1 = cCollection1;
            m_cCollection2 = cCollection2;
        }

        /// <summary>
        /// Top-level public function. Results in a list of differences.
        /// </summary>
        public List<CollectionDifference<T>> GetDifferences()
        {
            int iCollection1Index = 0;
            int iCollection2Index = 0;
            int iCollection1Count = m_cCollection1.Count;
            int iCollection2Count = m_cCollection2.Count;
            // Dictionaries are not sorted; sorting them here allows the comparison to complete much 
            // faster than if they were unsorted.
            SortedList<string, T> cCollection1 = new SortedList<string, T>(new SortedDictionary<string, T>(m_cCollection1));
            SortedList<string, T> cCollection2 = new SortedList<string, T>(new SortedDictionary<string, T>(m_cCollection2));

            // The same list is cleared and returned on each call, so a result from an earlier call
            // changes when this is called again.
            m_cDiffs.Clear();
            //
            // At the end of this while loop, all of the items in the two
            // membership collections are handled, and the result is a
            // complete list of DiffItems in the m_cDiffs collection.
            //
            while (iCollection1Index < iCollection1Count || iCollection2Index < iCollection2Count)
            {
                string sKey1 = iCollection1Index < iCollection1Count ? cCollection1.Keys[iCollection1Index] : null;
                string sKey2 = iCollection2Index < iCollection2Count ? cCollection2.Keys[iCollection2Index] : null;
                T Value1 = default(T);
                T Value2 = default(T);
                // "1" could greater than the null key "2" if "2" has run out of values
                // and is null.  "2" could be greater than the "1" if "1" has run out of
                // values and is null. 
                int iKeyCompare = sKey1 == null ? 1 : sKey2 == null ? -1 : sKey1.CompareTo(sKey2);
                // Get the values for the current keys.
                if (iKeyCompare <= 0)
                {
                    Value1 = cCollection1.Values[iCollection1Index];
                }
                if (iKeyCompare >= 0)
                {
                    Value2 = cCollection2.Values[iCollection2Index];
                }
                string sKey = iKeyCompare <= 0 ? sKey1 : sKey2;
                // Only enter the diff into the list if it's an add or delete, or values are not the same.
                if(0 != iKeyCompare || !object.Equals(Value1, Value2))
                {
                    m_cDiffs.Add(new CollectionDifference<T>(sKey, iKeyCompare > 0, Value1, iKeyCompare < 0, Value2));
                }
                // Move the heads of the one or both lists forward.
                if (iKeyCompare <= 0)
                {
                    iCollection1Index++;
                }
                if (iKeyCompare >= 0)
                {
                    iCollection2Index++;
                }
            }
            return m_cDiffs;
        }

        /// <summary>
        /// Collection 1 being compared.
        /// </summary>
        private Dictionary<string, T> m_cCollection1;

        /// <summary>
        /// Collection 2 being compared.
        /// </summary>
        private Dictionary<string, T> m_cCollection2;

        /// <summary>
        /// Internal list of differences.
        /// </summary>
        private List<CollectionDifference<T>> m_cDiffs = new List<CollectionDifference<T>>();
    }
}
