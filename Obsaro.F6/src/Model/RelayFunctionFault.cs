/*
 * Stores a function's faults in a typed collection of formula owners and exposes it as the untyped
 * FaultList. It also implements the insert and remove hooks that RelayFunctionBase leaves empty.
 * The collection is registered with the function's formula context when it is built, and is
 * reported among Children.
 */
using System.Collections.Generic;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public abstract class RelayFunctionFault<TFault> : RelayFunctionFaultBase
                            where TFault : FaultSpecBase
    {
        #region Protected Members
        protected FormulaOwnerCollection<TFault> m_cFaults;
        #endregion
        #region Constructors
        protected RelayFunctionFault()
        {
            m_cFaults = new FormulaOwnerCollection<TFault>();
            FormulaContextSupport.SetContexts(FormulaContext, m_cFaults);
        }
        #endregion
        #region Public Properties
        [XmlIgnore]
        protected FormulaOwnerCollection<TFault> Faults
        {
            get { return m_cFaults; }
        }

        [XmlIgnore]
        public override System.Collections.Generic.IEnumerable<FaultSpecBase> FaultList
        {
            get { return m_cFaults; }
        }
        #endregion
        #region Public Methods
        public TFault FindFault(string sLabel)
        {
            // Returns the first fault with this exact label, or null.
            foreach (TFault Fault in m_cFaults)
            {
                if (Fault.Label == sLabel)
                    return Fault;
            }
            return null;
        }

        public override void RemoveFaultAt(int ixFault)
        {
            m_cFaults.RemoveAt(ixFault);
        }

        public override void InsertFault(int ixPosition, FaultSpecBase oFault)
        {
            // A negative position counts from the end. With 3 faults, -1 becomes 3 (append) and -2
            // becomes 2. The cast needs oFault to be a TFault.
            if (ixPosition < 0)
                ixPosition += m_cFaults.Count + 1;
            m_cFaults.Insert(ixPosition, (TFault)oFault);
        }

        public override void ShallowCopyFaults()
        {
            // Builds a new collection holding the same fault objects. Later inserts and removals
            // change only the new collection, and the fault objects stay shared with the old one.
            FormulaOwnerCollection<TFault> cNewFaults = new FormulaOwnerCollection<TFault>();
            foreach (TFault fault in Faults) {
                cNewFaults.Add(fault);
            }
            m_cFaults = cNewFaults;
        }

        public override object[] Children
        {
            get { return AddChildren(base.Children, m_cFaults); }
        }
        #endregion
    }
}
