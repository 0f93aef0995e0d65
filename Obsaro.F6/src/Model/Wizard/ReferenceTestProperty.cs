/*
 * Defines the reference test properties: a property that adds a setting name and a setting unique
 * id to the time units, comment and value it inherits, and a characteristic variant that also
 * holds a time characteristic. Each CopyFrom calls the base overload first, so a copy fills Value,
 * then TimeUnits and Comment, then the setting fields, then Characteristic. No overload copies
 * PropertyID, so the target keeps its own.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Wizard
{
    #region ReferenceTestInfoReferenceTestInfoCharacteristic

    public class ReferenceTestInfoCharacteristic : ReferenceTestInfoProperty
    {
        /// <summary>
        /// XmlSerializer chooses the element name from the runtime type: a
        /// FormulaTimeCharacteristic is written as characteristic and a TableTimeCharacteristic as
        /// table-time-characteristic.
        /// </summary>
        [XmlElement("characteristic", typeof(FormulaTimeCharacteristic))]
        [XmlElement("table-time-characteristic", typeof(TableTimeCharacteristic))]
        public TimeCharacteristic Characteristic
        {
            get;
            set;
        }

        #region "Constructors"

        public ReferenceTestInfoCharacteristic()
        {
            // Both constructors set IsStringValue, and that is their only difference from the base
            // constructors; CopyFrom does not carry the flag over, so it comes only from
            // construction.
            this.IsStringValue = true;
        }

        public ReferenceTestInfoCharacteristic(string sPropertyID)
            : base(sPropertyID)
        {
            this.IsStringValue = true;
        }

        #endregion

        #region "Methods"

        public void CopyFrom(ReferenceTestInfoCharacteristic oProperty)
        {
            base.CopyFrom(oProperty);
            this.Characteristic = oProperty.Characteristic;
        }

        #endregion
    }

    #endregion

    #region ReferenceTestInfoProperty

    public class ReferenceTestInfoProperty : TestInfoPropertyBase
    {
        #region "Properties"

        public string SettingName
        {
            get;
            set;
        }

        /// <summary>
        /// This is the unique ID from the object it represents
        /// in the area controller. It is passed to the out which
        /// finds the true object in the area controller
        /// </summary>
        public string SettingUniqueId
        {
            get;
            set;
        }

        #endregion

        #region "Constructors"

        public ReferenceTestInfoProperty()
        {
        }

        public ReferenceTestInfoProperty(string sPropertyID)
            : base(sPropertyID)
        {
        }

        #endregion

        #region "Methods"

        public void CopyFrom(ReferenceTestInfoProperty oProperty)
        {
            base.CopyFrom(oProperty);
            this.SettingName = oProperty.SettingName;
            this.SettingUniqueId = oProperty.SettingUniqueId;
        } 
        #endregion


    }


    #endregion
}
