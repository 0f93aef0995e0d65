/*
 * Derives one base frequency for a set of sources and writes each source's harmonic number and
 * calculated frequency into its Settings. The base starts as the greatest common divisor of the AC
 * frequencies. It is divided by a growing factor until it lies between 8000 and 9999000, and every
 * frequency divided by the base must then be a harmonic from 1 to 20. DC sources get harmonic 0,
 * or -1 when their amplitude is negative. Frequency-varying tests fold in ramp limits and assign
 * harmonics by action type.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Model;

#endregion

namespace Obsaro.F2K.Driver.Helpers
{
    internal static class HarmonicsHelper
    {
        #region Inner classes

        /// <summary>
        /// Only FrequenceIsTooHigh keeps the reduction loops going; FrequencyIsTooLow ends them and
        /// leads to a -1 result.
        /// </summary>
        private enum EFrequencyValidationResult
        {
            FrequencyIsValid,
            FrequencyIsTooLow,
            FrequenceIsTooHigh
        }

        #endregion

        /// <summary>
        /// Returns the base frequency, or -1 when there are no AC frequencies to work from; invalid
        /// combinations throw.
        /// </summary>
        internal static int CalculateFrequencyAndHarmonics(List<Source> sources, bool isFrequencyVaryingTest = false)
        {
            if (isFrequencyVaryingTest)
            {
                return CalculateFrequencyAndHarmonicsForFrequencyVaryingTest(sources);
            }
            // With a single argument this binds to the private one-parameter overload, not back to
            // this method, because that overload needs no optional parameter.
            return CalculateFrequencyAndHarmonics(sources);
        }

        private static int CalculateFrequencyAndHarmonicsForFrequencyVaryingTest(List<Source> sources)
        {
            // SET DEFAULTS

            int factor = 1;

            // Only AC sources driven by the action, directly or through a multiplier, feed the
            // base search; system-driven sources are left out of it.
            List<int> frequencies = (from s in sources
                                     where
                                     !s.IsDirectCurrent
                                     && s.IsActionSource
                                     && (s.Action.Type == Source.ESourceAction.Action || s.Action.Type == Source.ESourceAction.ActionMultiplier)
                                     select s.Settings.Frequency).ToList();

            // Ramps with a non-zero frequency-amplitude offset contribute their AmplitudeLimit as
            // a candidate frequency.
            List<int> limitedfreqs = (from s in sources
                                      where
                                      !s.IsDirectCurrent
                                      && s.IsActionSource
                                      && (s.Action.Type == Source.ESourceAction.Action || s.Action.Type == Source.ESourceAction.ActionMultiplier)
                                      && s.Ramp.FrequencyAmplitudeOffset != null
                                      && s.Ramp.FrequencyAmplitudeOffset.Value != 0
                                      select s.Ramp.AmplitudeLimit).ToList();

            if (limitedfreqs.Count > 0)
            {

                // Finds the smallest divisor that brings the largest limit into range. For
                // example, 12000000 is too high and 12000000 / 2 = 6000000 is valid, so factor
                // ends at 2. The loop also stops if a quotient drops below 8000.
                int testrun = limitedfreqs.Max();

                var test = IsValidFrequency(testrun);

                while (test == EFrequencyValidationResult.FrequenceIsTooHigh)
                {
                    factor++;

                    int c = testrun / factor;

                    test = IsValidFrequency(c);

                    if (test == EFrequencyValidationResult.FrequencyIsValid)
                    {
                        testrun = c;
                    }
                }

                // Limits join the frequency set only when they forced a divisor, so the base
                // search must then cover them as harmonics too.
                if (factor > 1)
                {
                    frequencies.AddRange(limitedfreqs);
                }

            }


            // Passes factor as the starting divisor and gets back the factor actually used. A
            // result of -1 is rejected when there are AC action frequencies.
            int rvalue = CalculateBaseFrequency(frequencies.Distinct().ToArray(), out factor, factor);

            if (rvalue == -1 && frequencies.Count > 0)
            {
                throw new Exception("Unable to calculate a valid base frequency.");
            }


            // Harmonics here follow the action type, not frequency / base. Continuing the example
            // with an action frequency of 6000000: the set {6000000, 12000000} has base 6000000
            // and factor stays 2. An Action source therefore gets harmonic 2 and calculated
            // frequency 3000000.
            foreach (Source source in sources)
            {
                switch (source.Action.Type)
                {
                    // Multipliers must be whole numbers. An ActionMultiplier source scales the
                    // action factor but keeps its own frequency as the calculated one.
                    case Source.ESourceAction.ActionMultiplier:
                        if (HasFraction(source.Action.Multiplier))
                            throw new Exception("Invalid multiplier for frequency macro.");

                        source.Settings.Harmonic = ((int)source.Action.Multiplier) * factor;
                        source.Settings.CalculatedFrequency = source.Settings.Frequency;
                        break;

                    case Source.ESourceAction.SystemMultiplier:
                        if (HasFraction(source.Action.Multiplier))
                            throw new Exception("Invalid multiplier for frequency macro.");

                        source.Settings.Harmonic = (int)source.Action.Multiplier;
                        source.Settings.CalculatedFrequency = source.Settings.Frequency;
                        break;

                    case Source.ESourceAction.System:
                        source.Settings.Harmonic = 1;
                        source.Settings.CalculatedFrequency = source.Settings.Frequency;
                        break;

                    case Source.ESourceAction.Action:
                        source.Settings.Harmonic = factor;
                        source.Settings.CalculatedFrequency = source.Settings.Frequency / source.Settings.Harmonic;
                        break;

                    // Other action types leave Settings untouched.
                    default:
                        break;
                }
            }

            return rvalue;
        }

        /// <summary>
        /// Assigns harmonics by dividing each AC frequency by the base. For example, 6000000 and
        /// 18000000 give base 6000000, harmonics 1 and 3, and calculated frequency 6000000 for
        /// both.
        /// </summary>
        private static int CalculateFrequencyAndHarmonics(List<Source> sources)
        {
            // get all source frequencies
            int[] frequencies = GetFrequencies(sources);

            int factor;
            int rvalue;

            // With no AC sources only DC settings are written, and -1 is returned without
            // throwing.
            if (frequencies == null || frequencies.Length == 0)
            {
                foreach (Source source in sources)
                {
                    if (source.IsDirectCurrent)
                    {
                        // Amplitude comes from Current, Voltage or Amplitude depending on the
                        // settings kind. A null amplitude compares false against 0 and so also
                        // yields -1.
                        int? amplitude = source.Settings.IsCurrent ? source.Settings.Current : source.Settings.IsVoltage ? source.Settings.Voltage : source.Settings.Amplitude;
                        source.Settings.Harmonic = amplitude >= 0 ? 0 : -1;
                        source.Settings.CalculatedFrequency = 0;
                    }
                }

                return -1;
            }
            else
            {
                // calculate base frequency
                rvalue = CalculateBaseFrequency(frequencies, out factor, 1);

                if (rvalue == -1)
                {
                    throw new Exception("Unable to calculate a valid base frequency.");
                }

                foreach (Source source in sources)
                {
                    if (source.IsDirectCurrent)
                    {
                        int? amplitude = source.Settings.IsCurrent ? source.Settings.Current : source.Settings.IsVoltage ? source.Settings.Voltage : source.Settings.Amplitude;
                        source.Settings.Harmonic = amplitude >= 0 ? 0 : -1;
                        source.Settings.CalculatedFrequency = 0;
                    }
                    else
                    {
                        // CalculateBaseFrequency already checked that each frequency / base lies
                        // between 1 and 20.
                        source.Settings.Harmonic = source.Settings.Frequency / rvalue;
                        source.Settings.CalculatedFrequency = source.Settings.Frequency / source.Settings.Harmonic;
                    }
                }

                // DC sources sharing a Name must agree on polarity: if any is negative, all of
                // them take the minimum harmonic, -1.
                var names = sources.Select(x => x.Name).Distinct().ToList();

                foreach (var name in names)
                {
                    var namedSources = sources.Where(x => x.Name == name && x.IsDirectCurrent).ToList();

                    if (namedSources.Any(x => x.Settings.Harmonic < 0))
                    {
                        var min = namedSources.Min(x => x.Settings.Harmonic);
                        foreach (var namedSource in namedSources)
                        {
                            namedSource.Settings.Harmonic = min;
                        }
                    }
                }

            }
            return rvalue;
        }

        private static int[] GetFrequencies(List<Source> sources)
        {
            return (from s in sources where !s.IsDirectCurrent select s.Settings.Frequency).ToArray();
        }

        /// <summary>
        /// Divides the original GCD by factor + 1, factor + 2 and so on, keeping the first in-range
        /// quotient. For example, a GCD of 20000000 fails at 2, since 10000000 is above 9999000,
        /// and passes at 3 with 6666666. factor reports the divisor used; initialFactor only starts
        /// the count and does not divide a GCD that is already in range.
        /// </summary>
        private static int CalculateBaseFrequency(int[] frequencies, out int factor, int initialFactor = 1)
        {
            factor = initialFactor;
            if (frequencies == null || frequencies.Length == 0)
                return -1;

            // search for the largest common denominator among all frequencies
            int gcd = MathHelper.CalculateGreatestCommonDenominator(frequencies);

            EFrequencyValidationResult test = IsValidFrequency(gcd);

            while (test == EFrequencyValidationResult.FrequenceIsTooHigh)
            {
                factor++;

                int c = gcd / factor;

                test = IsValidFrequency(c);

                if (test == EFrequencyValidationResult.FrequencyIsValid)
                {
                    gcd = c;
                }
            }

            // test harmonics for base frequency
            if (test == EFrequencyValidationResult.FrequencyIsValid)
            {
                // The quotient here is an integer division; any quotient outside 1 to 20 rejects
                // the base.
                foreach (int frequency in frequencies)
                {
                    if (!IsValidHarmonic(frequency / gcd))
                        return -1;
                }

                return gcd;
            }

            return -1;
        }

        private static EFrequencyValidationResult IsValidFrequency(int baseFrequency)
        {
            if (baseFrequency < 8000)
                return EFrequencyValidationResult.FrequencyIsTooLow;

            if (baseFrequency > 9999000)
                return EFrequencyValidationResult.FrequenceIsTooHigh;

            return EFrequencyValidationResult.FrequencyIsValid;
        }

        private static bool IsValidHarmonic(double harmonic)
        {
            if (IsHarmonicTooLow(harmonic) || IsHarmonicTooHigh(harmonic) || HasFraction(harmonic))
                return false;

            return true;
        }

        private static bool IsHarmonicTooHigh(double harmonic)
        {
            return harmonic > 20;
        }

        private static bool IsHarmonicTooLow(double harmonic)
        {
            return harmonic < 1;
        }

        /// <summary>
        /// Relies on MathHelper.FractionalPart, which reads the digits after the decimal separator
        /// of the formatted number.
        /// </summary>
        private static bool HasFraction(double harmonic)
        {
            return MathHelper.FractionalPart(harmonic) > 0;
        }
    }
}
