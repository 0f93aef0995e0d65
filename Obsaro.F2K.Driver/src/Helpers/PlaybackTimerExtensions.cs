/*
 * Takes the text before the first '-' or '_' in a timer label as the F2K channel id, so "IA-1"
 * gives "IA"; a label of only separators gives null.
 */
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Helpers
{
    static class PlaybackTimerExtensions
    {
        internal static string GetF2kChannelId(this PSPlaybackTimer timer)
        {
            string[] arr = timer.Label.Split(new[] { "-", "_" }, System.StringSplitOptions.RemoveEmptyEntries);

            if (arr.Length < 1)
                return null;

            return arr[0];
        }
    }
}
