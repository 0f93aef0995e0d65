/*
 * For a generic response test with a timed response test, requires a positive maximum on-time. A
 * ResponseTestMultiple set to the Multiplier qualifier has its multiplier value checked instead.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
	internal class ValidateTimedTestNonzeroDuration : Obsaro.F6.Validation.F6Validation
	{
		internal override ValidationResult Validate(TestBase oTest)
		{
			var result = new ValidationResult();
			var oGenericResponseTest = oTest as GenericResponseTest;
			if (oGenericResponseTest != null && oGenericResponseTest.ResponseTest is ResponseTestTimedBase)
			{
				var oTimedTest = (ResponseTestTimedBase)oGenericResponseTest.ResponseTest;
				//by default we will check MaxOnTime for non-zeroness 
				double dToCheck = oTimedTest.MaxOnTime.CurrentValue;

				if (oTimedTest is ResponseTestMultiple)
				{
					var multipleTest = (ResponseTestMultiple)oTimedTest;
					if (multipleTest.MaxOnTimeQualifier == EMaxOnTime.Multiplier)
					{
						dToCheck = multipleTest.MaxOnTimeMultiplier.CurrentValue;
					}
				}

				if (dToCheck <= 0)
				{
					// The error always names MaxOnTime, even when the multiplier value was the one
					// found not above zero.
					result.AddError(EValidationMessages.MustBeGTZero, oTimedTest.MaxOnTime.Name);
				}
			}

			return result;
		}
    }
}
