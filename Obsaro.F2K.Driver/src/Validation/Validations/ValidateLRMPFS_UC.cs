using System;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using constants = Obsaro.F2K.Driver.Validation.Constants;

namespace Obsaro.F2K.Driver.Validation.Validations
{
        internal class ValidateLRMPFS_UC : F2KValidation
        {
        	internal string Macro { get; set; }
        
            internal ValidateLRMPFS_UC(string macro)
            {
                Macro = macro;
            }
        	
            internal override ValidationResult Validate(Model.Test test)
            {
                var result = new ValidationResult();

				if (Macro != "LRMPFS")
					return result;

				// Only stepped ramp response tests carry a step time. For any other test type the
				// time is treated as 0 ms.
				var rampSteped = ((test.Source as GenericResponseTest)?.ResponseTest as ResponseTestRampStepped)?.DeltaTime;
				var deltaTimeInMs = rampSteped?.ToMilliseconds() ?? 0;
				// Step time is turned into steps per second. A 0 ms step gives infinity, and 250
				// ms gives 1/0.25 = 4, which Round keeps at 4.
				double frequencyStep = Round(1 / (deltaTimeInMs / 1000.0));				
                
                // Round always returns a whole number, so the fractional test never fires. In
                // practice only a result of exactly 1 is reported.
                if ((frequencyStep - Math.Truncate(frequencyStep) >= 0.05) || frequencyStep == 1)
                {
                    result.AddError(EValidationMessages.LRService025DoesNotCompliesRequirement);
                }

                return result;
            }

            /// <summary>
            /// Rounds to the nearest whole number with halves away from zero, so 4.5 becomes 5, not 4.
            /// </summary>
            private static double Round(double value)
            {
                return Math.Round(value, MidpointRounding.AwayFromZero);
            }

        }
        
    
    
}
