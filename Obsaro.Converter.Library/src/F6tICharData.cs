/*
 * Holds the settings of one record read from a DataRow: fault and prefault voltages and currents,
 * angles, a polarizing setup, a 3I0/3I2 current limit and an Iset factor, with a formula string
 * beside most numeric values. The DataRow constructor passes the row to LoadFromDataRow, which
 * reads fixed column positions through the base class's ReadRow helpers and fills every property.
 * The parameterless constructor leaves all properties at their defaults for callers to set.
 */
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tICharData : F6tDbData
    {
        public F6tICharData()
        {

        }

        /// <summary>
        /// A null row is accepted and leaves every property at its default, because LoadFromDataRow
        /// skips a null row.
        /// </summary>
        public F6tICharData(DataRow row)
        {
            LoadFromDataRow(row);
        }


        public double PrefaultVoltage { get; set; }
        public double PrefaultCurrent { get; set; }
        public double FaultVoltagePhN { get; set; }
        public double FaultVoltagePhPh { get; set; }
        public double FaultVoltageAnglePhN { get; set; }
        public double FaultVoltageAnglePhPh { get; set; }
        public double MaxTestCurrentIn { get; set; }
        public double PolarizingValue { get; set; }
        public double FalutAgle3I0 { get; set; }
        public double Limit3I0And3I2Current { get; set; }
        public double IsetFactor { get; set; }
        public EPolarizingType PolarizingType { get; set; }
        public EPolarizingQty PolarizingQtyType { get; set; }
        public EOpCurrentType OperatingCurrentType { get; set; }
        public bool UseVoltage { get; set; }
        public bool Enable3I03I2Limit { get; set; }
        public string PrefaultVoltageFormulaPhPh { get; set; }
        public string PrefaultVoltageFormulaPhN { get; set; }
        public string PrefaultCurrentFormula { get; set; }
        public string FaultVoltagePhNFormula { get; set; }
        public string FaultVoltagePhPhFormula { get; set; }
        public string FaultVoltageAnglePhNFormula { get; set; }
        public string FaultVoltageAnglePhPhFormula { get; set; }
        public string MaxTestCurrentInFormula { get; set; }
        public string PolarizingValueFormula { get; set; }
        public string FalutAgle3I0Formula { get; set; }
        public string Limit3I0And3I2CurrentFormula { get; set; }
        public string IsetFactorFormula { get; set; }

        void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // The column count is taken once so that the trailing columns 33 and 34 are read
                // only when F6tHelper.HasRow accepts them for this count.
                int rowLength = row.ItemArray.Length;
                FaultVoltagePhN = ReadRowDouble(row, 1);
                FaultVoltagePhPh = ReadRowDouble(row, 2);
                FaultVoltageAnglePhN = ReadRowDouble(row, 3);
                FaultVoltageAnglePhPh = ReadRowDouble(row, 4);
                MaxTestCurrentIn = ReadRowDouble(row, 5);
                PrefaultVoltage = ReadRowDouble(row, 6);
                PrefaultCurrent = ReadRowDouble(row, 7);
                PolarizingValue = ReadRowDouble(row, 13);
                FalutAgle3I0 = ReadRowDouble(row, 16);
                UseVoltage = ReadRowBoolean(row, 17);

                FaultVoltagePhNFormula = ReadRowFormula(row, 19);
                FaultVoltagePhPhFormula = ReadRowFormula(row, 20);
                FaultVoltageAnglePhNFormula = ReadRowFormula(row, 21);
                FaultVoltageAnglePhPhFormula = ReadRowFormula(row, 22);
                MaxTestCurrentInFormula = ReadRowFormula(row, 23);
                PrefaultVoltageFormulaPhPh = ReadRowFormula(row, 24);
                PrefaultCurrentFormula = ReadRowFormula(row, 25);
                PolarizingValueFormula = ReadRowFormula(row, 26);
                FalutAgle3I0Formula = ReadRowFormula(row, 28);
                PrefaultVoltageFormulaPhN = ReadRowFormula(row, 29);
                Enable3I03I2Limit = ReadRowBoolean(row, 30);
                Limit3I0And3I2Current = ReadRowDouble(row, 31);
                Limit3I0And3I2CurrentFormula = ReadRowFormula(row, 32);
                // When F6tHelper.HasRow rejects column 33, the factor defaults to 1 rather than 0.
                // Column 34 falls back to an empty string in the same way and is read with
                // ReadRowString instead of ReadRowFormula.
                IsetFactor = F6tHelper.HasRow(rowLength, 33) ? ReadRowDouble(row, 33) : 1;
                IsetFactorFormula = F6tHelper.HasRow(rowLength, 34) ? ReadRowString(row, 34) : string.Empty;

                // SINGLE is set first so that it stays the value whenever polarizing turns out to
                // be NONE; column 12 is read only for voltage polarizing.
                PolarizingQtyType = EPolarizingQty.SINGLE;
                // Column 11 acts as a flag: 0 gives NONE and any other byte gives VOLTAGE. Column
                // 14 likewise maps 0 to POSITIVE and any other value to NEGATIVE.
                PolarizingType = ReadRowByte(row, 11) == 0 ? EPolarizingType.NONE : EPolarizingType.VOLTAGE;
                OperatingCurrentType = ReadRowByte(row, 14) == 0 ? EOpCurrentType.POSITIVE : EOpCurrentType.NEGATIVE;
                if (PolarizingType == EPolarizingType.VOLTAGE)
                {
                    // Only a 1 in column 12 means SINGLE; any other value, for example 0 or 2,
                    // gives DOUBLE.
                    PolarizingQtyType = ReadRowByte(row, 12) == 1 ?
                                                                                                                    EPolarizingQty.SINGLE : EPolarizingQty.DOUBLE;
                }
            }
        }
    }
}
