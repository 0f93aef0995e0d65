namespace Obsaro.Licensing.Util
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a null string, an empty one, or one of white space only.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string sValue)
        {
            return string.IsNullOrWhiteSpace(sValue);
        }
    }
}
