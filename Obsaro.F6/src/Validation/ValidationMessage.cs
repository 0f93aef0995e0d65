using Obsaro.F6.Validation.Messages;
using System;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Stores validation message.
    /// </summary>
    [Serializable]
    public class ValidationMessage
    {
        public ValidationMessage()
        {
        }

        /// <summary>
        /// args can be null, and then Message skips string.Format.
        /// </summary>
        public ValidationMessage(EValidationMessages message, params string[] args)
        {
            Msg = message;
            Arguments = args;
        }

        /// <summary>
        /// The validation message.
        /// </summary>
        EValidationMessages Msg { get; set; }

        /// <summary>
        /// The arguments for foratting the validation message.
        /// </summary>
        string[] Arguments { get; set; }

        /// <summary>
        /// The formatted error message.
        /// </summary>
        public string Message
        {
            get
            {
               
                // Braces in the localized text throw FormatException unless there are arguments
                // for them.
                var message = (Arguments == null) ? F6ValidationMessages.Localizer.EnumString(typeof(EValidationMessages),Msg) :
                                                    string.Format(F6ValidationMessages.Localizer.EnumString(typeof(EValidationMessages), Msg), Arguments);

                return message;
            }
        }
    }
}
