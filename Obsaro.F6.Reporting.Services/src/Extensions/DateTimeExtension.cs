/*
 * Prepares date-time values for reports. The MinValue and MaxValue sentinels, or a missing value,
 * become null, and any other value is converted to local time.
 */
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    public static class DateTimeExtension
    {
        public static DateTime? ReportDateTime(this DateTime value)
        {
            if (value == DateTime.MinValue || value == DateTime.MaxValue)
            {
                return null;
            }

            // ToLocalTime treats a value of Unspecified kind as UTC.
            return value.ToLocalTime();
        }

        public static DateTime? ReportDateTime(this DateTime? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            return value.Value.ReportDateTime();
        }
    }
}
