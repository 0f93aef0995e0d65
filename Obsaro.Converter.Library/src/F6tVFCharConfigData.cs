/*
 * Holds the voltage and frequency characteristic settings for prefault and fault, read from one
 * DataRow by position. Only phase-to-phase voltages are stored in the row; the phase-to-neutral
 * values are derived from them. The formula columns are read as plain strings.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tVFCharConfigData : F6tDbData
    {
        public F6tVFCharConfigData(DataRow row)
        {
            this.LoadFromDataRow(row);
        }
        public Byte VFType { get; set; }
        public double PrefaultVoltagePhPh { get; set; }
        public double PrefaultVoltagePhN { get; set; }
        public double PrefaultFrequency { get; set; }
        public double FaultVoltagePhPh { get; set; }
        public double FaultVoltagePhN { get; set; }
        public double FaultFrequency { get; set; }
        public string PrefaultVoltagePhPhFormula { get; set; }
        public string PrefaultVoltagePhNFormula { get; set; }
        public string FaultVoltagePhPhFormula { get; set; }
        public string FaultVoltagePhNFormula { get; set; }
        public string PrefaultFrequencyFormula { get; set; }
        public string FaultFrequencyFormula { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            if(row != null)
            {
                this.VFType = this.ReadRowByte(row, 1);
                this.PrefaultVoltagePhPh = this.ReadRowDouble(row, 2);
                // Phase-to-neutral is phase-to-phase divided by √3, so 110 gives about 63.51.
                // Column 2 is read a second time for this.
                this.PrefaultVoltagePhN = this.ReadRowDouble(row, 2) / Math.Sqrt(3);
                this.PrefaultFrequency = this.ReadRowDouble(row, 3);
                this.FaultVoltagePhPh = this.ReadRowDouble(row, 4);
                this.FaultVoltagePhN = this.ReadRowDouble(row, 4) / Math.Sqrt(3);
                // The formula columns are not in value order. Columns 5, 6 and 7 hold the prefault
                // phase-to-phase, prefault frequency and fault phase-to-phase formulas; 8 and 9
                // hold the phase-to-neutral ones; 11 holds the fault frequency formula.
                this.PrefaultVoltagePhPhFormula = this.ReadRowString(row, 5);
                this.PrefaultFrequencyFormula = this.ReadRowString(row, 6);
                this.FaultVoltagePhPhFormula = this.ReadRowString(row, 7);
                this.PrefaultVoltagePhNFormula = this.ReadRowString(row, 8);
                this.FaultVoltagePhNFormula = this.ReadRowString(row, 9);
                this.FaultFrequency = this.ReadRowDouble(row, 10);
                this.FaultFrequencyFormula = this.ReadRowString(row, 11);
            }
        }
    }
}
