/*
 * Holds one point of a differential characteristic read from a data row: IdiffIs from column 3,
 * IbiasIp from column 4, an optional slope from column 5, and the element type decoded from a byte
 * in column 2.
 */
using System;
using System.Data;
using Obsaro.F6.Model;
namespace Obsaro.Converter.Library
{
    public class F6tDiffCharcData : F6tDbData
    {
        public F6tDiffCharcData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public EDiffElement ElementType { get; set; }
        public double IbiasIp { get; set; }
        public double IdiffIs { get; set; }
        public double Slope { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            IdiffIs = ReadRowDouble(row, 3);
            IbiasIp = ReadRowDouble(row, 4);
            // The slope is read only when column 5 is non-empty as text; otherwise Slope stays 0.
            if (ReadRowString(row, 5) != string.Empty)
                Slope = ReadRowDouble(row, 5);
            // Codes other than 1 and 2 leave ElementType at its enum default.
            switch (ReadRowByte(row, 2))
            {
                case 1:
                    ElementType = EDiffElement.IsEqIpMergedSlope;
                    break;
                case 2:
                    ElementType = EDiffElement.IsEqIpNonMergedSlope;
                    break;
            }
        }
    }
}
