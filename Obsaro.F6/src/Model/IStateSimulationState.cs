/*
 * One state's duration, its sample count for a given period, per-output logic values and a label.
 */
namespace Obsaro.F6.Model
{
    public interface IStateSimulationState
    {
        int SampleCount(double dSamplePeriod);
        double LRTimeInSeconds { get; }
        ELogicOut GetLogicOutValue(int ixOutput);
        string Label { get; }
    }
}
