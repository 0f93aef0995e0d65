/*
 * Holds one characteristic element with its id, its fault types, and an impedance magnitude and
 * angle with their formula strings, all read from fixed DataRow columns. The test type and
 * function type passed to the constructor only steer how the fault type index is translated.
 */
using Obsaro.F6.Model;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class ZCharElementData : F6tDbData
    {
        public ZCharElementData()
        {

        }
        public ZCharElementData(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            LoadFromDataRow(row, eTestType, eFunctionType);
        }

        public int ZCharElementId { get; set; }
        public int FultTypeIndex { get; set; }
        public EFaultType FaultType { get; set; }
        public EFaultType TestPointFaultType { get; set; }
        public double Z { get; set; }
        public double Angle { get; set; }
        public string ZFormula { get; set; }
        public string AngleFormula { get; set; }

        void LoadFromDataRow(DataRow row, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            if (row != null)
            {
                ZCharElementId = ReadRowInt(row, 0);
                // Column 3 is kept raw as FultTypeIndex and is also translated twice: by
                // GetTestFaultType, which uses both the test type and the function type, and by
                // GetTestPointFaultType, which uses only the function type.
                FultTypeIndex = ReadRowInt(row, 3);
                FaultType = GetTestFaultType(ReadRowInt(row, 3), eTestType, eFunctionType);
                TestPointFaultType = GetTestPointFaultType(ReadRowInt(row, 3), eFunctionType);
                Z = ReadRowDouble(row, 4);
                Angle = ReadRowDouble(row, 5);
                ZFormula = ReadRowFormula(row, 6);
                AngleFormula = ReadRowFormula(row, 7);
            }
        }
    }
}
