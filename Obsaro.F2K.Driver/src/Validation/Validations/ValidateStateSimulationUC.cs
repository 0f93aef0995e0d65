/*
 * For the SSIMUL macro with a StateSimulationTest source, reports one error when any test state
 * lasts less than 20; any other macro or source type passes.
 */
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;


namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateStateSimulationUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateStateSimulationUC(string macro) { Macro = macro; }

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();

            if (Macro == "SSIMUL") {
                if (test.Source is StateSimulationTest)
                {
                    if (test.States.Where(state => state.Duration < 20).Any())
                    {
                        // One error is added however many states are too short, and the limit 20
                        // is passed as text into the message.
                        result.AddError(EValidationMessages.MinimumDurationForTimedStateSimulationIs_x, 20.ToString("d"));
                    }
                }
            }

            return result;
        }
    }
}
