/*
 * Runs a single-line fault calculation with the fault on line CD on a fresh model. It then writes
 * the states of relay 0 as an .ss1 file in a temporary folder for this test, and checks the file's
 * end marker and the phase A fault current. The shared static model is cleared before and after,
 * so each test builds its model from its own folder.
 */
using System;
using System.IO;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Services;
using Xunit;

namespace Obsaro.Tests.PowerSystemModel
{
    /// <summary>
    /// The states of a relay after a fault calculation, written as a text .ss1 file.
    /// </summary>
    public class SS1FileTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps runs from sharing a folder.
        /// </summary>
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "psm-ss1-" + Guid.NewGuid().ToString("N"));

        public SS1FileTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            // Clearing the static instance keeps this model from leaking into later tests.
            PSMDataObject.psmDataObject = null;
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void StatesOfARelayAreWrittenAsSS1File()
        {
            PSMDataObject.psmDataObject = null;
            PSMDataObject model = PSMDataObject.GetInstance(0, m_sFolder);
            model.faultPS.SelectedFaultElement = FaultElement.FaultOnLineCD;
            model = new SingleLineFaultCalculation(model).CalculateFault();

            SSimulInfo info = SS1Analysis.FillSSimulInfo(0, model);
            string file = Path.Combine(m_sFolder, "BreakerC.ss1");
            Assert.True(info.WriteSSimulFile(file));

            string text = File.ReadAllText(file);
            Assert.EndsWith("**XX**F", text.TrimEnd());
            // The fault current of phase A appears in the fault state.
            Source ia = model.relays.relayLocationList[0].sourceList[3];
            // The expected value is the square root of Magnitude squared plus angle squared,
            // formatted to three decimals, which is the text searched for in the file.
            double faultIA = Math.Sqrt(ia.Magnitude * ia.Magnitude + ia.angle * ia.angle);
            Assert.Contains(faultIA.ToString("0.000"), text);
        }
    }
}
