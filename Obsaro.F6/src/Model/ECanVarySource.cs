namespace Obsaro.F6.Model
{
    public enum ECanVarySource
    {
        Current = 0,
        Voltage = 1,
        Any = 2,
        U12U23U31 = 3,
        IAB = 4,
        Test = 5,
        UAB = 6,
        SineWave = 7
    }
}
