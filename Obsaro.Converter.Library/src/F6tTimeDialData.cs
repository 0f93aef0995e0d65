/*
 * Holds one time-dial table entry, reading the multiple, time dial and time value as doubles from
 * columns 1, 2 and 3 of a data row in the constructor; column 0 is not read.
 */
using System;
using System.Data;
namespace Obsaro.Converter.Library
{
    public class F6tTimeDialData : F6tDbData
    {
        public F6tTimeDialData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public double Multiples { get; set; }
        public double TimeDial { get; set; }
        public double TimeValue { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            Multiples = ReadRowDouble(row, 1);
            TimeDial = ReadRowDouble(row, 2);
            TimeValue = ReadRowDouble(row, 3);
        }
    }
}
