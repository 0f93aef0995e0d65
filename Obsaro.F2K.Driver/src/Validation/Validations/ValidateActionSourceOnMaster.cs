/*
 * Reports at most one Action_Source_Not_On_Master error for a test. It gathers every action source
 * across all states and converts each name to its symbol. It then fails when the master instrument
 * of the current configuration has none of those symbols among its sources.
 */
#region Using Directives

using System.Linq;

using Obsaro.F2K.Driver.Converters;
using Obsaro.F6;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

#endregion

namespace Obsaro.F2K.Driver.Validation.Validations
{
    /// <summary>
    /// This class is to check whether the action sources are configured on the master
    /// </summary>
    internal class ValidateActionSourceOnMaster : F2KValidation
    {
        internal override ValidationResult Validate(Model.Test test)
        {
            ValidationResult result = new ValidationResult();
            // The query is deferred, so Count, the loop and each Contains below run it again over
            // the states.
            var actionSources = test.States.SelectMany(state => state.Sources, (state, source) => new { state, source })
                                          .Where(a => a.source.IsActionSource)
                                          .Select(a => LogicalNamesConverter.ToSymbol(a.source.Name));
            if (actionSources.Count() > 0)
            {
                foreach (var actionSource in actionSources)
                {
                    // The test does not depend on the loop variable, and the break stops after the
                    // first error, so one message at most is added.
                    if (!test.CurrentConfiguration.FindMaster().Sources.Where(ms => actionSources.Contains(ms)).Any())
                    {
                        result.Messages.Add(new ValidationError(EValidationMessages.Action_Source_Not_On_Master));
                        break;
                    }
                }
            }
            return result;
        }
    }
}
