/*
 * Declares event handler signatures for battery, instrument, online, playback, recording,
 * simulation and operation-complete notifications, plus an enumeration of test progress stages.
 * Three delegates take plain EventArgs and carry no data; the others each take a matching
 * specialised argument type.
 */
using System;

namespace Obsaro.F6.Services
{
    public delegate void BatteryChangedEventHandler(object sender, EventArgs e);
    public delegate void BatteryOffEventHandler(object sender, EventArgs e);
    /// <summary>
    /// Unlike the battery-off and battery-changed handlers, the battery-on handler receives
    /// BatteryOnEventArgs rather than plain EventArgs.
    /// </summary>
    public delegate void BatteryOnEventHandler(object sender, BatteryOnEventArgs e);
    public delegate void DisplayBatteryStatusEventHandler(object sender, DisplayBatteryStatusEventArgs e);
    public delegate void InstrumentStateChangedEventHandler(object sender, InstrumentStateChangedEventArgs e);
    public delegate void OnlineChangedEventHandler(object sender, OnlineChangedEventArgs e);
    public delegate void OperationCompleteEventHandler(object sender, EventArgs e);
    public delegate void PlaybackStateChangedEventHandler(object sender, PlaybackStateChangedEventArgs e);
    public delegate void RecordingStateChangedEventHandler(object sender, RecordingStateChangedEventArgs e);
    public delegate void SSimulStateChangedEventHandler(object sender, SSimulStateChangedEventArgs e);

    /// <summary>
    /// No member has an explicit number, so each stage's integer is its position, from Undefined at
    /// 0 to SignalsChanged at 45; inserting a member shifts every later value, which matters
    /// wherever these numbers are stored.
    /// </summary>
    public enum ETestProgress
    {
        Undefined,
        NewTestSelected,
        Starting,
        Script,
        Running,
        FailedToStart,
        ExternFailed,
        ManualTransducerReadyInput,
        SendingWaveformToInstrument,
        GettingRecordingFromInstrument,
        TestStepDone,
        Stopping,
        Aborted,
        AutorunDelay,
        AutorunDone,
        WaitConfirmProceed,
        WaitMsgQueEmpty,
        WaitingAimResults,
        SourceError,
        ValidationError,
        Exception,
        SystemError,
        AutorunPausedOnFail,
        PhasorUpdate,
        UpdateStatusMsg,
        SettingsComparison,
        NewFault,
        NewTimePlot,
        Cancelled,
        TestComplete,
        TestAborted,
        Done,
        Download,
        ETestCompleted,
        ETestTestpointChanged,
        Error,
        Failed,
        Ramp,
        Ready,
        TransientModelUpdate,
        PreProcessComplete,
        StatesDataReceived,
        StimulusSignalChanged,
        MeteringStarted,
        MeteringStopped,
        SignalsChanged,
    }
}
