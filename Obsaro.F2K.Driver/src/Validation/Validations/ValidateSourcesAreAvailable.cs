using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F2K.Driver.Converters;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateSourcesAreAvailable
    /// <summary>
    /// Ensures that all of the sources used in the test are available in the configuration.
    /// </summary>
    internal class ValidateSourcesAreAvailable : F2KValidation
    {
        internal override ValidationResult Validate(Test test)
        {
            ValidationResult result = new ValidationResult();

            // Get the distinct logical names that are defined within the test.
            var sourcesUsedInTheTest = test.States.Where(state => state.Sources != null)
                .SelectMany(state => state.Sources, (state, source) => LogicalNamesConverter.ToSymbol(source.Name)).Distinct();

            // Compare the test versus the configuration to see if all of the sources are present.
            foreach (var source in sourcesUsedInTheTest)
            {
                if (test.CurrentConfiguration.IsDefinedAsSource(source) == false)
                {
                    result.Messages.Add(new ValidationError(EValidationMessages.SourceNotOnConfig, source));
                    // Stops at the first missing source, so at most one SourceNotOnConfig message
                    // is reported per test.
                    break;
                }
            }

            return result;
        }
    }
    #endregion
}
