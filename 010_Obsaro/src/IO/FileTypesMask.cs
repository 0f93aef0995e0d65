using System;

namespace Obsaro.IO
{
    /// <summary>
    /// The kinds of test plan files a list of recent plans keeps.
    /// </summary>
    [Flags]
    public enum FileTypesMask
    {
        TransWinAll = 1
    }
}
