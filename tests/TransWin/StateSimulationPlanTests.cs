using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Xunit;
using RunModeDialog = Obsaro.TransWin.StateSimulation.SelectRunModeDialog;

namespace Obsaro.Tests.TransWin
{
    public class StateSimulationPlanTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "state-simulation-" + Guid.NewGuid().ToString("N"));

        public StateSimulationPlanTests()
        {
            Directory.CreateDirectory(m_sFolder);
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
            Directory.Delete(m_sFolder, true);
        }

        /// <summary>
        /// The start chosen in the run-mode dialog, the battery question and the cycles frequency
        /// of a state simulation come back from its saved .ssimul.xml.
        /// </summary>
        [Fact]
        public void SavedPlanOpensWithItsRunModeBatteryAndFrequency()
        {
            StateSimulationTestPlan oPlan = StateSimulationTestPlan.CreateNewTestPlan();
            TwStateSimulationTest oTest = oPlan.StateSimulationTest;
            using (RunModeDialog oDialog = new RunModeDialog(ERunMode.GoAt))
                oTest.RunMode = oDialog.RunMode;
            oTest.BatteryVoltage = 125;
            oTest.BatteryOnAtTestStart = true;
            oTest.CyclesReferenceFrequency = 50;

            string sPath = Path.Combine(m_sFolder, "plan");
            oPlan.XmlSave(sPath);
            TwStateSimulationTest oRead = StateSimulationTestPlan.XmlLoad(sPath).StateSimulationTest;

            Assert.True(File.Exists(sPath + StateSimulationTestPlan.s_sSSimulExtension));
            Assert.Equal(ERunMode.GoAt, oRead.RunMode);
            Assert.True(oRead.IsGoAt);
            Assert.Equal(125, oRead.BatteryVoltage);
            Assert.True(oRead.BatteryOnAtTestStart);
            Assert.False(oRead.BatteryOffAtTestEnd);
            Assert.Equal(50, oRead.CyclesReferenceFrequency);
        }
    }
}
