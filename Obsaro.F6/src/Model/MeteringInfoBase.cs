/*
 * Abstract base for a meter setup attached to a test. It holds the transducer function, input
 * range, and response and settle times, and derives units, primary/secondary ratio and default
 * ranges from the function. Subclasses supply result processing, input/output translation and the
 * maximum input. The input range keeps InputUnitsConverter as its converter after construction and
 * after each assignment, and SetContext passes a formula context to the range and both time
 * holders. ParentTest and GetPriSecConverter cast the parent to TestBase, and UpdateFunction
 * switches the function, resets transducer test parameters and may re-seed ranges through
 * Initialize.
 */
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;
using Obsaro.Communications;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public abstract class MeteringInfoBase : SerializationBaseWithParent, IFormulaOwner, IRatioProvider
    {
        /// <summary>
        /// Kept so that a later InputRange assignment can be brought into the same context through
        /// UpdateProperty.
        /// </summary>
        protected FormulaContext m_oContext;

        // Reads commands from current location in device, processes data (calculates average, RMS)
        // and formats the result into a single double for meter result
        public abstract double ProcessResults( GetMeterResult oCmd );

        public abstract double TranslateOutputToInput(double dOutput, double dEstimatedOuput);
        public abstract double TranslateInputToOutput(double dInput);

        public abstract double MaximumInput { get; }

        [System.Xml.Serialization.XmlAttribute("transducer-function")]
        public ETransducerFunction TransducerFunction { get; set; }

        [System.Xml.Serialization.XmlElement("input-range")]
        public PriSecRange InputRange
        {
            get
            {
                return m_oInputRange;
            }
            set
            {
                // The field is replaced through UpdateProperty with the current context. Its
                // converter is then reset to InputUnitsConverter, so an assigned or deserialized
                // range converts the same way as the default one.
                FormulaContextSupport.UpdateProperty(ref m_oInputRange, value, m_oContext);
                m_oInputRange.Converter = InputUnitsConverter;
            }
        }
        private PriSecRange m_oInputRange = new PriSecRange();

        [System.Xml.Serialization.XmlAttribute("input-range-units")]
        public string InputRangeUnits
        {
            get
            {
                // Hour-based functions report the same unit as their power counterparts (W, Var,
                // VA). Power factor, and any function not listed here, give an empty string.
                switch( TransducerFunction )
                {
                    case ETransducerFunction.Current:
                        return "A";

                    case ETransducerFunction.Voltage:
                        return "V";

                    case ETransducerFunction.Frequency:
                        return "Hz";

                    case ETransducerFunction.Phase:
                        return "°";

                    case ETransducerFunction.Var:
                        return "Var";

                    case ETransducerFunction.VoltAmp:
                        return "VA";

                    case ETransducerFunction.Watt:
                        return "W";

                    case ETransducerFunction.PowerFactor:
                        return "";

                    case ETransducerFunction.WattHour:
                        return "W";

                    case ETransducerFunction.VarHour:
                        return "Var";

                    case ETransducerFunction.VoltAmpHour:
                        return "VA";
                }
                return "";
            }
            set
            {
                // Do nothing here... this just exists for serialization
            }
        }

        // Units to be displayed on manual meter stock
        public abstract string OutputRangeUnits { get; }

        // proxy for relaytest to get rid of ambiguity in ADFluxRelay
        [System.Xml.Serialization.XmlIgnore]
        public TestBase ParentTest
        {
            get
            {
                // The cast throws if the parent is set to something that is not a TestBase.
                return (TestBase)_Parent; 
            }
            set
            {
                _Parent = value;
            }
        }

        [System.Xml.Serialization.XmlElement("response-time-ms")]
        public FormulaHolderTime ResponseTime_ms
        {
            get
            {
                return m_oResponseTime_ms;
            }
            set
            {
                // The readonly holder is kept and only its contents are copied, so references
                // handed out earlier stay on the live object.
                m_oResponseTime_ms.CopyFrom(value);
            }
        }
        private readonly FormulaHolderTime m_oResponseTime_ms = new FormulaHolderTime("ResponseTime", EDisplayUnitsTime.Milliseconds);

        [System.Xml.Serialization.XmlElement("settle-time-ms")]
        public FormulaHolderTime SettleTime_ms
        {
            get
            {
                return m_oSettleTime_ms;
            }
            set
            {
                m_oSettleTime_ms.CopyFrom(value);
            }
        }
        private readonly FormulaHolderTime m_oSettleTime_ms = new FormulaHolderTime("SettleTime", EDisplayUnitsTime.Milliseconds);

        #region override target device members
        public virtual void InitializeManualEntry() { }
        #endregion

        /// <summary>
        /// Number of decimals given to InputUnitsConverter at construction. Changing it later does
        /// not reach the converter.
        /// </summary>
        protected int m_iRoundValue = 3;

        public Obsaro.Units.PriSecConverter InputUnitsConverter { get; }

        protected MeteringInfoBase()
        {
            InputUnitsConverter = new Obsaro.Units.PriSecConverter(this) { Decimals = m_iRoundValue };
            // The range created by the field initializer never passes through the InputRange
            // setter, so it gets the converter here.
            m_oInputRange.Converter = InputUnitsConverter;
        }

        protected MeteringInfoBase(ETransducerFunction eFunction)
            : this()
        {
            TransducerFunction = eFunction;
        }

        #region device members

        public virtual bool IsAnalog
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsDigital
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Hour functions count as power functions too. This value drives RatioValue, PrimaryPrefix
        /// and the re-initialization rule in UpdateFunction.
        /// </summary>
        public bool IsPowerFunction
        {
            get
            {
                switch( TransducerFunction )
                {
                    case ETransducerFunction.Watt:
                    case ETransducerFunction.Var:
                    case ETransducerFunction.VoltAmp:
                    case ETransducerFunction.WattHour:
                    case ETransducerFunction.VarHour:
                    case ETransducerFunction.VoltAmpHour:
                        return true;

                    case ETransducerFunction.Current:
                    case ETransducerFunction.Voltage:
                    case ETransducerFunction.Frequency:
                    case ETransducerFunction.Phase:
                    case ETransducerFunction.PowerFactor:
                    default:
                        return false;
                }
            }
            
        }

        public bool IsAmplitudeFunction
        {
            get
            {
                return (TransducerFunction == ETransducerFunction.Current ||
                        TransducerFunction == ETransducerFunction.Voltage);
            }
        }

        public Obsaro.Units.PriSecConverter GetPriSecConverter( bool bIsVoltage )
        {
            // Note -- GD35 with V and I in one connection was responding with frozen meter values until we changed this to P/S rather than R/P. We erroneously changed
            // this to R/P which is incorrect. Don't want to mess with the other test types at this point, so did it here...
            Source oSource = ((TestBase)_Parent).Sources.FirstOrDefault((s) =>
            {
                // True picks the first voltage source and false picks the first non-voltage
                // source. With no matching source the method returns null.
                return bIsVoltage ? s.IsVoltageSource : !s.IsVoltageSource;
            });
            return oSource?.PSConverter;
        }

        public double RatioValue
        {
            get
            {
                Obsaro.Units.PriSecConverter 
                    oOutputUnitsConverter = GetPriSecConverter(true),
                    oCurrentUnitsConverter = GetPriSecConverter(false);
                // A missing source or converter counts as a ratio of 1.0, so the results below are
                // always defined.
                double
                    dOutputConversionFactor = oOutputUnitsConverter?.PSRatio ?? 1.0,
                    dCurrentConversionFactor = oCurrentUnitsConverter?.PSRatio ?? 1.0;

                // Power scales with both voltage and current: a voltage PSRatio of 100 and a
                // current PSRatio of 40 give 4000.
                if (IsPowerFunction)
                    return dOutputConversionFactor * dCurrentConversionFactor;

                if (TransducerFunction == ETransducerFunction.Voltage)
                    return dOutputConversionFactor;

                if (TransducerFunction == ETransducerFunction.Current)
                    return dCurrentConversionFactor;

                // Frequency, phase and power factor have no primary/secondary scaling.
                return 1.0;
            }
        }

        public string Units
        {
            get
            {
                return InputRangeUnits;
            }
        }
        // Secondary by default, will need override for meter functions which use P/S (F22v3)
        public string PrimaryPrefix
        {
            get
            {
                // Power functions get "k" as the primary prefix and all other functions get an
                // empty prefix.
                return IsPowerFunction ? "k" : string.Empty;
            }
        }

        public virtual void Initialize( Relay oRelay )
        {
            // The minimum is reset to zero first and only frequency overrides it, so voltage,
            // current and power ranges all start at zero.
            InputRange.Minimum.CurrentValue = 0.0;
            switch( TransducerFunction )
            {
                case ETransducerFunction.Voltage:
                    InputRange.Maximum.CurrentValue = oRelay.NominalLineNeutralVoltage;
                    break;

                case ETransducerFunction.Current:
                    InputRange.Maximum.CurrentValue = oRelay.NominalCurrent.CurrentValue;
                    break;

                case ETransducerFunction.Frequency:
                    // Frequency spans 10 on either side of nominal: a nominal of 60 gives 50 to
                    // 70.
                    InputRange.Minimum.CurrentValue = oRelay.NominalFrequency.CurrentValue - 10.0;
                    InputRange.Maximum.CurrentValue = oRelay.NominalFrequency.CurrentValue + 10.0;
                    break;

                case ETransducerFunction.Phase:
                    InputRange.Minimum.CurrentValue = 0;
                    InputRange.Maximum.CurrentValue = 180;
                    break;

                case ETransducerFunction.PowerFactor:
                    InputRange.Minimum.CurrentValue = 0;
                    InputRange.Maximum.CurrentValue = 1.0;
                    break;

                default:
                    // Power functions, and any function not listed above, get nominal current
                    // times line-neutral voltage, tripled for three-phase transducers. For
                    // example, 5 A and 69 V give 345, or 1035 with three phases.
                    double dPrimary = oRelay.NominalCurrent.CurrentValue * oRelay.NominalLineNeutralVoltage;
                    if (oRelay.Transducer.Phases == ETransducerPhases.Three)
                        dPrimary *= 3;

                    InputRange.Maximum.CurrentValue = dPrimary;
                    break;
            }

            // Seed appropriate input ranges from relay -- this will only seed new meter test cases/metering params
            ResponseTime_ms.CurrentValue = oRelay.Transducer.ResponseTime_ms.CurrentValue;
            SettleTime_ms.CurrentValue = oRelay.Transducer.SettleTime_ms.CurrentValue;
        }

        // Sets any digital or analog meter inputs and the instruments to which they are attached
        // This initializes the INPUTS from the OB7... OUTPUTS are initialized in InitializeFromInstrument.
        internal virtual void InitializeSenseInputs( IList<WiredInput> cInputs )
        {
        }

        public virtual void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            // Only the input range and the two time holders are given the context here.
            FormulaContextSupport.SetContexts(oContext,
                m_oInputRange,
                m_oResponseTime_ms,
                m_oSettleTime_ms);
        }
        #endregion // device members

        #region non-overridable implemenation
        // Sets mask in per-unit battery usage command -- uses wired outputs!
        protected void SetOutputMask( SetMeterType oCommand, List<WiredOutput> WiredOutputs )
        {
            // Bit n of the mask belongs to the n-th wired output in list order, and only inverted
            // outputs set their bit: inverting the first and third outputs gives 0x0005. Bits are
            // only OR-ed in, so bits already set in the command stay set. Outputs past the
            // sixteenth add nothing, because the cast to ushort keeps only the low 16 bits.
            int iBit = 0x0001;
            foreach( WiredOutput oOutput in WiredOutputs )
            {
                if( oOutput.IsInvert )
                {
                    oCommand.LogicOutputMask |= (ushort)iBit;
                }

                iBit <<= 1;
            }
        }
        #endregion // non-overridable implementation

        // This method is not abstract, but virtual -- can be used to allocate necessary
        // channel space if necessary for data collection
        public virtual void InitializeFromInstrument( double iSampleRange, double iSampleRate )
        {
        }

        // This method is not abstract, but virtual -- can be used to allocate necessary
        // channel space if necessary for data collection
        public virtual void InitializeDataCollection()
        {
        }

        public bool UpdateFunction( ETransducerFunction eTransducerFunction, Relay oRelay )
        {
            // Undefined or an unchanged function leaves everything as it is and reports no change.
            if( ETransducerFunction.Undefined == eTransducerFunction || eTransducerFunction == TransducerFunction )
                return false;

            // Read before the function changes, so the old and new kinds can be compared below.
            bool bWasPowerFunction = IsPowerFunction;

            TransducerFunction = eTransducerFunction;

            if( ParentTest is TransducerTestBase )
            {
                // Test parameters of a transducer test are reset on every real change, even when
                // the ranges are kept.
                TransducerTestBase.ResetTestParams( (TransducerTestBase)(ParentTest) );
            }

            // Re-initialize unless switching from one power function to another
            if (!IsPowerFunction || !bWasPowerFunction)
            {
                Initialize(oRelay);
                return true;
            }
            
            // A switch from Watt to Var, for example, ends here. The function has changed and
            // parameters were reset, but false is returned because the ranges and times were kept.
            return false;
        }

        internal virtual void EndTest( FChannel oChannel )
        {
        }

        /// <summary>
        /// By default the reading is passed through unchanged.
        /// </summary>
        public virtual double AdjustedManualReading(double dRawReading)
        {
            return dRawReading;
        }
    }
}
