/*
 * Names the four progress buttons: Stop, Collect, Continue and Play.
 */
namespace Obsaro.UI.Shared
{
    public enum EProgressButton
    {
        Stop,
        Collect,
        Continue,
        Play
    }
}
