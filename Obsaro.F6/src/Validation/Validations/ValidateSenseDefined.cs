/*
 * Checks that a generic response test has triggers on the sense inputs it needs. Manual sense
 * needs none. Undefined sense needs SenseInput1 unless the ramp mode is manual. Any other sense
 * type needs SenseInput1, and delta also needs SenseInput2.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateSenseDefined : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            GenericResponseTest Test = oTest as GenericResponseTest;
            if (Test != null && Test.SenseInputType != ESenseType.Manual)
            {
                if (Test.SenseInputType == ESenseType.Undefined)
                {
                    if (Test.SenseInput1.Trigger == null && Test.RampMode != ERampMode.Manual)
                    {
                        result.AddError(EValidationMessages.NoSenseDefined);
                    }
                }
                else
                {
                    // These checks are independent, so a delta test with neither trigger set gets
                    // both the sense 1 and sense 2 errors.
                    if (Test.SenseInput1.Trigger == null)
                        result.AddError(EValidationMessages.DeltaSense1NotDefined);

                    if (Test.SenseInputType == ESenseType.Delta && Test.SenseInput2.Trigger == null)
                        result.AddError(EValidationMessages.DeltaSense2NotDefined);
                }
            }
            return result;
        }
    }
}
