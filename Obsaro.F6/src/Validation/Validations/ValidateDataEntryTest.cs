/*
 * Checks data entry steps only, adding one DataEntryExclusiveMustHaveChoices error per
 * ExclusiveList item whose Choices is null or empty, so two such items give two identical errors;
 * any other test gets an empty result.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    /// <summary>
    /// Validates that the DataEntryTest meets all of the requirements
    /// </summary>
    internal class ValidateDataEntryTest : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();

            if (oTest is DataEntryStep)
            {
                foreach (DataEntryItem oEach in ((DataEntryStep)oTest).Items)
                {
                    if (oEach.DataType == EDataEntryData.ExclusiveList &&
                        string.IsNullOrEmpty(oEach.Choices))
                    {
                        result.AddError(EValidationMessages.DataEntryExclusiveMustHaveChoices);
                    }
                }
            }

            return result;
        }
    }
}
