/*
 * Checks every source used in any state of the test against the instrument that owns it, found by
 * source name through the test's current configuration. Each source whose amplitude that
 * instrument rejects adds one InvalidInstrumentAmplitude error naming the source, and a test with
 * no sources gives an empty result.
 */
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    /// <summary>
    /// Validates the instrument limits.
    /// </summary>
    class ValidateInsturmentLimits : F2KValidation
    {
        #region Methods

        /// <summary>
        /// Validates the specified test.
        /// </summary>
        /// <param name="test">The test.</param>
        /// <returns>Validation results.</returns>
        internal override ValidationResult Validate( Test test )
        {
            ValidationResult oResult = new ValidationResult();

            var allSources = test.AllSourcesAcrossStates;

            foreach ( var source in allSources )
            {
                if ( !test.CurrentConfiguration.FindInstrument( source.Name.ToString() ).ValidAmplitude( test, source ) )
                {
                    oResult.Messages.Add( new ValidationError( EValidationMessages.InvalidInstrumentAmplitude, source.Name.ToString() ) );
                }
            }

            return oResult;
        }

        #endregion
    }
}
