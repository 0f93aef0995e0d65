/*
 * Defines plain data holders used while converting. One is a tally of databases, relays, test
 * plans, tests, warnings, errors and skipped databases. Three matching holders each pair an action
 * enum with a numeric value and a formula text, for amplitude, phase and frequency.
 * RelayAttributes collects relay-wide settings, each with its own Defined flag. It compares
 * incoming values with the ones it holds (enums by equality, formula holders by formula text or by
 * value within a tolerance), and WriteRelayAttributesToRelay copies onto a Relay only those
 * attributes whose flag is set.
 */
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Read-only tally: the constructor sets all seven counts, and the class has only getters.
    /// </summary>
    public class RelayChildrenCount
    {
        int _dbCurrentCount = 1;
        int _relayCount = 0;
        int _testPlanCount = 0;
        int _testCount = 0;
        int _warningsCount = 0;
        int _errorsCount = 0;
        int _skippedDbCount = 0;

        public int DbCount
        {
            get { return _dbCurrentCount; }
        }

        public int RelayCount
        {
            get { return _relayCount; }
        }

        public int TestPlanCount
        {
            get { return _testPlanCount; }
        }

        public int TestCount
        {
            get { return _testCount; }
        }

        public int WarningsCount
        {
            get { return _warningsCount; }
        }

        public int ErrorsCount
        {
            get { return _errorsCount; }
        }

        public int SkippedDbCount
        {
            get { return _skippedDbCount; }
        }

        /// <summary>
        /// Every count is stored as given, with no check for negative values or for counts that
        /// disagree with each other.
        /// </summary>
        public RelayChildrenCount(int dbCurrentCount, int relayCount, int testPlanCount, int testCount, int warningsCount, int errorsCount, int skippedDbCount)
        {
            _dbCurrentCount = dbCurrentCount;
            _relayCount = relayCount;
            _testPlanCount = testPlanCount;
            _testCount = testCount;
            _warningsCount = warningsCount;
            _errorsCount = errorsCount;
            _skippedDbCount = skippedDbCount;
        }
    }

    /// <summary>
    /// The parameterless constructor leaves the formula as an empty string, while the
    /// three-argument constructor stores whatever text is passed, null included; all three members
    /// can still be changed later through their setters.
    /// </summary>
    public class AmplitudeActionType
    {
        EAmplitudeAction _enumAmplitudeActionType;
        double _amplitudeValue;
        private string _amplitudeFormula = string.Empty;

        public EAmplitudeAction enumAmplitudeActionType
        {
            set { _enumAmplitudeActionType = value; }
            get { return _enumAmplitudeActionType; }
        }

        public double AmplitudeValue
        {
            set { _amplitudeValue = value; }
            get { return _amplitudeValue; }
        }

        public string AmplitudeFormula
        {
            set { _amplitudeFormula = value; }
            get { return _amplitudeFormula; }
        }


        public AmplitudeActionType() { }

        public AmplitudeActionType(double amplitudeValue, string amplitudeFormula, EAmplitudeAction eAmplitudeAction)
        {
            _amplitudeValue = amplitudeValue;
            _amplitudeFormula = amplitudeFormula;
            _enumAmplitudeActionType = eAmplitudeAction;
        }
    }

    /// <summary>
    /// Same shape as AmplitudeActionType, holding a phase action kind, a numeric phase and a
    /// formula text that defaults to empty.
    /// </summary>
    public class PhaseActionType
    {
        EPhaseAction _enumPhaseActionType;
        double _phaseValue;
        private string _phaseFormula = string.Empty;

        public EPhaseAction enumPhaseActionType
        {
            set { _enumPhaseActionType = value; }
            get { return _enumPhaseActionType; }
        }

        public double PhaseValue
        {
            set { _phaseValue = value; }
            get { return _phaseValue; }
        }

        public string PhaseFormula
        {
            set { _phaseFormula = value; }
            get { return _phaseFormula; }
        }

        public PhaseActionType() { }

        public PhaseActionType(double phaseValue, string phaseFormula, EPhaseAction enumPhaseActionType)
        {
            _phaseValue = phaseValue;
            _phaseFormula = phaseFormula;
            _enumPhaseActionType = enumPhaseActionType;
        }
    }

    /// <summary>
    /// Same shape as AmplitudeActionType, holding a frequency action kind, a numeric frequency and
    /// a formula text that defaults to empty.
    /// </summary>
    public class FrequencyActionType
    {
        EFrequencyAction _enumFrequencyActionType;
        double _frequencyValue;
        private string _frequencyFormula = string.Empty;

        public EFrequencyAction enumFrequencyActionType
        {
            set { _enumFrequencyActionType = value; }
            get { return _enumFrequencyActionType; }
        }

        public double FrequencyValue
        {
            set { _frequencyValue = value; }
            get { return _frequencyValue; }
        }

        public string FrequencyFormula
        {
            set { _frequencyFormula = value; }
            get { return _frequencyFormula; }
        }

        public FrequencyActionType() { }

        public FrequencyActionType(double frequencyValue, string frequencyFormula, EFrequencyAction enumFrequencyActionType)
        {
            _frequencyValue = frequencyValue;
            _frequencyFormula = frequencyFormula;
            _enumFrequencyActionType = enumFrequencyActionType;
        }
    }

    /// <summary>
    /// Each attribute has a matching Is...Defined flag, and only flagged attributes are written to
    /// a relay. The three FormulaHolder properties stay null until assigned, so comparing against
    /// them returns false until then.
    /// </summary>
    public class RelayAttributes
    {
        public ERotation PhaseRotation { set; get; }
        public EVTConnect VTConnect { set; get; }
        public EVoltOrientation VoltOrientation { set; get; }
        public FormulaHolder<double> NominalVoltage { set; get; }
        public FormulaHolder<double> CTRatio { set; get; }
        public FormulaHolder<double> VTRatio { set; get; }
        public bool IsPhaseRotationDefined { set; get; }
        public bool IsVTConnectDefined { set; get; }
        public bool IsVoltOrientationDefined { set; get; }
        public bool IsNominalVoltageDefined { set; get; }
        public bool IsCTRatioDefined { set; get; }
        public bool IsVTRatioDefined { set; get; }

        public RelayAttributes()
        {
            IsPhaseRotationDefined = false;
            IsVTConnectDefined = false;
            IsVoltOrientationDefined = false;
            IsNominalVoltageDefined = false;
            IsCTRatioDefined = false;
            IsVTRatioDefined = false;
        }

        /// <summary>
        /// Compares only the stored enum with the argument and ignores IsPhaseRotationDefined, so
        /// an attribute that was never set is compared using the enum's default value.
        /// </summary>
        public bool IsPhaseRotationEqual(ERotation eRotation)
        {
            if (eRotation == PhaseRotation)
                return true;

            return false;
        }

        public bool IsVTConnectEqual(EVTConnect eVTConnect)
        {
            if (eVTConnect == VTConnect)
                return true;

            return false;
        }

        public bool IsVoltOrientationEqual(EVoltOrientation eVoltOrientation)
        {
            if (eVoltOrientation == VoltOrientation)
                return true;

            return false;
        }

        /// <summary>
        /// Passes the stored value as the previous formula and the argument as the current one, so
        /// argument order matters to the asymmetric rules in IsFormulaEqual.
        /// </summary>
        public bool IsNominalVoltageEqual(FormulaHolder<double> oCurrentNominalVoltage)
        {
            return IsFormulaEqual(NominalVoltage, oCurrentNominalVoltage);
        }

        public bool IsCTRatioEqual(FormulaHolder<double> oCurrentCTRatio)
        {
            return IsFormulaEqual(CTRatio, oCurrentCTRatio);
        }

        public bool IsVTRatioEqual(FormulaHolder<double> oCurrentVTRatio)
        {
            return IsFormulaEqual(VTRatio, oCurrentVTRatio);
        }

        /// <summary>
        /// A null on either side gives false. If the previous holder has a formula, the current one
        /// must have a formula too, and the two texts must match after removing spaces; if the
        /// current one has only a value, the result is false. If the previous holder has no
        /// formula, only the current value is checked: a current value of zero matches anything,
        /// and otherwise the two values must lie within 0.0001. Example: previous 110, current
        /// 110.00005 is equal; current 115 is not.
        /// </summary>
        public bool IsFormulaEqual(FormulaHolder<double> oPrevFormula, FormulaHolder<double> oCurrentFormula)
        {
            if (oPrevFormula != null && oCurrentFormula != null)
            {
                if (oPrevFormula.HasFormula)
                {
                    if (oCurrentFormula.HasFormula)
                    {
                        string prevFormula = oPrevFormula.Formula;
                        string currFormula = oCurrentFormula.Formula;

                        // Whitespace at the ends is trimmed and every inner space character is
                        // removed, so " A + B" and "a+b" match under the case-insensitive
                        // comparison below; tabs inside the text are kept.
                        if (prevFormula.Length > 0)
                            prevFormula = prevFormula.Trim().Replace(" ", "");

                        if (currFormula.Length > 0)
                            currFormula = currFormula.Trim().Replace(" ", "");

                        if (prevFormula.Equals(currFormula, System.StringComparison.OrdinalIgnoreCase))
                            return true;
                    }
                }
                else
                {
                    // The tolerance is absolute, not relative: previous 66.0 with current 66.00008
                    // counts as equal, but current 66.0002 does not.
                    if (System.Math.Abs(oCurrentFormula.CurrentValue - 0.0) <= 0.0001 ||              // "Zero" value. Skip checking since it indicates that it has never been set.
                        System.Math.Abs(oPrevFormula.CurrentValue - oCurrentFormula.CurrentValue) <= 0.0001)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the relay attributes to Relay object - if it was defined in the test
        /// </summary>
        /// <param name="oPsRelay">Relay object to save to</param>
        public void WriteRelayAttributesToRelay(Relay oPsRelay)
        {
            // oPsRelay must not be null. Formula-valued attributes are passed to CopyFrom on the
            // relay's existing holders rather than assigned, so the relay keeps its own holder
            // objects.
            if (IsPhaseRotationDefined)             
                oPsRelay.PhaseRotation = PhaseRotation;

            if (IsVTConnectDefined)
                oPsRelay.DefaultVTConnect = VTConnect;

            if (IsVoltOrientationDefined)
                oPsRelay.VoltOrientation = VoltOrientation;

            if (IsNominalVoltageDefined)
                oPsRelay.NominalVoltage.CopyFrom(NominalVoltage);
            
            if (IsCTRatioDefined)
            {
                // The stored value goes to the primary side only, and the secondary is forced to
                // 1; a stored 600 therefore ends as 600 over 1, whatever secondary the relay had
                // before.
                oPsRelay.DefaultCTRatio.Primary.CopyFrom(CTRatio);
                oPsRelay.DefaultCTRatio.Secondary.CurrentValue = 1;               // Set to 1.
            }

            if (IsVTRatioDefined)
            {
                // Same rule as the CT ratio: the stored value becomes the primary and the
                // secondary becomes 1.
                oPsRelay.DefaultVTRatio.Primary.CopyFrom(VTRatio);
                oPsRelay.DefaultVTRatio.Secondary.CurrentValue = 1;              // Set to 1.
            }
        }
    }
}
