using System;
using System.Xml.Serialization;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// Contains the formula, current value and computed value of a formula
    /// </summary>
    [Serializable]
    public class FormulaHolder<T> : FormulaHolderBase, ICloneable
    {
        /// <summary>
        /// Anything that isn't constant in FormulaHolder has both a data member and a property
        /// The Data member is protected and available to derived classes.
        /// The Property can be XML Serializable, and is what everyone uses to get and set the member
        /// </summary>
        private T m_oSavedValue;
        private string m_sSavedFormula;

        #region constructors

        /// <summary>
        /// For value types, the initial value string is set from the default value, e.g. "0" for
        /// int; for reference types it stays unset.
        /// </summary>
        public FormulaHolder()
        {
            T oTemp = default(T);

            if (oTemp != null)
            {
                CurrentValueString = oTemp == null ? null : oTemp.ToString();
            }
        }

        public FormulaHolder(string name, string units)
            : this()
        {
            Name = name;
            Units = units;
        }

        #endregion

        /// <summary>
        /// Only one snapshot is kept; each call overwrites the previous one.
        /// </summary>
        public override void Backup()
        {
            m_oSavedValue = CurrentValue;
            m_sSavedFormula = Formula;
        }

        /// <summary>
        /// Sets the value before the formula, returning both to what they were at the last Backup.
        /// </summary>
        public override void Restore()
        {
            CurrentValue = m_oSavedValue;
            Formula = m_sSavedFormula;
        }

        #region properties

        /// <summary>
        /// Returns the computed value if there is any, otherwise the current value
        /// </summary>
        [XmlIgnore]
        public T ComputedValue
        {
            get
            {
                // Converts on every read, so the result always follows ComputedValueString.
                return NumericConversion.Convert<T>(ComputedValueString);
            }
        }

        /// <summary>
        /// This property is used for the sole purpose of formatting the output displayed
        /// By contract, people should always use DisplayValue, unless not being displayed.
        /// Means that derived classes can override this function to format the output display value.
        /// The CurrentValue should always hold onto the real value
        /// </summary>
        [XmlIgnore]
        public virtual T DisplayValue
        {
            get
            {
                return CurrentValue;
            }
            set
            {
                CurrentValue = value;
            }
        }

        /// <summary>
        /// any attempts to serialize this value will use the name "current-value"
        /// </summary>
        [XmlAttribute("current-value")]
        public virtual T XML_CurrentValue
        {
            get
            {
                return CurrentValue;
            }
            set
            {
                CurrentValue = value;
            }
        }

        /// <summary>
        /// This is the overall value
        /// If a formula is specified use that, otherwise use computed value
        /// </summary>
        [XmlIgnore]
        public virtual T CurrentValue
        {
            get
            {
                // The value is stored as a string and converted to T on each read.
                return NumericConversion.Convert<T>(CurrentValueString);
            }
            set
            {
                // A null value stores a null string.
                CurrentValueString = value == null ? null : value.ToString();
            }            
        }

        [XmlIgnore]
        public override Object CurrentValueObject
        {
            get
            {
                return this.CurrentValue;
            }  
        }

        #endregion

        #region methods
        /// <summary>
        /// This should be used when the user overwrites the formula
        /// We just null out the formula, and set the current value to the overwritten value
        /// </summary>
        /// <param name="oValue"></param>
        public void SetCurrentValueAndClearFormula(T oValue)
        {
            // The formula is cleared before the value is set, so the value typed by the user
            // replaces the formula.
            Formula = null;
            CurrentValue = oValue;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // A shallow copy: the saved backup fields are copied along with everything else.
            return MemberwiseClone();
        }

        #endregion


    }
}
