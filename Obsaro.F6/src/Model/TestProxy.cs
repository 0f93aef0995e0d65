/*
 * Represents one test inside a plan proxy, with a label and event bindings for test start and test
 * done. GetTest finds this proxy's index in the parent proxy's list and returns the test at the
 * same index in the relay's plan. SetContext stores the formula context and passes it to both
 * bindings, and the binding setters send new values through that stored context.
 */
using System;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public class TestProxy : ICloneable, IFormulaOwner
    {
        EventBinding m_oTestStartBinding = new EventBinding(EEventBinding.TestStart);
        EventBinding m_oTestDoneBinding = new EventBinding(EEventBinding.TestDone);
        FormulaContext m_oContext;

        [XmlElement("on-test-start-action")]
        public EventBinding TestStartBinding
        {
            get { return m_oTestStartBinding; }
            set
            {
                // The incoming binding's CopyTo receives the current binding, and its result is
                // passed to UpdateProperty with the stored context.
                FormulaContextSupport.UpdateProperty(ref m_oTestStartBinding,
                    value.CopyTo(m_oTestStartBinding), m_oContext);
            }
        }

        [XmlElement("on-test-done-action")]
        public EventBinding TestDoneBinding
        {
            get { return m_oTestDoneBinding; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oTestDoneBinding,
                    value.CopyTo(m_oTestDoneBinding), m_oContext);
            }
        }

        [XmlIgnore]
        public EventBinding[] EventBindings
        {
            get 
            {
                // A new array is built on each call, with the start binding first and then the
                // done binding.
                return new EventBinding[] { m_oTestStartBinding, m_oTestDoneBinding };
            }
        }

        [XmlIgnore]
        public TestPlanProxy ParentProxy
        {
            get;
            internal set;
        }

        [XmlAttribute("test-label")]
        public string Label { get; set; }

        public TestBase GetTest(Relay oRelay)
        {
            // ParentProxy must already be set, and only internal code can assign it.
            TestPlanBase oTestPlan = ParentProxy.GetPlan(oRelay);
            int ixTest = ParentProxy.TestProxies.IndexOf(this);
            // A proxy that is not in its parent's list yields null.
            if (ixTest < 0)
                return null;
            return oTestPlan.Tests[ixTest];
        }

        public static XMLModelSerializer<TestProxy> Serializer = new XMLModelSerializer<TestProxy>();

        public object Clone()
        {
            // Delegates to CloneHelper.CloneBySerialization.
            return CloneHelper.CloneBySerialization(this);
        }

        public void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
            foreach (EventBinding oB in EventBindings)
                oB.SetContext(oContext);
        }
    }
}
