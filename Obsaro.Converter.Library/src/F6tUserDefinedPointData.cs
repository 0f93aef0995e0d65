using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents F6Test UserDefinedPoint data.
    /// </summary>
    public class F6tUserDefinedPointData : F6tDbData
    {
        /// <summary>
        /// The row is read during construction, so every property is already filled when the
        /// constructor returns. A null row leaves every property at its default value.
        /// </summary>
        public F6tUserDefinedPointData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Gets or sets Enable.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets Setting Type.
        /// </summary>
        public ESimulationPointType PointType { get; set; }

        /// <summary>
        /// Gets or sets Direction.
        /// </summary>
        public ESimulationPointDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets Impedance Magnitude.
        /// </summary>
        public double Impedance { get; set; }

        /// <summary>
        /// Gets or sets Angle.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Gets or sets Impedance Coordinates.
        /// </summary>
        public EVectorMode ImpedanceCoordinates { get; set; }

        /// <summary>
        /// Gets or sets Duration.
        /// </summary>
        public double Duration { get; set; }

        /// <summary>
        /// Gets or sets Delta Impedance Rate.
        /// </summary>
        public double DeltaImpedanceRate { get; set; }

        /// <summary>
        /// Gets or sets Source Impedance.
        /// </summary>
        public double SourceImpedance { get; set; }

        /// <summary>
        /// Gets or sets Source Angle.
        /// </summary>
        public double SourceAngle { get; set; }

        /// <summary>
        /// Gets or sets Ks Magnitude.
        /// </summary>
        public double KsMagnitude { get; set; }

        /// <summary>
        /// Gets or sets Ks Angle.
        /// </summary>
        public double KsAngle { get; set; }

        /// <summary>
        /// Gets or sets Remarks.
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// Gets or sets ImpedanceFormula.
        /// </summary>
        public string ImpedanceFormula { get; set; }

        /// <summary>
        /// Gets or sets Angle Formula.
        /// </summary>
        public string AngleFormula { get; set; }

        /// <summary>
        /// Gets or sets Duration Formula.
        /// </summary>
        public string DurationFormula { get; set; }

        /// <summary>
        /// Gets or sets Delta Impedance Rate Formula.
        /// </summary>
        public string DeltaImpedanceRateFormula { get; set; }

        /// <summary>
        /// Gets or sets Source Impedance Formula.
        /// </summary>
        public string SourceImpedanceFormula { get; set; }

        /// <summary>
        /// Gets or sets Source Angle Formula.
        /// </summary>
        public string SourceAngleFormula { get; set; }

        /// <summary>
        /// Gets or sets Ks Magnitude Formula.
        /// </summary>
        public string KsMagnitudeFormula { get; set; }

        /// <summary>
        /// Gets or sets Ks Angle Formula.
        /// </summary>
        public string KsAngleFormula { get; set; }

        /// <summary>
        /// Loads data from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        protected void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Columns 0 to 3 and column 9 are not read into their own properties. Column 9
                // holds only the coordinate-mode flag, which is handled further down.
                Enabled = ReadRowBoolean(row, 4);
                Impedance = ReadRowDouble(row, 7);
                Angle = ReadRowDouble(row, 8);
                // Duration and DeltaImpedanceRate are read raw here and then overwritten below,
                // where the sentinel is handled. Those later lines are the values that are kept.
                Duration = ReadRowDouble(row, 10);
                DeltaImpedanceRate = ReadRowDouble(row, 11);
                SourceImpedance = ReadRowDouble(row, 12);
                SourceAngle = ReadRowDouble(row, 13);
                KsMagnitude = ReadRowDouble(row, 14);
                KsAngle = ReadRowDouble(row, 15);
                Remarks = ReadRowString(row, 16);
                ImpedanceFormula = ReadRowFormula(row, 17);
                AngleFormula = ReadRowFormula(row, 18);
                DurationFormula = ReadRowFormula(row, 19);
                DeltaImpedanceRateFormula = ReadRowFormula(row, 20);
                SourceImpedanceFormula = ReadRowFormula(row, 21);
                SourceAngleFormula = ReadRowFormula(row, 22);
                KsMagnitudeFormula = ReadRowFormula(row, 23);
                KsAngleFormula = ReadRowFormula(row, 24);
                // Point-type and direction codes are plain bytes in the legacy table and are
                // mapped to the enums here.
                SetType(ReadRowByte(row, 5));
                Direction = ReadRowByte(row, 6) == 99
                    ? ESimulationPointDirection.NA
                    : ReadRowByte(row, 6) == 1
                        ? ESimulationPointDirection.Forward
                        : ESimulationPointDirection.Reverse;
                // A 1 in column 9 means columns 7 and 8 hold real and imaginary parts. Any other
                // value means they already hold magnitude and angle in degrees.
                ImpedanceCoordinates = ReadRowByte(row, 9) == 1 ? EVectorMode.Cartesian : EVectorMode.Polar;
                // A stored value of -999999 marks a value that is not set, and it becomes 0. Any
                // other value is kept exactly as stored.
                Duration = ReadRowDouble(row, 10) == -999999.000000 ? 0 : ReadRowDouble(row, 10);
                DeltaImpedanceRate = ReadRowDouble(row, 11) == -999999.000000 ? 0 : ReadRowDouble(row, 11);

                // This block must run after ImpedanceCoordinates is set and after the raw reads on
                // the earlier lines, which it overwrites. Example: real 3 and imaginary 4 give
                // Impedance 5 and Angle about 53.13 degrees.
                if (ImpedanceCoordinates == EVectorMode.Cartesian)
                {
                    var real = ReadRowDouble(row, 7);
                    var img = ReadRowDouble(row, 8);
                    Impedance = Math.Sqrt(Math.Pow(real, 2) + Math.Pow(img, 2));
                    // Atan2 keeps the quadrant, so the angle lies in the range -180 to 180
                    // degrees. Real and imaginary both 0 give an angle of 0.
                    Angle = Math.Atan2(img, real) * 180.0 / Math.PI;
                }
            }
        }

        /// <summary>
        /// Maps the legacy point-type code to the enum. A code that is not listed leaves PointType
        /// unchanged, which is the enum default unless it was set before.
        /// </summary>
        private void SetType(byte type)
        {
            switch (type)
            {
                case 0: PointType = ESimulationPointType.BackOfRelayI; break;
                case 1: PointType = ESimulationPointType.BackOfRelayIV; break;
                case 2: PointType = ESimulationPointType.BackOfRelayV; break;
                case 3: PointType = ESimulationPointType.FrontOfRelayIV; break;
                case 4: PointType = ESimulationPointType.PreFault; break;
                case 5: PointType = ESimulationPointType.Start; break;
                case 6: PointType = ESimulationPointType.End; break;
                case 7:
                    PointType = ESimulationPointType.PerfaultNp1WithSource;
                    break;
                case 8:
                    PointType = ESimulationPointType.PerfaultNp1WithoutSource;
                    break;
                case 9: PointType = ESimulationPointType.DragPoint; break;
                case 10: PointType = ESimulationPointType.Custom; break;
                case 99: PointType = ESimulationPointType.NA; break;
            }
        }
    }
}
