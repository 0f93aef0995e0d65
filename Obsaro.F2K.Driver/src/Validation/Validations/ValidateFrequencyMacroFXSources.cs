using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    class ValidateFrequencyMacroFXSources : F2KValidation
    {
        internal string Macro
        {
            get;
            set;
        }

        internal ValidateFrequencyMacroFXSources(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Test test)
        {
            // Create the result to return.
            ValidationResult oResult = new ValidationResult();

            // If this is a frequency macro (for Rev.306) run validation.
            // For 306 revision, we cannot run FXA at same time as11, A12 etc.
            if (Constants.FrequencyMacros.Contains(Macro))
            {
                // Get first source on master instrument.
                var firstSourceOnMaster = test.CurrentConfiguration.FirstSourceOnMaster;

                // Get the action state of the test.
                var offsetState = test.GetActionState();

                // Retrieve the source.
                var source = offsetState.Sources.Where(s => s.Name == firstSourceOnMaster).SingleOrDefault();

                // We have no primary/first source.
                if (source == null)
                {
                    // Some sources are not action sources.
                    if(offsetState.Sources.Where(s=>!s.IsActionSource).Any())
                    {
                        oResult.Messages.Add(new ValidationError(EValidationMessages.UnableToRunFXasLRMPand11));
                    }
                }
                // Primary source is action source.
                else if (source.IsActionSource)
                {
                    // Counts the action sources other than the first master source. Every other
                    // source has to match that status; with all of them or none of them being
                    // action sources the test is valid.
                    int nActionSources = offsetState.Sources.Where(s => s.Name != firstSourceOnMaster && s.IsActionSource).Count();
                    // Assumes the first master source appears once, so the other sources number
                    // Count minus one; for example, with 4 sources and 1 action source among the
                    // other 3, an error is added.
                    int nFXSources = offsetState.Sources.Count() - 1;
                    if (nFXSources > 0 && nActionSources != nFXSources && nActionSources != 0)
                    {
                        oResult.Messages.Add(new ValidationError(EValidationMessages.UnableToRunFXasLRMPand11));
                    }
                }
                // Primary source is not action source.
                else
                {
                    int nActionSources = offsetState.Sources.Where(s => s.Name != firstSourceOnMaster && s.IsActionSource).Count();
                    int nFXSources = offsetState.Sources.Count() - 1;
                    if (nFXSources > 0 && nActionSources != nFXSources && nActionSources != 0)
                    {
                        oResult.Messages.Add(new ValidationError(EValidationMessages.UnableToRunFXasLRMPand11));
                    }
                }
            }

            return oResult;
        }
    }
}
