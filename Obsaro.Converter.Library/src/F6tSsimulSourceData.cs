/*
 * Holds one source's amplitude, phase and frequency in one state of a Ssimul test, along with
 * their formulas. LoadFromDataRow copies columns 0 to 9 by position, then replaces the stored name
 * with the one from F6tHelper.GetNewSourceName.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tSsimulSourceData : F6tDbData
    {
        public F6tSsimulSourceData(DataRow row, int ixPerdefinedConfig, string sPhaseNamesString, bool bIsF6150A)
        {
            LoadFromDataRow(row, ixPerdefinedConfig, sPhaseNamesString, bIsF6150A);
        }
        public int StateId { get; set; }
        public int SourceId { get; set; }
        public int StateNo { get; set; }
        public double Amplitude { get; set; }
        public double PhaseAngle { get; set; }
        public double Frequency { get; set; }
        public int SourceIndex { get; set; }
        public string SourceName { get; set; }
        public string AmplFormula { get; set; }
        public string PhaseFormula { get; set; }
        public string FreqFormula { get; set; }

        protected void LoadFromDataRow(DataRow row, int ixPerdefinedConfig, string sPhaseNamesString, bool bIsF6150A)
        {
            if(row != null)
            {
                this.StateId = this.ReadRowInt(row, 0);
                this.SourceId = this.ReadRowInt(row, 1);
                this.SourceName = this.ReadRowString(row, 2);
                this.Amplitude = this.ReadRowDouble(row, 3);
                this.PhaseAngle = this.ReadRowDouble(row, 4);
                this.Frequency = this.ReadRowDouble(row, 5);
                this.SourceIndex = this.ReadRowInt(row, 6);
                this.AmplFormula = this.ReadRowFormula(row, 7);
                this.PhaseFormula = this.ReadRowFormula(row, 8);
                this.FreqFormula = this.ReadRowFormula(row, 9);

                // The new name depends on SourceIndex from column 6 and on the constructor's
                // config index, phase names and model flag, so this call must stay after the
                // column reads. A null row skips the renaming and leaves SourceName null.
                this.SourceName = F6tHelper.GetNewSourceName(this.SourceName, this.SourceIndex, ixPerdefinedConfig, sPhaseNamesString, bIsF6150A);
            }
        }
    }
}
