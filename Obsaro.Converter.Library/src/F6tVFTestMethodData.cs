/*
 * Holds the test method settings for a voltage and frequency characteristic test, read from one
 * DataRow by position. The phase-to-phase fault voltage is derived from the stored
 * phase-to-neutral value.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tVFTestMethodData : F6tDbData
    {
        public F6tVFTestMethodData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public Obsaro.F6.Model.EVFCharTestMethod TestMethod { get; set; }
        public Obsaro.F6.Model.EVfCharLimitType LimitType { get; set; }
        public double LimitM { get; set; }
        public double FaultVoltagePhN { get; set; }
        public double FaultVoltagePhPh { get; set; }
        public string LimitMFormula { get; set; }
        public string FaultVoltagePhNFormula { get; set; }

        private void LoadFromDataRow(DataRow row)
        {
            if(row != null)
            {
                this.LimitM = this.ReadRowDouble(row, 3);
                this.FaultVoltagePhN = this.ReadRowDouble(row, 5);
                // Multiplying by √3 turns 63.51 phase-to-neutral into about 110 phase-to-phase.
                this.FaultVoltagePhPh = this.ReadRowDouble(row, 5) * Math.Sqrt(3);
                this.LimitMFormula = this.ReadRowString(row, 6);
                this.FaultVoltagePhNFormula = this.ReadRowString(row, 7);
                
                // Column 2 is compared as an exact double. 2 gives ROCOFLike, 1 gives
                // FrequencyLike, and anything else, such as 1.5, gives VoltageLike.
                this.TestMethod = this.ReadRowDouble(row, 2) == 2 ? global::Obsaro.F6.Model.EVFCharTestMethod.ROCOFLike : ReadRowDouble(row, 2) == 1 ? global::Obsaro.F6.Model.EVFCharTestMethod.FrequencyLike : global::Obsaro.F6.Model.EVFCharTestMethod.VoltageLike;
                // Only exactly 1 gives Lock; every other value gives Free.
                this.LimitType = this.ReadRowDouble(row, 4) == 1 ? global::Obsaro.F6.Model.EVfCharLimitType.Lock : global::Obsaro.F6.Model.EVfCharLimitType.Free;
            }
        }

    }
}
