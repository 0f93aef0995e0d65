/*
 * Turns a solved power-system model into a LoadFlowResults object. buildFlowResults stores the
 * model in m_oPsmData, then fills relay fault and relay load entries and then line power entries,
 * with each step appending to the one shared m_oResults instance. Relay entries pair items across
 * several lists by position: relay location i uses load-flow relay i, and source j uses symmetric
 * component j. After the phase components are set, GeneratePolarizingValue adds the three phasors
 * to give the neutral values.
 */
using System;
using System.Collections;
using Obsaro.Data.PowerSystemModelData;

namespace Obsaro.F6.Model.PSM
{
    public class LoadFlowResultsBuilder
    {
        private PSMDataObject m_oPsmData;

        /// <summary>
        /// Created once per builder and never cleared, so a second buildFlowResults call on the
        /// same instance appends to the lists already filled.
        /// </summary>
        private LoadFlowResults m_oResults = new LoadFlowResults();

        public LoadFlowResults buildFlowResults(PSMDataObject oPSMData)
        {
            m_oPsmData = oPSMData;
            buildRelayFaultAndLoadData();
            buildLinePowerData();
            // The configuration is mapped only after both build steps, but it depends only on
            // selectedConfiguration, which the build steps do not read differently.
            m_oResults.Configuration = PSMInterfaceLookups.fetchPSConfigType(oPSMData.selectedConfiguration);

            return m_oResults;
        }

        private void buildRelayFaultAndLoadData()
        {
            int iNumReleayLocations = ((ArrayList) m_oPsmData.relays.relayLocationList).Count;
            for (int iRelayLocationIndex = 0; iRelayLocationIndex < iNumReleayLocations; iRelayLocationIndex++)
            {
                RelayLocation oRelayLocation = m_oPsmData.relays.relayLocationList[iRelayLocationIndex];
                // The dual-line flag changes how relayLocationName is mapped to an ERelayLocation,
                // so the same name can give a different location for single and dual line
                // configurations.
                bool bDualLines = PSMInterfaceLookups.isDualLines(m_oPsmData.selectedConfiguration);
                ERelayLocation eRelayLocation = PSMInterfaceLookups.fetchPSRelayLocation(oRelayLocation.relayLocationName, bDualLines);

                RelayFaultData oFaultData = new RelayFaultData();
                oFaultData.RelayLocation = eRelayLocation;

                int iNumSources = ((ArrayList) oRelayLocation.sourceList).Count;
                
                for (int iSourceIndex = 0; iSourceIndex < iNumSources; iSourceIndex++)
                {
                    Obsaro.Data.PowerSystemModelData.Source oSource = oRelayLocation.sourceList[iSourceIndex];
                    // Read at the same index as sourceList, so symmetricComponentsList must hold
                    // at least as many entries as sourceList, or the indexer fails.
                    Obsaro.Data.PowerSystemModelData.Source oSymmetricSource = oRelayLocation.symmetricComponentsList[iSourceIndex];
                    // Fault sources are matched to a component by sourceName, whereas load sources
                    // below are matched by their position.
                    ESourceComponent eSourceComponent = PSMInterfaceLookups.fetchPSSourceID(oSource.sourceName);
                    ESymmetricComponent eSymmetricComponent = PSMInterfaceLookups.fetchPSSymmetricID(oSymmetricSource.sourceName);

                    oFaultData.SourceVoltage.setComponent(eSourceComponent, oSource.Magnitude, oSource.angle);
                    oFaultData.SymmetricVoltage.setComponent(eSymmetricComponent, oSymmetricSource.Magnitude,
                                                             oSymmetricSource.angle);
                }
                // Must run after the loop, because VA, VB and VC are only set there, and it
                // replaces any VN the loop set; with VA=1∠0°, VB=1∠-120° and VC=1∠120°, VN comes
                // out as 0∠0°.
                oFaultData.SourceVoltage.VN = GeneratePolarizingValue(
                    oFaultData.SourceVoltage.VA,
                    oFaultData.SourceVoltage.VB,
                    oFaultData.SourceVoltage.VC);
                oFaultData.SourceVoltage.IN = GeneratePolarizingValue(
                    oFaultData.SourceVoltage.IA,
                    oFaultData.SourceVoltage.IB,
                    oFaultData.SourceVoltage.IC);
                m_oResults.RelayFaultData.Add(oFaultData);

                // Load the relay source data.
                LoadFlowRelay oLoadRelay = m_oPsmData.loadFlow.loadFlowRelaysList[iRelayLocationIndex];
                // The load relay is taken at the relay location's index, so loadFlowRelaysList
                // must be in the same order as relayLocationList and at least as long.
                RelayLoadData oLoadData = new RelayLoadData();
                oLoadData.RelayLocation = eRelayLocation;
                int iLoadSourceCount = ((ArrayList) oLoadRelay.sourceList).Count;
                for (int iSourceIndex = 0; iSourceIndex < iLoadSourceCount; ++iSourceIndex)
                {
                    SourceVoltage loadData = new SourceVoltage();
                    // The component is chosen from the source's position in the list and not from
                    // its name, so the order of the list decides which phase each value fills.
                    ESourceComponent eSourceComponent = PSMInterfaceLookups.fetchPSRelayLoadSourceIDbyIndex(iSourceIndex);
                    Obsaro.Data.PowerSystemModelData.Source oRelaySource = oLoadRelay.sourceList[iSourceIndex];
                    oLoadData.SourceVoltage.setComponent(eSourceComponent, oRelaySource.Magnitude, oRelaySource.angle);
                }
                // Set the VN and IN to zero so that it won't be confused with the VFs and IFs in the Results Summary tables.
                oLoadData.SourceVoltage.setComponent(ESourceComponent.VN, 0, 0);
                oLoadData.SourceVoltage.setComponent(ESourceComponent.IN, 0, 0);
                m_oResults.RelayLoadData.Add(oLoadData);
            }
        }

