using System;
using System.IO;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// The automation tree and the plan list walk the relay's plan proxies: a relay read without
    /// them gets one per plan first.
    /// </summary>
    public class RelayProxiesTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "RelayProxiesTests_" + Guid.NewGuid().ToString("N"));

        public RelayProxiesTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            m_oPreferences.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void EveryPlanGetsItsProxy()
        {
            Relay oRelay = Relay.CreateNewRelay();
            RelayIOHelper oHelper = new RelayIOHelper(oRelay);
            foreach (string sLabel in new[] { "Plan A", "Plan B" })
            {
                ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
                oPlan.Label = sLabel;
                oPlan.Relay = oRelay;
                oHelper.InsertTestPlan(oPlan, -1);
            }
            string sPath = Path.Combine(m_sFolder, "relay.psx");
            Assert.NotNull(oHelper.SaveRelay(sPath, false, true, false));

            Relay oOpened = RelayIOHelper.OpenRelayFile(sPath, true, false);
            oOpened.TestPlanProxies = null;
            oOpened.EnsureProxies();

            Assert.Equal(2, oOpened.TestPlanProxies.Count);
            Assert.Equal("Plan A", oOpened.TestPlanProxies[0].Label);
            Assert.Equal("Plan B", oOpened.TestPlanProxies[1].Label);
            oOpened.IOHelper.ClosePackage();
        }
    }
}
