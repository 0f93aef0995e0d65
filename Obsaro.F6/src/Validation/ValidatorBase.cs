using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Implements a validator base class with methods for managing and running
    /// validations.
    /// </summary>
    public abstract class ValidatorBase
    {
        /// <summary>
        /// Retrieves the validations for this validator.
        /// </summary>
        /// <param name="macro">
        /// The name of the current macro.
        /// </param>
        /// <returns>
        /// A collection of validations for this validator.
        /// </returns>
        public abstract List<Validation> GetValidations(string macro);

        /// <summary>
        /// Validate the test using the validations for this validator.
        /// </summary>
        /// <param name="test">
        /// The test.
        /// </param>
        /// <param name="macro">
        /// The name of the current macro.
        /// </param>
        /// <returns>
        /// The result from the validations.
        /// </returns>
        public ValidationResult Validate(object test, string macro)
        {
            // Every validation runs, even after another one has failed.
            var validations = GetValidations(macro);
            var results = new List<ValidationResult>();

            foreach (var validation in validations)
            {
                results.Add(validation.Validate(test));
            }

            var result = new ValidationResult();

            // All errors come first and all warnings after them, whatever order the validations
            // ran in.
            var errors = results.Where(t => t.ValidationFailed).SelectMany(t => t.Errors, (t, e) => e);
            result.Messages.AddRange(errors);

            var warnings = results.SelectMany(t => t.Warnings, (t, e) => e);
            result.Messages.AddRange(warnings);

            return result;
        }
    }
}
