/*
 * Rejects a negative ramp amplitude delta on the primary source of the test's action state, but
 * only when the validator was built for the CREEPF, CREEPV or CREEPI macro; other macros yield an
 * empty result.
 */
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateCREEPxParametersUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateCREEPxParametersUC(string macro) { Macro = macro; }

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();

            if (Macro == "CREEPF" || Macro == "CREEPV" || Macro == "CREEPI") {
                if (test.GetActionState().GetPrimarySource().Ramp.AmplitudeDelta < 0) {
                    result.AddError(EValidationMessages.Creep_DeltaCanNotBeNegative);
                }
            }

            return result;
        }
    }
}
