/*
 * For the ASYNCH macro only, checks that the phase set in the offset state for the action state's
 * primary source is a multiple of 600, and adds one error when it is not.
 */
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateAsynchUC : F2KValidation
    {
        #region BusinessLogic
        internal string Macro { get; set; }
        internal ValidateAsynchUC(string macro)
        {
            Macro = macro;
        }
        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            if (this.Macro != "ASYNCH")
                return result;

            var primarySource = test.GetActionState().GetPrimarySource();
            // The primary source is matched by name in the offset state. When no source there has
            // that name, the phase falls back to 0, which passes.
            var phase = test.GetOffsetState().Sources.FirstOrDefault(x => x.Name == primarySource.Name)?.Settings.Phase ?? 0;
            
            // For example, 1200 % 600 is 0 and passes, while 900 leaves 300 and fails.
            if (phase % 600 != 0)
                result.AddError(EValidationMessages.DefinedPhaseIsNotMultipleThatRequired);

            return result;
        }
        #endregion
    }
    
}
