/*
 * Contract for a state-simulation test holding sources, states and default wired outputs, and
 * reading each source's frequency, phase and amplitude for a given state.
 */
using System.Collections.Generic;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
  public interface IStateSimulationTest : ISatelliteSyncTest  {
        int SampleCount(double dSamplePeriod);
        double RelayNominalFrequency { get; }
        FormulaOwnerCollection<Source> Sources { get; }
        List<WiredOutput> DefaultWiredOutputs { get; }
        FormulaOwnerCollection<State> States { get; }
        double GetFrequency(IStateSimulationState oState, Source oSource);
        double GetPhase(IStateSimulationState oState, Source oSource);
        double GetAmplitude(IStateSimulationState oState, Source oSource);
        /// <summary>
        /// Returns integer samples for the source at the given period and reports, through out
        /// parameters, the scale factor and the minimum and maximum values.
        /// </summary>
        int[] FillSourceSignalData(Source oSource, double dSamplePeriod, out double dScaleFactor, out double dMinValue, out double dMaxValue);
        /// <summary>
        /// Unlike FillSourceSignalData, returns samples without scale or range out parameters.
        /// </summary>
        int[] FillOutputSignalData(WiredOutput oOutput, double dSamplePeriod);
    }
}
