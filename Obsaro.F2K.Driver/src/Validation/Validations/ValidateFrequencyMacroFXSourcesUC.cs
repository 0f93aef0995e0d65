/*
 * For frequency macros, checks how the action state's sources are split between action and
 * non-action sources, measured against the configured first source on the master, and adds at most
 * one error when the mix is not allowed. The master source is looked up by name in the action
 * state. The outcome then depends on whether that source is missing, is an action source, or is
 * not.
 */
using Obsaro.F2K.Driver.Model;
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateFrequencyMacroFXSourcesUC : F2KValidation
    {
        #region Proprerties
        internal string Macro { get; set; }
        #endregion

        #region methods
        internal ValidateFrequencyMacroFXSourcesUC(string macro)
        {
            this.Macro = macro;
        }
        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            if (!Constants.FrequencyMacros.Contains(this.Macro)) return result;

            var masterSource = test.CurrentConfiguration.FirstSourceOnMaster;
            var state = test.GetActionState();
            // SingleOrDefault gives null when no source has the master name and throws when more
            // than one does.
            var firstSource = state.Sources.Where(s => s.Name == masterSource).SingleOrDefault();
            
            // When the master source is absent, any non-action source in the state triggers the
            // error, so only all-action states pass.
            if (firstSource == null)
            {
                if (state.Sources.Where(s => !s.IsActionSource).Any())
                {
                    result.AddError(EValidationMessages.FrequencyMacroMasterOOROnlyActionSources);
                } 
            }                
            else if(firstSource.IsActionSource)
            {
                var othersactions = state.Sources.Where(s => s.Name != masterSource && s.IsActionSource).Count();
                var sourcescountexceptmaster = state.Sources.Count - 1;

                // Passes when the master is the only source, or when the other sources are all
                // action sources or none of them are. For example, with 4 sources, 1 or 2 action
                // sources among the other 3 fails.
                if (sourcescountexceptmaster > 0 && othersactions != sourcescountexceptmaster && othersactions != 0)
                {
                    result.AddError(EValidationMessages.FrequencyMacroMasterOOROnlyActionSources);
                }                
            }
            else 
            {
                // The same mix rule applies when the master source is not an action source.
                var othersactions = state.Sources.Where(s => s.Name != masterSource && s.IsActionSource).Count();
                var sourcescountexceptmaster = state.Sources.Count - 1;

                if (sourcescountexceptmaster > 0 && othersactions != sourcescountexceptmaster && othersactions != 0)
                {
                    result.AddError(EValidationMessages.FrequencyMacroMasterOOROnlyActionSources);
                }                
            }
            

            return result;
        }
        #endregion
    }
}
