/*
 * Reports an error when a generic response test uses a smooth timed ramp whose offset duration is
 * zero or negative; any other test passes.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateFrrmpfOffsetDurationNonZero : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            var oGenericResponseTest = oTest as GenericResponseTest;

            // The conditions short-circuit, so the cast to ResponseTestRampTimedSmooth runs only
            // after both the null check and the type test have matched.
            if (oGenericResponseTest!=null && 
                oGenericResponseTest.ResponseTest is ResponseTestRampTimedSmooth &&
                ((ResponseTestRampTimedSmooth)oGenericResponseTest.ResponseTest).OffsetDuration.CurrentValue <= 0)
            {
                result.AddError(EValidationMessages.FrrmpfOffDurationCannotBeZero);
            }

            return result;
        }
    }
}
