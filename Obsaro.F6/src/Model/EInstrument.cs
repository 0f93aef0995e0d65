namespace Obsaro.F6.Model
{
    public enum EInstrument
    {
        Undefined = 0,
        F6150A = 1,
        F6150LL = 2,
        F6150SP = 3,
        F6300 = 4,
        F6150 = 5,
        UnknownF6 = 6,
        F6350 = 7
    }
}
