/*
 * Holds one source of a ramp test: its name, fault and prefault amplitude, phase and frequency,
 * and their formulas. LoadFromDataRow copies columns by position and renames the source through
 * F6tHelper.GetNewSourceName. It then decodes marker values in the fault amplitude, phase and
 * frequency into action enums and plain numbers. The decoding runs even without a row, and then
 * the zero defaults become FixValue actions with zero values.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    public class F6tRampSourceData : F6tDbData
    {
        /// <summary>
        /// Scratch targets for the out parameters of the action helpers; each value is copied into
        /// the matching public property right after the call.
        /// </summary>
        double _amplitude;
        double _phase;
        Obsaro.F6.Model.EAmplitudeAction _amplAction;
        Obsaro.F6.Model.EPhaseAction _phaseAction;
        public F6tRampSourceData(DataRow row, int ixPerdefinedConfig, string sPhaseNamesString, bool bIsF6150A)
        {
            LoadFromDataRow(row, ixPerdefinedConfig, sPhaseNamesString, bIsF6150A);
        }
        public Byte OrderNo { get; set; }
        public int SourceIndex { get; set; }
        public double FaultAmplitude { get; set; }
        public double FaultPhaseAngle { get; set; }
        public double FaultFrequency { get; set; }
        public double PrefaultAmplitude { get; set; }
        public double PrefaultPhaseAngle { get; set; }
        public double PrefaultFrequency { get; set; }
        public string SourceName { get; set; }
        public string FaultAmplFormula { get; set; }
        public string FaultPhaseFormula { get; set; }
        public string FaultFrequencyFormula { get; set; }
        public string PrefaultAmplFormula { get; set; }
        public string PrefaultPhaseFormula { get; set; }
        public string PrefaultFrequencyFormula { get; set; }
        public Obsaro.F6.Model.EAmplitudeAction AmplitudeAction { get; set; }
        public Obsaro.F6.Model.EPhaseAction PhaseAction { get; set; }
        public Obsaro.F6.Model.EFrequencyAction FrequencyAction { get; set; }

        protected void LoadFromDataRow(DataRow row, int ixPerdefinedConfig, string sPhaseNamesString, bool bIsF6150A)
        {
            if(row != null)
            {
                this.OrderNo = this.ReadRowByte(row, 1);
                this.SourceName = this.ReadRowString(row, 2);
                this.FaultAmplitude = this.ReadRowDouble(row, 3);
                this.FaultPhaseAngle = this.ReadRowDouble(row, 4);
                this.FaultFrequency = this.ReadRowDouble(row, 5);
                this.SourceIndex = this.ReadRowInt(row, 6);
                this.FaultAmplFormula = this.ReadRowFormula(row, 7);
                this.FaultPhaseFormula = this.ReadRowFormula(row, 8);
                this.FaultFrequencyFormula = this.ReadRowFormula(row, 9);
                // When a prefault column's text is empty the value is 0 and the column is not
                // parsed as a number; columns 12 and 14 use the same check.
                this.PrefaultAmplitude = this.ReadRowString(row, 10) == string.Empty ? 0 : this.ReadRowDouble(row, 10);
                this.PrefaultAmplFormula = this.ReadRowFormula(row, 11);
                this.PrefaultPhaseAngle = this.ReadRowString(row, 12) == string.Empty ? 0 : this.ReadRowDouble(row, 12);
                this.PrefaultPhaseFormula = this.ReadRowFormula(row, 13);
                this.PrefaultFrequency = this.ReadRowString(row, 14) == string.Empty ? 0 : this.ReadRowDouble(row, 14);
                this.PrefaultFrequencyFormula = this.ReadRowFormula(row, 15);

                // The renaming uses SourceIndex, so column 6 must be read before this call. The
                // name from column 2 is passed in and then replaced.
                this.SourceName = F6tHelper.GetNewSourceName(this.SourceName, this.SourceIndex, ixPerdefinedConfig, sPhaseNamesString, bIsF6150A);
            }

            // Decoding overwrites FaultAmplitude and FaultPhaseAngle with the decoded numbers, so
            // their raw marker values are gone after loading. FaultFrequency is not rewritten;
            // only its action is derived.
            this.GetAmplitudeAction(this.FaultAmplitude, out _amplAction, out _amplitude);
            this.FaultAmplitude = _amplitude;
            this.AmplitudeAction = _amplAction;
            this.GetPhaseAction(this.FaultPhaseAngle, out _phaseAction, out _phase);
            this.FaultPhaseAngle = _phase;
            this.PhaseAction = _phaseAction;
            this.FrequencyAction = this.GetFrequencyAction(this.FaultFrequency);
        }
        /// <summary>
        /// Decodes a stored amplitude. Exactly -99999 means HoldLast with value 0. Anything below
        /// -1000000 means Multiplier, with the factor found by dropping the sign and subtracting
        /// 1000000. Everything else is a FixValue. For example, -1000002.5 gives Multiplier 2.5,
        /// while exactly -1000000 is a FixValue of -1000000.
        /// </summary>
        private void GetAmplitudeAction(double amplitude, out Obsaro.F6.Model.EAmplitudeAction amplAction, out double amplValue)
        {
            if (amplitude == -99999d)
            {
                amplAction = global::Obsaro.F6.Model.EAmplitudeAction.HoldLast;
                amplValue = 0;
                return;
            }

            if (amplitude < -1000000)
            {
                amplAction = global::Obsaro.F6.Model.EAmplitudeAction.Multiplier;
                double ampl = Math.Abs(amplitude);
                amplValue = ampl - 1000000;
                return;
            }

            amplValue = amplitude;
            amplAction = global::Obsaro.F6.Model.EAmplitudeAction.FixValue;
        }
        /// <summary>
        /// The value -99999 means hold the last phase. Any value above 360
        /// is an offset, found by subtracting 1000000. For example, 1000030 gives an offset of 30
        /// and 1000 gives -999000. Exactly 1000000 gives an offset of zero.
        /// </summary>
        private void GetPhaseAction(double phase, out Obsaro.F6.Model.EPhaseAction phaseAction, out double phaseVal)
        {
            if (phase == -99999d)
            {
                phaseAction = global::Obsaro.F6.Model.EPhaseAction.HoldLast;
                phaseVal = 0;
                return;
            }

            // Values at or below 360, such as 360 itself or -90, skip both offset branches and
            // stay a FixValue.
            if (phase > 360 && phase < 1000000)
            {
                phaseVal = phase - 1000000;
                phaseAction = Obsaro.F6.Model.EPhaseAction.Offset;
                return;
            }

            if (phase > 360 && phase >= 1000000)
            {
                phaseVal = phase - 1000000;
                phaseAction = Obsaro.F6.Model.EPhaseAction.Offset;
                return;
            }

            phaseVal = phase;
            phaseAction = global::Obsaro.F6.Model.EPhaseAction.FixValue;
        }
        /// <summary>
        /// Only the exact value -99999 means HoldLast; every other frequency, including 0, is a
        /// FixValue.
        /// </summary>
        private Obsaro.F6.Model.EFrequencyAction GetFrequencyAction(double frequency)
        {
            if (frequency == -99999d)
            {
                return global::Obsaro.F6.Model.EFrequencyAction.HoldLast;
            }

            return global::Obsaro.F6.Model.EFrequencyAction.FixValue;
        }
    }
}
