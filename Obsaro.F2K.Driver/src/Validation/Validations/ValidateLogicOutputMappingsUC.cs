/*
 * Walks the test's default wired outputs and stops at the first one whose mapping is invalid, so
 * the result carries at most one error, labeled with that output.
 */
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateLogicOutputMappingsUC : F2KValidation
    {
        #region Public Properties

        public string Macro { get; set; }

        #endregion Public Properties

        #region Internal Constructors

        internal ValidateLogicOutputMappingsUC(string macro) { Macro = macro; }

        #endregion Internal Constructors

        #region Internal Methods

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();
            
            // logic outputs must use swings
            foreach (WiredOutput wiredOutput in test.Source.DefaultWiredOutputs) {
                string sourceName = wiredOutput.GetF2kSourceName();
                // A mapped source needs a two-character name that the current configuration
                // defines as a source; otherwise the swing error is raised.
                if (sourceName.Length != 2 || !test.CurrentConfiguration.IsDefinedAsSource(sourceName)) {
                    result.AddError(EValidationMessages.InvalidLogicOutputMapping_SourceShouldBeSwing, wiredOutput.Label);
                    break;
                }
                // output must be 1 or 2
                short outputId = wiredOutput.GetF2kLogicalOutputId(-1);
                // Any logical output id other than 1 or 2 fails, for example 0 or 3, and it
                // reports the same message as the source check above.
                if (outputId != 1 && outputId != 2) {
                    result.AddError(EValidationMessages.InvalidLogicOutputMapping_SourceShouldBeSwing, wiredOutput.Label);
                    break;
                }
            }

            return result;
        }

        #endregion Internal Methods
    }
}
