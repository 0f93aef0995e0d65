/*
 * Holds one external event to sense, with its delay, its duration and an optional logical label.
 */
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Model
{
    internal class Sense
    {
        internal EExternalEvents Event { get; set; }
        internal short Delay { get; set; }
        internal short Duration { get; set; }
        internal ELogicalNames? Label { get; set; }
    }
}
