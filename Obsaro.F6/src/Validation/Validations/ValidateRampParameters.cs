/*
 * Runs the ramp-parameter check only for a GenericResponseTest in Ramp mode. Any other test gets
 * back an empty ValidationResult.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Validation.Validations
{
    class ValidateRampParameters : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            ValidationResult oResults = new ValidationResult();
            if (oTest is GenericResponseTest)
            {
                GenericResponseTest gt = (GenericResponseTest)oTest;
                if (gt.ResponseTest.TestMode == ETestMode.Ramp)
                {
                    // The cast relies on Ramp mode meaning the response test derives from
                    // ResponseTestRampBase.
                    ResponseTestRampBase rt = (ResponseTestRampBase)gt.ResponseTest;
                    rt.ValidateParameters(oResults);
                }
            }
            return oResults;
        }
    }
}
