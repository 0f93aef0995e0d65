/*
 * Rejects a zero duration in any action state, but only for the TFRPLT, TOVPLT, TOCPLT and TPHPLT
 * macros.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ValidateMaxOnTimeNotZero : F2KValidation {

        private string _macro;

        internal ValidateMaxOnTimeNotZero(string macro) {
            _macro = macro;
        }

        internal override ValidationResult Validate(F2K.Driver.Model.Test test) {
            var result = new ValidationResult();
            // The macro is stored as given rather than upper-cased, so this match is
            // case-sensitive and a lower-case name skips the check.
            if ((new string[] { "TFRPLT", "TOVPLT", "TOCPLT", "TPHPLT" }).Contains(_macro)) {
                if (test.GetActionStates().Where(state => state.Duration == 0).Count() > 0)
                    result.Messages.Add(new ValidationError(EValidationMessages.MaxOnTimeIsNotValid200));
            }
            return result;
        }
    }
}
