/*
 * Runs the CREEPF limits on a test and returns an empty result for any other macro. Each check is
 * independent and adds its own error, so one test can collect several. The checks cover a small
 * ramp amplitude delta on the first action source, and source frequencies or ramp amplitude limits
 * outside the accepted band in non-extended states. They also reject action multipliers that are
 * not whole numbers.
 */
#region Using Directives

using Obsaro.F6;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

using System.Linq;

#endregion

namespace Obsaro.F2K.Driver.Validation.Validations
{
	internal class ValidateFRDRMPParameters : F2KValidation
	{
		/// <summary>
		/// Macro is upper-cased once here so the CREEPF comparison ignores case; a null macro
		/// throws at this call.
		/// </summary>
		internal ValidateFRDRMPParameters(string macro)
		{
			this.Macro = macro.ToUpper();
		}

		internal string Macro { get; set; }

		internal override ValidationResult Validate(Model.Test test)
		{
			ValidationResult result = new ValidationResult();
			if (Macro == "CREEPF")
			{
				var actionState = test.GetActionState();
				// First throws when the action state has no action sources, so a CREEPF test must
				// have one.
				var actionSource = actionState.GetActionSources().First();
				var frequency = actionSource.Ramp.FrequencyAmplitudeOffset.Value;
				// Only the magnitude counts: deltas of 99 or -99 are rejected, while 100 or -100
				// pass.
				if (System.Math.Abs(actionSource.Ramp.AmplitudeDelta) < 100)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_Amplitude_Delta));
				}
				// Extended states are left out here and in every check below; any remaining source
				// whose frequency magnitude is under 2500000 fails.
				if (test.States.Where(s => !s.IsExtendedState)
					.SelectMany(state => state.Sources,
						(state, source) => new
						{
							state,
							source
						})
					.Where(a => System.Math.Abs(a.source.Settings.Frequency) < 2500000)
					.Select(a => a.source)
					.ToList()
					.Count > 0)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_2500000));
				}

				// Only sources of action states that have a ramp and an Action-type action are
				// checked against the lower amplitude bound.
				if (test.GetActionStates()
					.Where(state => !state.IsExtendedState)
					.SelectMany(state => state.Sources,
						(state, source) => new
							{
								state,
								source
							})
					.Where(a => a.source.Ramp != null
					            && System.Math.Abs(a.source.Ramp.AmplitudeLimit) < 2500000
					            && a.source.Action.Type == Model.Source.ESourceAction.Action)
					.Select(a => a.source)
					.ToList()
					.Count > 0)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_2500000));
				}

				if (test.States.Where( state => !state.IsExtendedState )
						.SelectMany(state => state.Sources,
							(state, source) => new
								                   {
									                   state,
													   source
								                   })
						.Where(a => System.Math.Abs(a.source.Settings.Frequency) > 200000000)
						.Select(a => a.source.Settings.Frequency)
						.ToList()
						.Count > 0)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_200000000));
				}
				if (test.GetActionStates()
					.Where(state => !state.IsExtendedState)
					.SelectMany(state => state.Sources,
						(state, source) => new
							{
								state,
								source
							})
					.Where(a => a.source.Ramp != null && System.Math.Abs(a.source.Ramp.AmplitudeLimit) > 200000000)
					.Select(a => a.source.Ramp.AmplitudeLimit)
					.ToList()
					.Count > 0)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_2500000));
				}

				// A multiplier fails when subtracting its truncated value leaves a remainder: 2.5
				// gives 2 and 0.5 and fails, while 3.0 or -4.0 leaves 0 and passes.
				if (test.GetActionStates()
						.Where(state => !state.IsExtendedState)
						.SelectMany(state => state.Sources,
							(state, source) => new
												{
													state,
													source
												})
						.Where(a => a.source.Action != null && a.source.Action.Type == Model.Source.ESourceAction.ActionMultiplier)
						.Select(a => a.source.Action.Multiplier)
						.ToList()
						.Select(number => new { number, integralPortion = System.Math.Truncate(number) })
						.Select(a => new { a, decimalPortion = a.number - a.integralPortion})
						.Where(a => a.decimalPortion != 0)
						.Select(a => a.decimalPortion)
						.ToList()
						.Count > 0)
				{
					result.Messages.Add(new ValidationError(EValidationMessages.FRDRMP_Parameter_NonIntegralMultiplier));
				}
			}
			return result;
		}
	}
}
