/*
 * Reports an error when a generic response test uses an independent-pickup ramp whose
 * MaxTimeOfInitial value is zero or negative.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateIndPkupMaxTimeNonZero : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            var oGenericResponseTest = oTest as GenericResponseTest;

            // A null or non-generic test makes the null-conditional yield null, so the is-check is
            // false and the result stays empty.
            if (oGenericResponseTest?.ResponseTest is ResponseTestRampIndPickup &&
                ((ResponseTestRampIndPickup)oGenericResponseTest.ResponseTest).MaxTimeOfInitial.CurrentValue <= 0)
            {
                result.AddError(EValidationMessages.IndPkupMaxTimeNonZero);
            }

            return result;
        }
    }
}
