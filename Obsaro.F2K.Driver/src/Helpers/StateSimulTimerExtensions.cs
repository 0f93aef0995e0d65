using System;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Helpers
{
    /// <summary>
    /// Extension methods for <see cref="PSStateSimulTimer"/> class.
    /// </summary>
    static class StateSimulTimerExtensions
    {
        /// <summary>
        /// Gets the timer qantity; input or output.
        /// </summary>
        /// <param name="timer">The timer.</param>
        /// <returns>The timer quantity</returns>
        internal static string GetF2kSourceName(this PSStateSimulTimer timer)
        {
            // Underscore-separated label; the first piece names the source. Empty pieces are
            // dropped, so "_V1" gives "V". A label with no pieces gives null.
            var label = timer.Label.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            string result = label.Length < 1 ? null : label[0].ToUpperInvariant();

            // Only "MA" is resolved further, and only when the parent test is a
            // StateSimulationTest; otherwise "MA" is returned unchanged.
            if (result == "MA")
            {
                // It means that the named source must be a source (I or V)
                var sst = timer.ParentTest as StateSimulationTest;
                if (sst != null)
                {
                    result = sst.GetPrimarySource().Label;
                }
            }

            return result;
        }
    }
}
