using System;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.F6.Util;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents F6Test Waveform Measurements.
    /// </summary>
    public class F6tWavesimMeasurementData : F6tDbData
    {
        /// <summary>
        /// Creates an instance of F6tWavesimMeasurementData object.
        /// </summary>
        /// <param name="row">Data Row</param>
        /// <param name="bIsF6TesTVer4">Flag for F6Test 4.0 DB</param>
        public F6tWavesimMeasurementData(DataRow row, bool bIsF6TesTVer4)
        {
            // The version flag changes only how the trigger name is resolved. All column positions
            // are the same for both database versions.
            LoadFromDataRow(row, bIsF6TesTVer4);
        }

        /// <summary>
        /// Gets or sets MeasurementId.
        /// </summary>
        public int MeasurementId { get; set; }

        /// <summary>
        /// Gets or sets Timer No.
        /// </summary>
        public int TimerNo { get; set; }

        /// <summary>
        /// Gets or sets Timer Name.
        /// </summary>
        public string TimerName { get; set; }

        /// <summary>
        /// Gets or sets Trigger.
        /// </summary>
        public string Trigger { get; set; }

        /// <summary>
        /// Gets or sets Input No.
        /// </summary>
        public string InputNo { get; set; }

        /// <summary>
        /// Gets or sets Start Sample.
        /// </summary>
        public double StartSample { get; set; }

        /// <summary>
        /// Gets or sets Expected Time.
        /// </summary>
        public double Expected { get; set; }

        /// <summary>
        /// Gets or sets MinusTolerance.
        /// </summary>
        public double MinusTolerance { get; set; }

        /// <summary>
        /// Gets or sets PlusTolerance.
        /// </summary>
        public double PlusTolerance { get; set; }

        /// <summary>
        /// Gets or sets Input Type.
        /// </summary>
        public string InputType { get; set; }

        /// <summary>
        /// Gets or sets Sense Condition.
        /// </summary>
        public string SenseCondition { get; set; }

        /// <summary>
        /// Gets or sets Expected Time Formula.
        /// </summary>
        public string ExpectedFormula { get; set; }

        /// <summary>
        /// Gets or sets Minus Tolerance Formula.
        /// </summary>
        public string MinusToleranceFormula { get; set; }

        /// <summary>
        /// Gets or sets Plus Tolerance Formula.
        /// </summary>
        public string PlusToleranceFormula { get; set; }

        /// <summary>
        /// Gets or sets Test Status.
        /// </summary>
        public byte TestStatus { get; set; }

        /// <summary>
        /// Gets or sets Result Expect.
        /// </summary>
        public EResultExpected ResultExpected { get; set; }

        /// <summary>
        /// Loads data from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        /// <param name="bIsF6TesTVer4">Flag for F6Test 4.0 DB</param>
        protected void LoadFromDataRow(DataRow row, bool bIsF6TesTVer4)
        {
            if (row != null)
            {
                MeasurementId = ReadRowInt(row, 0);
                TimerNo = ReadRowInt(row, 2);
                TimerName = ReadRowString(row, 3);
                // The trigger text is resolved through GetLIOrLOName using the LN/GN prefixes, and
                // the result depends on the database version.
                Trigger = GetLIOrLOName(ReadRowString(row, 4), "LN", "GN", bIsF6TesTVer4);
                InputNo = ReadRowString(row, 5);
                SenseCondition = GetSenseCondition(ReadRowByte(row, 6));
                StartSample = ReadRowDouble(row, 7);
                Expected = ReadRowDouble(row, 8);
                // Both tolerances go through ConvertTolerance, and their formula columns are
                // stored unchanged.
                MinusTolerance = ConvertTolerance(ReadRowDouble(row, 9));
                PlusTolerance = ConvertTolerance(ReadRowDouble(row, 10));
                ExpectedFormula = ReadRowFormula(row, 11);
                MinusToleranceFormula = ReadRowFormula(row, 12);
                PlusToleranceFormula = ReadRowFormula(row, 13);
                TestStatus = ReadRowByte(row, 14);
                // Convert.ToInt32 rounds to the nearest even integer, so 2.5 gives 2 and 3.5 gives
                // 4. NaN or a value outside the int range throws OverflowException.
                ResultExpected = ConvertExpectedResult(Convert.ToInt32(Expected));
                // This line must follow the SenseCondition assignment, because the input type is
                // derived from it.
                InputType = GetInputType(SenseCondition);
            }
        }
    }

    /// <summary>
    /// Represents Waveform Measurement, ACTUAL result data.    
    /// </summary>
    public class F6tWavesimActualResultData : F6tDbData
    {
        /// <summary>
        /// Creates a new instance of F6tWavesimActualResultData object.
        /// </summary>
        /// <param name="row">Data Row</param>
        public F6tWavesimActualResultData(DataRow row)
        {
            // The row is loaded during construction.
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Gets or sets Test Defintion Id.
        /// </summary>
        public int TestDefinitionId { get; set; }

        /// <summary>
        /// Gets or sets Test No.
        /// </summary>
        public int TestNo { get; set; }

        /// <summary>
        /// Gets or sets TimerNo.
        /// </summary>
        public int TimerNo { get; set; }

        /// <summary>
        /// Gets or sets Actual value.
        /// </summary>
        public double Actual { get; set; }

        /// <summary>
        /// Gets or sets Error.
        /// </summary>
        public double Error { get; set; }

        /// <summary>
        /// Gets or sets Eval.
        /// </summary>
        public string Eval { get; set; }

        /// <summary>
        /// Gets or sets result operation.
        /// </summary>
        public EResultOperation ResultOperation { get; set; }

        /// <summary>
        /// There is no null check on the row here, unlike the other loaders. Column 0 is not read.
        /// </summary>
        private void LoadFromDataRow(DataRow row)
        {
            TestDefinitionId = ReadRowInt(row, 1);
            TestNo = ReadRowInt(row, 2);
            TimerNo = ReadRowInt(row, 3);
            Actual = ReadRowDouble(row, 4);
            Error = ReadRowDouble(row, 5);
            Eval = ReadRowString(row, 6);
            // The enum value is derived from Actual after rounding to the nearest even integer, so
            // 1.5 gives 2. NaN or an out-of-range value throws OverflowException.
            ResultOperation = ConvertActualResult(Convert.ToInt32(Actual));
        }
    }
}
