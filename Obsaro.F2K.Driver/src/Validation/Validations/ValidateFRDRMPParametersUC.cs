/*
 * Checks ramp and frequency settings of a test when the stored macro equals CREEPF, adding one
 * error for each rule that fails; for any other macro the result stays empty. Every rule scans the
 * sources of non-extended states. The frequency rules read all test states, while the ramp-limit
 * and multiplier rules read only the action states. The checks are independent, so one test can
 * collect several errors.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateFRDRMPParametersUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateFRDRMPParametersUC(string macro) { Macro = macro; }


        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();

            if (Macro == "CREEPF") {
                // First() throws if the action state has no sources, so at least one is required.
                // A delta whose magnitude is under 100 fails, for example -50 or 99, while -100
                // passes.
                if (Math.Abs(test.GetActionState().GetActionSources().First().Ramp.AmplitudeDelta) < 100) {
                    result.AddError(EValidationMessages.FRDRMPParamStepMustHaveNonzeroStep);
                }
                if (test.States.Where(state => state.IsExtendedState == false)
                    .SelectMany(state => state.Sources, (state, source) => new { state, source })
                        .Where(a => Math.Abs(a.source.Settings.Frequency) < 2500000).Select(a => a.source.Settings.Frequency).Any()) {
                    result.AddError(EValidationMessages.FRDRMPParamFrequencyMustBeInRange_0_2p5_MHz);
                }
                // Only sources that have a ramp and whose action type is Action are tested here,
                // so a null ramp is skipped rather than read.
                if (test.GetActionStates().Where(state => state.IsExtendedState == false).SelectMany(state => state.Sources, (state, source) => new { state, source })
                    .Where(a => a.source.Ramp != null && Math.Abs(a.source.Ramp.AmplitudeLimit) < 2500000 && a.source.Action.Type == Source.ESourceAction.Action)
                    .Select(a => a.source).Any()) {
                    result.AddError(EValidationMessages.FRDRMPParamFrequencyMustBeInRange_0_2p5_MHz);
                }
                if (test.States.Where(state => state.IsExtendedState == false).SelectMany(state => state.Sources, (state, source) => new { state, source })
                    .Where(a => Math.Abs(a.source.Settings.Frequency) > 200000000).Select(a => a.source.Settings.Frequency).Count() > 0) {
                    result.AddError(EValidationMessages.FRDRMPParamFrequencyMustBeInRange_0_200_MHz);
                }
                if (test.GetActionStates().Where(state => state.IsExtendedState == false).SelectMany(state => state.Sources, (state, source) => new { state, source })
                    .Where(a => a.source.Ramp != null).Where(a => Math.Abs(a.source.Ramp.AmplitudeLimit) > 200000000)
                    .Select(source => source.source.Ramp.AmplitudeLimit).Count() > 0) {
                    result.AddError(EValidationMessages.FRDRMPParamFrequencyMustBeInRange_0_2p5_MHz);
                }
                // A multiplier fails when subtracting its truncated value leaves a nonzero part:
                // 3.0 gives 0 and passes, while 2.5 gives 0.5 and -1.5 gives -0.5, and both of
                // those fail. Sources with no action or another action type are ignored.
                if (test.GetActionStates().Where(state => state.IsExtendedState == false).SelectMany(state => state.Sources, (state, source) => new { state, source })
                    .Where(a => a.source.Action != null && a.source.Action.Type == Source.ESourceAction.ActionMultiplier)
                    .Select(a => a.source.Action.Multiplier).Select(num => new { number = num, integralPortion = Math.Truncate(num) })
                    .Select(a => new { a, decimalPortion = a.number - a.integralPortion })
                    .Where(a => a.decimalPortion != 0).Select(a => a.decimalPortion).ToList().Count > 0) {
                    result.AddError(EValidationMessages.FRDRMPAmbnnAmpMultiplierIntegerAndNot32768);
                }
            }

            return result;
        }
    }
}
