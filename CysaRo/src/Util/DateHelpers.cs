using System;

namespace Obsaro.Util
{
    /// <summary>
    /// Helpers for working with dates.
    /// </summary>
    public class DateHelpers
    {
        /// <summary>
        /// Counts the months from the current month to the month of a date.
        /// </summary>
        /// <param name="oUTCDate">Date in UTC</param>
        /// <returns>Number of months from the current month to the month of the
        /// specified date.</returns>
        public static int MonthsUntil(DateTime oUTCDate)
        {
            // MinValue stands for no date and returns int.MaxValue, which sorts after any real
            // month count.
            if (oUTCDate == DateTime.MinValue)
            {
                return int.MaxValue;
            }

            // Only calendar months count, not days: from mid-November 2023 to early February 2024
            // gives 2 - 11 + 12 = 3, and past months come out negative.
            return oUTCDate.Month - DateTime.UtcNow.Month + 12 * (oUTCDate.Year - DateTime.UtcNow.Year);
        }
    }
}
