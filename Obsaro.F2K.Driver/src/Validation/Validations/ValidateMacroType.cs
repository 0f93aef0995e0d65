/*
 * Rejects the macro named "custom" with an InvalidMacro error and accepts any other macro name;
 * the test itself is not inspected.
 */
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F2K.Driver.Model;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateMacroType
    /// <summary>
    /// Ensures that the macro is not a custom macro.
    /// </summary>
    internal class ValidateMacroType : F2KValidation
    {
        private const string cCustom = "custom";

        internal string Macro
        {
            get;
            set;
        }

        internal ValidateMacroType(string macro)
        {
            // Lower-casing makes "Custom" or "CUSTOM" match the constant too; a null macro throws
            // here.
            Macro = macro.ToLower();
        }

        internal override ValidationResult Validate(Test test)
        {
            ValidationResult result = new ValidationResult();
            
            if (Macro == cCustom)
            {
                result.Messages.Add(new ValidationError(EValidationMessages.InvalidMacro));
            }

            return result;
        }
    }
    #endregion
}
