/*
 * Runs the power-system model calculation for a new state-simulation test with a fault on a chosen
 * bus or line. It then checks one relay's voltage or current magnitudes against rough bounds. The
 * static PSMDataObject.psmDataObject is set to null before and after each test, so a calculation
 * does not start with a model left by an earlier test.
 */
using System;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// A state-simulation test's power-system model: its inputs built into the 024 model, the
    /// fault calculated by 023 and the relays' fault values read back.
    /// </summary>
    public class PsmCalcInterfaceTests : IDisposable
    {
        public PsmCalcInterfaceTests()
        {
            PSMDataObject.psmDataObject = null;
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
        }

        /// <summary>
        /// Builds the input for the configuration, changes only the fault element, and returns the
        /// SourceVoltage record of the relay whose location matches.
        /// </summary>
        private static OutputSourceVoltage Calculate(EPsmConfiguration eConfig, EFaultElement eElement, ERelayLocation eRelay)
        {
            LoadFlowInput oInput = new LoadFlowInput(eConfig, new TwStateSimulationTest());
            oInput.FaultInfo.FaultElement = eElement;
            LoadFlowResults oResults = new PSMCalcInterface().GetResult(oInput);
            return oResults.RelayFaultData.Find(oData => oData.RelayLocation == eRelay).SourceVoltage;
        }

        [Theory]
        [InlineData(EPsmConfiguration.SingleLine, EFaultElement.Bus1, ERelayLocation.RelayA, ERelayLocation.RelayB)]
        [InlineData(EPsmConfiguration.SingleLine, EFaultElement.Bus2, ERelayLocation.RelayB, ERelayLocation.RelayA)]
        public void PhaseToGroundBusFaultCollapsesPhaseAAtThatBusOnly(EPsmConfiguration eConfig, EFaultElement eBus, ERelayLocation eAtBus, ERelayLocation eFar)
        {
            // At the faulted bus, phase A voltage nearly vanishes (below 2), while the relay at
            // the other bus still sees more than 20.
            Assert.True(Math.Abs(Calculate(eConfig, eBus, eAtBus).VA.Magnitude) < 2);
            Assert.True(Math.Abs(Calculate(eConfig, eBus, eFar).VA.Magnitude) > 20);
        }

        [Theory]
        [InlineData(EPsmConfiguration.ParallelLine, EFaultElement.Line1, ERelayLocation.RelayA, ERelayLocation.RelayC)]
        [InlineData(EPsmConfiguration.ParallelLine, EFaultElement.Line2, ERelayLocation.RelayC, ERelayLocation.RelayA)]
        [InlineData(EPsmConfiguration.ParallelLineTap, EFaultElement.Line2, ERelayLocation.RelayC, ERelayLocation.RelayA)]
        public void LineFaultCurrentFlowsThroughTheFaultedLinesRelay(EPsmConfiguration eConfig, EFaultElement eLine, ERelayLocation eOnLine, ERelayLocation eOtherLine)
        {
            OutputSourceVoltage oOnLine = Calculate(eConfig, eLine, eOnLine);
            // The relay on the faulted line sees phase A current magnitude above 30.
            Assert.True(oOnLine.IA.Magnitude > 30);
            // the healthy phases keep about the 66.4 V they had before the fault
            Assert.InRange(oOnLine.VB.Magnitude, 60, 70);
            // The relay on the other line sees phase A current magnitude below 3.
            Assert.True(Calculate(eConfig, eLine, eOtherLine).IA.Magnitude < 3);
        }
    }
}
