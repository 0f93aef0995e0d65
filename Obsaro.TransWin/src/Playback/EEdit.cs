/*
 * Declares eleven edit values, numbered 0 to 10 in the order written.
 */
using System.Windows.Forms;



namespace Obsaro.TransWin.Playback
{
    public enum EEdit
    {
        Signals,
        States,
        Delete,
        Copy,
        CopyPrefault,
        CopyPostfault,
        Move,
        Advanced,
        Undo,
        Redo,
		Stop,
    }
}
