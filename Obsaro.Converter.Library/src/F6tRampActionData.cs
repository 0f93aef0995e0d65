using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One ramp action step, read from one row of the ramp action table.
    /// </summary>
    public class F6tRampActionData : F6tDbData
    {        
        /// <summary>
        /// Initializes a new instance of the F6tRampActionData class.
        /// </summary>
        /// <param name="row">The row which contain data mapped with F6tRampActionTableHeader
        /// enumeration.</param>
        public F6tRampActionData(DataRow row, Boolean bIsF6TesTVer4)
            : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            this.LoadFromDataRow(row, bIsF6TesTVer4);
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the ramp detail id.
        /// </summary>
        public Int32 RampDetailId { get; set; }
        
        /// <summary>
        /// Gets or sets the range finding off set.
        /// </summary>
        public Double OffSet { get; set; }

        /// <summary>
        /// Gets or sets the range finding off set duaration.
        /// </summary>
        public Double OffSetDuration { get; set; }

        /// <summary>
        /// Gets or sets the prefault timer duration for initial value.
        /// </summary>
        public Double Initial { get; set; }

        /// <summary>
        /// Gets or sets the fault pulse duration time for pulse.
        /// </summary>
        public Double PulseDuration { get; set; }

        /// <summary>
        /// Gets or sets the delta signal.
        /// </summary>
        public Double DeltaSignal { get; set; }

        /// <summary>
        /// Gets or sets the minimum amount of the time to spend at the initial value.
        /// </summary>
        public Double DeltaTime { get; set; }

        /// <summary>
        /// Gets or sets the maximum delta signal.
        /// </summary>
        public Double SignalLimit { get; set; }

        /// <summary>
        /// Gets or sets the minimum amount of time to wait before power up and start pulse.
        /// </summary>
        public Double WaitTime { get; set; }

        /// <summary>
        /// Gets or sets the pick up direction of delta signal 2.
        /// </summary>
        public Double DeltaSignal2 { get; set; }

        /// <summary>
        /// Gets or sets the pick up direction of delta time 2.
        /// </summary>
        public Double DeltaTime2 { get; set; }

        /// <summary>
        /// Gets or sets the pick up rate2 for delta signal 2.
        /// </summary>
        public Double SignalLimit2 { get; set; }

        /// <summary>
        /// Gets or sets the delay time.
        /// </summary>
        public Double DelayTime { get; set; }

        /// <summary>
        /// Gets or sets the delay duration.
        /// </summary>
        public Double DelayDuration { get; set; }

        /// <summary>
        /// Gets or sets the off set formula.
        /// </summary>
        public String OffSetFormula { get; set; }

        /// <summary>
        /// Gets or sets the off set duration formula.
        /// </summary>
        public String OffSetDurationFormula { get; set; }

        /// <summary>
        /// Gets or sets the initial formula.
        /// </summary>
        public String InitialFormula { get; set; }

        /// <summary>
        /// Gets or sets the pulse duration formula.
        /// </summary>
        public String PulseDurationFormula { get; set; }

        /// <summary>
        /// Gets or sets the delta signal formula.
        /// </summary>
        public String DeltaSignalFormula { get; set; }

        /// <summary>
        /// Gets or sets the delta time formula.
        /// </summary>
        public String DeltaTimeFormula { get; set; }

        /// <summary>
        /// Gets or sets the signal limit formula.
        /// </summary>
        public String SignalLimitFormula { get; set; }

        /// <summary>
        /// Gets or sets the wait time formula.
        /// </summary>
        public String WaitTimeFormula { get; set; }

        /// <summary>
        /// Gets or sets the delta signal 2 formula.
        /// </summary>
        public String DeltaSignal2Formula { get; set; }

        /// <summary>
        /// Gets or sets the delta time 2 formula.
        /// </summary>
        public String DeltaTime2Formula { get; set; }

        /// <summary>
        /// Gets or sets the signal limit 2 formula.
        /// </summary>
        public String SignalLimit2Formula { get; set; }

        /// <summary>
        /// Gets or sets the delay time formula.
        /// </summary>
        public String DelayTimeFormula { get; set; }

        /// <summary>
        /// Gets or sets the delay duration formula.
        /// </summary>
        public String DelayDurationFormula { get; set; }

        /// <summary>
        /// Gets or sets the prefault duration.
        /// </summary>
        public Double PrefaultDuration { get; set; }

        /// <summary>
        /// Gets or sets the rate of frequency.
        /// </summary>
        public String RateOfFreqency { get; set; }

        /// <summary>
        /// Gets or sets the rate of frequency formula.
        /// </summary>
        public String RateOfFreqencyFormula { get; set; }

        /// <summary>
        /// Gets or sets the rate of voltage.
        /// </summary>
        public String RateOfVoltage { get; set; }

        /// <summary>
        /// Gets or sets the rate of voltage formula.
        /// </summary>
        public String RateOfVoltageFormula { get; set; }

        /// <summary>
        /// Gets or sets the prefault duration formula.
        /// </summary>
        public String PrefaultDurationFormula { get; set; }

        /// <summary>
        /// Gets or sets the sense condition.
        /// </summary>
        public String SenseCondtion { get; set; }

        /// <summary>
        /// Gets or sets the trigger LI receptacle.
        /// </summary>
        public String Trigger { get; set; }

        /// <summary>
        /// Gets or sets the LO Receptacle.
        /// </summary>
        public String LOName { get; set; }

        /// <summary>
        /// Gets or sets the Triger Name.
        /// </summary>
        public String TriggerName { get; set; }

        /// <summary>
        /// Input type derived from SenseCondtion after the row is read.
        /// </summary>
        public String InputType { get; set; }

        /// <summary>
        /// This is never set while loading, so it stays false unless a caller assigns it.
        /// </summary>
        public Boolean IsSVSourceAction { get; set; }
        #endregion

        #region Protocted Methods

        protected void LoadFromDataRow(DataRow row, Boolean bIsF6TesTVer4)
        {
            if (row != null)
            {
                this.RampDetailId = ReadRowInt(row, 0);
                this.OffSet = ReadRowDouble(row, 2);
                this.OffSetDuration = ReadRowDouble(row, 3);
                this.Initial = ReadRowDouble(row, 4);
                this.PulseDuration = ReadRowDouble(row, 5);
                this.DeltaSignal = ReadRowDouble(row, 6);
                this.DeltaTime = ReadRowDouble(row, 7);
                this.SignalLimit = ReadRowDouble(row, 8);
                this.WaitTime = ReadRowDouble(row, 9);
                this.DeltaSignal2 = ReadRowDouble(row, 10);
                this.DeltaTime2 = ReadRowDouble(row, 11);
                this.SignalLimit2 = ReadRowDouble(row, 12);
                // Columns 13 to 18 and 32 to 34 are not read as values here. Columns 16 and 17 are
                // read further down for the sense condition and the trigger.
                this.DelayTime = ReadRowDouble(row, 19);
                this.DelayDuration = ReadRowDouble(row, 20);
                this.OffSetFormula = ReadRowFormula(row, 21);
                this.OffSetDurationFormula = ReadRowFormula(row, 22);
                this.InitialFormula = ReadRowFormula(row, 23);
                this.PulseDurationFormula = ReadRowFormula(row, 24);
                this.DeltaSignalFormula = ReadRowFormula(row, 25);
                this.DeltaTimeFormula = ReadRowFormula(row, 26);
                this.SignalLimitFormula = ReadRowFormula(row, 27);
                this.WaitTimeFormula = ReadRowFormula(row, 28);
                this.DeltaSignal2Formula = ReadRowFormula(row, 29);
                this.DeltaTime2Formula = ReadRowFormula(row, 30);
                this.SignalLimit2Formula = ReadRowFormula(row, 31);         
                this.DelayTimeFormula = ReadRowFormula(row, 35);
                this.DelayDurationFormula = ReadRowFormula(row, 36);                
                // A blank prefault duration cell becomes 0 rather than being parsed.
                this.PrefaultDuration = ReadRowString(row, 37) == string.Empty ? 0 : ReadRowDouble(row, 37);     
                this.RateOfFreqency = ReadRowString(row, 38);  
                this.RateOfFreqencyFormula = ReadRowFormula(row, 39); 
                this.RateOfVoltage = ReadRowString(row, 40);
                this.RateOfVoltageFormula = ReadRowFormula(row, 41);
                this.PrefaultDurationFormula = ReadRowFormula(row, 42);
                this.TriggerName = ReadRowString(row, 43);

                this.SenseCondtion = GetSenseConditionRamp(ReadRowByte(row, 16));
                // "LN" and "GN" are passed through as given, and the flag selects how the version
                // 4 format is handled.
                this.Trigger = GetLIOrLOName(ReadRowString(row, 17), "LN", 
                    "GN", bIsF6TesTVer4);
                
                // This must follow the sense condition line, because the input type is derived
                // from it.
                this.InputType = this.GetInputType(this.SenseCondtion);
            }
        }
        #endregion
    }
}
