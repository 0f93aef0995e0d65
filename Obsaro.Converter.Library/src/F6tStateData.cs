/*
 * Holds one state of a Ssimul test: number, name, maximum duration, LR constant, trigger and
 * transition, plus their formulas. After the column reads, LoadFromDataRow turns the sense
 * condition code into text. It also resolves the transition trigger through GetLIOrLOName with the
 * LN and GN prefixes.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tStateData : F6tDbData
    {
        public F6tStateData(DataRow row, bool bIsF6TesTVer4)
        {
            this.LoadFromDataRow(row, bIsF6TesTVer4);
        }
        public int StateId { get; set; }
        public int StateNo { get; set; }
        public double MaxDuration { get; set; }
        public double LRConstant { get; set; }
        public string Name { get; set; }
        public string TransitionTrg { get; set; }
        public string LOName { get; set; }
        public string TriggerName { get; set; }
        public string SenseCondtion { get; set; }
        public string MaxDurationFromula { get; set; }
        public string LRConstantFormula { get; set; }

        protected void LoadFromDataRow(DataRow row, bool bIsF6TesTVer4)
        {
            if(row != null)
            {
                this.StateId = this.ReadRowInt(row, 0);
                this.StateNo = this.ReadRowInt(row, 2);
                this.Name = this.ReadRowString(row, 3);
                this.SenseCondtion = this.ReadRowString(row, 4);
                this.TransitionTrg = this.ReadRowString(row, 5);
                this.LOName = this.ReadRowString(row, 6);
                this.MaxDuration = this.ReadRowDouble(row, 7);
                this.TriggerName = this.ReadRowString(row, 9);
                this.LRConstant = this.ReadRowDouble(row, 10);
                this.MaxDurationFromula = this.ReadRowFormula(row, 11);
                this.LRConstantFormula = this.ReadRowFormula(row, 12);

                // The sense condition column holds a number as text, and Convert.ToByte parses it,
                // so 2 becomes byte 2. Non-numeric text throws FormatException, and values above
                // 255 throw OverflowException. Null or empty text is left as it is.
                if (!String.IsNullOrEmpty(this.SenseCondtion))
                {
                    this.SenseCondtion = this.GetSenseCondition(Convert.ToByte(this.SenseCondtion));
                }

                if (!String.IsNullOrEmpty(this.TransitionTrg))
                {
                    this.TransitionTrg = this.GetLIOrLOName(this.TransitionTrg, "LN", "GN", bIsF6TesTVer4);
                }
            }
        }
    }
}
