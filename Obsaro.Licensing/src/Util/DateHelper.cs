namespace Obsaro.Licensing.Util
{
    public class DateHelper
    {
        /// <summary>
        /// Returns a string representation of the format given.
        /// </summary>
        public static string GetDateFormat(ETimestampFormat eFormat)
        {
            return "yyyy-MMM-dd";
        }
    }
}
