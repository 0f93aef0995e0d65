/*
 * Runs range checks over a test's sources and states and collects each failure as a separate
 * message in one result. The macro given at construction decides which checks run: some are
 * skipped for named macros, and one applies only to a listed group.
 */
using System;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateCommonRanges
    /// <summary>
    /// Performs common validation of all macros
    /// </summary>
    internal class ValidateCommonRanges : F2KValidation
    {
        // The validation object is constructed with the macro string and the upper case version is stored,
        // so that macro specific checks (e.g. for PLT macros) can be made.
        private string Macro { get; set; }
        /// <summary>
        /// Upper-casing makes the later macro comparisons independent of the caller's casing; a
        /// null macro throws here.
        /// </summary>
        public ValidateCommonRanges(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Model.Test test)
        {
            ValidationResult result = new ValidationResult();

            #region Sources

            // Any non-DC source in any state with a harmonic above 20 gives one error, however
            // many sources exceed it.
            if (test.States.SelectMany(state => state.Sources, (state, source) => new {state, source})
                            .Where(a => !a.source.IsDirectCurrent && a.source.Settings.Harmonic > 20)
                            .Select(a => a.source).Count() > 0)
            {
                result.Messages.Add(new ValidationError(EValidationMessages.HarmonicSupportExceeded));
            }

            // validate that alternating sources frequency isn't 0
            if (!test.IsFrequencyVaryingTest)
            {
                // Extended states are skipped; a source fails when its owning state's duration is
                // positive, its frequency is 0 and it is not DC.
                var rampSources = test.States.Where(state => state.IsExtendedState == false)
                             .SelectMany(state => state.Sources, (state, source) => new { state, source })
                             .Where(a => a.source.Parent.Duration > 0 &&
                                         a.source.Settings.Frequency == 0 &&
                                         a.source.IsDirectCurrent == false)
                             .Select(a => a.source);

                if (rampSources.Count() > 0)
                {
                    // One error per distinct source name, so a source that fails in several states
                    // is reported once.
                    foreach (var rampSource in rampSources.Select(f => f.Name.ToString()).Distinct())
                    {
                        result.Messages.Add(new ValidationError(EValidationMessages.FrequencyInvalidForNonDCOnAltStep, rampSource));
                    }
                }
            }

            // Skipped for macros beginning with CREEP and for LRMPFS and FRDRMP; elsewhere, an
            // action-state source whose ramp changes amplitude with a step duration under 16
            // fails.
            if ((Macro.StartsWith("CREEP") == false) &&
                (Macro != "LRMPFS") &&
                (Macro != "FRDRMP"))
            {
                // validate that ramp source isn't programmed for duration less than 16msec.
                if (test.GetActionStates().SelectMany(state => state.Sources, (state, source) => new { state, source })
                                          .Where(a => a.source.Ramp.StepDuration < 16 && Math.Abs(a.source.Ramp.AmplitudeDelta) > 0)
                                          .Select(a => a.source).Count() > 0)
                {
                    result.Messages.Add(new ValidationError(EValidationMessages.Source_RampStepTooSmall));
                }
            }

            #endregion

            #region States

            // Skipped for macros beginning with TIME and for TOCPLT, TOVPLT and TRANS. The limit
            // truncates before multiplying by 1000: with ReferenceFrequency 200000, 32767 / 2.0 =
            // 16383.5, truncated to 16383, giving 16383000.
            if((Macro.StartsWith("TIME") == false) && 
                (Macro != "TOCPLT") && 
                (Macro != "TOVPLT") && 
                (Macro != "TRANS"))
            {
                // validate that states duration is not greater than allowed. 32767 clock cycles
                int maxMilliseconds = (int)(32767 / (test.ReferenceFrequency / 100000.0)) * 1000;
                if (test.States.Where(state => state.OffsetDuration > maxMilliseconds).Any())
                {
                    result.Messages.Add(new ValidationError(EValidationMessages.StepDurationTooLarge));
                }
            }

            // validate that action states with durations don't exceed a certain value clock cycles
            if(new[] {"TOCPLT", "TOVPLT", "TFRPLT", "TPHPLT", "TIME"}.Any(x => Macro.StartsWith(x)) && 
                test.GetActionStates().Any())
            {
                // The Any() guard above is needed because Max throws on an empty sequence; only
                // the longest action state is tested against 32767 cycles, and macros are matched
                // by prefix.
                int maxDurationInClockCycles = test.GetActionStates().Max(x => x.DurationInCycles);

                if(maxDurationInClockCycles > 32767)
                {
                    result.Messages.Add(new ValidationError(EValidationMessages.StepDurationExceedsLimit));
                }
            }

            #endregion

            return result;
        }
    }
    #endregion
}
