using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    /// <summary>
    /// Outside frequency varying tests, a source must keep one frequency across the states that
    /// count.
    /// </summary>
    internal class ValidateFrequencyUC : F2KValidation
    {
        internal string Macro { get; set; }

        internal ValidateFrequencyUC(string macro) { Macro = macro; }

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();

            if (!test.IsFrequencyVaryingTest) {
                //In frequency varying test, multi-states are to be used
                //to achieve the variations, thus, having different frequencies in same 
                //sources across states is valid implementation
                //Conversely, there is no other need for using multiple states other than 
                //achieving frequency variations. 

                foreach (ELogicalNames source in test.SourcesUsedInTest) {
                    // Counts states with duration -1, plus states with a positive duration that
                    // are neither offset nor extended. Zero-length states are ignored. One error
                    // at most is reported.
                    if (test.States
                        .Where(state => state.Duration == -1 || (state.Duration > 0 && !state.IsOffsetState && !state.IsExtendedState))
                        .SelectMany(state => state.Sources, (state, s) => new { state, s })
                        .Where(a => a.s.Name == source)
                        .Select(a => a.s.Settings.Frequency).Distinct().Count() > 1) {
                            result.AddError(EValidationMessages.DifferentFrequenciesInTheSameSource);
                            break;
                        }
                }
            }

            return result;
        }
    }
}
