using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base for instrument tests that link one characteristic relay function and any number of
    /// further referenced functions, by name and ID.
    /// </summary>
    public abstract class InstrumentTestBase : WorksheetTestBase
    {
        /// <summary>
        /// Get/set characteristic function ID.
        /// </summary>
        [XmlElement("characteristic-function")]
        public FunctionRef CharacteristicFunction { get; set; } = new FunctionRef();

        /// <summary>
        /// Get referenced functions.
        /// </summary>
        [XmlArray("referenced-functions")]
        [XmlArrayItem("function-ref")]
        public List<FunctionRef> ReferencedFunctions { get; } = new List<FunctionRef>();

        /// <summary>
        /// [Obsolete] Get/set characteristic function name.
        /// </summary>
        [XmlElement("function-name")]
        public string FunctionName_OBS
        {
            // Old XML names that are still read on load. They return null or Guid.Empty, so
            // nothing is written under them and only the current elements are saved.
            get { return null; }
            set { CharacteristicFunction.Name = value; }
        }

        /// <summary>
        /// [Obsolete] Get/set characteristic function name.
        /// </summary>
        [XmlAttribute("function-reference")]
        public string FunctionName_OBS2
        {
            get { return null; }
            set { CharacteristicFunction.Name = value; }
        }

        /// <summary>
        /// [Obsolete] Get/set characteristic function ID.
        /// </summary>
        [XmlAttribute("function-id")]
        public Guid FunctionId_OBS
        {
            get { return Guid.Empty; }
            set { CharacteristicFunction.ID = value; }
        }

        public bool ShouldSerializeFunctionId_OBS()
        {
            return false;
        }

        /// <summary>
        /// Get/set characteristic function name.
        /// </summary>
        [XmlIgnore]
        public string FunctionName
        {
            get { return CharacteristicFunction.Name; }
            set { CharacteristicFunction.Name = value; }
        }

        /// <summary>
        /// Add a new referenced function to this test.
        /// </summary>
        public bool AddReferencedFunction(string sName)
        {
            if (!string.IsNullOrEmpty(sName))
            {
                // The characteristic function is never added as a referenced one, and names are
                // matched ignoring case, so "Trip" and "TRIP" count as one entry.
                if (!sName.Equals(CharacteristicFunction.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (FunctionRef oRef in ReferencedFunctions)
                    {
                        if (sName.Equals(oRef.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                    }

                    var oNewRef = new FunctionRef() { Name = sName };
                    // With no relay attached, the name is stored unresolved and reconciled later.
                    // With a relay attached, a name the relay cannot find is rejected.
                    if (Relay != null)
                    {
                        oNewRef.Reconcile(Relay);
                        if (!oNewRef)
                        {
                            return false;
                        }
                    }
                    ReferencedFunctions.Add(oNewRef);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Remove a referenced function from this test.
        /// </summary>
        public bool RemoveReferencedFunction(string sName)
        {
            if (!string.IsNullOrEmpty(sName))
            {
                // The characteristic function cannot be removed through this path.
                if (!sName.Equals(CharacteristicFunction.Name, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (FunctionRef oRef in ReferencedFunctions)
                    {
                        if (sName.Equals(oRef.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            // Returning straight after Remove means the list is not enumerated
                            // again once it has been changed.
                            ReferencedFunctions.Remove(oRef);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Get/set flag for detecting use of auto-configuration (with no pre-qualified test configuration)
        /// </summary>
        [XmlAttribute("auto-configuration")]
        public bool IsAutoConfiguration { get; set; }

        /// <summary>
        /// Get the RelayFunctionBase that this test references.
        /// </summary>
        [XmlIgnore]
        public override RelayFunctionBase RelayFunction
        {
            get { return CharacteristicFunction?.RelayFunction; }
        }

        /// <summary>
        /// Get the Characteristic expression context for this test.
        /// </summary>
        [XmlIgnore]
        protected override FormulaEngine.FormulaContext CharacteristicContext
        {
            get { return RelayFunction?.FormulaContext; }
        }

        /// <summary>
        /// Called when the Relay is being hooked up.
        /// </summary>
        public override void ReconcileRelayFunctions()
        {
            base.ReconcileRelayFunctions();
            if (Relay != null)
            {
                CharacteristicFunction.Reconcile(Relay);

                foreach (FunctionRef oRef in ReferencedFunctions)
                {
                    oRef.Reconcile(Relay);
                }
            }
        }

        /// <summary>
        /// Refresh the values in the context attached to this object.
        /// </summary>
        public override void ResyncCharacteristicContext()
        {
            base.ResyncCharacteristicContext();
            // The lock keeps concurrent resyncs from mixing their writes into the shared context.
            lock (m_oCharacteristicContext)
            {
                bool bChanges = false;

                // Fill in the "virtual" context from our referenced functions:
                foreach (FunctionRef oRef in ReferencedFunctions)
                {
                    FormulaEngine.FormulaContext oCharacteristicContext = oRef.RelayFunction?.FormulaContext;
                    // Every referenced function's values go into one virtual context. The
                    // dependency refresh runs once, and only if something actually changed.
                    if (FillVirtualContext(oCharacteristicContext))
                    {
                        bChanges = true;
                    }
                }

                // If there are changes, update the dependencies (which will update any dependent formulae).
                if (bChanges)
                {
                    m_oCharacteristicContext.RefreshAll();
                }
            }
        }

        /// <summary>
        /// Hook up the given Relay to this test object.
        /// </summary>
        public override void OnRelayHookup(Relay oRelay)
        {
            // References are resolved before the base hookup runs, so that code in the base can
            // already see RelayFunction and CharacteristicContext.
            CharacteristicFunction.Reconcile(oRelay);
            foreach (FunctionRef oRef in ReferencedFunctions)
            {
                oRef.Reconcile(oRelay);
            }

            base.OnRelayHookup(oRelay);
        }

        // ----
        public virtual InstrumentConfiguration AutoConfiguration()
        {
            // Both arguments ask for the maximum, marked MAX (3 and 3). The test is flagged as
            // auto-configured and labeled as such.
            ApplyCustomConfiguration(/* MAX */ 3, /* MAX */ 3);

            AutoUpgradeToTransient = true;
            IsAutoConfiguration = true;
            Configuration.Label = SR.PredefinedConfig_Auto;
            return Configuration;
        }

        // ----
        public virtual bool NeedsReconfigureSources()
        {
            return false;
        }

        protected void SetTestRunTolerance(ETolerance eTolerance, double dAbsMinTolerance)
        {
            // These will be overridden, later, when selecting an item from a test observation
            CurrentTestRun.ToleranceType = eTolerance;
            CurrentTestRun.AbsMinTolerance = dAbsMinTolerance;
            CurrentTestRun.OriginalAbsMinTolerance = dAbsMinTolerance;
        }

        // ----
        protected virtual void CreateDefaultConfiguration()
        {
            // The instrument class is saved before ApplyCustomConfiguration and then restored, so
            // it survives the reconfiguration.
            EInstrumentClass eInstrumentClass = m_oConfig.InstrumentClass;

            ApplyCustomConfiguration(/* MAX */ 3, /* MAX */ 3);

            AutoUpgradeToTransient = true;
            IsAutoConfiguration = true;
            m_oConfig.InstrumentClass = eInstrumentClass;
            m_oConfig.Label = SR.PredefinedConfig_Auto;
        }

        /// <summary>
        /// Get a result operation corresponding to the test point reset/timer completion status.
        /// </summary>
        /// <param name="eStatus">time status (at time of state transition)</param>
        /// <param name="iFinalState">final state of the test point transition</param>
        /// <returns>Result operation</returns>
        internal EResultOperation TimerOperation(EPtTimerStatus eStatus, int iFinalState)
        {
            // "reset" is the operation for main test points
            // "occurred" is the operation for state measurements

            EResultOperation eOperation = EResultOperation.Undefined;
            switch (eStatus)
            {
                case EPtTimerStatus.DidNotStart:
                    eOperation = EResultOperation.DidNotStart; // returned only for diagnostic test points
                    break;
                case EPtTimerStatus.Stopped:
                    eOperation = EResultOperation.NoOperation;
                    break;
                case EPtTimerStatus.Running:
                    eOperation = EResultOperation.Operation;
                    break;
            }

            return BasicOperation(eOperation, iFinalState);
        }

        // ----
        internal EResultOperation BasicOperation(EResultOperation eOperation, int iFinalState)
        {
            EResultOperation eResult = NonTimerOperation(iFinalState);
            // The timer-based operation is used only when the final state yields Operation or
            // NoOperation. Any other state-derived result, such as SenseCheck, takes precedence.
            if (eResult == EResultOperation.Operation || eResult == EResultOperation.NoOperation)
            {
                return eOperation;
            }

            return eResult;
        }

        // ----
        private EResultOperation NonTimerOperation(int iFinalState)
        {
            switch (iFinalState)
            {
                // A Failed or CountingUpPT final state counts as operation; every other state
                // counts as no operation, except SenseCheck.
                case (int)EPtStates.Failed:
                case (int)EPtStates.CountingUpPT:
                    return EResultOperation.Operation;
                case (int)EPtStates.SenseCheck:
                    return EResultOperation.SenseCheck;
                default:
                    return EResultOperation.NoOperation;
            }
        }

        // =====
        public class FunctionRef
        {
            [XmlAttribute("name")]
            public string Name { get; set; }

            [XmlAttribute("id")]
            public Guid ID { get; set; }

            [XmlIgnore]
            public RelayFunctionBase RelayFunction { get; private set; }

            /// <summary>
            /// True when the reference is not resolved to a relay function. This allows tests
            /// written as "if (!oRef)".
            /// </summary>
            public static bool operator !(FunctionRef oRef)
            {
                return oRef.RelayFunction == null;
            }

            public void Reconcile(Relay Relay)
            {
                // Overwrites the stored name and ID with the relay's current values. If the lookup
                // fails, both are cleared to null and Guid.Empty.
                RelayFunction = Relay?.FindRelayFunction(Name, ID);
                Name = RelayFunction?.Label;
                ID = RelayFunction?.Id ?? Guid.Empty;
            }
        }
    }
}
