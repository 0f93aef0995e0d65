/*
 * Returns the label objects for a named report. Only "StationBatteryResult" is recognised, and any
 * other name, null included, gives null rather than an empty list.
 */
using System.Collections.Generic;

namespace Obsaro.F6.Reporting.Services.LocalizedStrings
{
    public static class LabelFactory
    {
        public static List<object> GetLabels(string reportName)
        {
            List<object> retVar = null;
            if (reportName == "StationBatteryResult")
            { 
                retVar = new List<object>() { new StationBatteryResultsReport() };
            }

            return retVar;
        }
    }
}
