namespace Obsaro.F6.Model
{
    public enum EDiffPlot
    {
        IbiasVsIdiff = 0,
        IpVsIs = 1,
        Ip1VsIs1 = 2,
        HarmonicRestraint = 3,
        PartitionedStabilized = 4,
        UnPartitionedStabilized = 5,
        IdiffAgainstIbias = 6,
        Idiff = 7,
        Initiate = 8
    }
}
