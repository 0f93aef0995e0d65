using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Reporting.Services.Extensions;
using Microsoft.Reporting.WinForms;
using System.Linq;

namespace Obsaro.Reporting.Services
{
    public class ReportContent
    {
        public string DisplayName { get; set; }
        public string ParameterName { get; set; }
        public bool IsIncluded { get; set; }
        public string Category { get; set; }

        public override string ToString()
        {
            return string.Format("{0} [IsIncluded = {1}]", ParameterName, IsIncluded);
        }
    }

    /// <summary>
    ///  This class represents an encapsulation of all of the 
    ///  possible ReportContents.
    /// </summary>
    public class ReportContents
    {
        private readonly List<ReportContent> m_oContents = new List<ReportContent>();

        public IEnumerable<ReportParameter> AsReportParameters()
        {
            foreach (ReportContent oContent in m_oContents)
                if (!string.IsNullOrEmpty(oContent.ParameterName))
                    yield return ListReportParameterExtension.ConstructParameter(oContent.ParameterName.Replace("Include", "Hide"), (!IncludeContent(oContent)).ToString());
        }


        public void Add(ReportContent oContent)
        {
            m_oContents.Add(oContent);
        }

        /// <summary>
        /// Computed lookup, kept out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public ReportContent this[string parameterName]
        {
            get
            {
                // Returns the first match, so duplicate parameter names shadow later entries;
                // unknown names give null.
                return m_oContents.Where(item => item.ParameterName == parameterName).FirstOrDefault();
            }
        }

        /// <summary>
        ///  This verifies whether a given ReportContent is
        ///  to be included on the report, which also requires
        ///  its category to be included.
        /// </summary>
        private bool IncludeContent(ReportContent oItem)
        {
            // A non-top-level item is hidden when its category's "Include" + Category entry is
            // excluded, and this recurses up the chain. A missing category entry gives null here
            // and places no restriction on the item.
            ReportContent oCategory = this["Include" + oItem.Category];
            if ((oItem.Category != "TopLevel") && oCategory != null && !IncludeContent(oCategory))
                return false;


            return oItem.IsIncluded;

        }
    }
}
