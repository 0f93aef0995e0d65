/*
 * Carries a request's outcome: an optional EProtectionWebError, its integer form and an exception
 * message. Success, ErrorNumber and Error all read the single stored Error, so setting ErrorNumber
 * or Error changes the other two. Handle fills Error and ExceptionMessage from a caught exception.
 */
using System;
using System.Data;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    public class PbResponse
    {
        public bool Success
        {
            // True exactly when no error is set, because ErrorNumber is null only when Error is
            // null.
            get { return ! ErrorNumber.HasValue; }
            private set
            {
                // EMPTY.. property is read only to tell status
            }
        }

        public int? ErrorNumber
        {
            get
            {
                if (Error == null)
                    return null;

                return (int)Error;
            }

            set
            {
                // Only values defined in EProtectionWebError are stored; null or any undefined
                // number clears Error, which makes Success true.
                if (value != null && Enum.IsDefined(typeof(EProtectionWebError), value))
                {
                    Error = (EProtectionWebError)value.Value;
                }
                else
                {
                    Error = null;
                }
            }
        }

        public EProtectionWebError? Error { get; set; }

        public string ExceptionMessage { get; set; }

        /// <summary>
        /// Sorts the exception into one of three cases: DataException and its subclasses,
        /// ApplicationException and its subclasses, and everything else.
        /// </summary>
        public void Handle(Exception e)
        {
            // Exception.ToString includes the type, message and stack trace.
            var exceptionMessage = e.ToString();
            var innerExceptionMessage = "";
            if (e.InnerException != null)
            {
                // Appends the inner exception's ToString after a "-----" marker.
                innerExceptionMessage = "-----" + e.InnerException;
            }
            if (e is DataException)
            {
                var be = e.GetBaseException();
                // Uses only the innermost exception's message for data errors, followed by the
                // inner exception text.
                ExceptionMessage = be.Message + innerExceptionMessage;
                EProtectionWebError dbError;
                // Enum.TryParse matches e.Message against member names case-sensitively, so a
                // DataException whose message is exactly a member name reports that error, and any
                // other message reports DatabaseError.
                if (Enum.TryParse(e.Message, out dbError))
                    Error = dbError;
                else
                    Error = EProtectionWebError.DatabaseError;
            }
            else if (!(e is ApplicationException)) // Don't log ApplicationExceptions.. i.e. Licensing issues
            {
                Error = EProtectionWebError.TechnicalError;
                // For other exceptions the full text with stack trace is kept.
                ExceptionMessage = exceptionMessage + innerExceptionMessage;
            }
            else
            {
                Error = EProtectionWebError.TechnicalError;
                // ApplicationExceptions keep only their own Message, with no stack trace or inner
                // text.
                ExceptionMessage = e.Message;
            }
        }
    }
}
