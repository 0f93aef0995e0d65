/*
 * Checks a Test against fixed numeric limits and returns a ValidationResult with one error per
 * broken rule. The macro string given to the constructor decides which rules apply. Every check
 * runs even when an earlier one fails, so one result can hold several errors.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateCommonRangesUC : F2KValidation
    {
        private string Macro { get; }

        public ValidateCommonRangesUC(string macro)
        {
            Macro = macro;
        }

        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            // Adds a single error, however many AC sources in any state have a harmonic above 20;
            // DC sources are exempt.
            if (
                test.States.SelectMany(state => state.Sources,
                        (state, source) => new { state, source })
                    .Where(a => !a.source.IsDirectCurrent && a.source.Settings.Harmonic > 20)
                    .Select(a => a.source).Any())
            {
                result.AddError(EValidationMessages.VMSG058_09_HarmonicNotValid);
            }

            if (!test.IsFrequencyVaryingTest)
            {
                // Only non-extended states count, and only AC sources whose parent state has a
                // positive duration and whose frequency is exactly 0. Distinct names mean a source
                // found in several states is reported once.
                var sourcesWithZeroFrequency = test.States.Where(state => !state.IsExtendedState)
                    .SelectMany(state => state.Sources, (state, source) => new { state, source })
                    .Where(a => a.source.Parent.Duration > 0 && a.source.Settings.Frequency == 0 && !a.source.IsDirectCurrent)
                    .Select(a => a.source)
                    .Select(f => f.Name.ToString()).Distinct();
                foreach (var name in sourcesWithZeroFrequency)
                {
                    result.AddError(EValidationMessages.VMSG058_32_IsFrequencyVarying, name);
                }
            }

            // Skipped for macros starting with CREEP or equal to LRMPFS or FRDRMP. Otherwise, any
            // action-state source whose ramp changes amplitude (delta not 0) with a step duration
            // under 16 is an error.
            if ((!Macro.StartsWith("CREEP") && Macro != "LRMPFS" && Macro != "FRDRMP") &&
                test.GetActionStates().SelectMany(state => state.Sources, (state, source) => new { state, source })
                .Where(a => a.source.Ramp.StepDuration < 16 && Math.Abs(a.source.Ramp.AmplitudeDelta) > 0)
                .Select(a => a.source).Any())
            {
                result.AddError(EValidationMessages.VMSG000_01_StepDurationLow);
            }

            if (!Macro.StartsWith("TIME") && Macro != "TOCPLT" && Macro != "TOVPLT" && Macro != "TRANS")
            {
                // With a reference frequency of 50, this gives (int)(32767 / 0.0005) * 1000 =
                // 65534000000; the product is computed in long arithmetic before it is compared.
                var maxMilliseconds = (long)(32767.0 / (test.ReferenceFrequency / 100000.0)) * 1000;
                // Any one state whose offset duration exceeds the limit adds a single error.
                if (test.States.Where(state => state.OffsetDuration > maxMilliseconds).Any())
                {
                    result.AddError(EValidationMessages.VMSG000_19_CommonRangeError);
                }
            }

            // The Any() guard is needed because Max throws on an empty sequence of action states.
            if (new[] { "TOCPLT", "TOVPLT", "TFRPLT", "TPHPLT", "TIME" }.Any(x => Macro.StartsWith(x))
                && test.GetActionStates().Any())
            {
                if (test.GetActionStates().Max(x => x.DurationInCycles) > 32767)
                {
                    result.AddError(EValidationMessages.VMSG000_31_MaximumDuration);
                }
            }

            return result;
        }


    }
}
