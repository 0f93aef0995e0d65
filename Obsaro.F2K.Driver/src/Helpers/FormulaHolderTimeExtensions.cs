/*
 * Converts formula-held times and plain values into the integers the F2K driver sends:
 * milliseconds, base-frequency cycles, and scaled voltage, current, phase and frequency. Cycle
 * conversions take the base frequency in 1e-5 Hz, the same unit ToF2KFrequency produces. The
 * nullable overloads delegate to the plain ones.
 */
using System;
using Obsaro.FormulaEngine;
using Obsaro.Units;

namespace Obsaro.F2K.Driver.Helpers
{
    static class FormulaHolderTimeExtensions
    {
        /// <summary>
        /// Truncates seconds × 1000 toward zero, so 1.2345 s gives 1234; an infinite value throws
        /// instead of being cast.
        /// </summary>
        internal static int ToMilliseconds(this FormulaHolderTime value)
        {
            if (!double.IsInfinity(value.CurrentValueInSeconds))
                return ((int)(value.CurrentValueInSeconds * 1000));
            else
                throw new Exception("Unable to determine value in seconds.");
        }

        /// <summary>
        /// Cycles of the base frequency (in 1e-5 Hz), truncated: 0.5 s gives 30 cycles at 60 Hz
        /// and 25 at 50 Hz.
        /// </summary>
        internal static int ToF2KCycles(this FormulaHolderTime value, int baseFrequencyHz)
        {
            // Integer division drops the fractional hertz, so 5994000 (59.94 Hz) counts as 59 Hz.
            // The product with seconds is then truncated, unlike the rounded millisecond
            // overloads.
            int frequency = baseFrequencyHz / 100000;

            return (int)(value.CurrentValueInSeconds * frequency);
        }

        internal static short ToF2KCycles(this short? valueInMilliseconds, int baseFrequencyHz)
        {
            // Null and zero both give 0; other values go to the short overload, which already
            // rounds and clamps to at least 1.
            if (valueInMilliseconds != null)
            {
                if (!(valueInMilliseconds == null || valueInMilliseconds == 0))
                {
                    short rvalue = valueInMilliseconds.Value.ToF2KCycles(baseFrequencyHz);

                    if (rvalue == 0)
                        return 1;
                    return rvalue;
                }
                else
                    return 0;
            }
            return 0;
        }
        /// <summary>
        /// Same rules as the short? overload, for unsigned values.
        /// </summary>
        internal static ushort ToF2KCycles(this ushort? valueInMilliseconds, int baseFrequencyHz)
        {
            if (valueInMilliseconds != null)
            {
                if (valueInMilliseconds != 0)
                {
                    ushort rvalue = valueInMilliseconds.Value.ToF2KCycles(baseFrequencyHz);

                    if (rvalue == 0)
                        return 1;
                    return rvalue;
                }
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Rounds milliseconds / 1000 × hertz half away from zero and returns at least 1 for any
        /// non-zero input. At 60 Hz, 25 ms gives 1.5, which rounds to 2, and 5 ms gives 0.3, which
        /// is raised to 1.
        /// </summary>
        internal static short ToF2KCycles(this short valueInMilliseconds, int baseFrequencyHz)
        {
            if (valueInMilliseconds == 0)
                return 0;
            int freq = baseFrequencyHz / 100000;
            short rvalue = (short)Math.Round(((double)valueInMilliseconds / 1000) * freq, 0, MidpointRounding.AwayFromZero);
            if (rvalue == 0)
                return 1;
            return rvalue;
        }
        internal static int ToF2KCycles(this int valueInMilliseconds, int baseFrequencyHz)
        {
            if (valueInMilliseconds == 0)
                return 0;
            int freq = baseFrequencyHz / 100000;
            int rvalue = (int)Math.Round(((double)valueInMilliseconds / 1000) * freq, 0, MidpointRounding.AwayFromZero);
            if (rvalue == 0)
                return 1;
            return rvalue;
        }
        internal static ushort ToF2KCycles(this ushort valueInMilliseconds, int baseFrequencyHz)
        {
            if (valueInMilliseconds == 0)
                return 0;
            int freq = baseFrequencyHz / 100000;
            ushort rvalue = (ushort)Math.Round(((double)valueInMilliseconds / 1000) * freq, 0, MidpointRounding.AwayFromZero);
            if (rvalue == 0)
                return 1;
            return rvalue;
        }

        internal static int ToF2KVoltage(this FormulaHolder<double> value)
        {
            return value.CurrentValue.ToF2KVoltage();
        }

        /// <summary>
        /// Scales by 10000 and truncates toward zero, so 1.23456 gives 12345; ToF2KCurrent uses the
        /// same scale.
        /// </summary>
        internal static int ToF2KVoltage(this double value)
        {
            return (int)(value * 10000);
        }

        internal static int ToF2KCurrent(this FormulaHolder<double> value)
        {
            return value.CurrentValue.ToF2KCurrent();
        }

        internal static int ToF2KCurrent(this double value)
        {
            return (int)(value * 10000);
        }

        internal static short ToF2KPhase(this FormulaHolder<double> value)
        {
            return value.CurrentValue.ToF2KPhase();
        }

        /// <summary>
        /// Scales by 10 and truncates, so 30.25 gives 302.
        /// </summary>
        internal static short ToF2KPhase(this double value)
        {
            return (short)(value * 10);
        }

        internal static int ToF2KFrequency(this FormulaHolder<double> value)
        {
            return value.CurrentValue.ToF2KFrequency();
        }

        /// <summary>
        /// Scales by 100000, so 60 gives 6000000, the 1e-5 Hz unit the cycle conversions expect.
        /// </summary>
        internal static int ToF2KFrequency(this double value)
        {
            return (int)(value * 100000);
        }
    }
}
