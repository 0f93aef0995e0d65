/*
 * Flags a generic response test in which no source has an action. The flag starts set for such
 * tests and is cleared by the first source with an amplitude or phase action other than None, or a
 * frequency action of Action or ActionMultiplier. Other test types never get this error.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    class ValidateActionSourceDefined : Obsaro.F6.Validation.F6Validation
    {
        internal override ValidationResult Validate(TestBase oTest)
        {
            var result = new ValidationResult();

            bool bDefined = false;
            if (oTest is GenericResponseTest)
            {
                bDefined = true;
                // An empty SourceInfo list leaves the flag set, so such a test is reported as
                // having no action source.
                foreach (SourceInfo si in ((GenericResponseTest)oTest).SourceInfo)
                {
                    if (si.AmplitudeAction != EAmplitudeAction.None ||
                        si.PhaseAction != EPhaseAction.None ||
                        si.FrequencyAction == EFrequencyAction.Action || si.FrequencyAction == EFrequencyAction.ActionMultiplier)
                    {
                        bDefined = false;
                        break;
                    }
                }
            }
            if (bDefined)
                result.AddError(EValidationMessages.NoActionSourceDefined);
            return result;
        }
    }
}
