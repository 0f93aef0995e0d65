using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Stores information about a validation operation.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult()
        {
            Messages = new List<ValidationMessage>();
        }

        public ValidationResult(ValidationError error)
        {
            // The result starts with a single error.
            Messages = new List<ValidationMessage> { error };
        }

        public ValidationResult(ValidationWarning warning)
        {
            Messages = new List<ValidationMessage> { warning };
        }

        /// <summary>
        /// Initializes an instance of the ValidationResult with the specified
        /// message.
        /// </summary>
        /// <param name="message">
        /// The error message.
        /// </param>
        /// <param name="args">
        /// The error message arguments.
        /// </param>
        public ValidationResult(Messages.EValidationMessages message, params string[] args)
            : this()
        {
            AddError(message, args);
        }

        /// <summary>
        /// The messages in this result.
        /// </summary>
        public List<ValidationMessage> Messages { get; set; }

        /// <summary>
        /// Add an error to the validation object.
        /// </summary>
        /// <param name="message">
        /// The error message.
        /// </param>
        /// <param name="args">
        /// The error message arguments.
        /// </param>
        public void AddError(Messages.EValidationMessages message, params string[] args)
        {
            var error = new ValidationError(message, args);
            Messages.Add(error);
        }

        /// <summary>
        /// Gets a value that is true when validation failed, i.e. there is at least
        /// one error.
        /// </summary>
        public bool ValidationFailed
        {
            // Only errors count; warnings alone never make validation fail.
            get { return Errors.Any(); }
        }

        /// <summary>
        /// Gets a value that is true when validation didn't fail, i.e. there are no
        /// errors.
        /// </summary>
        public bool ValidationSucceeded
        {
            get { return !Errors.Any(); }
        }

        /// <summary>
        /// Gets the first error message. Returns null if none.
        /// </summary>
        /// <returns>
        /// The first error message or null if it doesn't exist.
        /// </returns>
        public ValidationError GetFirstError()
        {
            return Errors.Any() ? Errors.First() : null;
        }

        /// <summary>
        /// Gets the errors.
        /// </summary>
        public IEnumerable<ValidationError> Errors
        {
            // Errors and warnings are both filtered from Messages, so a plain ValidationMessage
            // belongs to neither.
            get { return Messages.Where(m => m is ValidationError).Select(m => m as ValidationError); }
        }

        /// <summary>
        /// Gets the warnings.
        /// </summary>
        public IEnumerable<ValidationWarning> Warnings
        {
            get { return Messages.Where(m => m is ValidationWarning).Select(m => m as ValidationWarning); }
        }
    }
}
