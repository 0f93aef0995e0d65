/*
 * Internal contract for a result with its first and last test dates and who tested last.
 */
using System;

namespace Obsaro.F6.Model.UAF
{
    internal interface IRollup
    {
        result result { get; set; }
        DateTime firsttestdate { get; set; }
        DateTime lasttestdate { get; set; }
        string lasttestedby { get; set; }
    }
}
