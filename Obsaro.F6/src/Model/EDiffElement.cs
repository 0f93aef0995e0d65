namespace Obsaro.F6.Model
{
    public enum EDiffElement
    {
        None = 0,
        Ibias_vs_Idiff = 1,
        Ip_vs_Is = 2,
        Unknown = 3,
        Unbiased = 4,
        Biased = 5,
        DiffHigh = 6,
        Diff = 7,
        Bias = 8,
        Bias2 = 9,
        IsEqIpMergedSlope = 10,
        IsEqIpNonMergedSlope = 11,
        Unrestrained = 12,
        Current = 13,
        Differential_Neutral = 14
    }
}
