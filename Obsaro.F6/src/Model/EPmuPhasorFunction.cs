namespace Obsaro.F6.Model
{
    public enum EPmuPhasorFunction
    {
        Undefined = 0,
        None = Undefined,
        VA = 1,
        VB = 2,
        VC = 3,
        I1 = 4,
        I2 = 5,
        I3 = 6,
        VPlus = 7,
        IPlus = 8
    }
}
