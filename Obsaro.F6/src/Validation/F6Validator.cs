/*
 * Appends ValidateInstrumentCapabilities, ValidateTransducerTest and ValidateSourceAmplitudes to
 * the ValidatorCommon list for the same macro, so they run after the common validations.
 */
using System.Collections.Generic;

namespace Obsaro.F6.Validation
{
    public class F6Validator : ValidatorCommon
    {
        public override List<Validation> GetValidations(string macro)
        {
            var col = base.GetValidations(macro);

            col.Add(new Validations.ValidateInstrumentCapabilities());
            col.Add(new Validations.ValidateTransducerTest());
            col.Add(new Validations.ValidateSourceAmplitudes());

            return col;
        }
    }
}
