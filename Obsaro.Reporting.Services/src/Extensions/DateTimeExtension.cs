using System;

namespace Obsaro.Reporting.Services.Extensions
{
	/// <summary>
	/// Extension methods to use with standard DateTime class
	/// </summary>
	public static class DateTimeExtension
	{
        /// <summary>
        /// Method converting not nullable DateTime into nullable DateTime
        /// </summary>
        /// <param name="value">DateTime value to convert</param>
        /// <returns>Nullable DateTime with the assigned value, or null if the value is DateTime.MinValue</returns>
        public static DateTime? ToNullableDateTime(this DateTime value)
        {
            // DateTime.MinValue is taken as "no date", so a real MinValue can't be told apart from
            // a missing one.
            if (value == DateTime.MinValue)
            {
                return null;
            }
            else
            {
                return value;
            }
        }
	}
}
