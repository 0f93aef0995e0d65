/*
 * Reports whether a cell's text really changed: true only when both values are non-empty strings
 * that differ ignoring case, so clearing, first filling or passing a non-string value all return
 * false.
 */
using System;

namespace Obsaro.PSLib
{
    public class CellCompareHelper
    {
        public static bool IsBeforeAndAfterStringsChanged(object oOldValue, object oNewValue)
        {
            string newValue = ((oNewValue != null) ? (oNewValue as string) : string.Empty);
            string oldValue = ((oOldValue != null) ? (oOldValue as string) : string.Empty);

            // A non-string object becomes null through the as cast and so counts as empty, for
            // example 5 against "5" gives false.
            if (!string.IsNullOrEmpty(newValue) &&
                !string.IsNullOrEmpty(oldValue) &&
                String.Compare(newValue, oldValue, true) != 0)
            {
                return true;
            }

            return false;
        }
    }
}
