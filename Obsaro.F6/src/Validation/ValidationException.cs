using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Validation
{
    /// <summary>
    /// Thrown when a test fails validation; the message holds the texts of its errors, one a line.
    /// </summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }

        public ValidationException(IEnumerable<ValidationError> errors)
            : base(string.Join(Environment.NewLine, errors.Select(e => e.Message).ToArray()))
        {
        }
    }
}
