using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Validation.Messages;
using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation.Validations
{
    class ValidateAsynch : F2KValidation
    {
        internal string Macro
        {
            get;
            set;
        }

        /// <summary>
        /// Upper-cased so that the later comparison ignores case; a null macro throws here.
        /// </summary>
        internal ValidateAsynch(string macro)
        {
            Macro = macro.ToUpper();
        }

        internal override ValidationResult Validate(Test test)
        {
            // Create the result to return.
            ValidationResult oResult = new ValidationResult();


            // Only the ASYNCH macro is checked; for any other macro the result stays empty.
            if (Macro != "ASYNCH")
            {
                return oResult;
            }

            // Determine the primary source.
            Source primarySource = test.GetActionState().GetPrimarySource();

            // Get the phase setting of the primary.
            var phase = test.GetOffsetState().Sources.FirstOrDefault(x => x.Name == primarySource.Name)?.Settings.Phase ?? 0;

            // Phase / 60 must evenly divide by 10 to be valid.
            if ((phase % 600) != 0)
            {
                oResult.Messages.Add(new ValidationError(EValidationMessages.AsynchRestriction));
            }

            return oResult;
        }
    }
}
