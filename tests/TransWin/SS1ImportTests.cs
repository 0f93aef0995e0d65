using System;
using System.IO;
using System.Linq;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Services;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// The .ss1 file the power system model writes for a relay, opened as TransWin's state
    /// simulation window opens a legacy file (StateSimulationTestPlan.SS1Load).
    /// </summary>
    public class SS1ImportTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "tw-ss1-" + Guid.NewGuid().ToString("N"));

        public SS1ImportTests()
        {
            Directory.CreateDirectory(m_sFolder);
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void TheStatesOfThePowerSystemModelOpenAsATransWinTest()
        {
            PSMDataObject.psmDataObject = null;
            PSMDataObject model = PSMDataObject.GetInstance(0, m_sFolder);
            model.faultPS.SelectedFaultElement = FaultElement.FaultOnLineCD;
            model = new SingleLineFaultCalculation(model).CalculateFault();
            SSimulInfo info = SS1Analysis.FillSSimulInfo(0, model);
            string sFile = Path.Combine(m_sFolder, "BreakerC");
            Assert.True(info.WriteSSimulFile(sFile + ".SS1"));

            StateSimulationTestPlan oPlan = new StateSimulationTestPlan();
            oPlan.SS1Load(sFile, 0);

            TwStateSimulationTest oTest = oPlan.StateSimulationTest;
            Assert.NotNull(oTest);
            // prefault, fault, postfault
            Assert.Equal(3, oTest.States.Count);
            TwStateSimulationState oFault = (TwStateSimulationState)oTest.States[1];
            Assert.Equal(oTest.Sources.Count, oFault.SourceStateValues.Count);
            // the fault current of phase A is the amplitude of the test's IA in the fault state
            Obsaro.Data.PowerSystemModelData.Source ia = model.relays.relayLocationList[0].sourceList[3];
            double faultIA = Math.Sqrt(ia.Magnitude * ia.Magnitude + ia.angle * ia.angle);
            int ixIA = oTest.Sources.ToList().FindIndex(o => o.ChannelID == "IA");
            Assert.True(ixIA >= 0);
            Assert.Equal(faultIA, oFault.SourceStateValues[ixIA].Amplitude, 2);
            Assert.All(oTest.States, o => Assert.True(((TwStateSimulationState)o).MaxDurationTime > 0));
        }

        [Fact]
        public void AnOutputListedBetweenTheSourcesLeavesEachSourceItsOwnAmplitude()
        {
            // a version 3 file whose channels are VA, the output VAL1 and IA, in a prefault and a fault state
            string sFile = Path.Combine(m_sFolder, "Output");
            string sTimer = "0\n\n\n\n\n0\n\n";
            File.WriteAllText(sFile + ".SS1", "VER;0003\nOUTPUT.SS1\n1\nFault A\nNO\n125\n0\n0\n\n\n\n60\n3\n2\nVA\n1\nVAL1\n1\nIA\n1\n"
                + "Prefault\nNORMAL\n67.00\n0.0\n0\n0.0\n1.000\n-30.0\n30\n0\n60\n"
                + "Fault\nNORMAL\n40.00\n0.0\n1\n0.0\n5.000\n-80.0\n12\n0\n60\n"
                + sTimer + sTimer + sTimer + "**XX**F\n");

            StateSimulationTestPlan oPlan = new StateSimulationTestPlan();
            oPlan.SS1Load(sFile, 0);

            TwStateSimulationTest oTest = oPlan.StateSimulationTest;
            Assert.Equal(new[] { "VA", "IA" }, oTest.Sources.Select(o => o.ChannelID).ToArray());
            TwStateSimulationState oFault = (TwStateSimulationState)oTest.States[1];
            Assert.Equal(new[] { 40.0, 5.0 }, oFault.SourceStateValues.Select(o => o.Amplitude).ToArray());
        }
    }
}
