/*
 * Checks the voltage only when the battery is switched on at test start with a voltage set and the
 * configuration has a master instrument with a battery present. Any voltage other than 0, 4800,
 * 12500 or 25000 then adds one BatteryVoltageOutOfRange error carrying the value.
 */
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using System.Linq;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    #region Class ValidateBatteryVoltageIsSupported
    /// <summary>
    /// Performs validation of the battery voltage.
    /// </summary>
    internal class ValidateBatteryVoltageIsSupported : F2KValidation
    {
        internal override ValidationResult Validate(Model.Test test)
        {
            ValidationResult result = new ValidationResult();

            if ((test.Battery.TurnOnAtStartOfTest) && (test.Battery.Voltage.HasValue == true))
            {
                // FirstOrDefault yields null when no instrument is both master and
                // battery-equipped, and that skips the range check entirely.
                var testInstrument = test.CurrentConfiguration.Instruments.Where(i => i.BatteryPresent && i.IsMaster).FirstOrDefault();

                if (testInstrument != null)
                {
                    if ((test.Battery.Voltage.HasValue == false) || 
                        (test.Battery.Voltage.Value != 0 && test.Battery.Voltage.Value != 4800 && 
                        test.Battery.Voltage.Value != 12500 && test.Battery.Voltage.Value != 25000))
                    {
                        result.Messages.Add(new ValidationError(EValidationMessages.BatteryVoltageOutOfRange, test.Battery.Voltage.Value.ToString()));
                    }
                }
            }

            return result;
        }
    }
    #endregion
}
