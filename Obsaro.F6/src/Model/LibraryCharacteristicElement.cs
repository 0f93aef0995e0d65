using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public abstract class LibraryCharacteristicElement<TChar> : LibraryCharacteristicElementBase 
														where TChar : Characteristic
    {
        protected TChar m_oCharacteristic;

        [XmlIgnore()]
        public TChar Characteristic
        {
            get { return m_oCharacteristic; }
            set { m_oCharacteristic = value; }
        }

        /// <summary>
        /// Does nothing without a library or a reference, and keeps the current curve if no lookup
        /// finds one.
        /// </summary>
        public override void UpdateCharacteristic()
        {
            CharacteristicLibrary oCharLib = DeviceFunctionBase.CharacteristicsLibrary; 
			if (oCharLib == null)
				return;

            string sReference = m_oCharacteristicReference.CurrentValue;
            if (string.IsNullOrEmpty(sReference))
    			return;

	        // A missing family falls back to the manufacturer named on the relay.
	        string sFamily = m_sFamily ?? Relay.OldNameplates.Relay.Manufacturer;

	        ECharacteristic eChar = CharacteristicFunction;

			// Lookup order: by name, then by lookup key, both in the family; after that the static
			// mapping table, which gives a library and table name that are searched the same two
			// ways.
			TChar pChar = oCharLib.FindCharacteristicByName<TChar>(eChar, sReference, sFamily)
	                      ?? oCharLib.FindCharacteristicByLookup<TChar>(eChar, sReference, sFamily);
			
			if (pChar == null)
			{
				string sLib, sTable;
				if (CharacteristicLibrary.Lookup(eChar, sFamily ?? string.Empty, sReference, out sLib, out sTable))
				{
					pChar = oCharLib.FindCharacteristicByName<TChar>(eChar, sTable, sLib) 
				        ?? oCharLib.FindCharacteristicByLookup<TChar>(eChar, sTable, sLib);
				}
			}

			// If we find a characteristic in the library that matches the reference, use that.
			// Otherwise, just leave things be.  Presumably, we already have some good data in
			// the desired characteristic, and the information wouldn't be recovered with another
			// grope through the library now.
			if (pChar != null)
				m_oCharacteristic = pChar;
        }

        public override void ClearCharacteristic()
        {
            base.ClearCharacteristic();
            m_oCharacteristic = null;
        }

        /// <summary>
        /// Setting null clears the reference and family; the update then returns early and leaves
        /// the old curve in place.
        /// </summary>
        public virtual void SetNewCharacteristic(TChar oChar)
        {
			CharacteristicReference.SetCurrentValueAndClearFormula(oChar?.ReferenceString);
			Family = oChar?.Family;
			UpdateCharacteristic();
        }

        public abstract ECharacteristic CharacteristicFunction 
        { 
            get; 
        }
    }
}
