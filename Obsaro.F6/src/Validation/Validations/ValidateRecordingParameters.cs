using Obsaro.F6.Validation.Messages;

namespace Obsaro.F6.Validation.Validations
{
    /// <summary>
    /// Validates that the test recording parameters are ok.
    /// This checks whether the test supports recording and whether that Instrument supports rerording for this kind of test.
    /// </summary>
    internal class ValidateRecordingParameters : F6Validation
    {
        internal override ValidationResult Validate(Model.TestBase oTest)
        {
            var result = new ValidationResult();
            var oInstrument = oTest.F6Instrument ;

            // A test without a recording model counts as not recording.
            bool bRecordingEnabed = oTest.RecordingModel != null && oTest.RecordingModel.RecordingEnabled;
            bool bHasRecordingCapability = oInstrument != null && oInstrument.HasRecordingOption;

            if (bRecordingEnabed)
            {
                if (bHasRecordingCapability)
                {
                    // Sampled-value sources need mixed recording support from the instrument.
                    if (oTest.IsSVSourcesUsed && !oInstrument.SupportsMixedRecording)
                    {
                        result.AddError(Messages.EValidationMessages.CannotRecordWithSV); 
                    }
                }
                else // No recording capability
                {
                    result.AddError(Messages.EValidationMessages.RequiresRecordingCapability); 
                }
            }

            return result;
        }
    }
}
