/*
 * Gives the report word for a severity level.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class ESeverityExtension
    {
        internal static string ReportValue(this ESeverity value)
        {
            // A severity other than Error, Information or Warning keeps this empty string as its
            // result.
            string retVar = string.Empty;
            switch (value)
            {
                case ESeverity.Error:
                    retVar = "Error";
                    break;
                case ESeverity.Information:
                    retVar = "Information";
                    break;
                case ESeverity.Warning:
                    retVar = "Warning";
                    break;
            }
            return retVar;
        }
    }
}
