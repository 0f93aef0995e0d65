/*
 * Base for the wizard test properties: a numeric value, an optional string value with a flag
 * saying which one applies, and a PropertyID used to build symbols. GetSymbol joins an element ID
 * and the PropertyID, inserting a method-type letter when PropertyIdVariesByMethodType is set.
 * CopyFrom copies only Value into an existing object, and Clone makes a shallow copy of all
 * fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents the protection setting, operation times, and time mutiplier.
    /// </summary>
    public class WizPropertyBase : ICloneable
    {
        #region "Properties"

        public double Value
        {
            get;
            set;
        }

        public string StringValue
        {
            get;
            set;
        }

        public bool IsStringValue
        {
            get;
            set;
        }

        /// <summary>
        /// PropertyID is not saved, so a loaded instance has no ID unless a constructor gave it
        /// one; the owning classes keep their IDs by copying loaded values into their own pre-built
        /// fields.
        /// </summary>
        [XmlIgnore]
        public string PropertyID
        {
            get;
            set;
        }

        /// <summary>
        /// This will indicate if the full PropertyID needs the test method added in (for variable test method propertyIDs).
        /// </summary>
        [XmlIgnore]
        public bool PropertyIdVariesByMethodType
        {
            get;
            set;
        }

        #endregion

        #region "Constructors"

        public WizPropertyBase()
        {
        }

        public WizPropertyBase(string sPropertyID)
        {
            this.PropertyID = sPropertyID;
        }

        #endregion

        #region "Methods"

        public  void CopyFrom(WizPropertyBase oProperty)
        {
            // Only Value is copied here; the derived CopyFrom overloads add their own fields, and
            // none of them copies PropertyID or the two flags, which stay as the target had them.
            this.Value = oProperty.Value;
        }

        /// <summary>
        /// This will get the symbol string.
        /// </summary>
        /// <param name="sElementID"></param>
        /// <param name="eWizMethodType"></param>
        /// <returns></returns>
        public string GetSymbol(string sElementID, EWizMethodType eWizMethodType)
        {
            StringBuilder sb = new StringBuilder();

            // Both IDs must be non-empty or the result is empty, and this is checked before the
            // method type is looked at.
            if (string.IsNullOrEmpty(sElementID) || string.IsNullOrEmpty(this.PropertyID))
            {
                return string.Empty;
            }

            if (this.PropertyIdVariesByMethodType)
            {
                string sPartialPropertyID = GetPartialPropertyIdByMethodType(eWizMethodType);
                // With element E1, PropertyID M and Timed the result is E1TM; a method type
                // outside the three cases adds nothing and gives E1M.
                sb.AppendFormat("{0}{1}{2}", sElementID, sPartialPropertyID, this.PropertyID);
            }
            else
            {
                sb.Append(GetSymbol(sElementID));
            }

            return sb.ToString();
        }

        /// <summary>
        /// This makes the symbol.
        /// </summary>
        /// <param name="sElementID"></param>
        /// <returns></returns>
        public string GetSymbol(string sElementID)
        {
            if (string.IsNullOrEmpty(sElementID) || string.IsNullOrEmpty(this.PropertyID))
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}{1}", sElementID, this.PropertyID);
            return sb.ToString();
        }

        private string GetPartialPropertyIdByMethodType(EWizMethodType eWizMethodType)
        {
            switch (eWizMethodType)
            {
                case EWizMethodType.Pickup:
                    return "Q";

                case EWizMethodType.Timed:
                    return "T";

                case EWizMethodType.Directional:
                    return "A";
            }

            return string.Empty;
        }

        #endregion

        #region "ICloneable Members"

        public object Clone()
        {
            // MemberwiseClone copies every field of the runtime type, so a clone of a derived
            // property keeps its subclass and its PropertyID, while reference-typed members are
            // shared with the original rather than duplicated.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
