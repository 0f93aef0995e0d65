/*
 * Holds one transducer's settings for XML serialization: enum choices as attributes and numeric
 * limits as formula holders. The holder setters leave each holder field in place and pass the
 * incoming value to CopyFrom. SetContext hands one formula context to every holder and to the
 * output range. The three properties ending in _OBS only translate incoming XML into current
 * properties and write nothing back out. After deserialization, PostProcessDeserialization fills
 * in a phase selection for two and two-and-a-half element setups that lack one.
 */
using System;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Util;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.Units;
namespace Obsaro.F6.Model
{
    /// <summary>
    /// Transducer Information
    /// </summary>
    public class TransducerInfo : SerializationBase,IFormulaOwner, ITransducerOutputRangeProvider
    {
        /// <summary>
        /// Stays null until SetContext runs; the OutputRange setter passes it to UpdateProperty, so
        /// a range assigned before SetContext receives a null context.
        /// </summary>
        FormulaContext m_oContext = null;
        /// <summary>
        /// Defaults to three phases; while deserializing, the Phases_OBS setter can overwrite it.
        /// </summary>
        private ETransducerPhases m_ePhases = ETransducerPhases.Three;  // default is 3 phase.
        /// <summary>
        /// Starts at None; PostProcessDeserialization changes None to CA when Elements is Two or
        /// TwoPointFive.
        /// </summary>
        private ETransducerPhaseSelections m_ePhaseSelections = ETransducerPhaseSelections.None;
        [XmlAttribute("phase-cfg")]
        public ETransducerPhases Phases
        {
            get
            {
                return m_ePhases;
            }
            set
            {
                m_ePhases = value;
            }
        }
        private ETransducerElements m_eElements;
        [XmlAttribute("elements")]
        public ETransducerElements Elements
        {
            get
            {
                return m_eElements;
            }
            set
            {
                m_eElements = value;
            }
        }

        [XmlAttribute("phase-selections")]
        public ETransducerPhaseSelections PhaseSelections
        {
            get
            {
                return m_ePhaseSelections;
            }
            set
            {
                m_ePhaseSelections = value;
            }
        }
        
        
        private FormulaHolderTime m_oResponseTime_ms = new FormulaHolderTime("ResponseTime", EDisplayUnitsTime.Milliseconds);
        [XmlElement("response-time")]
        public FormulaHolderTime ResponseTime_ms
        {
            get
            {
                return m_oResponseTime_ms;
            }
            set
            {
                // The field is never reassigned, only passed the incoming holder through CopyFrom,
                // so a holder that SetContext already reached keeps being the one this object
                // uses; the same pattern holds for every FormulaHolder property here.
                m_oResponseTime_ms.CopyFrom(value);
            }
        }

        private FormulaHolder<double> m_oTolerance = new FormulaHolder<double>();
        [XmlElement("tolerance")]
        public FormulaHolder<double> Tolerance
        {
            get
            {
                return m_oTolerance;
            }
            set
            {
                m_oTolerance.CopyFrom(value);
            }
        }

        [XmlAttribute("output-range-type")]
        public ETransducerOutputRange TransducerRange { get; set; }

        private ETransducerOutputUnits m_eOutputUnits;
        [XmlAttribute("output-units")]
        public ETransducerOutputUnits OutputUnits
        {
            get
            {
                return m_eOutputUnits;
            }
            set
            {
                m_eOutputUnits = value;
            }
        }
        private Range m_oOutputRange = new Range();
        [XmlElement("output-range")]
        public Range OutputRange
        {
            get
            {
                return m_oOutputRange;
            }
            set
            {
                // Unlike the holder properties, the range goes through UpdateProperty together
                // with the stored context, so a range set after SetContext is given that context.
                FormulaContextSupport.UpdateProperty(ref m_oOutputRange, value, m_oContext);
            }
        }

        private FormulaHolderTime m_oSettleTime_ms = new FormulaHolderTime("SettleTime", EDisplayUnitsTime.Milliseconds);
        [XmlElement("settle-time")]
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

        private ETransducerSampling m_eSampling = ETransducerSampling.Hz30;
        [XmlAttribute("sampling")]
        public ETransducerSampling Sampling
        {
            get
            {
                return m_eSampling;
            }
            set
            {
                m_eSampling = value;
            }

        }

        private EVoltOrientation m_eMaxConVOrientation;
        [XmlAttribute("max-continuous-volt-orientation")]
        public EVoltOrientation MaxConVOrientation
        {
           get 
           {
               return m_eMaxConVOrientation;
           }
            set
            {
                m_eMaxConVOrientation = value;
            }
        }

        private EDigitalTransducerType m_eDigitalType = EDigitalTransducerType.Bipolar;
        [XmlAttribute("digital-type")]
        public EDigitalTransducerType DigitalType
        {
            get
            {
                return m_eDigitalType;
            }
            set
            {
                m_eDigitalType = value;
            }
        }

        /// <summary>
        /// The getter always returns Undefined, which equals the DefaultValue, so XmlSerializer
        /// omits this attribute on write; on read, Current sets OutputUnits to A and any other
        /// value sets it to V.
        /// </summary>
        [XmlAttribute("output-mode")]
        [DefaultValue(ETransducerOutputModeOBS.Undefined)]
        public ETransducerOutputModeOBS OutputMode_OBS
        {
            get { return ETransducerOutputModeOBS.Undefined ; }
            set { OutputUnits = (value == ETransducerOutputModeOBS.Current ? ETransducerOutputUnits.A : ETransducerOutputUnits.V); }
        }

