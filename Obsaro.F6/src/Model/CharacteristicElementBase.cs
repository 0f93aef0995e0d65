/*
 * The abstract element keeps enabled and apply-default-tolerances flags, amplitude and time
 * tolerances, and a worksheet, and registers each of them with its own formula context in the
 * constructor. The effective tolerance properties use the flag to pick either the element's own
 * tolerances or those of the function above its fault. Navigation goes from the parent fault to
 * that fault's function and then to the relay. SetContext hangs the element's context under a
 * context the caller supplies.
 */
using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Characteristic element owned by a fault, with its own tolerances or, when
    /// ApplyDefaultTolerances is set, those of the parent function.
    /// </summary>
    public abstract class CharacteristicElementBase : LabelledBusinessBase, IFormulaOwner
    {
        #region Public Members
        [XmlIgnore]
        public FormulaContext FormulaContext
        {
            get;
            private set;
        }
        #endregion
        #region Private Members
        /// <summary>
        /// The flag holders are readonly, and their setters copy into them, so the instances
        /// registered with FormulaContext stay the ones in use after assignment or deserialization.
        /// </summary>
        private readonly FormulaHolder<bool>            m_oEnabled = new FormulaHolder<bool>(),
                                                        m_oApplyDefaultTolerances = new FormulaHolder<bool>();
        /// <summary>
        /// Unlike the flags, these fields are reassigned by their setters, which hand the element's
        /// FormulaContext to UpdateProperty.
        /// </summary>
        private Tolerances                              m_oAmplitudeTolerances = null, 
                                                        m_oTimeTolerances = null;
		#endregion
		#region Public Properties

		[XmlElement("enabled")]
		public FormulaHolder<bool> Enabled
		{
			    get { return m_oEnabled; }
			    set { m_oEnabled.CopyFrom(value); }
		}

		[XmlElement("apply-default-tolerances")]
        public FormulaHolder<bool> ApplyDefaultTolerances
        {
            get { return m_oApplyDefaultTolerances; }
            set { m_oApplyDefaultTolerances.CopyFrom(value); }
        }

        /// <summary>
        /// The typeof argument makes the XML serializer read and write this element as
        /// TolerancesPercent.
        /// </summary>
        [XmlElement("amplitude-tolerances-percent", typeof(TolerancesPercent))]
        public Tolerances AmplitudeTolerances
        {
            get { return m_oAmplitudeTolerances; }
            set { FormulaContextSupport.UpdateProperty(ref m_oAmplitudeTolerances, value, FormulaContext); }
        }

        [XmlElement("time-tolerances-percent", typeof(TolerancesPercent))]
        public Tolerances TimeTolerances
        {
            get { return m_oTimeTolerances; }
            set { FormulaContextSupport.UpdateProperty(ref m_oTimeTolerances, value, FormulaContext); }
        }

        [XmlArray("worksheet"), XmlArrayItem("entry")]
        public Worksheet Worksheet
        {
            get;
            private set;
        }
        #endregion

        #region Constructor
        protected CharacteristicElementBase()
        {
            // The context is created first because SetContexts below and the tolerance setters
            // both use it.
            FormulaContext = new FormulaContext(LocalizedStrings.SR.FormulaContextName_Characteristic);
            m_oAmplitudeTolerances = new TolerancesPercent();
            m_oTimeTolerances = new TolerancesPercent();
            Worksheet = new Worksheet();

            // New elements start enabled.
            Enabled.CurrentValue = true;

            // This call runs last, after every holder, tolerance and the worksheet exist, because
            // it receives each of them.
            FormulaContextSupport.SetContexts(FormulaContext,
                        Worksheet,
                        m_oEnabled, m_oApplyDefaultTolerances,
                        m_oAmplitudeTolerances, m_oTimeTolerances);
        }
        #endregion

        #region Protected Methods

        [XmlIgnore]
        public TolerancesPercent EffectiveAmplitudeTolerances
        {
            // Throws if the chosen tolerances are not TolerancesPercent or if the element has no
            // parent fault.
            get { return (TolerancesPercent)(ApplyDefaultTolerances.CurrentValue ? ParentFaultFunction.AmplitudeTolerances : AmplitudeTolerances); }
        }

        [XmlIgnore]
        public TolerancesPercent EffectiveTimeTolerances
        {
            // Same choice as the amplitude case: with the flag false this returns the element's
            // own TimeTolerances, and with it true it returns the parent function's.
            get { return (TolerancesPercent)(ApplyDefaultTolerances.CurrentValue ? ParentFaultFunction.TimeTolerances : TimeTolerances); }
        }

        public void SetContext(FormulaContext oContext)
        {
            // The element keeps its own context and only attaches the given one as its parent.
            FormulaContext.SetParentContext(oContext);
        }
        #endregion

        #region Navigation
        ///Convenience property for fault is always the parent
        public FaultSpecBase ParentFault
        {
            // The cast throws if _Parent is another type, and gives null if there is no parent,
            // which makes the navigation properties below throw.
            get { return ((FaultSpecBase)_Parent); }
        }

        //Convenience property to traverse the hierarchy
        public RelayFunctionFaultBase ParentFaultFunction
        {
            // The cast fails unless the parent function derives from RelayFunctionFaultBase.
            get { return (RelayFunctionFaultBase)ParentFault.ParentFunction; }
        }

        // Convenience property to track the hierarchy
        public Relay Relay
        {
            // Each step must resolve, or this throws.
            get { return ParentFaultFunction.ParentRelay; }
        }
        #endregion
    }
}
