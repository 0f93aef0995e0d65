/*
 * Rejects negative settings on a test's action states, choosing the checks by macro name. Validate
 * runs them in a fixed order: negative ramp limits for LRAMPI and LRAMPV, negative offsets for
 * every macro, then negative test values and direct-current sign conflicts for TOCPLT, TOVPLT and
 * TPHPLOT. It returns the first result that holds errors. The three negative-value checks share
 * one pattern. Each gathers action sources, takes the current or voltage wording from the first of
 * them, and reports the distinct, sorted source names in a single NegativeTestSetting error.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateOffsetsAndDeltaSteps : F2KValidation
    {
        internal ValidateOffsetsAndDeltaSteps(string macro)
        {
            // Upper-casing lets the exact matches against the macro lists below ignore the
            // caller's casing.
            Macro = macro.ToUpper();
        }

        internal string Macro { get; set; }

        /// <summary>
        /// Macros whose non-DC action sources are also checked for a negative ramp amplitude limit.
        /// </summary>
        private static readonly string[] MacrosCheckForNegativeRampLimit = new[] { "LRAMPI", "LRAMPV" };

        /// <summary>
        /// Macros that also get the negative test value check and the DC amplitude sign check.
        /// </summary>
        private static readonly string[] MultipleSequenceTests = new[] { "TOCPLT", "TOVPLT", "TPHPLOT" };

        #region Methods

        /// <summary>
        ///     Perform Voltage Or Current Offsets and Delta Steps Check to validate for negative Offset values.
        /// </summary>
        /// <param name="test"></param>
        /// <returns></returns>
        internal override ValidationResult Validate(Test test)
        {
            // Each check builds a fresh result, and this holds whichever one ran last. Because the
            // offset check runs for every macro, it is always assigned before it is returned.
            ValidationResult retv;

            // The ramp limit check runs first, so a failing ramp limit hides any offset errors
            // from the same test.
            if (MacrosCheckForNegativeRampLimit.Contains(Macro))
            {
                //Check Ramp Limit
                retv = CheckForNegativeRampLimit(test);
                if (retv.Errors.Any())
                    return retv;
            }

            //Check Offsets
            retv = CheckForNegativeOffsets(test);
            if (retv.Errors.Any())
                return retv;

            //Those are multiple sequence tests
            if (MultipleSequenceTests.Contains(Macro))
            {
                //Check Negative Test Values
                retv = CheckForNegativeTestValues(test);
                if (retv.Errors.Any())
                    return retv;

                //Check Action States
                retv = CheckActionStateAmplitudes(test);
                if (retv.Errors.Any())
                    return retv;

                return retv;
            }

            // Reaching this point means every check that ran found no errors; the result of the
            // last one is returned.
            return retv;
        }

        /// <summary>
        /// For each direct-current source in each action state, compares its amplitude sign with
        /// the same-named source in the prefault and reset states. It also compares it with the
        /// offset of that action state's primary source. An opposite sign adds one error naming the
        /// conflicting state, and the method returns at the first conflict. A zero amplitude on
        /// either side never conflicts.
        /// </summary>
        internal ValidationResult CheckActionStateAmplitudes(Test test)
        {
            var retv = new ValidationResult();

            var prefaultState = test.GetPrefaultState();
            var actionStates = test.GetActionStates().ToList();
            var resetState = test.GetResetState();

            // A prefault or reset state that is missing or has zero duration counts as absent, so
            // its sources are never compared.
            var hasPrefaultState = prefaultState != null && prefaultState.Duration > 0;
            var hasResetState = resetState != null && resetState.Duration > 0;

            //make sure Action states dont conflict with prefault or reset states
            foreach (var actionState in actionStates)
            {
                var hasOffset = actionState.OffsetDefined;
                // The primary source supplies the offset compared below; the same value is used
                // against every DC source of this state.
                var source = actionState.GetPrimarySource();

                //get all dc sources in actions states
                var dcSources = actionState.Sources.Where(x => x.IsDirectCurrent).ToList();

                // Only direct-current sources are sign-checked here. The negative-value checks
                // below leave DC sources out.
                if (dcSources.Any())
                {
                    foreach (var dcSource in dcSources)
                    {
                        //check prefault amplitudes
                        if (hasPrefaultState)
                        {
                            //check if source was defined in the prefault state too
                            var prefaultSource = prefaultState.Sources.FirstOrDefault(x => x.Name == dcSource.Name);

                            // A DC source that is not in the prefault state moves straight on to
                            // the next DC source, so its reset and offset comparisons do not run.
                            if (prefaultSource == null) continue;

                            // Example: prefault IA at -1 and action IA at 2 gives
                            // ActionState_Prefault_Amplitude_Error naming the prefault state,
                            // while -1 against 0 gives nothing.
                            if (prefaultSource.Settings.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Error),
                                    prefaultState.Name));
                                return retv;
                            }

                            // The reverse case, a positive prefault against a negative action
                            // amplitude, uses the Sign_Error message instead.
                            if (prefaultSource.Settings.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Sign_Error),
                                    prefaultState.Name));
                                return retv;
                            }
                        }

                        //check reset amplitudes
                        if (hasResetState)
                        {
                            //check if source was defined in the reset state too
                            var resetSource = resetState.Sources.FirstOrDefault(x => x.Name == dcSource.Name);

                            // Likewise, a DC source absent from the reset state skips its offset
                            // comparison.
                            if (resetSource == null) continue;

                            // Reset conflicts use the same two messages as prefault conflicts, but
                            // pass the reset state's name.
                            if (resetSource.Settings.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Error),
                                    resetState.Name));
                                return retv;
                            }

                            if (resetSource.Settings.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Sign_Error),
                                    resetState.Name));
                                return retv;
                            }
                        }

                        // The offset compared is the primary source's offset, not the DC source's
                        // own. The error names the parent of the state that holds that offset.
                        if (hasOffset)
                        {
                            //check offsets
                            if (source.Offset.Amplitude < 0 && dcSource.Settings.Amplitude > 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Error),
                                    source.OffsetState.Parent.Name));
                                return retv;
                            }

                            if (source.Offset.Amplitude > 0 && dcSource.Settings.Amplitude < 0)
                            {
                                retv.Messages.Add(new ValidationError((EValidationMessages.ActionState_Prefault_Amplitude_Sign_Error),
                                    source.OffsetState.Parent.Name));
                                return retv;
                            }
                        }
                    }
                }
            }

            return retv;
        }

        /// <summary>
        ///     Checks the test values for multiple sequence tests to avoid negative test values.
        /// </summary>
        /// <param name="test"></param>
        /// <returns></returns>
        internal ValidationResult CheckForNegativeTestValues(Test test)
        {
            // Returns an empty result when there are no action states or no action sources, or
            // when the first action source is neither current nor voltage.
            var retv = new ValidationResult();

            var actionStates = test.GetActionStates().ToList();
            if (actionStates.Any())
            {
                //get action sources
                var actionSources = actionStates.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();
                if (!actionSources.Any())
                    return retv;

                //should only have one type of source in any test
                var source = actionSources.First();

                string actionType;

                // Only the first action source picks the current or voltage wording of the
                // message; the type of the others is not inspected.
                if (source.IsCurrent)
                    actionType = SR.EActionType_Current;
                else if (source.IsVoltage)
                    actionType = SR.EActionType_Voltage;
                else
                    return retv;

                //get all sources with negative test values
                var actionsWithNegativeTest = (from x in actionSources
                                               where !x.IsDirectCurrent && x.Settings.Amplitude < 0
                                               select x.Name.ToString()).Distinct().Select(x => x).OrderBy(x => x).ToList();

                // The query above leaves out direct-current sources, so a negative DC amplitude
                // never reaches this error. The names are already distinct and sorted.
                if (actionsWithNegativeTest.Any())
                {
                    // Each name is followed by a separator, and TrimEnd then strips the trailing
                    // one. For example, sources IB, IA and IB become "IA, IB, " and then "IA, IB".
                    var sourceNames = actionsWithNegativeTest.Aggregate(string.Empty,
                        (current, name) => current + name + ", ");
                    sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                    //error up if any sources have negative test values
                    retv.Messages.Add(new ValidationError((EValidationMessages.NegativeTestSetting), SR.Action_TestValue(actionType),
                        sourceNames));
                }
            }

            return retv;
        }

        /// <summary>
        ///     Checks the offsets for action states to avoid negative offset values defined on action states.
        /// </summary>
        /// <param name="test"></param>
        /// <returns></returns>
        internal ValidationResult CheckForNegativeOffsets(Test test)
        {
            // Only action states with an offset defined are considered; if none has one, the empty
            // result is returned.
            var retv = new ValidationResult();

            var actionStates = test.GetActionStates().Where(x => x.OffsetDefined).ToList();

            if (actionStates.Any())
            {
                //get action sources
                var actionSources = actionStates.SelectMany(s => s.Sources).Where(x => x.IsActionSource).ToList();
                if (!actionSources.Any())
                    return retv;

                //should only have one type of source in any test
                var source = actionSources.First();

                string actionType;

                // As in the test value check, the first action source alone sets the current or
                // voltage wording.
                if (source.IsCurrent)
                    actionType = SR.EActionType_Current;
                else if (source.IsVoltage)
                    actionType = SR.EActionType_Voltage;
                else
                    return retv;

                //get all sources with negative offsets                 
                var actionsWithNegativeOffset = (from x in actionSources
                                                 where !x.IsDirectCurrent && x.Offset.Amplitude < 0
                                                 select x.Name.ToString()).Distinct().Select(x => x).OrderBy(x => x).ToList();

                // As with test values, negative offsets on direct-current sources are not listed.
                if (actionsWithNegativeOffset.Any())
                {
                    var sourceNames = actionsWithNegativeOffset.Aggregate(string.Empty,
                        (current, name) => current + name + ", ");
                    // Same joining as the test value check; for example, IA and IC give "IA, IC".
                    sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                    //error up if any states have offsets
                    retv.Messages.Add(new ValidationError((EValidationMessages.NegativeTestSetting), SR.Action_OffsetValue(actionType),
                        sourceNames));
                }
            }

            return retv;
        }


        /// <summary>
        ///     Checks the ramp limit for action states to avoid negative ramp limit when ramping.
        /// </summary>
        /// <param name="test"></param>
        /// <returns></returns>
        internal ValidationResult CheckForNegativeRampLimit(Test test)
        {
            var retv = new ValidationResult();

            // Here the negative-limit filter runs before the type is chosen, so the current or
            // voltage wording comes from the first offending source, not from the first action
            // source overall.
            var actionStates = test.GetActionStates().ToList();

            if (actionStates.Any())
            {
                //get action sources
                var actionSources = (from state in actionStates
                                     from src in state.Sources
                                     where src.IsActionSource && !src.IsDirectCurrent && src.Ramp.AmplitudeLimit < 0
                                     select src).ToList();

                // An empty list means no non-DC action source has a negative ramp amplitude limit,
                // so the result stays empty.
                if (!actionSources.Any())
                    return retv;

                //should only have one type of source in any test
                var source = actionSources.First();

                string actionType;

                if (source.IsCurrent)
                    actionType = SR.EActionType_Current;
                else if (source.IsVoltage)
                    actionType = SR.EActionType_Voltage;
                else
                    return retv;

                //get all sources with negative ramp limit  
                var actionsWithNegativeRampLimit = actionSources.Select(x => x.Name.ToString()).Distinct().Select(x => x).OrderBy(x => x).ToList();

                // The names come from the already filtered sources, so each listed source has a
                // negative limit.
                if (actionsWithNegativeRampLimit.Any())
                {
                    var sourceNames = actionsWithNegativeRampLimit.Aggregate(string.Empty,
                        (current, name) => current + name + ", ");
                    sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                    //error up if any sources have negative ramp limits
                    retv.Messages.Add(new ValidationError((EValidationMessages.NegativeTestSetting), SR.Action_LimitValue(actionType),
                        sourceNames));
                }
            }
            return retv;
        }

        #endregion Methods
    }
}
