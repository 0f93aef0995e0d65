using Obsaro.F6.Validation;

namespace Obsaro.F2K.Driver.Validation
{
    /// <summary>
    /// Carries the whole ValidationResult; the base class receives only its errors.
    /// </summary>
    public class F2KValidationException : ValidationException
    {
        /// <summary>
        /// Gets the result of the validation.
        /// </summary>
        public ValidationResult Result { 
            get; 
            private set; 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="F2KValidationException"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        public F2KValidationException(ValidationResult result) : base(result.Errors)
        {
            // Stored so callers can look at the full result and not just the error list.
            Result = result;
        }
    }
}
