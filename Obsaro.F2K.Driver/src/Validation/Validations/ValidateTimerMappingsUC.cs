/*
 * Checks how state simulation timers map to sources in three stages run in order. Stage one
 * reports the first timer whose source is not a two-character configured source. Stage two reports
 * every source name shared by more than one timer and then returns at once. Stage three reports
 * the first instrument that owns more than one mapped source. An error from stage one does not
 * stop stage two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateTimerMappingsUC : F2KValidation
    {
        #region Public Properties

        public string Macro { get; set; }

        #endregion Public Properties

        #region Internal Constructors

        internal ValidateTimerMappingsUC(string macro) { Macro = macro; }

        #endregion Internal Constructors

        #region Internal Methods

        internal override ValidationResult Validate(Test test) {
            ValidationResult result = new ValidationResult();

            // validation #1
            // state simulation timer sources that are not defined as sources
            List<PSStateSimulTimer> pstimers = test.Source.Timers.Where(t => t is PSStateSimulTimer)
                .Select(t => t as PSStateSimulTimer).ToList();
            string sourceName;
            foreach (var pstimer in pstimers) {
                if (pstimer == null) {
                    continue;
                }
                sourceName = pstimer.GetF2kSourceName();
                if (sourceName.Length != 2 || !test.CurrentConfiguration.IsDefinedAsSource(sourceName)) {
                    result.AddError(EValidationMessages.InvalidTimerMapping_SourceNotDefined, pstimer.Label);
                    break;
                }
            }

            // validation #2
            // same state simulation timer cannot be used more than once
            List<string> sourceNames = pstimers.Select(x => x.GetF2kSourceName()).ToList();
            // Grouping and counting keeps only names used by more than one timer: AB, AB, CD
            // becomes AB=2, CD=1 and yields only AB.
            List<string> duplicatedSources = sourceNames.GroupBy(x => x).ToDictionary(g => g.Key, g => g.Count()).
                Where(x => x.Value > 1).Select(x => x.Key).ToList();
            if (duplicatedSources.Any()) {
                string labels = duplicatedSources.Aggregate(string.Empty, (current, name) => current + (name + ", "));
                // Each name is appended with a trailing separator, which TrimEnd removes, so AB
                // and CD become "AB, CD".
                labels = labels.TrimEnd(',', ' ');
                result.AddError(EValidationMessages.InvalidTimerMapping_SameSourceUsedMoreThanOnce, labels);
                // Returning here skips the instrument check below, so duplicates are reported
                // without it.
                return result;
            }

            // validation #3
            // mapping two state simulation timers to sources of the same instrument
            foreach (F2KInstrument instrument in test.CurrentConfiguration.Instruments) {
                // Intersect yields the distinct names found both in the instrument's sources and
                // among the timer sources; two or more means timers map to two sources of one
                // instrument.
                var sameSourceNames = instrument.Sources.Intersect(sourceNames).ToList();
                if (sameSourceNames.Count<string>() > 1) {     
                    string sources = sameSourceNames.Aggregate(string.Empty, (current, name) => current + (name + ", "));
                    sources = sources.TrimEnd(',', ' ');
                    result.AddError(EValidationMessages.InvalidTimerMapping_2SourcesFromSameInstrument, sources);
                    break;
                }
            }

            return result;
        }

        #endregion Internal Methods
    }
}
