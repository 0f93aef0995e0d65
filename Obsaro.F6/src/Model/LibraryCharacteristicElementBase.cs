/*
 * Keeps the library reference and family that name a characteristic. Derived classes do the lookup
 * in UpdateCharacteristic, and ClearCharacteristic empties the reference.
 */
using Obsaro.FormulaEngine;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public abstract class LibraryCharacteristicElementBase : CharacteristicElementBase
    {
        protected string m_sFamily;
        protected readonly FormulaHolder<string> m_oCharacteristicReference = new FormulaHolder<string>();

        protected LibraryCharacteristicElementBase()
        {
            // Sets default tolerances of 0% amplitude and 10% time, both ways. The casts need both
            // tolerance objects to be TolerancesPercent.
            TolerancesPercent oAmpTol = (TolerancesPercent)AmplitudeTolerances;
            oAmpTol.Minus.CurrentValue = 0.0;
            oAmpTol.Plus.CurrentValue = 0.0;
            TolerancesPercent oTimeTol = (TolerancesPercent)TimeTolerances;
            oTimeTol.Minus.CurrentValue = 10.0;
            oTimeTol.Plus.CurrentValue = 10.0;

			// Links the reference holder to this element's formula context.
			FormulaContextSupport.SetContexts(FormulaContext,
				m_oCharacteristicReference);
		}
        
        [XmlElement("characteristic-reference")]
        public FormulaHolder<string> CharacteristicReference
        {
            get { return m_oCharacteristicReference; }
            // Copies into the existing readonly holder, keeping the instance that the constructor
            // linked.
            set { m_oCharacteristicReference.CopyFrom(value); }
        }

        [XmlAttribute("characteristic-family")]
        public string Family
        {
            get { return m_sFamily; }
            set { m_sFamily = value; }
        }

        public abstract void UpdateCharacteristic();

        public virtual void ClearCharacteristic()
        {
            CharacteristicReference.CurrentValue = null;
        }
    }
}
