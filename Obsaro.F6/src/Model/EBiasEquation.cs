namespace Obsaro.F6.Model
{
    public enum EBiasEquation
    {
        Unknown = 0,
        AbsIpIsABC = 1,
        PhasorIpIsABC = 2,
        MaxIpIs = 3,
        MinIpIs = 4,
        SqrtAbstIpIsCosA = 5,
        AIpIsPowerC = 6,
        AbsIpIsIdiff2 = 7
    }
}
