namespace Obsaro.F6.Model
{
    public enum EDigitalTransducerScaleUnits
    {
        CountsPerHour = 0,
        PulsesPerWattHour = 1,
        WattHoursPerPulse = 2
    }
}
