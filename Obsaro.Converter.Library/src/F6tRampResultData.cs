/*
 * Holds one ramp test result row: expected and actual values, tolerances, error, evaluation text
 * and formulas. LoadFromDataRow copies columns by position, then turns raw codes into model
 * values. The evaluation byte becomes a word, the expected and actual numbers become result enums,
 * and the tolerance columns pass through ConvertTolerance.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tRampResultData : F6tDbData
    {
        public F6tRampResultData(DataRow row)
        {
            LoadFromDataRow(row);
        }
        public double Expected { get; set; }
        public double MinusTolerance { get; set; }
        public double PlusTolerance { get; set; }
        public double Actual { get; set; }
        public double Error { get; set; }
        public double ActualFrequency { get; set; }
        public double ActualVF { get; set; }
        public double ActualOpQuantity { get; set; }
        public double ExpectedVoltage { get; set; }
        public double ExpectedFrequency { get; set; }
        public string TestObjective { get; set; }
        public string Eval { get; set; }
        public string ExpectedFormula { get; set; }
        public string MinusToleranceFormula { get; set; }
        public string PlusToleranceFormula { get; set; }
        public Byte TestStatus { get; set; }

        public Obsaro.F6.Model.EResultOperation ResultOperation { get; set; }
        public Obsaro.F6.Model.EResultExpected ResultExpected { get; set; }
        protected void LoadFromDataRow(DataRow row)
        {
            if(row != null)
            {
                this.TestObjective = this.ReadRowString(row, 1);
                this.Expected = this.ReadRowDouble(row, 2);
                this.Actual = this.ReadRowDouble(row, 5);
                this.Error = this.ReadRowDouble(row, 6);
                // This string read of column 7 is replaced further down by ConvertEval, which
                // reads the same column as a byte.
                this.Eval = this.ReadRowString(row, 7);
                this.ActualFrequency = this.ReadRowDouble(row, 8);
                this.ExpectedFormula = this.ReadRowFormula(row, 9);
                this.MinusToleranceFormula = this.ReadRowFormula(row, 10);
                this.PlusToleranceFormula = this.ReadRowFormula(row, 11);
                this.ActualVF = this.ReadRowDouble(row, 12);
                this.TestStatus = this.ReadRowByte(row, 13);
                this.ActualOpQuantity = this.ReadRowDouble(row, 14);
                this.Eval = this.ConvertEval(this.ReadRowByte(row, 7));
                // These conversions use Actual and Expected, so they must come after the reads of
                // columns 5 and 2. Convert.ToInt32 rounds to the nearest integer with ties to
                // even, so 1.5 and 2.5 both become 2.
                this.ResultOperation = this.ConvertActualResult(Convert.ToInt32(this.Actual));
                this.ResultExpected = this.ConvertExpectedResult(Convert.ToInt32(this.Expected));
                this.MinusTolerance = this.ConvertTolerance(this.ReadRowDouble(row, 3));
                this.PlusTolerance = this.ConvertTolerance(this.ReadRowDouble(row, 4));
            }
        }
        /// <summary>
        /// Maps the stored evaluation code to its label. Codes 0 to 4 give Fail, Pass, Op, NoOp and
        /// Src, and any other byte, such as 5, gives an empty string.
        /// </summary>
        private String ConvertEval(Byte eval)
        {
            switch (eval)
            {
                case 0: return "Fail"; 
                case 1: return "Pass";
                case 2: return "Op";
                case 3: return "NoOp";
                case 4: return "Src";
                default: return string.Empty;
            }
        }
    }
}
