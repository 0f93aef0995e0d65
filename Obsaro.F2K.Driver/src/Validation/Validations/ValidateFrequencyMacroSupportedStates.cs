/*
 * Rejects tests that use a frequency macro while having a prefault, extended or reset state. The
 * macro is upper-cased in the constructor, so a lookup in Constants.FrequencyMacros ignores case
 * as long as that list holds upper-case names. Any other macro always yields an empty result, and
 * a failing test gets one FrequencyMacroUnsupportedState error.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation.Validations
{


    class ValidateFrequencyMacroSupportedStates : F2KValidation
    {
        internal string Macro
        {
            get;
            set;
        }

        internal ValidateFrequencyMacroSupportedStates(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Test test)
        {
            // Create the result to return.
            ValidationResult oResult = new ValidationResult();

            // For 306 revision, we cannot run frequency tests in a prefault/extend/reset state.
            if (Constants.FrequencyMacros.Contains(Macro))
            {
                if ( test.HasPrefaultExtendedOrResetState )
                {
                    oResult.Messages.Add( new ValidationError( EValidationMessages.FrequencyMacroUnsupportedState ) );
            	}
            }

            return oResult;
        }
    }
}
