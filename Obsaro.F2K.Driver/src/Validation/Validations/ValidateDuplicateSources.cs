/*
 * Adds a single DuplicateSources error when a source name other than "BT" is listed more than once
 * across the instruments of the current configuration. For example, two instruments with sources
 * {A, BT} fail on A, while the repeated BT is ignored.
 */
#region Using Directives

using System.Linq;

using Obsaro.F6;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;

#endregion

namespace Obsaro.F2K.Driver.Validation.Validations
{
    internal class ValidateDuplicateSources : F2KValidation
    {
        internal override ValidationResult Validate(Model.Test test)
        {
			ValidationResult result = new ValidationResult();
            var whiteListItems = test.CurrentConfiguration.Instruments.SelectMany(i => i.Sources, (i, s) => new { i, s }).Where(a => a.s != "BT").Select(a => new { Name = a.s, Count = 1 }).GroupBy(s => s.Name).Select(g => new { Name = g.Key, Count = g.Sum(s => s.Count) }).Where(item => item.Count > 1).Select(item => item.Name).ToList();
            if (whiteListItems.Count() > 0)
            {
                result.Messages.Add(new ValidationError(EValidationMessages.DuplicateSources));
            }
            return result;
        }
    }
}
