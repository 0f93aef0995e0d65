namespace Obsaro.F6.Model
{
    public enum EActionType
    {
        None = 0,
        Current = 1,
        Voltage = 2,
        Freq = 3,
        Phase = 4,
        VoltageFreq = 5,
        Amplitude = 6,
        Unknown = 7,
        action_frequency = 8,
        Frequency = 9,
        action_phase = 10,
        action_variable_current = 11,
        action_variable_voltage = 12,
        PhaseTrip = 13,
        Trip = 14,
        Reclose = 15,
        Relay = 16,
        Time = 17,
        FrequencyAction = 18,
        PhaseAction = 19,
        AmplitudeAction = 20,
        AngleAction = 21,
        NoAction = 22,
        SetRemoveRamping = 23,
        Timed = 24
    }
}
