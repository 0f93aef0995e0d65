using System;

using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    class ValidateLRMPFS : F2KValidation
    {
        
        internal string Macro
        {
            get;
            set;
        }

        internal ValidateLRMPFS(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Test test)
        {
            // Create the result to return.
            ValidationResult oResult = new ValidationResult();


            if (Macro == "LRMPFS")
            {

                // Convert the time to milliseconds.
                var time = ((test.Source as GenericResponseTest).ResponseTest as ResponseTestRampStepped).DeltaTime.ToMilliseconds();

                // Determine the frequency.
                double rawFrequency = 1d / (time / 1000d);
                double frequency = Round(rawFrequency);

                // Frequency must be integer.
                if ((Math.Abs(rawFrequency - frequency) >= .05) || frequency == 1.0)
                {
                    oResult.Messages.Add(new ValidationError(EValidationMessages.LRMPFreqInvalid));
                }
            }

            return oResult;
        }


        /// <summary>
        /// Rounds half away from zero, so the result is always a
        /// whole number.
        /// </summary>
        private static double Round(double value)
        {
            return Math.Round(value, MidpointRounding.AwayFromZero);
        }
    }
}
