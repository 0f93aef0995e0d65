/*
 * Holds the classic power swing settings for two sources, copied from a single DataRow when the
 * object is built. The constructor hands the row to LoadFromDataRow, which reads fixed column
 * positions into the properties using the row readers inherited from F6tDbData. A null row leaves
 * every number at zero, every flag false and every formula null.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tClassicSwingData : F6tDbData
    {
        public F6tClassicSwingData(DataRow row)
        {
            // Loading happens inside the constructor, so the properties hold the row's values as
            // soon as the object exists. The numbers are copied out as doubles, so later edits to
            // the row do not reach them.
            this.LoadFromDataRow(row);
        }

        public double Source1Frequncey { get; set; }
        public double Source2Frequncey { get; set; }
        public double Source1Voltage { get; set; }
        public double Source2Voltage { get; set; }
        public double Source1PhaseAngle { get; set; }
        public double Source2PhaseAngle { get; set; }
        public double Source1Impedance { get; set; }
        public double Source2Impedance { get; set; }
        public double Source1Angle { get; set; }
        public double Source2Angle { get; set; }
        public double PowerSwingDuration { get; set; }
        public double NoOfSwingTurns { get; set; }
        public double CurrentAmplitudeLimit { get; set; }
        public double ElectricCenter { get; set; }
        public string Source1FrequnceyFormula { get; set; }
        public string Source2FrequnceyFormula { get; set; }
        public string Source1VoltageFormula { get; set; }
        public string Source2VoltageFormula { get; set; }
        public string Source1PhaseAngleFormula { get; set; }
        public string Source2PhaseAngleFormula { get; set; }
        public string Source1ImpedanceFormula { get; set; }
        public string Source2ImpedanceFormula { get; set; }
        public string Source1AngleFormula { get; set; }
        public string Source2AngleFormula { get; set; }
        public string PowerSwingDurationFormula { get; set; }
        public string NoOfSwingTurnsFormula { get; set; }
        public string CurrentAmplLimitFormula { get; set; }
        public string ElectricCenterFormula { get; set; }
        public bool EnableLimitCurrentAmplitude { get; set; }
        public bool SpecifyElectricCenter { get; set; }

        /// <summary>
        /// Reads columns 4 to 31 by position, so the column order in the source table must match
        /// these indexes: values sit in 4 to 16, two flags in 17 and 18, and formulas in 19 to 31.
        /// Each numeric column n from 4 to 16 has its formula in column n + 15. For example,
        /// Source1Frequncey at 4 pairs with Source1FrequnceyFormula at 19, and ElectricCenter at 16
        /// pairs with ElectricCenterFormula at 31.
        /// </summary>
        protected void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Columns 0 to 3 are not read by this class.
                this.Source1Frequncey = this.ReadRowDouble(row, 4);
                this.Source2Frequncey = this.ReadRowDouble(row, 5);
                this.Source1Voltage = this.ReadRowDouble(row, 6);
                this.Source2Voltage = this.ReadRowDouble(row, 7);
                this.Source1PhaseAngle = this.ReadRowDouble(row, 8);
                this.Source2PhaseAngle = this.ReadRowDouble(row, 9);
                this.Source1Impedance = this.ReadRowDouble(row, 10);
                this.Source2Impedance = this.ReadRowDouble(row, 11);
                this.Source1Angle = this.ReadRowDouble(row, 12);
                this.Source2Angle = this.ReadRowDouble(row, 13);
                this.PowerSwingDuration = this.ReadRowDouble(row, 14);
                this.NoOfSwingTurns = this.ReadRowDouble(row, 15);
                this.ElectricCenter = this.ReadRowDouble(row, 16);
                // The two flags sit between the values and the formulas, so adding a column here
                // would shift every formula index after it.
                this.EnableLimitCurrentAmplitude = this.ReadRowBoolean(row, 17);
                this.SpecifyElectricCenter = this.ReadRowBoolean(row, 18);
                this.Source1FrequnceyFormula = this.ReadRowFormula(row, 19);
                this.Source2FrequnceyFormula = this.ReadRowFormula(row, 20);
                this.Source1VoltageFormula = this.ReadRowFormula(row, 21);
                this.Source2VoltageFormula = this.ReadRowFormula(row, 22);
                this.Source1PhaseAngleFormula = this.ReadRowFormula(row, 23);
                this.Source2PhaseAngleFormula = this.ReadRowFormula(row, 24);
                this.Source1ImpedanceFormula = this.ReadRowFormula(row, 25);
                this.Source2ImpedanceFormula = this.ReadRowFormula(row, 26);
                this.Source1AngleFormula = this.ReadRowFormula(row, 27);
                this.Source2AngleFormula = this.ReadRowFormula(row, 28);
                this.PowerSwingDurationFormula = this.ReadRowFormula(row, 29);
                this.NoOfSwingTurnsFormula = this.ReadRowFormula(row, 30);
                this.ElectricCenterFormula = this.ReadRowFormula(row, 31);
            }
        }
    }
}
