/*
 * Holds the common power swing blocking settings, copied from one DataRow by position: sequence
 * impedances and their coordinate modes, earth factor, current limit, timing and prefault voltage.
 * The constructor runs LoadFromDataRow straight away. A null row leaves numbers at zero, formulas
 * null and both coordinate modes at the enum's default.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tPSBCommonData : F6tDbData
    {
        public F6tPSBCommonData(DataRow row)
        {
            this.LoadFromDataRow(row);
        }

        public double PositiveSeqImpedance { get; set; }
        public double PositiveSeqAngle { get; set; }
        public double ZeroSeqImpedance { get; set; }
        public double ZeroSeqAngle { get; set; }
        public double KLMagnitude { get; set; }
        public double KLAngle { get; set; }
        public double MaxCurrent { get; set; }
        public double TotalDuration { get; set; }
        public double PrefaultVoltagePhN { get; set; }
        public string PositiveSeqImpedanceFormula { get; set; }
        public string PositiveSeqAngleFormula { get; set; }
        public string ZeroSeqImpedanceFormula { get; set; }
        public string ZeroSeqAngleFormula { get; set; }
        public string MaxCurrentFormula { get; set; }
        public string PrefaultVoltagePhNFormula { get; set; }
        public Obsaro.Infrastructure.EVectorMode PositiveSeqCoordinates { get; set; }
        public Obsaro.Infrastructure.EVectorMode ZeroSeqCoordinates { get; set; }
        public int TestRepetition { get; set; }

        /// <summary>
        /// Each sequence uses three adjacent columns: magnitude, angle, then a coordinate-mode
        /// byte. So positive sequence is 3, 4 and 5, and zero sequence is 6, 7 and 8. Only six
        /// values have formula columns (15 to 20); KLMagnitude, KLAngle, TotalDuration and
        /// TestRepetition have none.
        /// </summary>
        protected void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                this.PositiveSeqImpedance = this.ReadRowDouble(row, 3);
                this.PositiveSeqAngle = this.ReadRowDouble(row, 4);
                this.ZeroSeqImpedance = this.ReadRowDouble(row, 6);
                this.ZeroSeqAngle = this.ReadRowDouble(row, 7);
                this.KLMagnitude = this.ReadRowDouble(row, 9);
                this.KLAngle = this.ReadRowDouble(row, 10);
                this.MaxCurrent = this.ReadRowDouble(row, 11);
                this.TotalDuration = this.ReadRowDouble(row, 12);
                this.PrefaultVoltagePhN = this.ReadRowDouble(row, 13);
                // TestRepetition is the one integer in this row and is read with ReadRowInt.
                this.TestRepetition = this.ReadRowInt(row, 14);
                this.PositiveSeqImpedanceFormula = this.ReadRowFormula(row, 15);
                this.PositiveSeqAngleFormula = this.ReadRowFormula(row, 16);
                this.ZeroSeqImpedanceFormula = this.ReadRowFormula(row, 17);
                this.ZeroSeqAngleFormula = this.ReadRowFormula(row, 18);
                this.MaxCurrentFormula = this.ReadRowFormula(row, 19);
                this.PrefaultVoltagePhNFormula = this.ReadRowFormula(row, 20);
                // Only a byte of exactly 1 selects Polar; 0 and every other value, such as 2, fall
                // back to Cartesian.
                this.PositiveSeqCoordinates = this.ReadRowByte(row, 5) == 1 ? global::Obsaro.Infrastructure.EVectorMode.Polar : global::Obsaro.Infrastructure.EVectorMode.Cartesian;
                this.ZeroSeqCoordinates = this.ReadRowByte(row, 8) == 1 ? global::Obsaro.Infrastructure.EVectorMode.Polar : global::Obsaro.Infrastructure.EVectorMode.Cartesian;
            }
        }
    }
}
