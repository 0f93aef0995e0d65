/*
 * Holds the main settings of a Wavesim test: id, simulation type, time unit, CT direction and
 * instrument details. Column 5 is read three ways: mapped to a predefined config index, passed to
 * InstIs6300 with the test type, and compared with 99 to flag SV-only sources.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
	public class F6tWavesimMainData : F6tDbData
	{
        public F6tWavesimMainData(DataRow row, EF6tTestType testType)
        {
            this.LoadFromDataRow(row, testType);
        }
        public Int32 WavesimId { get; set; }
        public Byte TimeUnit { get; set; }
        public Byte TypeOfSim { get; set; }
        public Obsaro.F6.Model.ECTDirection CTStartPoint { get; set; }
        public bool InstrumentIs6300 { get; set; }
        public bool IsSVSourcesOnly { get; set; }
        public int PredefinedConfigIndex { get; set; }
        public int InstrumentBankSize { get; set; }

        protected void LoadFromDataRow(DataRow row, EF6tTestType testType)
        {
            if(row != null)
            {
                this.WavesimId = this.ReadRowInt(row, 0);
                this.TypeOfSim = this.ReadRowByte(row, 2);
                this.TimeUnit = this.ReadRowByte(row, 3);
                // Only 0 gives NEUTRALTOLINE; every other byte gives WIRETONEUTRAL.
                this.CTStartPoint = this.ReadRowByte(row, 4) == 0 ? global::Obsaro.F6.Model.ECTDirection.NEUTRALTOLINE : global::Obsaro.F6.Model.ECTDirection.WIRETONEUTRAL;
                this.PredefinedConfigIndex = F6tHelper.GetPredefinedConfigIndex(this.ReadRowInt(row, 5), EF6tTestType.Wavesim);
                this.InstrumentIs6300 = this.InstIs6300(this.ReadRowByte(row, 5), testType);
                this.IsSVSourcesOnly = this.ReadRowByte(row, 5) == 99;

                // The bank size is fixed at 3 here; with a null row it stays 0.
                this.InstrumentBankSize = 3;
            }
        }
	}
}
