/*
 * Converts dates, times and sub-second fractions between a day-first text form and the month-first
 * form used for DateTime parsing and formatting. Both format infos are en-US copies with user
 * overrides off and differ only in their date pattern. The conversion methods parse and format
 * with the month-first info and reorder day and month by splitting on "/". Fractions are handled
 * as six-digit integers: they are cut or right-padded when read and left-padded when written.
 */
using System;
using System.Globalization;

namespace Obsaro.F6.Model
{
    public class DateTimeFormater
    {
        DateTimeFormatInfo _ComtradeDTFI = new DateTimeFormatInfo();
        DateTimeFormatInfo _SQLDTFI = new DateTimeFormatInfo();
        /// <summary>
        /// The digit count for fraction strings: input is cut or right-padded to this length, and
        /// output is left-padded to it.
        /// </summary>
        readonly int _MaximumFractionLength = 6;

        public DateTimeFormater()
        {
            // With useUserOverride set to false, the machine's regional settings stay out of the
            // patterns. A new CultureInfo has a writable DateTimeFormat, so the pattern
            // assignments below are allowed.
            _ComtradeDTFI = new CultureInfo("en-US", false).DateTimeFormat;
            _ComtradeDTFI.LongDatePattern = "dd/MM/yyyy";
            _ComtradeDTFI.ShortDatePattern = "dd/MM/yyyy";
            _ComtradeDTFI.LongTimePattern = "hh:mm:ss";
            _ComtradeDTFI.ShortTimePattern = "hh:mm:ss";

            _SQLDTFI = new CultureInfo("en-US", false).DateTimeFormat;
            _SQLDTFI.LongDatePattern = "MM/dd/yyyy";
            _SQLDTFI.ShortDatePattern = "MM/dd/yyyy";
            _SQLDTFI.LongTimePattern = "hh:mm:ss";
            _SQLDTFI.ShortTimePattern = "hh:mm:ss";

        }

        /// <summary>
        /// Swaps the first two "/"-separated parts, so "a/b/c" becomes "b/a/c". Any fourth part is
        /// dropped, and fewer than two slashes make the indexing throw IndexOutOfRangeException.
        /// </summary>
        public string SwapMonthWithDay(string inputDateTime)
        {
            string[] _DateTimeSplit = inputDateTime.Split(Convert.ToChar("/"));
            return _DateTimeSplit[1] + "/" + _DateTimeSplit[0] + "/" + _DateTimeSplit[2];

        }

        public DateTime ConvertComtradeDateToSQL( string inputDateTime )
        {
            string[] _DateTimeSplit = new string[3];
            _DateTimeSplit = inputDateTime.Split(Convert.ToChar("/"));
            inputDateTime = _DateTimeSplit[1] + "/" + _DateTimeSplit[0] + "/" + _DateTimeSplit[2];

            // The reordered text is parsed with the month-first pattern, and text that doesn't
            // parse throws FormatException.
            return DateTime.Parse(inputDateTime, _SQLDTFI);
        }

        public string ConvertSQLDateToComtrade( DateTime inputDateTime )
        {
            // Builds "MM/dd/yyyy,hh:mm:ss.fffffff" from the month-first pattern and the TimeSpan
            // text. The steps below drop the fraction, swap day and month, and strip leading
            // zeros, so month 08, day 05 at 14:05:03.25 ends as "5/8/<year>,14:5:3".
            string _returnString = inputDateTime.Date.ToString("d", this._SQLDTFI) + "," + inputDateTime.TimeOfDay.ToString();
            string[] _SplitFractionOfSecond = _returnString.Split(Convert.ToChar("."));
            // Everything from the first "." on is dropped. A whole-second time has no "." and is
            // kept as it is.
            _returnString = _SplitFractionOfSecond[0];
            _SplitFractionOfSecond = _returnString.Split(Convert.ToChar("/"));
            // Builds day, then month, then the "year,time" remainder, each with its leading zeros
            // removed.
            _returnString = _SplitFractionOfSecond[1].TrimStart(Convert.ToChar("0")) + "/" + _SplitFractionOfSecond[0].TrimStart(Convert.ToChar("0")) + "/" + _SplitFractionOfSecond[2].TrimStart(Convert.ToChar("0"));
            _SplitFractionOfSecond = _returnString.Split(Convert.ToChar(","));
            _returnString = _SplitFractionOfSecond[0]+",";
            _SplitFractionOfSecond = _SplitFractionOfSecond[1].Split(Convert.ToChar(":"));
            // Hours, minutes and seconds go through the helper, so "00" becomes "0" rather than an
            // empty string.
            _returnString += ConvertToDigitWithAtLeastOneDigit(_SplitFractionOfSecond[0]) + ":" + ConvertToDigitWithAtLeastOneDigit(_SplitFractionOfSecond[1]) + ":" + ConvertToDigitWithAtLeastOneDigit(_SplitFractionOfSecond[2]);
            return _returnString;
        }

        /// <summary>
        /// Strips leading zeros but returns "0" when nothing is left: "00" gives "0" and "07" gives
        /// "7".
        /// </summary>
        private string ConvertToDigitWithAtLeastOneDigit(string inputString)
        {
            string returnString = inputString.TrimStart(Convert.ToChar("0"));
            if (string.IsNullOrEmpty(returnString)) returnString = "0";

           return returnString;
        }

        /// <summary>
        /// Reads a fraction as a fixed six-digit integer. "25" becomes "250000" = 250000, "1234567"
        /// is cut to "123456", and a blank string gives "000000" = 0. Non-digits make
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public int ConvertComtradeFractionToSQL( string inputString )
        {
            inputString = inputString.Trim();
            if (inputString.Length > _MaximumFractionLength)
            {
                inputString = inputString.Substring(0, _MaximumFractionLength);
            }
            while (inputString.Length < _MaximumFractionLength)
            {
                inputString = inputString + "0";
            }
            return Convert.ToInt32(inputString);
        }

        /// <summary>
        /// For values of up to six digits this is the inverse of the reader: 250 becomes "000250".
        /// Numbers already six or more digits long are returned unchanged, and InvariantCulture
        /// keeps the digits free of culture formatting.
        /// </summary>
        public string ConvertSQLFractionToComtrade( int inputInt )
        {
            string _returnString = inputInt.ToString(CultureInfo.InvariantCulture);
            while (_returnString.Length < _MaximumFractionLength)
            {
                _returnString = "0" + _returnString;
            }
            return _returnString;
        }

    }
}
