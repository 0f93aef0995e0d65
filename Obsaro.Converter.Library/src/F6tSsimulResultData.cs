/*
 * Holds one timer result of a Ssimul test: timer name, start state, stop input, expected and
 * actual times, tolerances, evaluation and formulas. LoadFromDataRow reads columns by position. It
 * then derives the start state name, the stop input name, the sense condition, the result enums
 * and the tolerances, and finally the input type.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tSsimulResultData : F6tDbData
    {
        public F6tSsimulResultData(DataRow row, bool bIsF6TesTVer4)
        {
            this.LoadFromDataRow(row, bIsF6TesTVer4);
        }
        public int TimerId { get; set; }
        public double MinusTolerance { get; set; }
        public double PlusTolerance { get; set; }
        public double Actual { get; set; }
        public double Error { get; set; }
        public double Expected { get; set; }
        public string TimerName { get; set; }
        public string Start { get; set; }
        public string Stop { get; set; }
        public string Eval { get; set; }
        public string SenseCondition { get; set; }
        public string ExpectedFormula { get; set; }
        public string MinusToleranceFormula { get; set; }
        public string PlusToleranceFormula { get; set; }
        public string TriggerName { get; set; }
        public string InputType { get; set; }
        public Byte TestStatus { get; set; }
        public Obsaro.F6.Model.EResultOperation ResultOperation { get; set; }
        public Obsaro.F6.Model.EResultExpected ResultExpected { get; set; }

        protected void LoadFromDataRow(DataRow row, bool bIsF6TesTVer4)
        {
            if(row != null)
            {
                this.TimerId = this.ReadRowInt(row, 0);
                this.TimerName = this.ReadRowString(row, 2);
                this.Expected = this.ReadRowDouble(row, 6);
                this.Actual = this.ReadRowDouble(row, 9);
                this.Error = this.ReadRowDouble(row, 10);
                // Eval keeps the raw text of column 11; here it is not mapped from a code.
                this.Eval = this.ReadRowString(row, 11);
                this.ExpectedFormula = this.ReadRowFormula(row, 13);
                this.MinusToleranceFormula = this.ReadRowFormula(row, 14);
                this.PlusToleranceFormula = this.ReadRowFormula(row, 15);
                this.TriggerName = this.ReadRowString(row, 16);
                this.TestStatus = this.ReadRowByte(row, 17);
                
                this.Start = this.GetStateName(this.ReadRowString(row, 4));
                // The stop column is resolved through GetLIOrLOName with the LN and GN prefixes
                // and the version flag given to the constructor.
                this.Stop = this.GetLIOrLOName(this.ReadRowString(row, 5), "LN", "GN", bIsF6TesTVer4);
                this.SenseCondition = this.GetSenseCondition(this.ReadRowByte(row, 12));
                // Convert.ToInt32 rounds halves to even, so an Actual of 0.5 yields 0 and 1.5
                // yields 2 before the enum mapping.
                this.ResultOperation = this.ConvertActualResult(Convert.ToInt32(this.Actual));
                this.ResultExpected = this.ConvertExpectedResult(Convert.ToInt32(this.Expected));
                this.MinusTolerance = this.ConvertTolerance(this.ReadRowDouble(row, 7));
                this.PlusTolerance = this.ConvertTolerance(this.ReadRowDouble(row, 8));

                // This line must come after SenseCondition is set, because the input type is
                // derived from that text.
                this.InputType = this.GetInputType(this.SenseCondition);
            }
        }
        /// <summary>
        /// Returns the text after the first hyphen, so 3-Fault gives Fault. With no hyphen, IndexOf
        /// gives -1 and Substring(0) returns the whole string.
        /// </summary>
        private string GetStateName(string startState)
        {
            int indexPosition = 0;

            indexPosition = startState.IndexOf('-');
            return startState.Substring(indexPosition + 1);
        }
    }
}
