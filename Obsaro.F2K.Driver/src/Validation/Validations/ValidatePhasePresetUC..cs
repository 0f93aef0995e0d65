/*
 * For the ZPXBOI macro only, finds every action source across all test states that is not a phase
 * action source. It reports their sorted, distinct names in one error about the first phase value.
 */
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidatePhasePresetUC : F2KValidation
    {
        private readonly string _macro;
        private readonly string[] _testedMacros = new string[] { "ZPXBOI" };

        public ValidatePhasePresetUC(string macro)
        {
            _macro = macro;
        }

        internal override ValidationResult Validate(Test test)
        {
            var result = new ValidationResult();

            if (!_testedMacros.Contains(_macro))
                return result;
            
            // Scans test.States rather than just the action states. The state paired with each
            // source is carried along, but only the source is used.
            var results = test.States
                .SelectMany(state => state.Sources, (state, source) => new { state, source })
                .Where(a => a.source.IsActionSource && !a.source.IsPhaseActionSource)
                .Select(a => a.source)
                .Select(x => x.Name)
                .Distinct()
                .OrderBy(x => x)
                .ToList();

            if (results.Any())
            {
                // Appends each name followed by ", " and trims the tail, so two sources X and Y
                // give "X, Y".
                var text = string.Empty;
                foreach (var elogicalName in results)
                {
                    text += elogicalName.ToString();
                    text += ", "; 
                }
                text = text.TrimEnd(',',' ');
                result.AddError(EValidationMessages.FirstPhaseValueIsInvalid, text);

            }
            return result;
        }
    }
}
