using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The <see cref="ElementFaultInfoDirectional"/> class groups a series of <see cref="F6tTestPointDirectional">test points</see>
    ///	together under a single element.
    /// </summary>
    public class ElementFaultInfoDirectional : ElementFaultInfoBase
    {
        /// <summary>
        /// Gets the list of <see cref="F6tTestPointDirectional"/> test points.
        /// </summary>
        [XmlArray("test-points")]
        [XmlArrayItem("test-point")]
        public FormulaOwnerCollection<F6tTestPointDirectional> TestPoints { get; } = new FormulaOwnerCollection<F6tTestPointDirectional>();

        /// <summary>
        /// Gets or sets the serializer TestCurrent dictionary.
        /// </summary>
        [XmlElement("test-currents")]
        public DictionarySerializer<EFaultType, TestCurrent> XML_TestCurrents
        {
            // XmlSerializer reads this property on save and assigns it on load, so the dictionary
            // round-trips through the DictionarySerializer wrapper rather than being serialized
            // directly.
            get { return m_cTestCurrents.GetDictionary(); }
            // On load the backing field is replaced by whatever the XML holds, so any fault types
            // set before deserialization are discarded.
            set { m_cTestCurrents = value.SetDictionary(); }
        }

        /// <inheritdoc />
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            // Test points hold their own formulas, so each one needs the same context as the
            // element or it cannot evaluate them.
            FormulaContextSupport.SetContexts(oContext, TestPoints);
        }

        /// <summary>
        /// Gets or sets the serializer TestCurrent dictionary backing field.
        /// </summary>
        protected DictionarySerializer<EFaultType, TestCurrent> m_cTestCurrents = new DictionarySerializer<EFaultType, TestCurrent>();

        /// <summary>
        ///  Set the checked value for the current type checkboxes.
        /// </summary>
        /// <param name="eFaultType">A <see cref="EFaultType"/> for the current</param>
        /// <param name="eCurrentType">A <see cref="ERelayCurrent"/> for the current</param>
        /// <param name="bStatus"> A bool for checked status</param>
        public void SetTestCurrent(EFaultType eFaultType, ERelayCurrent eCurrentType, bool bStatus)
        {
            // The entry must exist before the switch, because each case writes through the
            // dictionary indexer to a property of the stored TestCurrent.
            EnsureTestCurrentKey(eFaultType);
            switch (eCurrentType)
            {
                case ERelayCurrent.IA:
                    m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIA = bStatus;
                    break;
                case ERelayCurrent.IB:
                    m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIB = bStatus;
                    break;
                case ERelayCurrent.IC:
                    m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIC = bStatus;
                    break;
                case ERelayCurrent.IN:
                    m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIN = bStatus;
                    break;
            }
        }

        /// <summary>
        /// Get the checked value for the current type checkboxes.
        /// </summary>
        /// <param name="eFaultType">A <see cref="EFaultType"/> for the current</param>
        /// <param name="eCurrentType">A <see cref="ERelayCurrent"/> for the current</param>
        /// <returns>
        /// true if the current checkboxes is on else false.
        /// </returns>
        public bool GetTestCurrent(EFaultType eFaultType, ERelayCurrent eCurrentType)
        {
            // Unlike SetTestCurrent, this does not add a missing key; a fault type that was never
            // set reads as unchecked.
            if (!m_cTestCurrents.Dictionary.ContainsKey(eFaultType))
                return false;
            switch (eCurrentType)
            {
                case ERelayCurrent.IA:
                    return m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIA;
                case ERelayCurrent.IB:
                    return m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIB;
                case ERelayCurrent.IC:
                    return m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIC;
                case ERelayCurrent.IN:
                    return m_cTestCurrents.Dictionary[eFaultType].IncludeCurrentIN;
                // An unrecognized current type reads as unchecked.
                default:
                    return false;
            }
        }

        private void EnsureTestCurrentKey(EFaultType eFaultType)
        {
            if (!m_cTestCurrents.Dictionary.ContainsKey(eFaultType))
            {
                // A new TestCurrent starts with all four currents unchecked, since bool properties
                // default to false.
                m_cTestCurrents.Dictionary[eFaultType] = new TestCurrent();
            }
        }
    }
}
