namespace Obsaro.F6.Model
{
    public enum EPTCTTest
    {
        Phasing_V = 0,
        Phasing_I = 1,
        Phasing_VI = 2,
        Load = 3,
        Wiring = 4
    }
}
