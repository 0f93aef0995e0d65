using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This calss contatin the ramp configuration propeties.
    /// </summary>
    public class F6tRampConfigurationData : F6tDbData
    {
        /// <summary>
        /// These backing fields exist only to receive the out parameters of GetActionType and
        /// GetVaryType.
        /// </summary>
        private EActionType _actionType;
        private EVaryType _varyType;
        private ECanVarySource _canVarySource;

        #region Public Properties
        /// <summary>
        /// Gets or sets the ramp id.
        /// </summary>
        public Int32 RampId { get; set; }

        /// <summary>
        /// Gets or sets the ramp function type like 01,00 etc.
        /// </summary>
        public String RampFunctionType { get; set; }

        /// <summary>
        /// Gets or sets the L/R constant.
        /// </summary>
        public Double LRConstant { get; set; }

        /// <summary>
        /// Gets or sets the L/R constant formula.
        /// </summary>
        public String LRConstantFormula { get; set; }

        /// <summary>
        /// Gets or sets the number of ramp steps for finding point.
        /// </summary>
        public Byte NoOfRamps { get; set; }

        /// <summary>
        /// Gets or sets the ramp with timer function start.
        /// </summary>
        public Byte WithTimer { get; set; }

        /// <summary>
        /// Gets or sets the ramp type of the test like M00 etc.
        /// </summary>
        public Byte RampType { get; set; }

        /// <summary>
        /// Gets or sets the appropriate ramp type of the test.
        /// </summary>
        public Byte RampTestType { get; set; }

        /// <summary>
        /// Gets or sets the admissible tolerance value.
        /// </summary>
        public ETolerance ErrorType { get; set; }

        /// <summary>
        /// Gets a value indicating the unit of time in which time results and configuration 
        /// items are displayed.
        /// </summary>
        public EDisplayUnitsTime TimeUnit { get; set; }

        /// <summary>
        /// Gets the curren value type of the test.
        /// </summary>
        public EActionType ActionType { get; set; }

        /// <summary>
        /// Gets the vary type of the test.
        /// </summary>
        public EVaryType VaryType { get; set; }

        /// <summary>
        /// Gets the ramp mode of the test.
        /// </summary>
        public ERampMode RampMode { get; set; }

        /// <summary>
        /// Gets the can vary source of the test.
        /// </summary>
        public ECanVarySource CanVarySource { get; set; }

        /// <summary>
        /// The size of Instrument Banks no of channels
        /// </summary>
        public Int32 InstrumentBankSize { get; set; }

        /// <summary>
        /// Gets or sets the predefined configuration type like 00,01 etc.
        /// </summary>
        public Int32 PredefinedConfigIndex { get; set; }

        /// <summary>
        /// Tells us if the Instrument is 6300,6150 or 6150A
        /// </summary>
        public Boolean InstrumentIs6300 { get; set; }

        /// <summary>
        /// Tells us if the Instrument is 6150A
        /// </summary>
        public Boolean IsF6150A { get; set; }

        /// <summary>
        /// Tells us if certain tests are supplied by the SV sources only
        /// </summary>
        public Boolean IsSVSourcesOnly { get; set; }
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the F6tRampConfigurationData class.
        /// </summary>
        /// <param name="row">The row which contain data mapped with F6tRampConfigTableHeader
        /// enumeration.</param>
        /// 
        public F6tRampConfigurationData(DataRow row, EF6tTestType testType)
            : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            this.LoadFromDataRow(row, testType);
        }

        #region Protected Methods

        protected void LoadFromDataRow(DataRow row, EF6tTestType testType)
        {
            if (row != null)
            {
                this.RampId = ReadRowInt(row, 0);
                this.RampFunctionType = ReadRowString(row, 2);
                this.PredefinedConfigIndex = F6tHelper.GetPredefinedConfigIndex(ReadRowInt(row, 3), testType);
                this.NoOfRamps = ReadRowByte(row, 4);
                this.WithTimer = ReadRowByte(row, 6);
                this.LRConstant = ReadRowDouble(row, 15);
                this.LRConstantFormula = ReadRowFormula(row, 16);
                // RampTestType and RampType must be read before the helper methods run, because
                // the three Get methods below depend on them.
                this.RampTestType = ReadRowByte(row, 17);
                this.RampType = ReadRowByte(row, 18);
                //Error type
                this.ErrorType = ReadRowByte(row, 13) == 1 ? ETolerance.Percent : ETolerance.Ms;
                //Time unit
                this.TimeUnit = F6tHelper.GetTimeUnitInEnum(ReadRowByte(row, 5));
                // Column 22 holds the instrument name; an exact match on "F6150A" is required.
                this.IsF6150A = ReadRowString(row, 22) == "F6150A";
                
                //Action value type
                GetActionType(this.RampFunctionType, out _actionType);
                this.ActionType = _actionType;
                //Vary Type.
                GetVaryType(this.RampFunctionType, out _varyType, out _canVarySource);
                this.VaryType = _varyType;
                this.CanVarySource = _canVarySource;

                this.RampMode = GetRampMode(RampFunctionType, RampType, this.NoOfRamps, this.WithTimer);

                // Column 3 also drives PredefinedConfigIndex, and its code 99 marks tests supplied
                // by SV sources only.
                this.InstrumentIs6300 = InstIs6300 (ReadRowByte(row, 3), testType);
                this.IsSVSourcesOnly = ReadRowByte(row, 3) == 99;
                // Three channels is the default bank size; only an F6150A that is not 6300-class
                // has two.
                this.InstrumentBankSize = 3;
                if (ReadRowString(row, 22) == "F6150A" && InstrumentIs6300 == false)
                {
                    this.InstrumentBankSize = 2;
                }
            }
        }

        /// <summary>
        /// Takes the action from the first two characters of the function type. Without a function
        /// type, RampTestType 0 or 11 means a phase trip and every other value means none.
        /// </summary>
        private void GetActionType(String sFunctionType, out EActionType eActionType)
        {
            if (string.IsNullOrEmpty(sFunctionType))
            {
                eActionType = (this.RampTestType == 11 || this.RampTestType == 0) ? EActionType.PhaseTrip : EActionType.None;
            }
            else
            {
                // The function type must have at least two characters and start with digits, or
                // Substring or ToByte throws.
                Byte rampFunctionType = Convert.ToByte(sFunctionType.Substring(0, 2));
                switch (rampFunctionType)
                {
                    case 0:
                        eActionType = EActionType.Trip;
                        break;
                    case 1:
                    case 11:
                        eActionType = EActionType.Reclose;
                        break;
                    case 20:
                    case 21:
                        eActionType = EActionType.Relay;
                        break;
                    default:
                        eActionType = EActionType.Time;
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the varied quantity and source from the first two characters of the function type,
        /// using the same codes as GetActionType.
        /// </summary>
        private void GetVaryType(String sFunctionType, out EVaryType eVaryType, out ECanVarySource eCanVarySrc)
        {
            if (string.IsNullOrEmpty(sFunctionType))
            {
                if (this.RampTestType == 11 || this.RampTestType == 0)
                {
                    eVaryType = EVaryType.Phase; eCanVarySrc = ECanVarySource.U12U23U31;
                }
                else
                {
                    eVaryType = EVaryType.Amplitude; eCanVarySrc = ECanVarySource.IAB;
                }
            }
            else
            {
                Byte rampFunctionType = Convert.ToByte(sFunctionType.Substring(0, 2));
                switch (rampFunctionType)
                {
                    case 0:
                        eVaryType = EVaryType.Amplitude; eCanVarySrc = ECanVarySource.U12U23U31; break;
                    case 1:
                        eVaryType = EVaryType.Phase; eCanVarySrc = ECanVarySource.U12U23U31; break;
                    case 11:
                        eVaryType = EVaryType.Phase; eCanVarySrc = ECanVarySource.Test; break;
                    case 20:
                    case 21:
                        eVaryType = EVaryType.Freq; eCanVarySrc = ECanVarySource.UAB; break;

                    default: 
                        eVaryType = EVaryType.Amplitude; eCanVarySrc = ECanVarySource.Test;break;
                }
                
            }
        }

        /// <summary>
        /// Maps the whole function type string to a ramp mode. The rampType values 1 and 2 override
        /// the other inputs in the magnitude and frequency groups.
        /// </summary>
        private ERampMode GetRampMode(string functionType, byte rampType,
            byte noOfRamps, byte timerEnabled)
        {
            if (string.IsNullOrEmpty(functionType))
            {
                if (this.RampTestType == 11 || this.RampTestType == 0)
                    return ERampMode.UsePredefinedPhaseConfiguration;
                else
                    return ERampMode.Magnitude;
            }
            else
            {
                // The entire string is parsed here, not just the first two characters, so it must
                // be a number from 0 to 255 or ToByte throws; the cases are written in
                // hexadecimal, for example 0x64 is 100.
                switch (Convert.ToByte(functionType))
                {
                    case 0x00:
                    case 0x0A:
                    case 0x64:
                    case 0x6E:
                        switch (rampType)
                        {
                            case 1: return ERampMode.Asymetrical;
                            case 2: return ERampMode.Symetrical;
                            default: return
                                   noOfRamps == 2 ? ERampMode.TripAsymetrical : ERampMode.UsePredefinedMagnitudeConfiguration;

                        }

                    case 0x01:
                    case 0x65:
                        return ERampMode.ReclosingMagnitude;
                    case 0xC8:
                    case 0xD2:
                        switch (rampType)
                        {
                            case 1: return ERampMode.Asymetrical;
                            case 2: return ERampMode.Symetrical;
                            // An enabled timer takes priority over the number of ramps.
                            default: return timerEnabled == 1 ? ERampMode.TestDuration :
                                   (noOfRamps == 2 ? ERampMode.TripAsymetrical : ERampMode.UsePredefinedMagnitudeConfiguration);
                        }

                    case 0xC9:
                    case 0xD3:
                        // Both branches give TestDuration except when the timer is off and there
                        // are exactly two ramps, which gives TestDurationConstant.
                        return timerEnabled == 1 ? ERampMode.TestDuration :
                               (noOfRamps == 2 ? ERampMode.TestDurationConstant : ERampMode.TestDuration);
                    default:
                        return ERampMode.UsePredefinedMagnitudeConfiguration;
                }
            }
        }
        #endregion
    }
}
