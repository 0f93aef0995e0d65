/*
 * For the TRANS macro, applies several transient playback rules and collects every rule that fails
 * rather than stopping at the first; other macros return an empty result.
 */
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateTransPlaybackUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateTransPlaybackUC(string macro)
        {
            Macro = macro;
        }

        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            if (Macro != "TRANS")
            {
                return result;
            }

            // no states in test
            if (test.States.Count == 0)
            {
                result.AddError(EValidationMessages.FS_NoTransientsDefined);
            }
            // more than one state
            if (test.States.Count != 1)
            {
                // This also fires when there are no states, so a test with zero states gets both
                // errors, while a test with two states gets only this one.
                result.AddError(EValidationMessages.FS_MoreThanOnaStateDefined);
            }
            // more than one loop
            if (test.AllSourcesAcrossStates.Any(x => x.Transient.NumberOfLoops != 1))
            {
                result.AddError(EValidationMessages.FS_MoreThanOneLoopInTransientsDefined);
            }
            // sense events are not allowed
            if (test.States.Any(x => x.Sense.Event != 0))
            {
                result.AddError(EValidationMessages.FS_NewMacroTransientsCannotUsePulse);
            }
            // satellite
            if (test.Source is TransientPlaybackTest && ((ISatelliteSyncTest)test.Source).IsPresetUntil)
            {
                // The && makes the cast run only when the source is a TransientPlaybackTest, and
                // the error applies when its IsPresetUntil flag is set.
                result.AddError(EValidationMessages.InvalidPresetUntilOption_TransientSatelliteAndSync);
            }

            return result;
        }
    }
}
