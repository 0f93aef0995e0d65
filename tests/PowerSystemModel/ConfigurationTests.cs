/*
 * Exercises saving, listing, opening, replacing and deleting named configurations of PSMDataObject
 * in a temporary folder that each test instance creates. The model lives in the static
 * psmDataObject field, so NewModel clears that field before each GetInstance to get a fresh model
 * for a layout and the folder. Dispose clears the field again before deleting the folder.
 */
using System;
using System.IO;
using Obsaro.Data.PowerSystemModelData;
using Xunit;

namespace Obsaro.Tests.PowerSystemModel
{
    /// <summary>
    /// Named configurations kept in PSMDB.xml: saved, read back by a new model, replaced and
    /// deleted.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "psm-config-" + Guid.NewGuid().ToString("N"));

        public ConfigurationTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
            Directory.Delete(m_sFolder, true);
        }

        private PSMDataObject NewModel(int layout)
        {
            PSMDataObject.psmDataObject = null;
            return PSMDataObject.GetInstance(layout, m_sFolder);
        }

        [Fact]
        public void SavedConfigurationOpensInANewModel()
        {
            PSMDataObject model = NewModel(3);
            model.PTNumerator = 110000;
            model.tapPosition = 35;
            model.faultPS.SelectedFaultElement = FaultElement.FaultOnLineET;
            model.faultPS.faultLocation = 42;
            model.faultPS.coordinateType = Coordinate.Cartesian;
            model.secondary.sequenceImpedenceList[1].positiveSequence1 = 2.5;
            model.relays.relayLocationList[4].selectedPolarizingSource = 2;
            model.loadFlow.loadFlowPower.loadFlowPowerLinesList[0].realPower = 12.5;
            model.Save("Feeder 7", false, m_sFolder);

            PSMDataObject opened = NewModel(3);
            // A configuration saved by one model appears in the record list of a model created
            // afterwards.
            Assert.Contains("Feeder 7", (string[])opened.GetRecords(false).ToArray(typeof(string)));
            // The fresh model starts at 1.0, so the checks after Open show that the saved values
            // were read back.
            Assert.Equal(1.0, opened.PTNumerator);
            opened.Open("Feeder 7");

            Assert.Equal(110000, opened.PTNumerator);
            Assert.Equal(35f, opened.tapPosition);
            Assert.Equal(FaultElement.FaultOnLineET, opened.faultPS.SelectedFaultElement);
            Assert.Equal(42f, opened.faultPS.faultLocation);
            Assert.Equal(Coordinate.Cartesian, opened.faultPS.coordinateType);
            Assert.Equal(2.5, opened.secondary.sequenceImpedenceList[1].positiveSequence1);
            Assert.Equal(2, opened.relays.relayLocationList[4].selectedPolarizingSource);
            Assert.Equal(12.5, opened.loadFlow.loadFlowPower.loadFlowPowerLinesList[0].realPower);
        }

        [Fact]
        public void SavingAgainReplacesAndDeleteRemoves()
        {
            PSMDataObject model = NewModel(0);
            model.CTNumerator = 600;
            model.Save("A", false, m_sFolder);
            model.Save("B", false, m_sFolder);
            model.CTNumerator = 800;
            // Saving under an existing name replaces that entry: the list ends with only A, and A
            // opens with 800 rather than 600.
            model.Save("A", false, m_sFolder);
            model.Delete("B", m_sFolder);

            PSMDataObject opened = NewModel(0);
            Assert.Equal(new[] { "A" }, (string[])opened.GetRecords(false).ToArray(typeof(string)));
            opened.Open("A");
            Assert.Equal(800, opened.CTNumerator);
        }

        [Fact]
        public void DefaultConfigurationLoadsWithTheLayout()
        {
            PSMDataObject model = NewModel(1);
            model.systemFrequency = 50;
            // Saved with the second argument true under this name, the configuration is applied
            // when a new layout 1 model is created, while a layout 0 model keeps 60.
            model.Save("DefaultParallelLine", true, m_sFolder);

            Assert.Equal((short)50, NewModel(1).systemFrequency);
            Assert.Equal((short)60, NewModel(0).systemFrequency);
        }
    }
}
