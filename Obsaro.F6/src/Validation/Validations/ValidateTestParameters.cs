/*
 * Runs a test's own parameter checks into a fresh result. A static helper checks a ramp's step
 * against the ramp's start and end values.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    internal class ValidateTestParameters : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();
            oTest.ValidateParameters(result);
            return result;
        }

        internal static void ValidateRampParameters(ValidationResult oResult, double dInitial, double dLimit, double dDeltaValue, string sDeltaName)
        {
            // The rules run in order, and the first two return early: a zero step, then a flat
            // ramp, then a step whose sign disagrees with the ramp direction. Example: initial 10,
            // limit 5 and delta 0.5 give a diff sign of -1 and a delta sign of 1, so
            // MustBeNegative is reported, while delta -0.5 passes. Math.Sign throws
            // ArithmeticException for NaN.
            var iSignDelta = System.Math.Sign(dDeltaValue);

            if (iSignDelta == 0)
            {
                oResult.AddError(EValidationMessages.CannotBeZero, sDeltaName);
                return;
            }

            var iSignDiff = System.Math.Sign(dLimit - dInitial);

            // iSignDiff == 1, ramping up
            // iSignDiff == -1, ramping down
            // iSignDiff == 0, no ramp

            if (iSignDiff == 0)
            {
                oResult.AddError(EValidationMessages.InvalidFlatRamp, sDeltaName);
                return;
            }

            if (iSignDiff != iSignDelta)
                oResult.AddError(iSignDelta < 0 ? EValidationMessages.MustBePositive : EValidationMessages.MustBeNegative, sDeltaName);
        }
    }
}
