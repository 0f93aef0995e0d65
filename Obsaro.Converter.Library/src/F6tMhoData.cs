/*
 * Holds the reach and angle settings of one zone's mho characteristic, each with its formula
 * string; LoadFromDataRow fills them from fixed DataRow columns when the DataRow constructor is
 * used.
 */
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tMhoData : F6tDbData
    {
        public F6tMhoData()
        {
        }

        /// <summary>
        /// A null row leaves every property at its default: zero for the numbers and null for the
        /// formula strings.
        /// </summary>
        public F6tMhoData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public int ZoneId { get; set; }
        public double CharacteristicAngle { get; set; }
        public double ForwardReach { get; set; }
        public double ReverseReach { get; set; }
        public double ResistiveReach { get; set; }
        public string CharacteristicAngleFormula { get; set; }
        public string ForwardReachFormula { get; set; }
        public string ReverseReachFormula { get; set; }
        public string ResistiveReachFormula { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                ZoneId = ReadRowInt(row, 1);
                CharacteristicAngle = ReadRowDouble(row, 2);
                ForwardReach = ReadRowDouble(row, 3);
                ReverseReach = ReadRowDouble(row, 4);
                CharacteristicAngleFormula = ReadRowFormula(row, 5);
                ForwardReachFormula = ReadRowFormula(row, 6);
                ReverseReachFormula = ReadRowFormula(row, 7);
                // The resistive reach value and its formula sit at columns 9 and 10, after the
                // other settings; column 8 is not read.
                ResistiveReach = ReadRowDouble(row, 9);
                ResistiveReachFormula = ReadRowFormula(row, 10);
            }
        }
    }
}