        /// <summary>
        /// Adds three phasors given as magnitude and angle in degrees: each is converted to
        /// rectangular form, the parts are summed, and the sum is converted back to polar. For
        /// example, 1∠0° plus two 0∠0° gives real 1 and imaginary 0, which is 1∠0°.
        /// </summary>
        private OutputVoltageComponent GeneratePolarizingValue(OutputVoltageComponent oComp1, OutputVoltageComponent oComp2, OutputVoltageComponent oComp3)
        {
            OutputVoltageComponent vnValue = new OutputVoltageComponent();
            double dblRealPart = (oComp1.Magnitude * Math.Cos(oComp1.Angle * Math.PI / 180)) +
                                    (oComp2.Magnitude * Math.Cos(oComp2.Angle * Math.PI / 180)) +
                                    (oComp3.Magnitude * Math.Cos(oComp3.Angle * Math.PI / 180));
            double dblImagPart = (oComp1.Magnitude * Math.Sin(oComp1.Angle * Math.PI / 180)) +
                                    (oComp2.Magnitude * Math.Sin(oComp2.Angle * Math.PI / 180)) +
                                    (oComp3.Magnitude * Math.Sin(oComp3.Angle * Math.PI / 180));
            // Rounding to four decimals turns leftovers such as 1e-16 from a balanced set into
            // exact zeros, so Atan2 does not return a meaningless angle for a sum that is really
            // zero.
            dblRealPart = Math.Round(dblRealPart, 4, MidpointRounding.AwayFromZero);
            dblImagPart = Math.Round(dblImagPart, 4, MidpointRounding.AwayFromZero);

            vnValue.Magnitude = Math.Sqrt(Math.Pow(dblRealPart,2) + Math.Pow(dblImagPart,2));
            // A zero sum has no direction, so its angle is set to 0 rather than taken from Atan2.
            if(dblImagPart != 0 || dblRealPart != 0)
            {
                vnValue.Angle = Math.Atan2(dblImagPart, dblRealPart) * 180 / Math.PI;                
            }
            else
            {
                vnValue.Angle =  0;
            }
            return vnValue;
        }

        private void buildLinePowerData()
        {
            int iNumLinePowerLines = ((ArrayList) m_oPsmData.loadFlow.loadFlowPower.loadFlowPowerLinesList).Count;
            for (int iLineIndex = 0; iLineIndex < iNumLinePowerLines; iLineIndex++)
            {
                LoadFlowPowerLine oPowerLine = m_oPsmData.loadFlow.loadFlowPower.loadFlowPowerLinesList[iLineIndex];

                LineLoadPower oLine = new LineLoadPower();
                // As with relays, the dual-line flag decides how lineName maps to a line location.
                bool bDualLines = PSMInterfaceLookups.isDualLines(m_oPsmData.selectedConfiguration);
                oLine.LineLocation = PSMInterfaceLookups.fetchPSLinePowerID(oPowerLine.lineName, bDualLines);
                oLine.LineRealPower = oPowerLine.realPower;
                oLine.LineReactivePower = oPowerLine.reactivePower;
                // Only a leadOrLag value of 1 sets LagFlag; every other value, 0 included, leaves
                // it false.
                oLine.LagFlag = (oPowerLine.leadOrLag == 1);

                m_oResults.LineLoadPowerData.Add(oLine);
            }
        }
    }
}
