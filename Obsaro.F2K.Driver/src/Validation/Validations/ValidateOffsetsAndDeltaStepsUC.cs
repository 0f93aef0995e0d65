/*
 * Runs a chain of sign checks over a test's action states and returns the first result holding an
 * error, or the last empty one. Ramp limits are checked first for LRAMPI and LRAMPV, and negative
 * offsets for every macro. For TOCPLT, TOVPLT and TPHPLOT it then checks negative test values and
 * DC polarity against the prefault, reset and offset values. Each helper builds its own
 * ValidationResult and stops at its first error, so a call reports at most one error.
 */
using System.Collections.Generic;
using System.Linq;

using Obsaro.F2K.Driver.Enumerations;

using Obsaro.F2K.Driver.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateOffsetsAndDeltaStepsUC : F2KValidation
    {
        #region Private Readonly Properties
        /// <summary>
        /// Macros whose ramp amplitude limits must not be negative; this rule runs before any
        /// other.
        /// </summary>
        private static readonly string[] MacrosCheckForNegativeRampLimit = { "LRAMPI", "LRAMPV" };
        /// <summary>
        /// Macros that also get the negative test value check and the DC polarity check.
        /// </summary>
        private static readonly string[] MultipleSequenceTests =
        {
            "TOCPLT",
            "TOVPLT",
            "TPHPLOT"
        };
        #endregion

        #region Properties
        internal string Macro { get; set; }
        #endregion

        #region Constructor
        internal ValidateOffsetsAndDeltaStepsUC(string macro)
        {
            Macro = macro;
        }
        #endregion

        #region F2KValidation implementation

        internal override ValidationResult Validate(Test test)
        {
            // Each step overwrites result, so the value returned comes from the last helper that
            // ran.
            ValidationResult result;

            if (MacrosCheckForNegativeRampLimit.Contains(Macro))
            {
                result = CheckForNegativeRampLimit(test);
                if (result.Errors.Any())
                    return result;
            }

            // Runs for every macro, unlike the two macro-gated groups around it.
            result = CheckForNegativeOffsets(test);

            if (result.Errors.Any())
                return result;

            if (MultipleSequenceTests.Contains(Macro))
            {
                result = CheckForNegativeTestValues(test);
                if (result.Errors.Any())
                    return result;

                result = CheckActionStateAmplitudes(test);
                if (result.Errors.Any())
                    return result;
            }

            return result;
        }
        #endregion

        #region ValidationHelpers
        /// <summary>
        /// For each DC source in each action state, compares the sign of its amplitude with the
        /// same-named source in the prefault state, then in the reset state, then with the primary
        /// source's offset. It returns at the first sign mismatch. A zero on either side never
        /// counts as a mismatch, because the tests use strict &lt; 0 and &gt; 0.
        /// </summary>
        internal ValidationResult CheckActionStateAmplitudes(Test test)
        {
            var result = new ValidationResult();

            var prefaultState = test.GetPrefaultState();
            var actionStates = test.GetActionStates().ToList();
            var resetState = test.GetResetState();

            // A state with a duration of 0 or less counts as absent, so its sources are not
            // compared.
            bool hasPrefaultState = prefaultState != null && prefaultState.Duration > 0;
            bool hasResetState = resetState != null && resetState.Duration > 0;


            // First look at the action state values
            foreach (var state in actionStates)
            {
                var offsetDefined = state.OffsetDefined;
                var primarySouce = state.GetPrimarySource();

                // Only DC sources are compared; AC sources in the same state are not looked at
                // here.
                List<Source> dcSources = state.Sources.Where(x => x.IsDirectCurrent).ToList();

                if (dcSources.Any())
                {
                    foreach (var dcSource in dcSources)
                    {
                        // now check the prefault state if it exists
                        if (hasPrefaultState)
                        {
                            // find a matching source in the prefault state.
                            var matchingSource = prefaultState.Sources.FirstOrDefault(x => x.Name == dcSource.Name);

                            // When no prefault source has this name, continue moves to the next DC
                            // source, so the reset and offset checks for this source are skipped
                            // too.
                            if (matchingSource == null)
                                continue;

                            // A negative prefault value with a positive action value gives the
                            // plain message, and the reverse gives the Inverse message. For
                            // example, -2 in prefault and 3 in the action state reports
                            // DcAmplitudesPolarityNotMatch with the prefault state's name.
                            if (matchingSource.Settings.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
                            {
                                result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatch,prefaultState.Name);
                                return result;
                            }

                            if (matchingSource.Settings.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
                            {
                                result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatchInverse, prefaultState.Name);
                                return result;
                            }                                
                        }

                        if (hasResetState)
                        {
                            // find a matching source in the reset state.
                            var matchingSource = resetState.Sources.FirstOrDefault(x => x.Name == dcSource.Name);

                            // As with prefault, a missing reset source skips the offset check for
                            // this DC source.
                            if (matchingSource == null)
                                continue;

                            if (matchingSource.Settings.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
                            {
                                result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatch, resetState.Name);
                                return result;
                            }

                            if (matchingSource.Settings.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
                            {
                                result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatchInverse, resetState.Name);
                                return result;
                            }
                        }

                        // now check for offsets
                        if (offsetDefined)
                        {
								// The offset compared is the state's primary source offset, not
								// the DC source's own offset. The error names the parent of that
								// primary source's offset state.
								if (primarySouce.Offset.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
								{
									result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatch, primarySouce.OffsetState.Parent.Name);
									return result;
								}

								if (primarySouce.Offset.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
								{
									result.AddError(EValidationMessages.DcAmplitudesPolarityNotMatchInverse, primarySouce.OffsetState.Parent.Name);
									return result;
								}
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gathers every action source across all action states and labels the error as current or
        /// voltage from the first one. It then reports the sorted, distinct names of non-DC action
        /// sources whose amplitude is negative.
        /// </summary>
        internal ValidationResult CheckForNegativeTestValues(Test test)
        {
            var result = new ValidationResult();
            var statesWithSources = test.GetActionStates().ToList();

            if (statesWithSources.Any())
            {
                // Get all of the action sources
                var actionSources = statesWithSources.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();

                // Unlikely with a case where we don't have an action source, but just in case..
                if (!actionSources.Any())
                    return result;

                // Get the first action source, we can determine what type of test this is.
                var probe = actionSources.First();

                string type;
                // The type comes from the first action source only. If that source is neither
                // current nor voltage, the check passes without looking at the rest.
                if (probe.IsCurrent)
                    type = SR.EActionType_Current;
                else if (probe.IsVoltage)
                    type = SR.EActionType_Voltage;
                else
                    return result;

                // DC sources are left out, so a negative DC amplitude is not reported here.
                // Distinct merges one source name met in several action states.
                var uniqueSources = actionSources.Where(x => !x.IsDirectCurrent && x.Settings.Amplitude < 0)
                    .Select(x => x.Name.ToString())
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                // If we find any source withOUT a Direct Current amplitude setting
                if (uniqueSources.Any())
                {
                    // Builds "A, B, " and then trims the trailing comma and space, giving "A, B".
                    var names = uniqueSources.Aggregate(string.Empty,(current, name) => current +$"{name}, ");

                    // remove the last ', '
                    names = names.TrimEnd(',', ' ');

                    result.AddError(EValidationMessages.NegativeActionPlusOffsetInputsNotAllowed,
                        SR.Action_TestValue(type), names);
                    return result;
                }
            }            

            return result;
        }

        /// <summary>
        /// Same shape as the test value check, but it covers only action states with an offset
        /// defined and tests each source's offset amplitude rather than its setting.
        /// </summary>
        internal ValidationResult CheckForNegativeOffsets(Test test)
        {
            var result = new ValidationResult();
            // With no offset-defined action state, the check passes with an empty result.
            var statesWithOffsets = test.GetActionStates().Where(x=>x.OffsetDefined).ToList();

            if (statesWithOffsets.Any())
            {
                // Get all of the action sources
                var actionSources = statesWithOffsets.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();

                // Unlikely with a case where we don't have an action source, but just in case..
                if (!actionSources.Any())
                    return result;

                // Get the first action source, we can determine what type of test this is.
                var probe = actionSources.First();

                string type;
                if (probe.IsCurrent)
                    type = SR.EActionType_Current;
                else if (probe.IsVoltage)
                    type = SR.EActionType_Voltage;
                else
                    return result;

                var uniqueSources = actionSources.Where(x => !x.IsDirectCurrent && x.Offset.Amplitude < 0)
                    .Select(x => x.Name.ToString())
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                // If we find any source withOUT a Direct Current amplitude setting
                if (uniqueSources.Any())
                {
                    var names = uniqueSources.Aggregate(string.Empty, (current, name) => current + $"{name}, ");

                    // remove the last ', '
                    names = names.TrimEnd(',', ' ');

                    // Shares its message with the test value and ramp limit checks; only the label
                    // argument tells them apart.
                    result.AddError(EValidationMessages.NegativeActionPlusOffsetInputsNotAllowed,
                        SR.Action_OffsetValue(type), names);
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the other two checks, it filters down to negative-limit, non-DC action sources
        /// before choosing the probe. The current or voltage label therefore comes from the first
        /// offending source.
        /// </summary>
        internal ValidationResult CheckForNegativeRampLimit(Test test)
        {
            var result = new ValidationResult();
            var statesWithSources = test.GetActionStates().ToList();

            if (statesWithSources.Any())
            {
                
                // Get all of the action sources
                var sources = statesWithSources.SelectMany(s => s.Sources).Where(x => x.IsActionSource && !x.IsDirectCurrent && x.Ramp.AmplitudeLimit < 0).ToList();

                // Unlikely with a case where we don't have an action source, but just in case..
                if (!sources.Any())
                    return result;

                // Get the first action source, we can determine what type of test this is.
                var probe = sources.First();

                string type;
                if (probe.IsCurrent)
                    type = SR.EActionType_Current;
                else if (probe.IsVoltage)
                    type = SR.EActionType_Voltage;
                else
                    return result;


                // No further filter is needed here because the source list already holds only
                // offending sources.
                var uniqueSources = sources
                    .Select(x => x.Name.ToString())
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                // If we find any source withOUT a Direct Current amplitude setting
                if (uniqueSources.Any())
                {
                    var names = uniqueSources.Aggregate(string.Empty, (current, name) => current + $"{name}, ");

                    // remove the last ', '
                    names = names.TrimEnd(',', ' ');

                    result.AddError(EValidationMessages.NegativeActionPlusOffsetInputsNotAllowed, 
                        SR.Action_LimitValue(type), names);
                    return result;
                }
            }

            return result;
        }

        #endregion

    }



}
