using System;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Helpers
{
    /// <summary>
    /// Extension methods for <see cref="WiredOutput"/> class.
    /// </summary>
    static class WiredOutputExtensions
    {
        /// <summary>
        /// Gets the F2 k source name.
        /// </summary>
        /// <param name="output">The output.</param>
        internal static string GetF2kSourceName(this WiredOutput output)
        {
            var label = output.Label.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            // Unlike the timer version, the first piece keeps its original case.
            return label.Length < 1 ? null : label[0];
        }

        /// <summary>
        /// Transforms a <see cref="ELogicOut"/> a equivalent boolean.
        /// </summary>
        /// <param name="value">The logic out.</param>
        internal static bool ToBool(this ELogicOut value)
        {
            // Every value other than lo_off counts as true.
            return !(value == ELogicOut.lo_off);
        }

        /// <summary>
        /// Gets the logical output identifier from the F2000 point of view.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <param name="defaultValue">The default value if it is not posisble to obtain any value.</param>
        internal static short GetF2kLogicalOutputId(this WiredOutput output, short defaultValue = 1)
        {
            var label = output.Label.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            // Only labels of exactly two pieces are parsed, such as "OUT_L3"; any other count
            // gives defaultValue.
            if (label.Length != 2)
                return defaultValue;

            var logicalData = label[1];
            // A one-character piece is parsed as it is. Longer pieces drop every "L" after
            // upper-casing, so "l12" gives 12 and "L 5" gives 5.
            if (logicalData.Length > 1)
            {
                logicalData = logicalData.ToUpper().Replace("L", String.Empty).Trim();
            }

            // Non-numeric text or values outside the Int16 range fall back to defaultValue rather
            // than throwing.
            try
            {
                return Int16.Parse(logicalData);
            }
            catch
            {
                return defaultValue;
            }
        }

    }
}
