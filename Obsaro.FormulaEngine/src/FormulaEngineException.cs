using System;
namespace Obsaro.FormulaEngine
{
    ///<summary>
    ///        The exception that is thrown when a formula engine error occurs.
    ///</summary>
    public class FormulaEngineException : Exception
    {
        /// <summary>
        /// Builds the exception with no inner exception.
        /// </summary>
        public  FormulaEngineException(String message)
            : this(message, null)
        {
        }


        public  FormulaEngineException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
