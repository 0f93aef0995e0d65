namespace Obsaro.F6.Model
{
    public enum EPlaybackStatesMode
    {
        IncludeStates = 0,
        NoStates = 1,
        Streaming = 2,
        States = 3
    }
}
