namespace Obsaro.F6.Model
{
    public enum EDigitalTransducerType
    {
        Bipolar = 0,
        Unipolar = 1
    }
}
