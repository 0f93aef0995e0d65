/*
 * Rejects a test that changes a source's frequency between states, unless the test is flagged as
 * frequency-varying. For each source name used in the test, Validate gathers that source's
 * frequencies across the qualifying states. It adds a single error at the first source that has
 * more than one distinct frequency.
 */
namespace Obsaro.F2K.Driver.Validation.Validations {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obsaro.F2K.Driver.Enumerations;
    using Obsaro.F2K.Driver.Model;
    using Obsaro.F6.Validation;
    using Obsaro.F6.Validation.Messages;

    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class ValidateFrequency : F2KValidation {

        #region Properties

        internal string Macro { get; set; }

        #endregion

        #region Constructors

        internal ValidateFrequency(string macro) {
            Macro = macro.ToUpper();
        }

        #endregion

        #region Methods

        internal override ValidationResult Validate(Test test) {
            var result = new ValidationResult();
            if (!test.IsFrequencyVaryingTest) {
                // Check that every source used in the test keeps a single
                // frequency across the states that are not offset or extended
                foreach (var source in test.SourcesUsedInTest) {
                    // Only states with duration -1 or above zero count, and offset and extended
                    // states are skipped. For example, a source at 50 in one state and 60 in
                    // another gives two distinct values and fails, while 50 and 50 gives one.
                    if (test.States
                        .Where(state => (state.Duration == -1
                                         || state.Duration > 0)
                                     && !state.IsOffsetState
                                     && !state.IsExtendedState)
                        .SelectMany(state => state.Sources,
                                    (state, s) => new { state, s })
                        .Where(a => a.s.Name == source)
                        .Select(a => a.s.Settings.Frequency)
                        .Distinct().Count() > 1) {

                        result.Messages.Add(new ValidationError(EValidationMessages.FrequencyVariationNotAllowed));
                        // Stopping at the first failing source keeps the result to one error
                        // however many sources vary.
                        break;
                    }

                }
            }
            return result;
        }

        #endregion

    }
}
