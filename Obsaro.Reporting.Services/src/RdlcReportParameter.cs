/*
 * Holds one report parameter as a name, one or more string values and a visibility flag, which
 * both report engines turn into their own parameter type.
 */
using System.Collections.Specialized;

namespace Obsaro.Reporting.Services
{
    public sealed class RdlcReportParameter
    {
        /// <summary>
        /// Get-only and created once, so constructors and callers add to it rather than replace it;
        /// Visible stays false unless a visible overload sets it.
        /// </summary>
        public StringCollection Values { get; } = new StringCollection();

        public RdlcReportParameter()
        {
        }

        public RdlcReportParameter(string name)
        {
            this.Name = name;
        }

        public RdlcReportParameter(string name, string value)
        {
            this.Name = name;
            this.Values.Add(value);
        }

        public RdlcReportParameter(string name, string[] values)
        {
            this.Name = name;
            this.Values.AddRange(values);
        }

        public RdlcReportParameter(string name, string value, bool visible)
        {
            this.Name = name;
            this.Values.Add(value);
            Visible = visible;
        }

        public RdlcReportParameter(string name, string[] values, bool visible)
        {
            this.Name = name;
            this.Values.AddRange(values);
            Visible = visible;
        }

        public string Name { get; set; }
        public bool Visible { get; set; }

    }
}
