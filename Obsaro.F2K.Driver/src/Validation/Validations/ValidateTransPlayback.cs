/*
 * Checks tests run by the TRANS macro against transient playback limits, and returns an empty
 * result at once for any other macro. Each check is independent and appends its own error, so one
 * test can collect several. The errors cover no states, more than one state, and a source whose
 * transient loop count is not 1. They also cover a state whose sense event is not Off, and
 * preset-until set on a transient playback source.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obsaro.F2K.Driver.Enumerations;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F2K.IO;
    using Obsaro.F6.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;
    using CysaRo;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ValidateTransPlayback : F2KValidation {

        #region Properties

        internal string Macro { get; set; }

        #endregion

        #region Constructors

        internal ValidateTransPlayback(string macro) {
            Macro = macro.ToUpper();
        }

        #endregion

        #region Methods

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();

            // Return if not called by TRANS
            if (Macro != "TRANS") return result;

            if(test.States.Count == 0) 
                result.Messages.Add(new ValidationError(EValidationMessages.NoTransientRecordsAvailable));  

			// With zero states this check also fires, so an empty test reports both this error and
			// the previous one.
			if (test.States.Count != 1)
                result.Messages.Add(new ValidationError(EValidationMessages.TransientPlaybackOnlyAllowsToPlaybackOneTransientFile));

            if (test.AllSourcesAcrossStates.Any(x => x.Transient.NumberOfLoops != 1))
                result.Messages.Add(new ValidationError(EValidationMessages.NumberOfLoopsIsNotAValidValue));

            if (test.States.Any(x => x.Sense.Event != EExternalEvents.Off )) 
                result.Messages.Add(new ValidationError(EValidationMessages.TransientPlaybackDoesNotSupportTriggeringUsingStates));

            // if test type is transient playback and IsPresetUntil is set, then add an error.
            if (test.Source is TransientPlaybackTest 
             && ((ISatelliteSyncTest)test.Source).IsPresetUntil) {
                // This is reached only when the source is a TransientPlaybackTest whose
                // IsPresetUntil is set; the cast to ISatelliteSyncTest throws if that type does
                // not implement the interface.
                result.Messages.Add(new ValidationError(EValidationMessages.PresetUntilNotSupported));
			}

            return result;
        }

        #endregion

    }
}
