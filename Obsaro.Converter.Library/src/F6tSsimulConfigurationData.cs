/*
 * Holds the configuration of a Ssimul test: id, time unit, run mode, CT star point,
 * shared-frequency flag and instrument details. Column 3 is read three ways: mapped through
 * F6tHelper.GetPredefinedConfigIndex, compared with 99 to flag SV-only sources, and passed to
 * InstIs6300. The model text in column 7 sets IsF6150A and the bank size.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tSsimulConfigurationData : F6tDbData
    {
        public F6tSsimulConfigurationData(DataRow row, EF6tTestType testType)
        {
            this.LoadFromDataRow(row, testType);
        }
        public int SsimulId { get; set; }
        public Byte TimeUnit { get; set; }
        public Byte RunMode { get; set; }
        public Byte CTStarPoint { get; set; }
        public bool SameFreAllStates { get; set; }
        public int InstrumentBankSize { get; set; }
        public int PredefinedConfigIndex { get; set; }
        public bool InstrumentIs6300 { get; set; }
        public bool IsSVSourcesOnly { get; set; } 
        public bool IsF6150A { get; set; }

        protected void LoadFromDataRow(DataRow row, EF6tTestType testType)
        {
            if(row != null)
            {
                this.SsimulId = this.ReadRowInt(row, 0);
                this.TimeUnit = this.ReadRowByte(row, 2);
                // The config index is always mapped as EF6tTestType.Ssimul; the testType argument
                // is used only by InstIs6300 below.
                this.PredefinedConfigIndex = F6tHelper.GetPredefinedConfigIndex(this.ReadRowInt(row, 3), EF6tTestType.Ssimul);
                
                this.SameFreAllStates = this.ReadRowBoolean(row, 4);
                this.RunMode = this.ReadRowByte(row, 5);
                this.CTStarPoint = this.ReadRowByte(row, 6);

                this.IsF6150A = this.ReadRowString(row, 7) == "F6150A";
                this.IsSVSourcesOnly = this.ReadRowByte(row, 3) == 99;
                this.InstrumentIs6300 = this.InstIs6300(this.ReadRowByte(row, 3), testType);

                // The bank size is 3 unless the model text in column 7 matches the literal and the
                // instrument is not a 6300, in which case it is 2.
                this.InstrumentBankSize = 3;
                if(this.ReadRowString(row, 7) == "F6150A")
                {
                    if(!this.InstrumentIs6300)
                    {
                        this.InstrumentBankSize = 2;
                    }
                }
            }
        }
    }
}
