/*
 * Returns a new list of twelve validations on each call, ignoring the macro argument;
 * ValidatorBase.Validate runs them in list order and merges their errors and warnings into one
 * result, and F6Validator appends its own validations to this list.
 */
using System.Collections.Generic;

using Obsaro.F6.Validation.Validations;

namespace Obsaro.F6.Validation
{
    public class ValidatorCommon : ValidatorBase
    {
        public override List<Validation> GetValidations(string macro)
        {
            return new List<Validation>
                       {new ValidateActionSourceDefined(),
                        new ValidateTestParameters(),
                        new ValidateSenseDefined(),
                        new ValidateTimedTestNonzeroDuration(),
                        new ValidateIndPkupMaxTimeNonZero(),
                        new ValidateAdvBinSearchNonZeroPrefaultDuration(),
                        new ValidateFrrmpfOffsetDurationNonZero(),
                        new ValidateTransPlaybackHasSignal(),
                        new ValidateDataEntryTest(),
                        new ValidateExternTest(),
                        new ValidateRecordingParameters(),
                        new ValidateSourceConfig()
                       };
        }
    }
}
