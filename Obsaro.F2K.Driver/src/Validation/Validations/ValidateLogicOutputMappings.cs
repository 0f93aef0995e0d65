/*
 * Checks every default wired output of the test source in turn: its source name must be exactly
 * two characters and defined as a source in the current configuration, and its logical output id
 * must be 1 or 2. The first output that fails either check adds one OutputMappedToUnknownSource
 * error carrying that output's label, and the loop stops there, so at most one message is
 * produced.
 */
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateLogicOutputMappings : F2KValidation
    {
        #region Properties

        public string Macro { get; set; }

        #endregion

        internal ValidateLogicOutputMappings(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Test test)
        {
            var retv = new ValidationResult();

            // Ensure the outputs are mapped to records that are exist in the instrument config
            foreach (var wiredOutput in test.Source.DefaultWiredOutputs)
            {
                var source = wiredOutput.GetF2kSourceName();
                // The length test comes first in the OR, so a name of any other length is rejected
                // without asking the configuration.
                if (source.Length != 2 || !test.CurrentConfiguration.IsDefinedAsSource(source))
                {
                    retv.Messages.Add(new ValidationError(EValidationMessages.OutputMappedToUnknownSource, wiredOutput.Label));
                    break;
                }
                
                // Any id other than 1 or 2 fails, so a result of -1 is rejected as well.
                var logicalOutput = wiredOutput.GetF2kLogicalOutputId(-1);
                if (logicalOutput != 1 && logicalOutput != 2)
                {
                    retv.Messages.Add(new ValidationError(EValidationMessages.OutputMappedToUnknownSource, wiredOutput.Label));
                    break;
                }
            }
            return retv;
        }
    }
}
