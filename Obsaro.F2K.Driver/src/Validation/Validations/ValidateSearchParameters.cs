/*
 * Checks the sign rules of search sources for the BSRHOI, BSRHOV, RCHBOI and RCHBOV macros.
 * Validate filters on the macro and hands the test to CheckForSearchParametersMismatch. That
 * method collects the action sources of the action states and reduces each one's offset, search
 * delta and search limit to signs. A negative limit on a non-DC source stops the check with one
 * error naming those sources. Otherwise each source is tested for delta direction and, if it is
 * direct current, for offset and limit sign combinations.
 */
#region Using Directives

using System.Linq;

using Obsaro.F2K.Driver.Model;
using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

using Source = Obsaro.F2K.Driver.Model.Source;
using SR = Obsaro.F6.LocalizedStrings.SR;

#endregion

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateSearchParameters : F2KValidation
    {
        /// <summary>
        /// Held in upper case to match Macro, which the constructor upper-cases.
        /// </summary>
        private static readonly string[] MacrosToCheck;

        static ValidateSearchParameters()
        {
            MacrosToCheck = new[] { "BSRHOI", "BSRHOV", "RCHBOI", "RCHBOV" };
        }

        internal ValidateSearchParameters(string macro)
        {
            this.Macro = macro.ToUpper();
        }

        internal string Macro { get; set; }

        internal override ValidationResult Validate(Model.Test test)
        {
            ValidationResult result = new ValidationResult();
            // Other macros get an empty result without the test being inspected.
            if (!MacrosToCheck.Contains(this.Macro))
            {
                return result;
            }
            result = this.CheckForSearchParametersMismatch(test);
            return result;
        }

        /// <summary>
        /// Checks that search sources have the right settings based upon external DC offsets
        /// </summary>
        /// <param name="test">The test.</param>
        /// <returns></returns>
        internal ValidationResult CheckForSearchParametersMismatch(Model.Test test)
        {
            ValidationResult result = new ValidationResult();
            var states = test.GetActionStates().ToList();
            if (states.Any())
            {
                var found = states.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();
                if (!found.Any())
                {
                    return result;
                }
                // The first action source decides whether the messages speak of current or voltage
                // for all sources; a source that is neither ends the check with no messages.
                Source prototypical = found.First();
                string actionTypeString;
            
                if (prototypical.IsCurrent)
                {
                    actionTypeString = SR.EActionType_Current;
                }
                else if (prototypical.IsVoltage)
                {
                    actionTypeString = SR.EActionType_Voltage;
                }
                else
                {
                    return result;
                }

                // Offset counts only when the parent defines one and is 0 otherwise. PositiveRamp
                // compares the limit with that offset, not with zero: offset 2 and limit 5 give 3,
                // so the ramp rises, while offset 5 and limit 2 give -3.
                var sources =
                    found.Select(
                                 x =>
                                 new
                                     {
                                         Name = x.Name.ToString(),
                                         Offset =
                                 System.Math.Sign(x.Parent.OffsetDefined ? x.Offset.Amplitude : 0),
                                         Delta = System.Math.Sign(x.Search.AmplitudeDelta),
                                         Limit = System.Math.Sign(x.Search.AmplitudeLimit),
                                         PositiveRamp =
                                 System.Math.Sign(x.Search.AmplitudeLimit - (x.Parent.OffsetDefined
                                                                                 ? x.Offset.Amplitude
                                                                                 : 0)) > 0,
                                         IsDirectCurrent = x.IsDirectCurrent
                                     })
                         .ToList();
                var lessList =
                    sources.Where(x => !x.IsDirectCurrent && x.Limit < 0)
                        .Select(x => x.Name)
                        .Distinct()
                        .OrderBy(x => x)
                        .ToList();
                if (lessList.Any())
                {
                    // Names are joined with a trailing separator that TrimEnd then strips, so A
                    // and B give "A, B, " and then "A, B".
                    string namesText = lessList.Aggregate(
                        string.Empty,
                        ( current, name ) => current + name + ", " );
                    namesText = namesText.TrimEnd(',', ' ');
                    result.Messages.Add(
                        new ValidationError(
                            EValidationMessages.Relative_Action_Has_Limit_Lesser_Than_Offset,
                            new[] { SR.Action_LimitValue(actionTypeString), namesText } ) );
                    // Returning here skips the per-source checks, so a test with a negative non-DC
                    // limit reports only this error.
                    return result;
                }
                foreach (var source in sources)
                {
                    // The delta must head toward the limit, and a delta of zero raises neither
                    // this error nor the next. Offset 2, limit 5 and delta -1 fail here.
                    if (source.PositiveRamp && source.Delta < 0)
                    {
                        result.Messages.Add(
                            new ValidationError(
                                EValidationMessages.Action_Delta_Value_MustBePlus,
                                new[] { SR.Action_DeltaValuePlusMinus(actionTypeString) } ) );
                    }
                    if (!source.PositiveRamp && source.Delta > 0)
                    {
                        result.Messages.Add(
                            new ValidationError(
                                EValidationMessages.Action_Delta_Value_MustBeMinus,
                                new[] { SR.Action_DeltaValuePlusMinus(actionTypeString) } ) );
                    }
                    // Non-DC sources, and DC sources whose offset, limit and delta are all zero or
                    // negative, need no sign check.
                    if (!source.IsDirectCurrent || ((source.Offset <= 0) && (source.Limit <= 0) && (source.Delta <= 0)))
                    {
                        continue;
                    }
                    if (source.Offset < 0 || source.Limit < 0 || source.Delta < 0)
                    {
                        // Only an offset and limit of opposite signs are reported; mixes involving
                        // zero, such as offset 0 with limit -1, add nothing.
                        if (source.Offset == -1 && source.Limit == 1)
                        {
                            result.Messages.Add( new ValidationError(
                                EValidationMessages.Offset_Limit_Delta_Offset_Cannot_Be_Negative,
                                new[] { SR.Action_OffsetValue(actionTypeString) } ) );
                        }
                        if (source.Offset == 1 && source.Limit == -1)
                        {
                            result.Messages.Add( new ValidationError(
                                EValidationMessages.Offset_Limit_Delta_Offset_Cannot_Be_Positive,
                                new[] { SR.Action_OffsetValue(actionTypeString) } ) );
                        }
                    }
                }
            }
            return result;
        }
    }
}
