/*
 * Exception with optional message and inner exception; it derives from Exception directly, so
 * ArgumentOutOfRangeException handlers do not catch it.
 */
using System;

namespace Obsaro.ETAModel
{
    public class GALLEDORArgumentOutOfRangeException : Exception
    {
        public GALLEDORArgumentOutOfRangeException()
        {
        }

        public GALLEDORArgumentOutOfRangeException(string message)
            : base(message)
        {
        }

        public GALLEDORArgumentOutOfRangeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
