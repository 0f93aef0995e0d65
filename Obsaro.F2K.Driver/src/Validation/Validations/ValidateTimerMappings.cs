/*
 * Validates the simultaneous timers of the test source in three passes. First, each timer's source
 * name must be two characters long and defined in the current configuration. Second, no source
 * name may be used by more than one timer. Third, no instrument may own more than one of the
 * mapped source names. The first pass stops at its first bad timer, but the later passes still
 * run. A duplicate in the second pass returns at once, and the third pass reports only the first
 * offending instrument.
 */
using System.Linq;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateTimerMappings : F2KValidation
    {
        #region Properties

        public string Macro { get; set; }

        #endregion

        internal ValidateTimerMappings(string macro)
        {
            // Upper-cased for consistency with the other validations; nothing in Validate reads
            // it.
            Macro = macro.ToUpper();
        }

        #region Methods

        internal override ValidationResult Validate(Test test)
        {
            var retv = new ValidationResult();

            // Ensure the timers are mapped to records that are exist in the instrument config
            var timers = test.Source.Timers.Where(t => t is PSStateSimulTimer).Select(t => t as PSStateSimulTimer).ToList();
            foreach (var timer in timers)
            {
                if (timer != null)
                {
                    var source = timer.GetF2kSourceName();
                    // The length test short-circuits, so names of any other length are rejected
                    // without asking the configuration.
                    if (source.Length != 2 || !test.CurrentConfiguration.IsDefinedAsSource(source))
                    {
                        retv.Messages.Add(new ValidationError(EValidationMessages.TimerMappedToUnknownSource, timer.Label));
                        break;
                    }
                }
            }

            // Make sure the timers are mapped only once
            var l1 = timers.Select(x => x.GetF2kSourceName()).ToList();
            // Counts how many timers use each source name. For example, IA, IA and IB give IA a
            // count of 2, so l2 holds only IA.
            var l2 = l1.GroupBy(x => x).ToDictionary(g => g.Key, g => g.Count()).Where(x => x.Value > 1).Select(x => x.Key).ToList();

            if (l2.Any())
            {
                var sourceNames = l2.Aggregate(string.Empty, (current, name) => current + name + ", ");
                sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                //create message
                retv.Messages.Add(new ValidationError(EValidationMessages.TimersMappedToSameSourceError, sourceNames));

                return retv;
            }

            //Make sure that no source is asociated too many time in the mapping screen
            foreach (var instrument in test.CurrentConfiguration.Instruments)
            {
                // Intersect yields the distinct names shared by this instrument and the timers.
                // Two timers on different sources of the same instrument therefore give a count of
                // 2 and raise the error.
                var sources = instrument.Sources.Intersect(l1).ToList();
                if (sources.Count > 1)
                {
                    var sourceNames = sources.Aggregate(string.Empty, (current, name) => current + name + ", ");
                    sourceNames = sourceNames.TrimEnd(new[] { ',', ' ' });

                    //create message
                    retv.Messages.Add(new ValidationError(EValidationMessages.SimulSourceWrongMapping_CurrentOnly, sourceNames));
                    break;
                }
            }

            return retv;
        }

        #endregion Methods
    }
}
