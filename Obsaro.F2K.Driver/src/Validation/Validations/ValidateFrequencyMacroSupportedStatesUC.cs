/*
 * Rejects a frequency macro when the test has a prefault, extended or reset state, adding one
 * error. Other macros, and tests without those states, get an empty result.
 */
using Obsaro.F2K.Driver.Model;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateFrequencyMacroSupportedStatesUC : F2KValidation
    {
        #region Proprerties
        internal string Macro { get; set; }
        #endregion

        #region methods
        internal ValidateFrequencyMacroSupportedStatesUC(string macro)
        {
            this.Macro = macro;
        }
        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();
            if (Constants.FrequencyMacros.Contains(this.Macro) && test.HasPrefaultExtendedOrResetState )
            {
                result.AddError(EValidationMessages.FrequencyMacroNotSupportStates);
            }
             return result;
        }
        #endregion
    }
}
