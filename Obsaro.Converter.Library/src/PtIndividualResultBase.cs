/*
 * Turns one stored individual result row into an expected value, an actual value and a comparison
 * operation for the converter. The base class copies the expected value, its units and the
 * tolerances from IndividualResultData, and double.MinValue marks a value that was never set. Each
 * subclass's SetResultValues picks the actual value from Value1 to Value4 according to the macro
 * type string. It may convert time values, then sets EnumResultOperation through
 * SetResultOperation from ConverterBase. SetExpectedItems must run first, because the time
 * conversion reads ExpectedValueUnits and ExpectedValue.
 */
using System;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using CysaRo;
using Obsaro.Infrastructure;

namespace Obsaro.Converter.Library
{
    public abstract class PtIndividualResultBase : ConverterBase
    {
        /// <summary>
        /// Fills this object from the stored result. In PtIndividualResultWithActualValue,
        /// sTestUnits is the test's time unit, used when the result's own unit string is not
        /// recognized.
        /// </summary>
        public abstract void SetResultValues(string sTestUnits);

        IndividualResultData _individualResultData;        
        /// <summary>
        /// double.MinValue stands for a value not yet set; AdjustTimeValues skips converting an
        /// ExpectedValue that is still MinValue or MaxValue.
        /// </summary>
        private double _expectedValue = double.MinValue;
        private string _expectedValueUnits = string.Empty;
        private string _macroType = string.Empty;
        private double _plusTolerance = double.MinValue;
        private double _minusTolerance = double.MinValue;
        private string _toleranceUnits = string.Empty;
        private double _baseFrequency = double.MinValue;
        private EResultOperation _enumResultOperation;

        public PtIndividualResultBase(IndividualResultData indivResult, string macroType, double baseFrequency)
        {
            _macroType = macroType;
            _baseFrequency = baseFrequency;
            _individualResultData = indivResult;
        }

        public double ExpectedValue
        {
            get { return _expectedValue; }
            set { _expectedValue = value; }
        }
        public string ExpectedValueUnits
        {
            get { return _expectedValueUnits; }
            set { _expectedValueUnits = value; }
        }
        protected string MacroType
        {
            get { return _macroType; }
            private set { _macroType = value; }
        }
        public double PlusTolerance
        {
            get { return _plusTolerance; }
            set { _plusTolerance = value; }
        }
        public double MinusTolerance
        {
            get { return _minusTolerance; }
            set { _minusTolerance = value; }
        }
        public string ToleranceUnits
        {
            get { return _toleranceUnits; }
            set { _toleranceUnits = value; }
        }
        protected double BaseFrequency
        {
            get { return _baseFrequency; }
        }
        public EResultOperation EnumResultOperation
        {
            get { return _enumResultOperation; }
            set { _enumResultOperation = value; }
        }

        protected IndividualResultData oIndividualResultData
        {
            get { return _individualResultData; }
        }
        /// <summary>
        /// Copies the expected value, its units and both tolerances from the stored row,
        /// overwriting anything set through the public setters.
        /// </summary>
        protected void SetExpectedItems()
        {
            _expectedValue = _individualResultData.ExpectedValue;
            _expectedValueUnits = _individualResultData.ExpectedValueUnits;
            _plusTolerance = _individualResultData.PlusTolerance;
            _minusTolerance = _individualResultData.MinusTolerance;
            _toleranceUnits = _individualResultData.ToleranceUnits;
        }

        /// <summary>
        /// True when the expected value is one of the operate or no-operate markers recognized by
        /// ConverterHelper; AdjustTimeValues leaves such values unconverted.
        /// </summary>
        public bool IsExpectedOpOrNoOp()
        {
            return (ConverterHelper.IsOp(_expectedValue) || ConverterHelper.IsNoOp(_expectedValue));
        }
    }

    public class PtIndividualResultWithActualValue : PtIndividualResultBase
    {
        private double _actualValue = double.MinValue;
        private double _testPointValue = double.MinValue;
        public PtIndividualResultWithActualValue(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
        }

        public double ActualValue
        {
            get { return _actualValue; }
            set { _actualValue = value; }
        }

        public double TestPointValue
        {
            get { return _testPointValue; }
            set { _testPointValue = value; }
        }

