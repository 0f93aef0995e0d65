/*
 * Reports one ActionSourceNotFound error when no source in any state of the test is flagged as an
 * action source; otherwise it returns an empty result.
 */
using System;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateActionSourceIsDefined
    /// <summary>
    /// Checks if an action source is defined in the test.
    /// </summary>
    internal class ValidateActionSourceIsDefined : F2KValidation
    {
        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            // Every state's sources are flattened into one sequence, so a test with no states or
            // no sources also gets the error.
            if (test.States.SelectMany(state => state.Sources, (state, source) => new { state, source })
                              .Where(a => a.source.IsActionSource)
                              .Select(a => a.source).Count() == 0)
            {
                result.Messages.Add(new ValidationError(EValidationMessages.ActionSourceNotFound));
            }

            return result;
        }
    }
    #endregion
}
