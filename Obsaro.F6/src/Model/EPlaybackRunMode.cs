namespace Obsaro.F6.Model
{
    public enum EPlaybackRunMode
    {
        Once = 0,
        Continuous = 1,
        RunOnce = 2,
        RunContinuously = 3
    }
}
