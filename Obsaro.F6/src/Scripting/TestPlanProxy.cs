using Obsaro.F6.Model;
using Obsaro.F6.Scripting;

namespace Obsaro.F6.Scripting
{
    /// <summary>
    /// Scripting wrapper over a test plan, reached through RelayProxy.TestPlan.
    /// </summary>
    public class TestPlanProxy : ProxyBase, ITestPlanInterface
    {
        protected ProtectionSuiteTestPlan m_oTestPlan;

        public TestPlanProxy(ProtectionSuiteTestPlan oTestPlan)
        {
            m_oTestPlan = oTestPlan;
        }

        /// <summary>
        /// Write to the first or last (depending on bAtEnd flag) to the User Notes.
        /// This function doesn't save the changes, you have to do this by calling plan.SavePlan().
        /// </summary>
        /// <param name="bAtEnd"></param>
        /// <param name="sRTF"></param>
        public void WriteUserNotes(bool bAtEnd, string sRTF)
        {
            // Replaces the plan's note binary. The plan has to be saved for the change to persist.
            m_oTestPlan.UserNotes.Binary = UpdateNotes(m_oTestPlan.UserNotes.Binary, bAtEnd, sRTF);
        }

        public ITestInterface Test
        {
            // Each read builds a new proxy, so two reads never give the same object.
            get { return new TestProxy(m_oTestPlan.Test); }
        }
    }
}
