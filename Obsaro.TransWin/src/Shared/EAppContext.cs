/*
 * Four contexts valued 0 to 3; PlayBack is an alias sharing Playback's value 0.
 */
namespace Obsaro.TransWin.Shared
{
    public enum EAppContext
    {
        Playback,
        StateSimul,
        Recording,
        Viewer,
        PlayBack = Playback,
    } // enum EAppContext
} // namespace Obsaro.TransWin.Shared
