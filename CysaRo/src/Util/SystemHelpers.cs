using System.Threading;

namespace Obsaro.Util
{
    /// <summary>
    /// Small helpers around the running system.
    /// </summary>
    public class SystemHelpers
    {
        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds, e.g. while an
        /// instrument reboots or applies a configuration.
        /// </summary>
        public static void Delay(int iMilliseconds)
        {
            Thread.Sleep(iMilliseconds);
        }
    }
}
