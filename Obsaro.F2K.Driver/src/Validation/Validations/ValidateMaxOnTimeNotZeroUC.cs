/*
 * For the TFRPLT, TOVPLT, TOCPLT and TPHPLT macros, reports an error when any action state has a
 * duration of exactly zero; other macros always pass.
 */
using System;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    class ValidateMaxOnTimeNotZeroUC : F2KValidation
    {
        private readonly string _macro;

        internal ValidateMaxOnTimeNotZeroUC(string macro)
        {
            _macro = macro;
        }

        internal override ValidationResult Validate(Model.Test test)
        {
            var result = new ValidationResult();
            
            if (new string[] {"TFRPLT", "TOVPLT", "TOCPLT", "TPHPLT"}.Contains(_macro))
            {
                // Only zero is rejected here; negative and positive durations pass this check.
                if (test.GetActionStates().Where(state => state.Duration == 0).Any())
                {
                    result.AddError(EValidationMessages.OnTimeCannotBeZero);
                }
            }
            
            return result;
        }
    }
}
