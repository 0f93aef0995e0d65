/*
 * Contract for a test built from a Comtrade record, a signal generator and an ordered list of
 * states, adding to the flags of ISatelliteSyncTest. States are addressed by index for insertion,
 * removal, lookup and moving their end sample. Usage queries report how often and where a state is
 * referenced.
 */
using System;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public interface IPlaybackTest : ISatelliteSyncTest
    {
        SignalGeneratorModel SignalGenerator { get; }
        Comtrade.Comtrade Comtrade { get; }
        FormulaOwnerCollection<State> States { get; }
        double RelayNominalFrequency { get; }
        uint InstrumentSampleRate { get; }
        EPlaybackRunMode PlaybackRunMode { get; set; }
        EPlaybackStatesMode PlaybackStatesMode { get; set; }
        Comtrade.AnalogChannel FindAnalogChannel(Guid oID);
        Comtrade.DigitalChannel FindDigitalChannel(Guid oID);
        string GetSourcesList(Comtrade.AnalogChannel oChan);
        string GetSourcesList(SignalChannel oSignal);
        string GetDigitalOutputsList(Comtrade.DigitalChannel oChan);
        void InsertStateAt(int ixState, State oState);
        void RemoveStateAt(int ixState);
        /// <summary>
        /// Returns a PlaybackState for the index, while the States collection is typed as State.
        /// </summary>
        PlaybackState StateAt(int ixState);
        /// <summary>
        /// State boundaries are set by sample index, so moving one changes which samples a state
        /// covers.
        /// </summary>
        void MoveEndSampleOfStateTo(int ixState, int ixSample);
        bool IsNullState(int ixState);
        int UsageCount(State oState);
        string Usage(State oState, bool bMultiLine);
        void RemoveWhereUsed(State oState);
        void InitializeChannelColor(ChannelBase oChannel);
        /// <summary>
        /// Takes the sample rate to generate at and returns a string.
        /// </summary>
        string GenerateAllSignals(uint iSampleRate);
        CombinedConverters Converters { get; }
    }
}
