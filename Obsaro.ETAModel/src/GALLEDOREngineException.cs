/*
 * Exception whose three constructors pass their message and inner exception straight to Exception.
 */
using System;

namespace Obsaro.ETAModel
{
    public class GALLEDOREngineException : Exception
    {
        public GALLEDOREngineException()
        {
        }

        public GALLEDOREngineException(string message)
            : base(message)
        {
        }

        public GALLEDOREngineException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
