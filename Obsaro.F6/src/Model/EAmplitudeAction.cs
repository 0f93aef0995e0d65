namespace Obsaro.F6.Model
{
    public enum EAmplitudeAction
    {
        None = 0,
        Fixed = 1,
        ActionMultiplier = 2,
        Action = 3,
        PresetMultiplier = 4,
        Preset = 5,
        NoChange = 6,
        PresetSum = 7,
        Ramp = 8,
        Pulsed = 9,
        RampMultiplier = 10,
        ActionAdd = 11,
        PreSet = 12,
        ActionMultiply = 13,
        PreMultiply = 14,
        CaptureResult = 15,
        MultipleOfPrefault = 16,
        MultipleOfAction = 17,
        ActionAmplitude = 18,
        CalculatedValue = 19,
        HoldLast = 20,
        Multiplier = 21,
        FixValue = 22,
        DoNothing = 23,
        Set = 24,
        Percentage = 25,
        SummStaticOffset = 26,
        SummStaticOffsetMult = 27,
        Multiply = 28,
        Vary = 29,
        Constant = 30,
        NoAction = 31,
        SteadyState = 32
    }
}
