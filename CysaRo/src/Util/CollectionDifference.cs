namespace Obsaro.Util
{
    /// <summary>
    /// A difference between two collections.
    /// </summary>
    public class CollectionDifference<T>
    {
        /// <summary>
        /// Key for collection difference.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Change type (add, delete, change).
        /// </summary>
        public EChangeType ChangeType { get; set; }

        /// <summary>
        /// Value from first collection.
        /// </summary>
        public T Value1 { get; set; }

        /// <summary>
        /// Value from second collection.
        /// </summary>
        public T Value2 { get; set; }

        /// <summary>
        /// Constructor for the collection difference.
        /// </summary>
        /// <param name="sKey">the key</param>
        /// <param name="bIsValue1Missing">If the first value is missing from the difference.</param>
        /// <param name="oValue1">First value.</param>
        /// <param name="bIsValue2Missing">If the second value is missing from the difference.</param>
        /// <param name="oValue2">Second value.</param>
        public CollectionDifference(string sKey, bool bIsValue1Missing, T oValue1, bool bIsValue2Missing, T oValue2)
        {
            // Change is the default. If both flags were set, Delete would win because it is
            // applied last.
            Key = sKey;
            ChangeType = EChangeType.Change;
            if(bIsValue1Missing)
            {
                ChangeType = EChangeType.Add;
            }
            else
            {
                Value1 = oValue1;
            }

            if (bIsValue2Missing)
            {
                ChangeType = EChangeType.Delete;
            }
            else
            {
                Value2 = oValue2;
            }
        }
    }
}
