/*
 * Reports an error when a transient playback test has an empty playback according to
 * IsEmptyPlayback; other test types always pass.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
	internal class ValidateTransPlaybackHasSignal : Obsaro.F6.Validation.F6Validation
	{
		internal override ValidationResult Validate(TestBase oTest)
		{
			var result = new ValidationResult();
			if (oTest is TransientPlaybackTest && ((TransientPlaybackTest)oTest).IsEmptyPlayback())
			{
				result.AddError(EValidationMessages.TranPlaybackMustHaveSignals);
			}
			return result;
		}
	}
}
