/*
 * Read-only waveform data: type, units label, maximum, and a short test value per sample index.
 */
namespace Obsaro.F6.Model
{
    public interface IWaveformProvider
    {
        string Type { get; }
        ChannelBase AsChannelBase { get; }
        double TestMaximum { get; }
        string UnitsLabel { get; }
        short GetTestValue(int ixSample);
    }
}
