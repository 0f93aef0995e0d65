/*
 * Holds one radial-line definition, with from and to angles, a delta, a group count and their
 * formulas, read from fixed DataRow columns. The fault type comes from the constructor argument
 * rather than from the row and is translated into a fault type and index pair.
 */
using Obsaro.F6.Model;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class ZCharRadialLineData : F6tDbData
    {
        public ZCharRadialLineData(DataRow row, EFaultType eFaultType)
        {
            LoadFromDataRow(row, eFaultType);
        }
        public double FromAngle { get; set; }
        public double ToAngle { get; set; }
        public double Delta { get; set; }
        public byte Groups { get; set; }
        public byte FaultTypeIndex { get; set; }
        public string FromAngleFormula { get; set; }
        public string ToAngleFormula { get; set; }
        public string DeltaFormula { get; set; }
        public EFaultType FaultType { get; set; }
        void LoadFromDataRow(DataRow row, EFaultType eFaultType)
        {
            if (row != null)
            {
                FromAngle = ReadRowDouble(row, 2);
                ToAngle = ReadRowDouble(row, 3);
                // Delta is read through ReadRowByte, so it arrives as a whole number before being
                // stored in the double.
                Delta = ReadRowByte(row, 4);
                Groups = ReadRowByte(row, 5);
                FromAngleFormula = ReadRowFormula(row, 6);
                ToAngleFormula = ReadRowFormula(row, 7);
                DeltaFormula = ReadRowFormula(row, 8);
                // Only three fault types are mapped: TET_3_PHASE to THREE_PHASE with index 0,
                // TET_PHASE_A_GND to PHASE_TO_GROUND with 1, and TET_AB to PHASE_TO_PHASE with 2.
                // Any other value leaves FaultType at the enum's zero value and FaultTypeIndex at
                // 0.
                switch (eFaultType)
                {
                    case EFaultType.TET_3_PHASE:
                        FaultType = EFaultType.THREE_PHASE;
                        FaultTypeIndex = 0;
                        break;
                    case EFaultType.TET_PHASE_A_GND:
                        FaultType = EFaultType.PHASE_TO_GROUND;
                        FaultTypeIndex = 1;
                        break;
                    case EFaultType.TET_AB:
                        FaultType = EFaultType.PHASE_TO_PHASE;
                        FaultTypeIndex = 2;
                        break;
                }
            }
        }
    }
}
