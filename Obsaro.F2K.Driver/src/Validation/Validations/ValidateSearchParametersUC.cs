/*
 * For the search macros BSRHOI, BSRHOV, RCHBOI and RCHBOV, checks that the signs of each action
 * source's search offset, delta and limit agree. Validate passes those macros to
 * CheckForSearchParametersMismatch and returns an empty result for any other macro. The check
 * reduces each amplitude to its sign, then reports errors whose text uses the current or voltage
 * type of the first action source.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateSearchParametersUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateSearchParametersUC(string macro)
        {
            Macro = macro;
        }

        /// <summary>
        /// Matched exactly with Contains, not by prefix.
        /// </summary>
        private static readonly string[] MacrosToCheck = new[] { "BSRHOI", "BSRHOV", "RCHBOI", "RCHBOV" };

        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            if (MacrosToCheck.Contains(Macro))
            {
                result = CheckForSearchParametersMismatch(test);
                if (result.Errors.Any())
                {
                    return result;
                }
            }

            return result;
        }

        // Validate Search Parameters
        internal ValidationResult CheckForSearchParametersMismatch(Test test)
        {
            var result = new ValidationResult();
            // Materialized because the list is read twice: once by Any and again by SelectMany.
            var states = test.GetActionStates().ToList();
            if (states.Any())
            {
                var sources = states.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();
                if (!sources.Any())
                {
                    return result;
                }
                
                // Only the first action source decides the type. If it is neither current nor
                // voltage, no source is checked and the result stays empty.
                var source = sources.First();
                string type;
                // retrieve source type to use in error messages.
                if (source.IsCurrent)
                {
                    type = SR.EActionType_Current;
                }
                else if (source.IsVoltage)
                {
                    type = SR.EActionType_Voltage;
                }
                else
                {
                    return result;
                }
                // Each amplitude becomes -1, 0 or 1. The offset counts only when the parent state
                // defines one, and is 0 otherwise. PositiveRamp is true when the limit is above
                // that offset: offset 5 and limit 2 give -3, so it is false. A limit equal to the
                // offset also gives false.
                var sourceValues = sources.Select(x => new
                                                    {
                                                        Name = x.Name.ToString(),
                                                        Offset = Math.Sign(x.Parent.OffsetDefined ? x.Offset.Amplitude : 0),
                                                        Delta = Math.Sign(x.Search.AmplitudeDelta),
                                                        Limit = Math.Sign(x.Search.AmplitudeLimit),
                                                        PositiveRamp = Math.Sign(x.Search.AmplitudeLimit - (x.Parent.OffsetDefined ? x.Offset.Amplitude : 0)) > 0,
                                                        x.IsDirectCurrent
                                                    }).ToList();

                // Selects non-DC sources with a negative limit. Names are deduplicated and sorted,
                // so "IB" and "IA" become "IA, IB".
                var badDCLimitValues = sourceValues.Where(
                        x =>
                            !x.IsDirectCurrent && x.Limit < 0)
                        .Select(x => x.Name)
                        .Distinct()
                        .OrderBy(x => x)
                        .ToList();
                //If we have bad Limit values, need to report it
                if (badDCLimitValues.Any())
                {
                    var badDcNames = badDCLimitValues.Aggregate(string.Empty, (current, name) => current + name + ", ");
                    // Removes the trailing ", " left by the loop that joins the names.
                    badDcNames = badDcNames.TrimEnd(new char[] { ',', ' ' });
                    result.AddError(EValidationMessages.VMSG000_02_MustBe, SR.Action_LimitValue(type), badDcNames);
                    // Returns at once, so the delta and offset checks below do not run while any
                    // limit error exists.
                    return result;   
                }
                foreach (var source1 in sourceValues)
                {
                    // The delta must move toward the limit. A delta of 0 passes both checks, and
                    // one source can fail at most one of the two checks. Errors add up per source,
                    // so several sources can repeat the same message.
                    if (source1.PositiveRamp && source1.Delta < 0)
                    {
                        result.AddError(EValidationMessages.VMSG000_04_InvalidMessage, SR.Action_DeltaValuePlusMinus(type));
                    }
                    if (!source1.PositiveRamp && source1.Delta > 0)
                    {
                        result.AddError(EValidationMessages.VMSG000_05_InvalidMessage, SR.Action_DeltaValuePlusMinus(type));
                    }
                    if (source1.IsDirectCurrent)
                    {
                        // The nested checks find DC sources whose signs are mixed, with one term
                        // positive and another negative. Only offset -1 with limit +1, or offset
                        // +1 with limit -1, adds an error. A mix caused only by the delta adds
                        // nothing here.
                        if (source1.Offset > 0 || source1.Limit > 0 || source1.Delta > 0)
                        {
                            if (source1.Offset < 0 || source1.Limit < 0 || source1.Delta < 0)
                            {
                                if (source1.Offset == -1 && source1.Limit == 1)
                                {
                                    result.AddError(EValidationMessages.VMSG000_06_InvalidMessage, SR.Action_OffsetValue(type));
                                }
                                if (source1.Offset == 1 && source1.Limit == -1)
                                {
                                    result.AddError(EValidationMessages.VMSG000_07_InvalidMessage, SR.Action_OffsetValue(type));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