        /// <summary>
        /// Resets the actual value first, so a macro type not listed leaves ActualValue at
        /// double.MinValue. Single-value macros use Value1, plot macros use Value2 with Value1 as
        /// the test point value, and INDPUI/INDPUV use Value3. TestPointValue is not reset, so it
        /// keeps its earlier value for macros other than the plot macros.
        /// </summary>
        protected void SetActualValue()
        {
            _actualValue = double.MinValue;
            switch (MacroType)
            {
                case "ASYNCH":
                case "BSRHOI":
                case "BSRHOV":
                case "CREEPF":
                case "CREEPI":
                case "CREEPV":
                case "DRAMPI":
                case "DRAMPV":
                case "FRDRMP":
                case "FRRMPT":
                case "LRAMPF":
                case "LRAMPI":
                case "LRAMPV":
                case "LRMPFS":
                case "PHROTI":
                case "PHROTV":
                case "PLOTII":
                case "PLOTVV":
                case "PRAMPI":
                case "PRAMPV":
                case "RCHBOI":
                case "RCHBOV":
                case "RCHLRI":
                case "RCHLRV":
                case "RCHPRI":
                case "RCHPRV":
                case "TIMEF":
                case "TIMEI":
                case "TIMEPH":
                case "TIMEV":
                case "SSIMUL":
                case "TRANS":
                    _actualValue = oIndividualResultData.Value1;
                    break;

                case "TFRPLT":
                case "TOCPLT":
                case "TOVPLT":
                case "TPHPLT":
                case "ZPLBOI":
                case "ZPLBOV":
                case "ZPLLRI":
                case "ZPLLRV":
                case "ZPLPRI":
                case "ZPLPRV":
                case "ZPXBOI":
                case "ZPXBOV":
                    _actualValue = oIndividualResultData.Value2;
                    _testPointValue = oIndividualResultData.Value1;
                    break;

                case "INDPUI":
                case "INDPUV":
                    _actualValue = oIndividualResultData.Value3;
                    break;

                default:
                    _actualValue = double.MinValue;
                    break;
            }

        }
        protected void AdjustTimeValues(string sTestUnits)
        {
            // ASYNCH is treated as a time value unless its expected unit is "Deg"; for example,
            // ASYNCH with "MSEC" is converted and ASYNCH with "Deg" is left alone.
            bool bIsAsynch = MacroType == "ASYNCH" && ExpectedValueUnits != "Deg";

            if ((ConverterHelper.IsTimeVariableUnits(MacroType) | bIsAsynch))
            {
                EDisplayUnitsTime eSourceUnit;
                // SSIMUL, TRANS and time-valued ASYNCH read their unit directly from
                // ExpectedValueUnits. Other macros go through ConvertResultsTimeUnitsString, which
                // falls back to the test's unit.
                if ((MacroType == "SSIMUL" | MacroType == "TRANS") | bIsAsynch)
                {
                    eSourceUnit = ConvertTimeUnitsString (ExpectedValueUnits);
                }
                else
                {
                    eSourceUnit = ConvertResultsTimeUnitsString(ExpectedValueUnits, sTestUnits);
                }


                // The actual value is converted for every time-based macro. The expected value is
                // converted only when it is a number, not an Op/NoOp marker or a MinValue/MaxValue
                // sentinel.
                _actualValue = ConvertTimeValue(eSourceUnit, _actualValue, BaseFrequency);

                if (!IsExpectedOpOrNoOp() && ExpectedValue != double.MinValue && ExpectedValue != double.MaxValue)
                {
                    ExpectedValue = ConvertTimeValue(eSourceUnit, ExpectedValue, BaseFrequency);

                    // Tolerances are converted only for ASYNCH; for other time macros they stay in
                    // their stored unit.
                    if (bIsAsynch)
                    {
                        PlusTolerance = ConvertTimeValue(eSourceUnit, PlusTolerance, BaseFrequency);
                        MinusTolerance = ConvertTimeValue(eSourceUnit, MinusTolerance, BaseFrequency);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Maps the result's own unit string. An unrecognized string uses the test units, and null
        /// test units give Cycles. Matching is case-sensitive, so "MSEC" gives Milliseconds while
        /// "msec" falls through to the test units.
        /// </summary>
        private EDisplayUnitsTime ConvertResultsTimeUnitsString(string eResultUnits, string sTestUnits)
        {
            switch (eResultUnits)
            {
                case "Sec":
                    return EDisplayUnitsTime.Seconds;
                case "MSEC":
                    return EDisplayUnitsTime.Milliseconds;
                case "Cycles":
                    return EDisplayUnitsTime.Cycles;
                default:
                    if (sTestUnits != null)
                        return ConvertTimeUnitsString(sTestUnits);
                    else
                        return EDisplayUnitsTime.Cycles;
                    
            }           
        }

        /// <summary>
        /// For less-or-equal and no-comparison operations the actual value is reported as 0.0. This
        /// runs after SetResultOperation, so the operation is decided on the value read from the
        /// row.
        /// </summary>
        protected void AdjustActualValues()
        {
            if (EnumResultOperation == EResultOperation.IsLessThanOrEquals
                || EnumResultOperation == EResultOperation.NoComparison)
            {
                _actualValue = 0.0;
            }
        }

        /// <summary>
        /// Order matters: expected items first, then the actual value, the unit conversion, the
        /// operation computed from the converted values, and finally the zeroing in
        /// AdjustActualValues.
        /// </summary>
        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            SetActualValue();
            AdjustTimeValues(sTestUnits);
            EnumResultOperation = SetResultOperation(ExpectedValue, ActualValue, oIndividualResultData.Evaluation);
            AdjustActualValues();
        }
    }

    public class PtIndividualZResult : PtIndividualResultWithActualValue
    {
        private double _amp = double.MinValue;
        private double _errorPercentage = double.MinValue;
        public PtIndividualZResult(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
        }

        public double Amplitude
        {
            get { return _amp; }
        }

        public double ErrorPercentage
        {
            get { return _errorPercentage; }
        }
        
        /// <summary>
        /// Impedance results skip AdjustTimeValues, so their values stay in the stored units;
        /// Value3 becomes the amplitude.
        /// </summary>
        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            SetActualValue();
            _amp = oIndividualResultData.Value3;
            // Only ZPXBOI and ZPXBOV carry an error percentage, in Value4; for other macros
            // ErrorPercentage stays double.MinValue.
            if (MacroType == "ZPXBOI" || MacroType == "ZPXBOV")
            {
                _errorPercentage = oIndividualResultData.Value4;
            }
            EnumResultOperation = SetResultOperation(ExpectedValue, ActualValue, oIndividualResultData.Evaluation);

            AdjustActualValues();
        }
    }

    public class PtIndividualIndPuResult : PtIndividualResultWithActualValue
    {
        private double _amp1 = double.MinValue;
        private double _amp2 = double.MinValue;
        public PtIndividualIndPuResult(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
        }

        public double Amplitude1
        {
            get { return _amp1; }
        }

        public double Amplitude2
        {
            get { return _amp2; }
        }
        
        /// <summary>
        /// INDPUI and INDPUV take Value3 as the actual value through SetActualValue, and the two
        /// amplitudes come from Value1 and Value2; no time conversion is done.
        /// </summary>
        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            SetActualValue();
            _amp1 = oIndividualResultData.Value1;
            _amp2 = oIndividualResultData.Value2;
            EnumResultOperation = SetResultOperation(ExpectedValue, ActualValue, oIndividualResultData.Evaluation);

            AdjustActualValues();
        }
    }

