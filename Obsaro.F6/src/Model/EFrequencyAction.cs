namespace Obsaro.F6.Model
{
    public enum EFrequencyAction
    {
        None = 0,
        ActionMultiplier = 1,
        NoChange = 2,
        System = 3,
        Action = 4,
        SystemMultiplier = 5,
        Preset = 6,
        ActionAdd = 7,
        ActionMultiply = 8,
        PreMultiply = 9,
        NoAction = 10,
        NoActionForward = 11,
        ActionMultiplierReverse = 12,
        ActionMultiplierForward = 13,
        Reference = 14,
        MultiplyByReference = 15,
        MultiplyBySystem = 16,
        Fixed = 17,
        Multiplier = 18,
        Varying = 19,
        SystemTimesThreshold = 20,
        ActionTimesThreshold = 21,
        SystemFrequency = 22,
        SummStaticOffset = 23,
        SummStaticOffsetMultFrequency = 24,
        HoldLast = 25,
        FixValue = 26,
        DoNothing = 27,
        NormalFrequency = 28,
        Automatic = 29,
        Manual = 30,
        Vary = 31
    }
}
