/*
 * Holds one user-drawn line, given by start and end Z values with their angles and formula strings
 * plus a fault type, all read from fixed DataRow columns by LoadFromDataRow.
 */
using Obsaro.F6.Model;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class ZCharUserDrawnLineData : F6tDbData
    {
        public ZCharUserDrawnLineData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public double ZStart { get; set; }
        public double ZStartAngle { get; set; }
        public double ZEnd { get; set; }
        public double ZEndAngle { get; set; }
        public EFaultType FaultType { get; set; }
        public byte FaultTypeIndex { get; set; }
        public string ZStartFormula { get; set; }
        public string ZStartAngleFormula { get; set; }
        public string ZEndFormula { get; set; }
        public string ZEndAngleFormula { get; set; }

        void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                ZStart = ReadRowDouble(row, 2);
                ZStartAngle = ReadRowDouble(row, 3);
                ZEnd = ReadRowDouble(row, 4);
                ZEndAngle = ReadRowDouble(row, 5);
                // Column 6 feeds two fields: its raw byte is kept as FaultTypeIndex, and its int
                // value is translated by F6tHelper.GetImpedanceTestFaultType into FaultType.
                FaultTypeIndex = ReadRowByte(row, 6);
                FaultType = F6tHelper.GetImpedanceTestFaultType(ReadRowInt(row, 6));
                // Column 7 is skipped; the formulas sit at columns 8 to 11 in the same order as
                // the four values they belong to.
                ZStartFormula = ReadRowFormula(row, 8);
                ZStartAngleFormula = ReadRowFormula(row, 9);
                ZEndFormula = ReadRowFormula(row, 10);
                ZEndAngleFormula = ReadRowFormula(row, 11);
            }
        }
    }
}
