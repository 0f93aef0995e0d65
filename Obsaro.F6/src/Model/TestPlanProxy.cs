/*
 * Serializable description of a test plan entry: its test proxies, four event bindings for plan
 * open/close and autorun start/done, formula-backed Enabled and IncludeInAutorun flags, and a
 * label. SetContext stores a FormulaContext and pushes it into every binding, both flags and the
 * test-proxy collection. The binding setters later pass that stored context along, so SetContext
 * should come before those setters are used. GetPlan finds the proxy's position in a relay's proxy
 * list and opens the plan stored at that index.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Util;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{   
    #region TestPlanProxy

    public class TestPlanProxy : ICloneable, IFormulaOwner
    {
        #region Public Properties

        /// <summary>
        /// The property is get-only, so XML deserialization adds test-proxy elements into the
        /// existing collection instead of replacing it.
        /// </summary>
        [XmlElement("test-proxy", typeof(TestProxy))]
        public FormulaOwnerCollection<TestProxy> TestProxies => m_cTestProxies;
        
        private EventBinding m_oPlanOpenedBinding = new EventBinding(EEventBinding.OpenedPlan);
        [XmlElement("on-plan-opening-action")]
        public EventBinding PlanOpenedBinding
        {
            get { return m_oPlanOpenedBinding; }
            // The incoming binding is copied into the existing instance with CopyTo, and the
            // result is handed to UpdateProperty together with the current context. A null value
            // throws here because CopyTo is called on it.
            set { FormulaContextSupport.UpdateProperty(ref m_oPlanOpenedBinding, value.CopyTo(m_oPlanOpenedBinding), m_oContext); }
        }

        private EventBinding m_oPlanClosedBinding = new EventBinding(EEventBinding.ClosedPlan);
        [XmlElement("on-plan-closing-action")]
        public EventBinding PlanClosedBinding
        {
            get { return m_oPlanClosedBinding; }
            set { FormulaContextSupport.UpdateProperty(ref m_oPlanClosedBinding, value.CopyTo(m_oPlanClosedBinding), m_oContext); }
        }

        private EventBinding m_oAutorunStartBinding = new EventBinding(EEventBinding.AutorunStart);
        [XmlElement("on-autorun-start-action")]
        public EventBinding AutorunStartBinding
        {
            get { return m_oAutorunStartBinding; }
            set { FormulaContextSupport.UpdateProperty(ref m_oAutorunStartBinding, value.CopyTo(m_oAutorunStartBinding), m_oContext); }
        }

        private EventBinding m_oAutorunDoneBinding = new EventBinding(EEventBinding.AutorunDone);
        [XmlElement("on-autorun-done-action")]
        public EventBinding AutorunDoneBinding
        {
            get { return m_oAutorunDoneBinding; }
            set { FormulaContextSupport.UpdateProperty(ref m_oAutorunDoneBinding, value.CopyTo(m_oAutorunDoneBinding), m_oContext); }
        }

        private readonly FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();
        [XmlElement("enabled")]
        public FormulaHolder<bool> Enabled
        {
            get { return m_oEnabled; }
            // Assigning Enabled, including when deserialization reads an enabled element, copies
            // the formula into the readonly holder and clears NeedsEnabledHealing.
            set { m_oEnabled.CopyFrom(value); NeedsEnabledHealing = false; }
        }

        private readonly FormulaHolder<bool> m_oIncludeInAutorun = new FormulaHolder<bool>();
        [XmlElement("include-in-autorun")]
        public FormulaHolder<bool> IncludeInAutorun
        {
            get { return m_oIncludeInAutorun; }
            set { m_oIncludeInAutorun.CopyFrom(value); }
        }
        [XmlAttribute("label")]
        public string Label { get; set; }
        #endregion

        #region Detail Properties

        /// <summary>
        /// Builds a new array on every call, always in the order opened, closed, autorun start,
        /// autorun done. Changing the array does not replace the bindings.
        /// </summary>
        [XmlIgnore]
        public EventBinding[] EventBindings => new []{m_oPlanOpenedBinding, m_oPlanClosedBinding, m_oAutorunStartBinding, m_oAutorunDoneBinding};

        /// <summary>
        /// Starts true and becomes false only after Enabled has been assigned at least once.
        /// </summary>
        [XmlIgnore]
        public bool NeedsEnabledHealing { get; private set; } = true;

        #endregion

        #region Public Methods

        /// <summary>
        /// The proxy is looked up by its position in oRelay.TestPlanProxies, so reordering that
        /// list changes which stored plan opens. A proxy that is not in the list gives null.
        /// </summary>
        public ProtectionSuiteTestPlan GetPlan(Relay oRelay)
        {
            int nIndex = oRelay.TestPlanProxies.IndexOf(this);
            if(nIndex < 0)
            {
                return null;
            }
            return oRelay.IOHelper.OpenTestPlanAt(nIndex);
        }

        #region ICloneable

        public object Clone()
        {
            return this.CloneBySerialization();
        }

        #endregion

        #region IFormulaOwner

        public void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            foreach (var oBinding in EventBindings)
            {
                oBinding.SetContext(oContext);
            }

            FormulaContextSupport.SetContexts(oContext, m_oEnabled, m_oIncludeInAutorun, m_cTestProxies);
        }

        #endregion

        readonly FormulaOwnerCollection<TestProxy> m_cTestProxies = new FormulaOwnerCollection<TestProxy>();
        /// <summary>
        /// Set only by SetContext and used by the event-binding setters. It is null until
        /// SetContext runs.
        /// </summary>
        FormulaContext m_oContext;

        public static readonly XMLModelSerializer<TestPlanProxy> Serializer = new XMLModelSerializer<TestPlanProxy>();
        #endregion
    }

    #endregion
}
