/*
 * Each action state's sense event must be a contact close-to-open or open-to-close transition, and
 * each sense label used must be among the master's sources; each check adds at most one error.
 */
using System.Linq;
using Obsaro.F6.Validation;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F6.Validation.Messages;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateSenseIsSupported
    /// <summary>
    /// Performs validation of the sense event.
    /// </summary>
    internal class ValidateSenseIsSupported : F2KValidation
    {
        internal override ValidationResult Validate(Model.Test test)
        {
            ValidationResult result = new ValidationResult();

            var unsupportedEvents = test.GetActionStates().Where(state => 
                        state.Sense.Event != EExternalEvents.ContactCloseToOpen &&
                        state.Sense.Event != EExternalEvents.ContactOpenToClose)
                        .Select(state => state.Sense.Event);

            if (unsupportedEvents.Count() > 0)
            {
                // Only the first unsupported event is named in the message, even when several
                // action states use unsupported events.
                result.Messages.Add(new ValidationError(EValidationMessages.SenseEventIsNotSupported,
                                                        unsupportedEvents.First().ToString()));
            }

            // Only action states with a label take part; the distinct labels are each looked up in
            // ListOfSourcesOnMaster, so states without a label never fail.
            if(test.GetActionStates()
                .Where(x => x.Sense.Label.HasValue)
                .Select(x => x.Sense.Label.Value).Distinct().ToList().Any(x => test.CurrentConfiguration.ListOfSourcesOnMaster.Contains(x) == false))
            {
                result.Messages.Add(new ValidationError(EValidationMessages.SenseLabelNotOnMaster));
            }

            return result;
        }
    }
    #endregion
}
