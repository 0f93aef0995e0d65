using System;
using System.Data;
using Obsaro.ETAModel;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents F6Test TGF Configuration data.
    /// </summary>
    public class TGFConfigurationData : F6tDbData
    {
        /// <summary>
        /// Creates an instance of TGFConfigurationData object.
        /// </summary>
        /// <param name="row">Data Row</param>
        public TGFConfigurationData(DataRow row)
        {
            // The row is loaded during construction. A null row leaves all properties at their
            // defaults.
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Gets or sets TGF Configuration Id.
        /// </summary>
        public int TGFConfigId { get; set; }

        /// <summary>
        /// Gets or sets Frequency.
        /// </summary>
        public double Frequency { get; set; }

        /// <summary>
        /// Gets or sets Voltage at High voltage side.
        /// </summary>
        public double VoltageHV { get; set; }

        /// <summary>
        /// Gets or sets Voltage at Low voltage side.
        /// </summary>
        public double VoltageLV { get; set; }

        /// <summary>
        /// Gets or sets Transformer Rating.
        /// </summary>
        public double TransfomerRating { get; set; }

        /// <summary>
        /// Gets or sets Transformer Impedance.
        /// </summary>
        public double TransfomerImpedance { get; set; }

        /// <summary>
        /// Gets or sets Fault Level at High voltage side.
        /// </summary>
        public double FaultLevelAtHV { get; set; }

        /// <summary>
        /// Gets or sets Feeder A R0.
        /// </summary>
        public double FeederAR0 { get; set; }

        /// <summary>
        /// Gets or sets Feeder A X0.
        /// </summary>
        public double FeederAX0 { get; set; }

        /// <summary>
        /// Gets or sets Feeder A R1.
        /// </summary>
        public double FeederAR1 { get; set; }

        /// <summary>
        /// Gets or sets Feeder A X1.
        /// </summary>
        public double FeederAX1 { get; set; }

        /// <summary>
        /// Gets or sets Network IO.
        /// </summary>
        public double NetworkIO { get; set; }

        /// <summary>
        /// Gets or sets Feeder A IO.
        /// </summary>
        public double FeederAIO { get; set; }

        /// <summary>
        /// Gets or sets Feeder B IO.
        /// </summary>
        public double FeederBIO { get; set; }

        /// <summary>
        /// Gets or sets CT Primary Current.
        /// </summary>
        public double CTPriCurrent { get; set; }

        /// <summary>
        /// Gets or sets CT Secondary Current.
        /// </summary>
        public double CTSecCurrent { get; set; }

        /// <summary>
        /// Gets or sets Network Type.
        /// </summary>
        public byte NetworkType { get; set; }

        /// <summary>
        /// Gets or sets Isolated, 1 for Yes, 0 for No.
        /// </summary>
        public byte Isolated { get; set; }

        /// <summary>
        /// Gets or sets CT Start Point.
        /// </summary>
        public byte CTStartPoint { get; set; }

        /// <summary>
        /// Gets or sets Frequency Formula.
        /// </summary>
        public string FrequencyFormula { get; set; }

        /// <summary>
        /// Gets or sets High Voltage Formula.
        /// </summary>
        public string VoltageHVFormula { get; set; }

        /// <summary>
        /// Gets or sets Low Voltage Formula.
        /// </summary>
        public string VoltageLVFormula { get; set; }

        /// <summary>
        /// Gets or sets Transformer Rating Formula.
        /// </summary>
        public string TransRatingFormula { get; set; }

        /// <summary>
        /// Gets or sets Transformer Impedance Formula.
        /// </summary>
        public string TransImpedanceFormula { get; set; }

        /// <summary>
        /// Gets or sets Fault Level Formula.
        /// </summary>
        public string FaultLevelAtHVFormula { get; set; }

        /// <summary>
        /// Gets or sets Feeder AR0 Formula.
        /// </summary>
        public string FeederAR0Formula { get; set; }

        /// <summary>
        /// Gets or sets Feeder AX0 Formula.
        /// </summary>
        public string FeederAX0Formula { get; set; }

        /// <summary>
        /// Gets or sets Feeder AR1 Formula.
        /// </summary>
        public string FeederAR1Formula { get; set; }

        /// <summary>
        /// Gets or sets Feeder A X1 Formula.
        /// </summary>
        public string FeederAX1Formula { get; set; }

        /// <summary>
        /// Gets or sets Network IO Formula.
        /// </summary>
        public string NetworkIOFormula { get; set; }

        /// <summary>
        /// Gets or sets Feeder AIO Formula.
        /// </summary>
        public string FeederAIOFormula { get; set; }

        /// <summary>
        /// Gets or sets Feeder BIO Formula.
        /// </summary>
        public string FeederBIOFormula { get; set; }

        /// <summary>
        /// Gets or sets CT Primary Current Formula.
        /// </summary>
        public string CTPriCurrentFormula { get; set; }

        /// <summary>
        /// Gets or sets CT Secondary Current Formula.
        /// </summary>
        public string CTSecCurrentFormula { get; set; }

        /// <summary>
        /// Gets or sets Relay Location.
        /// </summary>
        public ETgfFaultElement RelayLocation { get; set; }

        /// <summary>
        /// Loads data from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        protected void LoadFromDataRow(DataRow row)
        {
            // Columns 1 and 17 to 21 are not read. Each value column is followed by its formula
            // column.
            if (row != null)
            {
                TGFConfigId = ReadRowInt(row, 0);
                Frequency = ReadRowDouble(row, 2);
                FrequencyFormula = ReadRowFormula(row, 3);
                // NetworkType, Isolated and CTStartPoint are kept as raw bytes and not mapped to
                // enums. CTStartPoint is never filled from the row, so it stays 0.
                NetworkType = ReadRowByte(row, 4);
                VoltageHV = ReadRowDouble(row, 6);
                VoltageHVFormula = ReadRowFormula(row, 7);
                VoltageLV = ReadRowDouble(row, 8);
                VoltageLVFormula = ReadRowFormula(row, 9);
                TransfomerRating = ReadRowDouble(row, 10);
                TransRatingFormula = ReadRowFormula(row, 11);
                TransfomerImpedance = ReadRowDouble(row, 12);
                TransImpedanceFormula = ReadRowFormula(row, 13);
                FaultLevelAtHV = ReadRowDouble(row, 14);
                FaultLevelAtHVFormula = ReadRowFormula(row, 15);
                Isolated = ReadRowByte(row, 16);
                FeederAR0 = ReadRowDouble(row, 22);
                FeederAR0Formula = ReadRowFormula(row, 23);
                FeederAX0 = ReadRowDouble(row, 24);
                FeederAX0Formula = ReadRowFormula(row, 25);
                FeederAR1 = ReadRowDouble(row, 26);
                FeederAR1Formula = ReadRowFormula(row, 27);
                FeederAX1 = ReadRowDouble(row, 28);
                FeederAX1Formula = ReadRowFormula(row, 29);
                NetworkIO = ReadRowDouble(row, 30);
                NetworkIOFormula = ReadRowFormula(row, 31);
                FeederAIO = ReadRowDouble(row, 32);
                FeederAIOFormula = ReadRowFormula(row, 33);
                FeederBIO = ReadRowDouble(row, 34);
                FeederBIOFormula = ReadRowFormula(row, 35);
                CTPriCurrent = ReadRowDouble(row, 36);
                CTPriCurrentFormula = ReadRowFormula(row, 37);
                CTSecCurrent = ReadRowDouble(row, 38);
                CTSecCurrentFormula = ReadRowFormula(row, 39);
                // Only the value 1 in column 5 selects RelayLocationIV. Every other value,
                // including 0 and unexpected codes, gives RelayLocationI.
                RelayLocation = ReadRowByte(row, 5) == 1
                    ? ETgfFaultElement.RelayLocationIV
                    : ETgfFaultElement.RelayLocationI;
            }
        }
    }

    /// <summary>
    /// Represents F6Test TGF Parameters data.
    /// </summary>
    public class TGFParametersData : F6tDbData
    {

        /// <summary>
        /// Creates an instance of TGFParametersData object.
        /// </summary>
        /// <param name="row">Data Row</param>
        public TGFParametersData(DataRow row)
        {
            // The row is loaded during construction. A null row leaves all properties at their
            // defaults.
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Gets or sets TGFParameterId.
        /// </summary>
        public int TGFParameterId { get; set; }

        /// <summary>
        /// Gets or sets Test Repetition.
        /// </summary>
        public int TestRepetition { get; set; }

        /// <summary>
        /// Gets or sets Fault Resistance.
        /// </summary>
        public double FaultResistance { get; set; }

        /// <summary>
        /// Gets or sets Prefault Duration.
        /// </summary>
        public double PrefaultDuration { get; set; }

        /// <summary>
        /// Gets or sets Fault Duration.
        /// </summary>
        public double FaultDuration { get; set; }

        /// <summary>
        /// Gets or sets Fault Resistance Formula.
        /// </summary>
        public string FaultResisFormula { get; set; }

        /// <summary>
        /// Gets or sets Prefault Duration Formula.
        /// </summary>
        public string PrefaultDurFormula { get; set; }

        /// <summary>
        /// Gets or sets Fault Duration Formula.
        /// </summary>
        public string FaultDurFormula { get; set; }

        /// <summary>
        /// Gets or sets Fault functionality.
        /// </summary>
        public ETgfFaultDuration FaultFunction { get; set; }

        /// <summary>
        /// Gets or sets Fault Type.
        /// </summary>
        public ETgfFaultType FaultType { get; set; }

        /// <summary>
        /// Loads data from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        protected void LoadFromDataRow(DataRow row)
        {
            // Columns 1 and 2 are not read. Column 3 is read last, and only to derive
            // FaultFunction.
            if (row != null)
            {
                TGFParameterId = ReadRowInt(row, 0);
                FaultResistance = ReadRowDouble(row, 4);
                FaultResisFormula = ReadRowFormula(row, 5);
                PrefaultDuration = ReadRowDouble(row, 6);
                PrefaultDurFormula = ReadRowFormula(row, 7);
                FaultDuration = ReadRowDouble(row, 8);
                FaultDurFormula = ReadRowFormula(row, 9);
                TestRepetition = ReadRowInt(row, 10);
                // The stored integer is compared with the enum's numeric values, so the legacy
                // codes must match those values.
                FaultType = ConverFaultType(ReadRowInt(row, 11));
                // Only the value 1 means the fault is cleared by all; any other value maps to
                // DropOFF.
                FaultFunction = ReadRowByte(row, 3) == 1 ? ETgfFaultDuration.ClearByAllGS : ETgfFaultDuration.DropOFF;
            }
        }

        /// <summary>
        /// Known EndtoEnd and LinetoGround codes map to themselves. Every other code, including
        /// unknown ones, falls back to LinetoLine.
        /// </summary>
        private ETgfFaultType ConverFaultType(int fltType)
        {
            switch (fltType)
            {
                case (int)ETgfFaultType.EndtoEnd:
                    return ETgfFaultType.EndtoEnd;
                case (int)ETgfFaultType.LinetoGround:
                    return ETgfFaultType.LinetoGround;
                default:
                    return ETgfFaultType.LinetoLine;
            }
        }
    }
}
