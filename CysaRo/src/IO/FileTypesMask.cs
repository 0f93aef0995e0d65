using System;

namespace Obsaro.IO
{
    /// <summary>
    /// The kinds of test plan files a list of recent plans keeps: a bit per file type (1 shifted
    /// by the type's number).
    /// </summary>
    [Flags]
    public enum FileTypesMask
    {
        /// <summary>TransWin's playback, state simulation and recording files.</summary>
        TransWinAll = 7
    }
}
