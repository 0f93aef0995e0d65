using System;

namespace Obsaro.Util
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date alone, without its time, in the current culture's short date form.
        /// </summary>
        public static string TruncateToDateString(this DateTime oDateTime)
        {
            return oDateTime.ToShortDateString();
        }
    }
}
