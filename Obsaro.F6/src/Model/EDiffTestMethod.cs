namespace Obsaro.F6.Model
{
    public enum EDiffTestMethod
    {
        None = 0,
        Method4 = 1,
        Method2 = 2,
        Method5 = 3,
        Method1 = 4,
        Method3 = 5,
        AutomatedHB2 = 6,
        AutomatedHB5 = 7,
        Manual = 8,
        AutomatedHB5Single = 9,
        TVB = 10,
        FreqGrid = 11,
        // the tolerance-band method 027's points panel asks for; no test of this model runs it
        ToleranceBand = 12
    }
}
