using System.Xml.Serialization;
using Obsaro.F6.Reporting;
using Obsaro.F6.Reporting.Services.ReportTypes;
using Obsaro.Reporting.Services;
using Obsaro.Util;

namespace Obsaro.F6.Reporting.Services
{
    /// <summary>
    /// Report settings for F6 reports, saved as XML through the shared Serializer instance.
    /// </summary>
    public class F6ReportParameters : ReportParameters
    {
        /// <summary>
        /// One serializer is shared by all instances.
        /// </summary>
        public static XMLModelSerializer<F6ReportParameters> Serializer = new XMLModelSerializer<F6ReportParameters>();

        //
        // This is a serializable version of 'Type' - we need to declare all possible types so the serializer will
        // understand how to serialize all the data structures.
        [XmlElement(typeof(NercFercReportType))]
        [XmlElement(typeof(TestDetailsReportType))]
        public ReportType XML_Type
        {
            get { return Type; }
            set { Type = value; }
        }

        //
        // This is a serializable version of 'Contents'
        [XmlElement("NercFercReportContents", typeof(NercFercReportReportContents))]
        [XmlElement("TestDetailsReportContents", typeof(TestDetailsReportContents))]
        public ReportContents XML_Contents
        {
            get { return Contents; }
            set { Contents = value; }
        }

        /// <summary>
        /// Always returns true; a failure inside the serializer surfaces as its exception, not as
        /// false.
        /// </summary>
        public override bool Serialize(string sFile)
        {
            Serializer.Serialize(this, sFile);
            return true;
        }
    }
}
