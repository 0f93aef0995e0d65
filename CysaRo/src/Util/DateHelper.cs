using System;
using Obsaro.Infrastructure;
using System.Globalization;

namespace Obsaro.Util
{
    /// <summary>
    /// Helps format entities for display.
    /// </summary>
    public class DateHelper
    {
        /// <summary>
        /// Calculates number of months between current date and a target month (not inclusive)
        /// (Math based in Date that is being passed in)
        /// </summary>
        /// <param name="oUTCDate">Date to compare current date to.</param>
        /// <returns>Number of months relative to current date.</returns>
        public static int MonthsUntil(DateTime oUTCDate)
        {
            // MinValue means no date and returns int.MinValue. Days are ignored: any day in next
            // month gives 1.
            if (oUTCDate == DateTime.MinValue) return int.MinValue;
            //Math based in Date that is being passed in
            return oUTCDate.Month - DateTime.UtcNow.Month + 12 * (oUTCDate.Year - DateTime.UtcNow.Year);
        }

        public static int MonthsUntil(DateTime? oUTCDate)
        {
            return MonthsUntil(oUTCDate ?? DateTime.MinValue);
        }

        /// <summary>
        /// Converts a date into an XML string.
        /// </summary>
        /// <param name="oDate">Date to convert.</param>
        /// <returns>Date formatted as string</returns>
        public static string DateToXMLString(DateTime oDate)
        {
            // MinValue means no date and maps to null in XML.
            if (oDate == DateTime.MinValue)
            {
                return null;
            }
            return (oDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Converts a string representing a date to a DateTime.
        /// </summary>
        /// <param name="sXMLDate"></param>
        /// <returns></returns>
        public static DateTime XMLStringToDate(string sXMLDate)
        {
            if (string.IsNullOrEmpty(sXMLDate))
            {
                return DateTime.MinValue;
            }
            // A fresh DateTimeFormatInfo starts from invariant settings, and only the time
            // separator is changed.
            System.Globalization.DateTimeFormatInfo dtInfo = new System.Globalization.DateTimeFormatInfo();
            // Some installations have the time separator set to ".", so the parser is given
            //  that separator explicitly.
            dtInfo.TimeSeparator = ".";
            DateTime retDate = DateTime.Parse(sXMLDate, dtInfo);
            // Any time on the last day maps to MaxValue, so a stored "infinite" date reads back
            // exactly.
            if (retDate.Date == DateTime.MaxValue.Date)
            {
                retDate = DateTime.MaxValue;
            }

            return retDate;
        }

        /// <summary>
        /// Converts a DateTime value to be saved to database, but sets it to NULL if minimum value.
        /// </summary>
        /// <param name="oDate">Date to convert.</param>
        /// <returns>Date with minimum value sets to NULL value, otherwise returns date.</returns>
        public static Nullable<DateTime> DateToDBDate(DateTime oDate)
        {
            if (oDate == DateTime.MinValue)
            {
                return null;
            }
            return oDate;
        }

        /// <summary>
        /// Translates a date time to a UTC date time.
        /// </summary>
        /// <param name="oDate">Date to translate.</param>
        /// <returns>UTC date time if date is set, minimum value accordingly if not.</returns>
        public static DateTime ConvertToUtc(DateTime oDate)
        {
            // MinValue is passed through unchanged to keep the no-date sentinel.
            if (oDate == DateTime.MinValue)
            {
                return oDate;
            }
            return oDate.ToUniversalTime();
        }

        /// <summary>
        /// Outputs an appropriate timestamp string in a specified format.
        /// </summary>
        /// <param name="oTimestamp">Date to output.</param>
        /// <param name="eFormat">Format enumeration.</param>
        /// <returns>Formatted date.</returns>
        public static String GetTimestampString(DateTime oTimestamp, ETimestampFormat eFormat)
        {
            if (oTimestamp == DateTime.MinValue)
            {
                // invalid
                return "*";
            }
            else if (oTimestamp.Date == DateTime.MaxValue.Date)
            {
                // normally infinite, but blank to avoid crazy warnings
                return String.Empty;
            }
            else
            {
                // convert to local time first
                return oTimestamp.ToLocalTime().ToString(GetDateFormat(eFormat));
            }
        }
        /// <summary>
        /// Returns a string representation of the format given.
        /// </summary>
        /// <param name="eFormat">Format enumeration.</param>
        /// <returns>String representation of format.</returns>
        public static string GetDateFormat(ETimestampFormat eFormat)
        {
            string sFormat = "yyyy-MMM-dd";
            switch (eFormat)
            {
                case ETimestampFormat.DateTimeSeconds:
                    sFormat += " HH:mm:ss";
                    break;
                case ETimestampFormat.DateTimeMinutes:
                    sFormat += " HH:mm";
                    break;
                default:
                    break;
            }

            return sFormat;
        }

        /// <summary>
        /// Turns a date into the end of the day.
        /// </summary>
        /// <param name="oDateTime">Start of day date.</param>
        /// <returns>End of day date.</returns>
        public static DateTime EndOfDay(DateTime oDateTime)
        {
            // Precision is milliseconds: ticks after .999 are not included, and Kind is
            // Unspecified.
            return new DateTime(oDateTime.Year, oDateTime.Month, oDateTime.Day, 23, 59, 59, 999);
        }
        /// <summary>
        ///  Turns a date into the Start of the day
        /// </summary>
        /// <param name="oDateTime"></param>
        /// <returns></returns>
        public static DateTime StartOfDay(DateTime oDateTime)
        {
            return new DateTime(oDateTime.Year, oDateTime.Month, oDateTime.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Converts a UTC date time to a local date time.
        /// </summary>
        /// <param name="dtUTC">UTC date.</param>
        /// <returns>Local date as string.</returns>
        public static string LocalDateTime(DateTime? dtUTC)
        {
            if (dtUTC != null)
            {
                return ((DateTime)dtUTC).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Compares two DateTimes where one or both might be null.  If dt1 
        /// comes before dt2 or dt1 is null, return -1.  If dt2 comes before dt1
        /// or dt2 is null, return 1.  Return 0 if both are null or the dates
        /// have the same value.
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public static int CompareNullableDateTime(DateTime? dt1, DateTime? dt2)
        {
            if (dt1 != null && dt2 != null)
            {
                return DateTime.Compare((DateTime)dt1, (DateTime)dt2);
            }
            else if (dt2 != null)
            {
                return -1;
            }
            else if (dt1 != null)
            {
                return 1;
            }
            return 0;
        }
    }
}
