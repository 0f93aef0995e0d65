/*
 * Adapts the app's parameter values to Syncfusion ReportParameter objects and looks up parameter
 * info by name; SFReportImpl calls the StringCollection overload of ConstructParameter for each
 * parameter it collects.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Syncfusion.Windows.Reports;

namespace Obsaro.Reporting.Services.Extensions
{
    public static class ListSFReportParameterExtension
    {
        public static void Add(this List<ReportParameter> list, string name, string value)
        {
            var rp = ConstructParameter(name, value);
            list.Add(rp);
        }

        /// <summary>
        /// Linear scan that returns the first entry whose Name equals name exactly
        /// (case-sensitive); it returns null when none matches or the collection is empty.
        /// </summary>
        public static ReportParameterInfo Find(this ReportParameterInfoCollection list, string name)
        {
            foreach (var rp in list)
            {
                if (rp.Name == name)
                {
                    return rp;
                }
            }
            return null;
        }

        public static ReportParameter ConstructParameter(string name, string value)
        {
            ReportParameter rp = new ReportParameter()
            {
                Name = name,
                Values = { value }
            };

            return rp;
        }

        /// <summary>
        /// Copies every string into a List first so AddRange gets a typed list; an empty collection
        /// gives a parameter with no values.
        /// </summary>
        public static ReportParameter ConstructParameter(string name, StringCollection paramsCollection)
        {
            var rp = new ReportParameter();
            rp.Name = name;
            var list = new List<string>();
            foreach(string s in paramsCollection)
            {
                list.Add(s);
            }

            rp.Values.AddRange(list);
            return rp;
        }

        public static ReportParameter ConstructIntParameter(string name, int value)
        {
            ReportParameter rp = new ReportParameter()
            {
                Name = name,
                Values = { value.ToString() }
            };

            return rp;
        }
    }
}
