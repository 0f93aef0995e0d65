/*
 * For the SSIMUL macro, and only when the test's source is a StateSimulationTest, adds one error
 * if any state's duration is under 20, passing "20" as the message argument. The constructor
 * upper-cases the macro, so the name match ignores case.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F6.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ValidateStateSimulation : F2KValidation {
        #region Properties

        internal string Macro { get; set; }

        #endregion

        #region Constructors

        internal ValidateStateSimulation(string macro) {
            Macro = macro.ToUpper();
        }

        #endregion

        #region Methods

        internal override ValidationResult Validate(F2K.Driver.Model.Test test) {
            var result = new ValidationResult();
            if (Macro == "SSIMUL"
                && test.Source is StateSimulationTest) {

                // The comparison is strict, so a duration of 20 passes and 19 fails; a duration of
                // -1 also counts as below the minimum.
                if (test.States.Where(state => state.Duration < 20).Any())
                    result.Messages.Add(new ValidationError(
                        EValidationMessages.TestDurationIsBelowMinimumValue, new[] { 20.ToString("d") }));
            }
            return result;
        }

        #endregion

    }
}
