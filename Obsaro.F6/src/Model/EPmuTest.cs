namespace Obsaro.F6.Model
{
    public enum EPmuTest
    {
        Undefined = 0,
        SSFrequency = 1,
        HarmonicDistortion = 2,
        OutOfBand = 3,
        PhasePlusAmplitudeBandwidth = 4,
        PhaseBandwidth = 5,
        AmplitudeBandwidth = 6,
        SystemFrequencyRamp = 7,
        SSVoltage = 8,
        SSCurrent = 9,
        SSSteppedPhase = 10,
        SSSmoothPhase = 11,
        DynamicMagnitudeStep = 12,
        DynamicPhaseStep = 13
    }
}