    public class PtIndividualMaxtaResult : PtIndividualResultWithActualValue
    {
        private double _leadDoAngle = double.MinValue;
        private double _lagDoAngle = double.MinValue;
        private double _maxTorqueAngle = double.MinValue;
        private double _error = double.MinValue;
        public PtIndividualMaxtaResult(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
        }

        public double LeadDoAngle
        {
            get { return _leadDoAngle; }
        }

        public double LagDoAngle
        {
            get { return _lagDoAngle; }
        }

        public double MaxTorqueAngle
        {
            get { return _maxTorqueAngle; }
        }

        public double Error
        {
            get { return _error; }
        }

        /// <summary>
        /// SetActualValue is not called here, so SetResultOperation receives ActualValue as it
        /// stands: double.MinValue unless it was assigned through its setter. The four angle values
        /// come from Value1 to Value4.
        /// </summary>
        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            _leadDoAngle = oIndividualResultData.Value1;
            _lagDoAngle = oIndividualResultData.Value2;
            _maxTorqueAngle = oIndividualResultData.Value3;
            _error = oIndividualResultData.Value4;

            EnumResultOperation = EResultOperation.Equals;

            EnumResultOperation = SetResultOperation(ExpectedValue, ActualValue, oIndividualResultData.Evaluation);
        }
    }

    public class PtIndividualCloseaResult : PtIndividualResultWithActualValue
    {
        private double _leadDoAngle = double.MinValue;
        private double _lagDoAngle = double.MinValue;
        private double _leadError = double.MinValue;
        private double _lagError = double.MinValue;
        public PtIndividualCloseaResult(IndividualResultData indivResult, string macroType, double baseFrequency)
            : base(indivResult, macroType, baseFrequency)
        {
        }

        public double LeadDoAngle
        {
            get { return _leadDoAngle; }
        }

        public double LagDoAngle
        {
            get { return _lagDoAngle; }
        }

        public double LeadError
        {
            get { return _leadError; }
        }

        public double LagError
        {
            get { return _lagError; }
        }

        /// <summary>
        /// As in the Maxta result, the actual value is not read from the row; the lead and lag
        /// angles and their errors come from Value1 to Value4.
        /// </summary>
        public override void SetResultValues(string sTestUnits)
        {
            SetExpectedItems();
            _leadDoAngle = oIndividualResultData.Value1;
            _lagDoAngle = oIndividualResultData.Value2;
            _leadError = oIndividualResultData.Value3;
            _lagError = oIndividualResultData.Value4;
            EnumResultOperation = EResultOperation.NoComparison;

            EnumResultOperation = SetResultOperation(ExpectedValue, ActualValue, oIndividualResultData.Evaluation);
        }
    }
}
