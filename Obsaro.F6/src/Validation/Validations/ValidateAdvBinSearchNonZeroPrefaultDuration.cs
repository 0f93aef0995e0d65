/*
 * Reports an error when a generic response test uses a binary search response test with advanced
 * binary search turned on and a prefault duration that is not above zero.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateAdvBinSearchNonZeroPrefaultDuration : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            var genericResponseTest = oTest as GenericResponseTest;

            // A null or non-generic test makes the null-conditional yield null, so the is-check
            // fails and the test passes. The negated greater-than also treats NaN as invalid.
            if (genericResponseTest?.ResponseTest is ResponseTestBinarySearch &&
                ((ResponseTestBinarySearch)genericResponseTest.ResponseTest).AdvancedBinarySearch &&
                !(genericResponseTest.PrefaultDuration.CurrentValue > 0))
            {
                result.AddError(EValidationMessages.AdvanceBinSearchPrefaultDurationZero);
            }

            return result;
        }
    }
}
