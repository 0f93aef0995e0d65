/*
 * Gives report text for how a result's operation ended.
 */
using Obsaro.F6.Model;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class EResultOperationExtension
    {
        internal static string ReportValue(this EResultOperation value)
        {
            // Starts empty and stays empty for Skipped, Completed, Terminated and any unlisted
            // value. Only DidNotStart and NoOperation produce text.
            string result = string.Empty;
            switch (value)
            {
                case EResultOperation.DidNotStart:
                    result = "No Start";
                    break;
                case EResultOperation.NoOperation:
                    result = "No Operation";
                    break;
                case EResultOperation.Skipped: break;
                case EResultOperation.Completed: break;
                case EResultOperation.Terminated: break;
                default:
                    break;
            }
            return result;
        }

    }
}
