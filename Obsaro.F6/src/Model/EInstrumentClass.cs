namespace Obsaro.F6.Model
{
    public enum EInstrumentClass
    {
        Undefined = 0,
        F6150e = 1,
        F6150 = 2,
        Obsaro6000_W = 3,
        Obsaro6000 = 4,
        F6150sv = 5
    }
}
