using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// The XML version check TransWin makes when it opens a plan (TestPlanBase.IsAcceptableXmlVersion).
    /// </summary>
    public class PlanXmlVersionTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly string m_sPath = Path.Combine(Path.GetTempPath(), "tw-ver-" + Guid.NewGuid().ToString("N"));

        public PlanXmlVersionTests()
        {
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
            File.Delete(m_sPath + StateSimulationTestPlan.s_sSSimulExtension);
        }

        /// <summary>
        /// A plan saved here opens as current; the same plan in the older layout (no version) does not.
        /// </summary>
        [Fact]
        public void APlanInTheOlderLayoutIsNotAcceptedAsCurrent()
        {
            StateSimulationTestPlan.CreateNewTestPlan().XmlSave(m_sPath);
            string sFile = m_sPath + StateSimulationTestPlan.s_sSSimulExtension;
            Assert.True(StateSimulationTestPlan.XmlLoad(m_sPath).IsAcceptableXmlVersion);

            File.WriteAllText(sFile, File.ReadAllText(sFile).Replace(" plan-xml-version=\"1\"", ""));

            Assert.False(StateSimulationTestPlan.XmlLoad(m_sPath).IsAcceptableXmlVersion);
        }
    }
}