        /// <summary>
        /// The getter returns -1 to match DefaultValue, so the element is never written; on read, 3
        /// gives Three phases and any other number, for example 1 or 2, gives Single.
        /// </summary>
        [XmlElement("phases")]
        [DefaultValue(-1)]
        public Int32 Phases_OBS
        {
            get { return -1; }
            set { Phases = (value == 3) ? ETransducerPhases.Three : ETransducerPhases.Single; }
        }


        /// <summary>
        /// The getter returns null, so nothing is written, and the setter discards its value, so an
        /// incoming sample-rate element is read and dropped.
        /// </summary>
        [XmlElement("sample-rate")]
        public FormulaHolder<double> SampleRate_OBS
        {
            get { return null; }
            set
            {
            }
        }

        private FormulaHolder<double> m_oMaxContinuousVoltage_V = new FormulaHolder<double>();
        [XmlElement("max-continuous-voltage")]
        public FormulaHolder<double> MaxContinuousVoltage_V
        {
            get
            {
                return m_oMaxContinuousVoltage_V;
            }
            set
            {
                m_oMaxContinuousVoltage_V.CopyFrom(value);
            }
        }


        private FormulaHolder<double> m_oMaxContinuousCurrent_A = new FormulaHolder<double>();
        [XmlElement("max-continuous-current")]
        public FormulaHolder<double> MaxContinuousCurrent_A
        {
            get
            {
                return m_oMaxContinuousCurrent_A;
            }
            set
            {
                m_oMaxContinuousCurrent_A.CopyFrom(value);
            }
        }

        private FormulaHolder<double> m_oMax1secPerHourCurrent_A = new FormulaHolder<double>();
        [XmlElement("max-1-sec-per-hour-current")]
        public FormulaHolder<double> Max1secPerHourCurrent_A
        {
            get
            {
                return m_oMax1secPerHourCurrent_A;
            }
            set
            {
                m_oMax1secPerHourCurrent_A.CopyFrom(value);
            }
        }

        private FormulaHolder<double> m_oBurdenVoltage_V = new FormulaHolder<double>();
        [XmlElement("burden-voltage")]
        public FormulaHolder<double> BurdenVoltage_V
        {
            get
            {
                return m_oBurdenVoltage_V;
            }
            set
            {
                m_oBurdenVoltage_V.CopyFrom(value);
            }
        }

        private FormulaHolder<double> m_oBurdenCurrent_A = new FormulaHolder<double>();
        [XmlElement("burden-current")]
        public FormulaHolder<double> BurdenCurrent_A
        {
            get
            {
                return m_oBurdenCurrent_A;
            }
            set
            {
                m_oBurdenCurrent_A.CopyFrom(value);
            }
        }



        public TransducerInfo()
        {
            // Defaults are a tolerance of 0.5, a 500 ms response time, a 1500 ms settle time and
            // an output range of 0 to 1; deserialization may overwrite them afterwards.
            Tolerance.CurrentValue = 0.5;
            ResponseTime_ms.CurrentValue = 500.0;  // 0.5 second
            SettleTime_ms.CurrentValue = 1500.0;   // 1.5 seconds


            m_oOutputRange.Minimum.CurrentValue = 0.0;
            m_oOutputRange.Maximum.CurrentValue = 1.0;

            // A chained assignment passes the same right-hand value to each setter in turn, so all
            // five limit holders start at double.MinValue.
            MaxContinuousVoltage_V.CurrentValue = MaxContinuousCurrent_A.CurrentValue = Max1secPerHourCurrent_A.CurrentValue = BurdenVoltage_V.CurrentValue = BurdenCurrent_A.CurrentValue = double.MinValue;
        }


        #region IFormulaOwner Members



        /// <summary>
        /// Stores the context for later OutputRange assignments, then passes it to the nine
        /// formula-bearing members in a single call; a member added with its own formula holder
        /// also needs to be listed here.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;

            FormulaContextSupport.SetContexts(oContext,


                ResponseTime_ms,
                SettleTime_ms,
                OutputRange,
                Tolerance,
                MaxContinuousVoltage_V,
                MaxContinuousCurrent_A,
                Max1secPerHourCurrent_A,
                BurdenVoltage_V,
                BurdenCurrent_A);
        }

        #endregion

    public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
    {
        // The base runs first, so its post-processing finishes before the phase-selection default
        // below is applied.
        base.PostProcessDeserialization(oRoot, oParent);

        //if suitcase is 2 element, and phase selection has not been set, assign the default selection
        if (Elements == ETransducerElements.Two || Elements == ETransducerElements.TwoPointFive)
        {
            // Only an unset selection is replaced, so an explicit choice read from XML survives;
            // for example, Two elements with None becomes CA, while Three elements with None stays
            // None.
            if (PhaseSelections == ETransducerPhaseSelections.None)
            {
                PhaseSelections = ETransducerPhaseSelections.CA;
            }
        }
        
    }
    }
}
