using System;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Helpers shared by the F6Test database readers.
    /// </summary>
    public static class F6tHelper
    {
        /// <summary>
        /// F6Test keeps some dates as text; empty or unreadable text gives DateTime.MinValue, the
        /// value the row readers use for a missing date.
        /// </summary>
        public static DateTime ConvertStringDateTimeToDateTime(string sDateTime)
        {
            DateTime dt;
            if (String.IsNullOrEmpty(sDateTime) || !DateTime.TryParse(sDateTime, out dt))
            {
                return DateTime.MinValue;
            }
            return dt;
        }

        /// <summary>
        /// Whether a row of numberOfItemsInRow columns has the column at index ixColumn; older
        /// schema versions have fewer columns.
        /// </summary>
        public static bool HasRow(int numberOfItemsInRow, int ixColumn)
        {
            return ixColumn < numberOfItemsInRow;
        }
    }
}
