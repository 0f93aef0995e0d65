/*
 * Applies only when the macro is ZPXBOI. It collects the names of action sources, across every
 * state of the test, that are not phase action sources. If any exist, it reports them in one
 * NonPhaseSource error, with names de-duplicated and sorted before being joined with ", ".
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidatePhasePreset : F2KValidation
    {
        private readonly string _macro;

        private readonly string[] _testedMacros = new string[] { "ZPXBOI" };

        public ValidatePhasePreset(string macro)
        {
            // The macro is stored as given, without upper-casing, so the match against ZPXBOI is
            // case-sensitive.
            _macro = macro;
        }

        #region Methods

        internal override ValidationResult Validate(Test test)
        {
            var retv = new ValidationResult();
            if (!_testedMacros.Contains(_macro)) return retv;

            // Every state is scanned, not only action states, so a non-phase action source
            // anywhere in the test is reported.
            var list = (from state in test.States
                        from source in state.Sources
                        where source.IsActionSource && !source.IsPhaseActionSource
                        select source.Name)
                       .Distinct().OrderBy(x => x).ToList();

            if (list.Any())
            {
                var sourceNames = string.Empty;
                foreach (var source in list)
                {
                    sourceNames += source.ToString();
                    sourceNames += ", ";
                }
                // Strips the trailing separator; for example, names IB, IA and IB become "IA, IB".
                sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                retv.Messages.Add(new ValidationError((EValidationMessages.NonPhaseSource), sourceNames));
            }

            return retv;
        }

        #endregion Methods
    }
}
