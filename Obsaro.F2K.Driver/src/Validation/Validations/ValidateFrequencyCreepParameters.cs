/*
 * Runs frequency-ramp checks only for the frdrmp macro, which is compared in lower case. Using the
 * first action source of the action state, Validate flags any non-extended state's source
 * frequency that differs from the ramp's frequency offset. It flags each of the two amplitude
 * deltas whose magnitude is under 50. It also flags any multiplier action in an action state whose
 * multiplier is not whole.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;

	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	internal class ValidateFrequencyCreepParameters: F2KValidation {

        #region Properties

        internal string Macro { get; set; }

        #endregion

        #region Constructors

        internal ValidateFrequencyCreepParameters(string macro) {
            Macro = macro.ToLower();
        }

        #endregion

        #region Methods

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();
            if (Macro =="frdrmp") {
				// This expects the action state to have at least one action source, since First()
				// throws on an empty sequence.
				var firstSource = test.GetActionState().GetActionSources().First();
				var rampStartFrequency = firstSource.Ramp.FrequencyAmplitudeOffset.Value;
				if (test.States
					.Where(state => !state.IsExtendedState)
					.SelectMany(state => state.Sources,
								(state, source) => new { state, source })
					.Where(a => a.source.Settings.Frequency != rampStartFrequency)
					.Select(a => a.source.Settings.Frequency)
					.ToList()
					.Count > 0) {

					result.Messages.Add(new ValidationError(EValidationMessages.FrequencyShouldBeEqualToRampFrequency));
				}
				// Both deltas are tested by magnitude, so -60 and 60 pass while 49.9 fails; the
				// two checks can add the same message twice.
				if (Math.Abs(firstSource.Ramp.AmplitudeDelta) < 50) {
					result.Messages.Add(new ValidationError(EValidationMessages.InAmplitudeDontMeetMaximumRange));
				}

				if (Math.Abs(firstSource.Ramp.SecondAmplitudeDelta) < 50) {
					result.Messages.Add(new ValidationError(EValidationMessages.InAmplitudeDontMeetMaximumRange));
				}

            
				// The fractional part is the multiplier minus its floor: 2.5 gives 0.5 and fails,
				// 3.0 gives 0 and passes, and -1.5 floors to -2, giving 0.5.
				if (test.GetActionStates()
					.SelectMany(state => state.Sources,
								(state, source) => new { state, source })
					.Where(a => a.source.Action != null && a.source.Action.Type == Source.ESourceAction.ActionMultiplier)
					.Select(a => new { a, integerPortion = Math.Floor(a.source.Action.Multiplier) })
					.Select(a => new { a, decimalPortion = a.a.source.Action.Multiplier - a.integerPortion })
					.Where(a => a.decimalPortion != 0)
					.Select(a => a.decimalPortion)
					.ToList()
					.Count > 0) {

					result.Messages.Add(new ValidationError(EValidationMessages.SourceMultiplierNotValid));
				}
            }

			return result;
			}

        #endregion

    }

}
