using Obsaro.Reporting.Services;

namespace Obsaro.Reporting.Services
{
    public class ReportContent<T> : ReportContent where T : ReportContents
    {
        protected T Parent;

        /// <summary>
        /// Registers itself with the parent on construction and starts included; displayName is
        /// stored by both constructors.
        /// </summary>
        public ReportContent(T parent, string parameterName, string displayName)
        {
            ParameterName = parameterName;
            DisplayName = displayName;
            Parent = parent;
            Parent.Add(this);
            IsIncluded = true;
        }

        /// <summary>
        /// Leaves ParameterName unset, so this item never emits a report parameter.
        /// </summary>
        public ReportContent(T parent, string displayName)
        {
            DisplayName = displayName;
            Parent = parent;
            Parent.Add(this);
            IsIncluded = true;
        }
    }
}
