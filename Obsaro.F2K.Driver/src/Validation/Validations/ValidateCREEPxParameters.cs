/*
 * Checks that the creep macros CREEPF, CREEPV and CREEPI ramp upward. Validate reads the ramp of
 * the action state's primary source and adds one error when its amplitude delta is negative, so a
 * zero delta passes. Any other macro yields an empty result.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ValidateCREEPxParameters : F2KValidation {
        #region Properties

        internal string Macro { get; set; }

        #endregion

        #region Constructors

        internal ValidateCREEPxParameters(string macro) {
            // Upper-casing here lets Validate compare against upper-case literals, so "creepf"
            // also matches; a null macro throws at this call.
            Macro = macro.ToUpper();
        }

        #endregion

        #region Methods

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();
            if (Macro == "CREEPF" || Macro == "CREEPV" || Macro == "CREEPI") {
                if (test.GetActionState().GetPrimarySource().Ramp.AmplitudeDelta < 0)
                    result.Messages.Add(new ValidationError(EValidationMessages.CreepXTestRampEndValueShouldBeGreaterThanInitialValue));
            }

            return result;
        }

        #endregion

    }
}
