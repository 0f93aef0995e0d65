/*
 * Adds a PmuOoBOnPClass error when the test is a PmuOutOfBand and its relay's PMU device class is
 * P; the type check runs first, so Relay is read only for such tests.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidatePmuOoBTestOnMClassDevice : F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            

            if (oTest is PmuOutOfBand && oTest.Relay.PMUInfo.DeviceClass == EPmuDeviceClass.P)
            {
                result.AddError(EValidationMessages.PmuOoBOnPClass);
            }
            
            return result;
        }
    }
}
