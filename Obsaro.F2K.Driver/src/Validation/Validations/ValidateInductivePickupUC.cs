/*
 * Rejects a positive prefault duration for any macro starting with INDPU; a test without a
 * prefault state, or with a prefault duration of zero or less, passes.
 */
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Model;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateInductivePickupUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateInductivePickupUC(string macro)
        {
            Macro = macro;
        }

        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();
            // The null test short-circuits before Duration is read.
            if (Macro.StartsWith("INDPU") && test.GetPrefaultState() != null && test.GetPrefaultState().Duration > 0)
            {
                result.AddError(EValidationMessages.InavlidPrefaultTimeFor_Indpu);
            }

            return result;
        }
    }
}
