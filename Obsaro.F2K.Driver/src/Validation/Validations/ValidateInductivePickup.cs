/*
 * Rejects a test for any macro starting with INDPU when the test has a prefault state with a
 * positive duration, adding one InductivePickupPrefault error; for every other macro the result
 * stays empty.
 */
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateInductivePickup : F2KValidation
    {
        internal string Macro { get; set; }

        #region Constructors and Destructors

        internal ValidateInductivePickup(string macro)
        {
            // Upper-casing here makes the INDPU prefix test in Validate case-insensitive.
            Macro = macro.ToUpper();
        }

        #endregion Constructors and Destructors

        #region Methods

        internal override ValidationResult Validate(Test test)
        {
            var retv = new ValidationResult();

            if (Macro.StartsWith("INDPU"))
            {
                //inductiopickup test must not have a prefault state defined
                var prefaultState = test.GetPrefaultState();
                // A prefault state that is missing or has zero duration is accepted.
                if (prefaultState != null && prefaultState.Duration > 0)
                {
                    retv.Messages.Add(new ValidationError(EValidationMessages.InductivePickupPrefault));
                }
            }
            return retv;
        }

        #endregion Methods
    }
}
