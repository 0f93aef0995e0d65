/*
 * Shared numbers and strings for file import: sample positions, comparison results, buffer and
 * packing sizes, missing-value markers, integer keys and year values. The first six members are
 * readonly instance fields and the rest are compile-time constants.
 */
namespace Obsaro.F6.Model
{
    public class FileIOConstants
    {
        /// <summary>
        /// These six are instance fields rather than const, so reading them needs a FileIOConstants
        /// instance.
        /// </summary>
        public readonly int FirstSample = 1;
        public readonly int LastSample = -1;
        public readonly int Intersection = 100;
        /// <summary>
        /// GreaterThan, LessThan and EqualTo follow the CompareTo sign convention of 1, -1 and 0.
        /// </summary>
        public readonly int GreaterThan = 1;
        public readonly int LessThan = -1;
        public readonly int EqualTo = 0;

        public const int MaximumRates = 32;
        public const int PackedBits = 16;
        /// <summary>
        /// Derived at compile time from PackedBits: 16 / 8 = 2 bytes and 16 / 4 = 4 nibbles, so
        /// changing PackedBits changes both.
        /// </summary>
        public const int PackedBytes = PackedBits / 8;
        public const int PackedNibbles = PackedBits / 4;
        public const int RecordsPerRead = 32;
        public const int ResizeIncrement = 32;
        public const int OriginRangeMaximumDefault = 32767;
        public const int OriginRangeMinimumDefault = -32768;
        public const int SamplePartitionByteArrayLengthDefault = 1024;
        public const int ComtradeConfigurationOverhead = 9;
        public const int CompressionThreshold = 2;

        /// <summary>
        /// Each marker comes as a string and an int with the same digits; the 1999 pair has one
        /// digit fewer.
        /// </summary>
        public const string MissingValue = "999999";
        public const int MissingValueInt = 999999;
        public const string MissingValue1999 = "99999";
        public const int MissingValueInt1999 = 99999;

        public const int FastKey1 = 292660;
        public const int SampleNumberKey = 338483;
        public const int CompressedKey = 348723;
        public const int AnalogKey = 311585;
        public const int DigitalKey = 330708;
        public const int MotionKey = 342333;
        public const int DualContactKey = 329364;

        public const int Year1991 = 1991;
        public const int Year1995 = 1995;
        public const int Year1996 = 1996;
        public const int Year1999 = 1999;
        public const int Year2002 = 2002;
    }
}
