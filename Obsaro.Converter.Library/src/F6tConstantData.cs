/*
 * Holds one named constant read from a data row, with the name from column 2 and the value from
 * column 3; columns 0 and 1 are not read.
 */
using System;
using System.Data;
namespace Obsaro.Converter.Library
{
    public class F6tConstantData : F6tDbData
    {
        public F6tConstantData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public string ConstantName { get; set; }
        public double ConstantValue { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            ConstantName = ReadRowString(row, 2);
            ConstantValue = ReadRowDouble(row, 3);
        }
    }
}
