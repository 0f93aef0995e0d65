using System;

namespace Obsaro.Licensing.Util
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The last millisecond of the given date, of the given kind.
        /// </summary>
        public static DateTime EndOfDay(this DateTime oDateTime, DateTimeKind eKind)
        {
            return new DateTime(oDateTime.Year, oDateTime.Month, oDateTime.Day, 23, 59, 59, 999, eKind);
        }
    }
}
