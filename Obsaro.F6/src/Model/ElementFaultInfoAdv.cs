using Obsaro.FormulaEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base class for element settings
    /// </summary>
    public abstract class ElementFaultInfoAdv<TElement> : ElementFaultInfoBase
        where TElement : CharacteristicElementBase
    {
        #region Properties

        [XmlAttribute("selected-fault-id")]
        public Guid SelectedFaultId { get; set; }

        [XmlAttribute("selected-fault-name")]
        public string SelectedFaultName { get; set; }

        [XmlIgnore]
        public InstrumentTestBase ParentF6tTest { get { return (InstrumentTestBase)ParentTest; } }

        /// <summary>
        /// Gets the selected fault based on ID
        /// </summary>
        [XmlIgnore]
        public override FaultSpecBase SelectedFaultBase
        {
            get 
            {
                // Returns null when the parent test has no relay function, so callers must accept
                // a null fault.
                return ParentF6tTest.RelayFunction?.FindFaultByIdAndName(FaultType, SelectedFaultId, SelectedFaultName);
            }
        }

        /// <summary>
        /// Gets/sets the device selected fault based on ID or null
        /// </summary>
        [XmlIgnore]
        public FaultSpec<TElement> SelectedFault
        {
            get
            {
                // Throws InvalidCastException if the found fault is not a FaultSpec of this
                // element type.
                return (FaultSpec<TElement>)SelectedFaultBase;
            }
            set
            {
                // Both the ID and the label are stored so the lookup can match on either; a null
                // value clears both.
                SelectedFaultId = value?.Id ?? Guid.Empty;
                SelectedFaultName = value?.Label;
            }
        }

        /// <summary>
        /// Number of faulted elements
        /// </summary>
        internal override int ElementCount
        {
            get
            {
                FaultSpec<TElement> oFault = SelectedFault;

                // Zero when no fault is selected or when the relay function cannot resolve it.
                return (oFault != null) ? oFault.Elements.Count() : 0;
            }
        }

        #endregion // Properties

        /// <summary>
        /// Selects the first compatible fault of the relay function when no fault is selected.
        /// </summary>
        internal override void ReconcileRelayFunction()
        {
            FaultSpec<TElement> oFault = SelectedFault;

            // Only faults compatible with this element's fault type are candidates; the list is
            // null when there is no relay function.
            IList<FaultSpecBase> aDeviceFaultList = ParentF6tTest.RelayFunction?.FaultList.Where(f => f.IsCompatibleWith(FaultType)).ToList();
            // An existing selection is kept; a new one is picked only when none resolves and a
            // candidate exists.
            if (oFault == null && aDeviceFaultList != null && aDeviceFaultList.Count > 0)
            {
                // The first compatible fault is taken, so the relay function's list order decides
                // the default.
                oFault = (FaultSpec<TElement>)aDeviceFaultList.First();
                SelectedFault = oFault;
            }

            // The base reconciliation runs after the selection so that it sees the newly chosen
            // fault.
            base.ReconcileRelayFunction();
        }
    }
}
