using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class for managing expected value settings
    /// </summary>
    public class F6tExpectedValue : IFormulaOwner
    {
        #region Private fields

        /// <summary>
        /// Stored as the "expected" attribute; it chooses the kind of comparison made against
        /// Value.
        /// </summary>
        private EResultExpected m_eOperation;

        private FormulaHolder<double> m_oValue;

        private F6tTolerances m_oTolerance;

        /// <summary>
        /// Kept so that a tolerance assigned later receives the same formula context.
        /// </summary>
        private FormulaContext m_oContext;

        #endregion Private fields

        #region Properties

        /// <summary>
        /// Gets/sets the value, LT/GT, is LT, is GT, ==, IGNORE
        /// </summary>
        [XmlAttribute("expected")]
        public EResultExpected Operation
        {
            get
            {
                return this.m_eOperation;
            }
            set
            {
                this.m_eOperation = value;
            }
        }


        /// <summary>
        /// Gets the value for this expected value setting
        /// </summary>
        [XmlIgnore]
        public FormulaHolder<double> Value
        {
            get
            {
                return this.m_oValue;
            }
        }

        /// <summary> XML PROPERTY USED FOR SERIALIZATION PURPOSES ONLY </summary>
        [XmlElement("value", typeof(FormulaHolder<double>))]
        [XmlElement("time-value", typeof(FormulaHolderTime))]
        public FormulaHolder<double> XML_Value
        {
            get
            {
                // The serialized copy uses the time holder only for time-based values, so the
                // element name tells the two kinds apart when reading back.
                FormulaHolder<double> formulaHolder = (this.m_oValue is FormulaHolderF6tExpectedTime) ? new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Cycles) : new FormulaHolder<double>();
                formulaHolder.CopyFrom(this.m_oValue);
                // The symbol is cleared on the copy only; the live holder keeps its own symbol.
                formulaHolder.Symbol = null;
                return formulaHolder;
            }
            set
            {
                // The element name chosen on write decides which owner-bound holder is rebuilt
                // here.
                if (value is FormulaHolderTime)
                {
                    this.m_oValue = new FormulaHolderF6tExpectedTime(this);
                }
                else
                {
                    this.m_oValue = new FormulaHolderF6tExpected(this);
                }
                // The incoming holder is copied rather than kept, so the stored holder stays bound
                // to this owner.
                this.m_oValue.CopyFrom(value);
            }
        }

        /// <summary>
        /// Gets/sets the tolerance for this expected value setting
        /// </summary>
        [XmlElement("tolerances-minmax", typeof(F6tTolerances))]
        public F6tTolerances Tolerance
        {
            get
            {
                return this.m_oTolerance;
            }
            set
            {
                // Routed through the context support so the new tolerance is attached to the
                // current context.
                FormulaContextSupport.UpdateProperty<F6tTolerances>(ref this.m_oTolerance, value, this.m_oContext);
            }
        }

        /// <summary>
        /// Gets/sets the units for this value
        /// </summary>
        [XmlIgnore]
        public string Units
        {
            get
            {
                // Throws NullReferenceException if the parameterless constructor ran and no value
                // was deserialized yet.
                return this.m_oValue.Units; // comes formatted from sub-object
            }
            set
            {
                this.m_oValue.Units = value;
            }
        }

        /// <summary>
        /// Gets/sets the name for this value
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return this.m_oValue.Name;
            }
            set
            {
                this.m_oValue.Name = value;
            }
        }

        /// <summary>
        /// Gets/sets the severity for this expected value
        /// </summary>
        [XmlAttribute("severity-on-fail")]
        public ESeverity Severity { get; set; } = ESeverity.Error;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Used by XmlSerializer; Value and Tolerance stay null until XML_Value and Tolerance are
        /// read.
        /// </summary>
        public F6tExpectedValue()
        {
        } // F6tExpectedValue

        /// <summary>
        /// Constructor with passed units type
        /// </summary>
        public F6tExpectedValue(EUnitsType eUnits)
        {
            // Time is the only units type this constructor accepts; any other throws.
            if (eUnits == EUnitsType.Time)
            {
                this.m_oValue = new FormulaHolderF6tExpectedTime(this);
                this.m_oTolerance = new F6tTolerances(true);
            }
            else
            {
                throw new System.ArgumentException("unexpected units type");
            }
        } // F6tExpectedValue

        /// <summary>
        /// Constructs setting with enumerated units; resolution is set by units
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="sUnits"></param>
        public F6tExpectedValue(string sName, string sUnits)
        {
            // The holder must exist before Name and Units are set, since both write into it.
            this.m_oValue = new FormulaHolderF6tExpected(this);
            this.m_oTolerance = new F6tTolerances(false);
            this.Name = sName;
            this.Units = sUnits;
        }

        /// <summary>
        /// Sets the PS converter for the value type
        /// </summary>
        /// <remarks>This property doesn't have a getter since the class doesn't expose the internal property type</remarks>
        public PriSecConverter PSConverter
        {
            set
            {
                // Has no effect for time values, so neither the value nor the tolerance receives
                // the converter.
                if (this.m_oValue is FormulaHolderF6tExpected)
                {
                    ((FormulaHolderF6tExpected)this.m_oValue).PSConverter = value;
                    this.m_oTolerance.PSConverter = value;
                }
            }
        }

        #endregion Constructor

        #region IFormulaOwner Implementation

        /// <summary> Implementation of IFormulaOwner </summary>
        /// <param name="oContext"></param>
        public void SetContext(FormulaContext oContext)
        {
            this.m_oContext = oContext;
            // Value and Tolerance may still be null here when the object came from the
            // parameterless constructor.
            FormulaContextSupport.SetContexts(oContext, this.Value, this.Tolerance);
        }

        #endregion
    }
}
