/*
 * Marks a ValidationMessage as an error, the only subtype ValidationResult counts toward failure;
 * the single-argument constructor passes a null argument array, so Message is the unformatted
 * localized text.
 */
using Obsaro.F6.Validation.Messages;
using System;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Stores information related to a validation error.
    /// </summary>
    [Serializable]
    public class ValidationError : ValidationMessage
    {
        public ValidationError()
        {
        }

        public ValidationError(EValidationMessages message)
            : this(message, null)
        {
        }

        public ValidationError(EValidationMessages message, params string[] args)
            : base(message, args)
        {
        }
    }
}
