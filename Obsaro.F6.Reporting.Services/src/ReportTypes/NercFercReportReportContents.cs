using System.Resources;
using System.Xml.Serialization;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services.ReportTypes
{
    /// <summary>
    /// All the choices the user can make about including or excluding data
    /// from the NERC/FERC report.
    /// </summary>
    public class NercFercReportReportContents : ReportContents
    {
        /// <summary>
        /// Only code within this assembly can call the constructor.
        /// </summary>
        internal NercFercReportReportContents()
        {
            // Each option registers itself with this contents collection when it is built, so the
            // order of these calls is the order the options are added.
            IncludeSortByDetails =
                new DisplayTestData(this, "TopLevel", "SortByDetails", "IncludeSortByDetails");
            IncludeRelay = new DisplayTestData(this, "TopLevel", "Relay", "IncludeRelay");
            IncludeTestPlan = new DisplayTestData(this, "TopLevel", "TestPlan", "IncludeTestPlan");
            IncludeTest = new DisplayTestData(this, "TopLevel", "Test", "IncludeTest");
            // The option is named IncludeStatusRollup, but the text shown in the dialog is
            // "SuppressStatusRollup".
            IncludeStatusRollup = new DisplayTestData(this, "TopLevel", "SuppressStatusRollup",
                                                      "IncludeStatusRollup");
            // The relay, test plan and test headers sit in the "TopLevel" category, and their
            // detail options sit in their own categories.
            IncludeRelayDetails = new DisplayTestData(this, "Relay", "Relay", "IncludeRelayDetails");
            IncludeTestPlanDetails = new DisplayTestData(this, "TestPlan", "TestPlan", "IncludeTestPlanDetails");
            IncludeTestSummaryDocSteps = new DisplayTestData(this, "Test", "DocSteps",
                                                             "IncludeTestSummaryDocSteps");
            IncludeTestDetails = new DisplayTestData(this, "Test", "Test", "IncludeTestDetails");
            IncludeTestResults = new DisplayTestData(this, "Test", "Test Results", "IncludeTestResults");
            IncludeInstrumentDetails = new DisplayTestData(this, "Test", "Instrument", "IncludeInstrumentDetails");
            IncludeTestInstrumentInfo = new DisplayTestData(this, "Test", "TestInstrumentInfo", "IncludeTestInstrumentInfo");
        }
        #region display sort by details
        /// <summary>
        /// Display sort by data in the report
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeSortByDetails { get; set; }

        /// <summary>
        /// Display sort by data in the report
        /// </summary>
        public bool IncludeSortByDetailsValue
        {
            // The bool wrapper is the form that gets serialized, because the DisplayTestData
            // property is XmlIgnore. It reads and writes the shared ReportContent.
            get { return IncludeSortByDetails.Include; }
            set { IncludeSortByDetails.Include = value; }
        }

        #endregion
        #region display instrument details

        /// <summary>
        /// Display instrument details in the report
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeInstrumentDetails { get; set; }

        /// <summary>
        /// Display instrument details in the report
        /// </summary>
        public bool IncludeInstrumentDetailsValue
        {
            get { return IncludeInstrumentDetails.Include; }
            set { IncludeInstrumentDetails.Include = value; }
        }

        #endregion
        #region display relay header
        /// <summary>
        /// Display relay
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeRelay { get; set; }

        /// <summary>
        /// Display relay
        /// </summary>
        public bool IncludeRelayValue
        {
            get { return IncludeRelay.Include; }
            set { IncludeRelay.Include = value; }
        }
        #endregion
        #region display test plan header
        /// <summary>
        /// Display test plan header.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestPlan { get; set; }

        /// <summary>
        /// Display test plan header.
        /// </summary>
        public bool IncludeTestPlanValue
        {
            get { return IncludeTestPlan.Include; }
            set { IncludeTestPlan.Include = value; }
        }
        #endregion
        #region display test header
        /// <summary>
        /// Display test header.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTest { get; set; }

        /// <summary>
        /// Display test header.
        /// </summary>
        public bool IncludeTestValue
        {
            get { return IncludeTest.Include; }
            set { IncludeTest.Include = value; }
        }
        #endregion

        #region display test results
        /// <summary>
        /// Display test results.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestResults { get; set; }

        /// <summary>
        /// Display test results.
        /// </summary>
        public bool IncludeTestResultsValue
        {
            get { return IncludeTestResults.Include; }
            set { IncludeTestResults.Include = value; }
        }
        #endregion
        #region display relay Details
        /// <summary>
        /// Display Relay Details.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeRelayDetails { get; set; }

        /// <summary>
        /// Display Relay Details.
        /// </summary>
        public bool IncludeRelayDetailsValue
        {
            get { return IncludeRelayDetails.Include; }
            set { IncludeRelayDetails.Include = value; }
        }
        #endregion

        #region display test plan Details
        /// <summary>
        /// Display test plan Details.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestPlanDetails { get; set; }

        /// <summary>
        /// Display test plan Details.
        /// </summary>
        public bool IncludeTestPlanDetailsValue
        {
            get { return IncludeTestPlanDetails.Include; }
            set { IncludeTestPlanDetails.Include = value; }
        }
        #endregion

        #region display test Details
        /// <summary>
        /// Display test Details.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestDetails { get; set; }

        /// <summary>
        /// Display test Details.
        /// </summary>
        public bool IncludeTestDetailsValue
        {
            get { return IncludeTestDetails.Include; }
            set { IncludeTestDetails.Include = value; }
        }
        #endregion
        #region display test instrument Info
        /// <summary>
        /// Display test instrument Info.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestInstrumentInfo { get; set; }

        /// <summary>
        /// Display test instrument Info.
        /// </summary>
        public bool IncludeTestInstrumentInfoValue
        {
            get { return IncludeTestInstrumentInfo.Include; }
            set { IncludeTestInstrumentInfo.Include = value; }
        }
        #endregion

        #region display test summary doc steps
        /// <summary>
        /// Display test summary doc steps.
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTestSummaryDocSteps { get; set; }

        /// <summary>
        /// Display test summary doc steps.
        /// </summary>
        public bool IncludeTestSummaryDocStepsValue
        {
            get { return IncludeTestSummaryDocSteps.Include; }
            set { IncludeTestSummaryDocSteps.Include = value; }
        }
        #endregion

        #region display total status Summary
        /// <summary>
        /// Display Total Status
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeStatusRollup { get; set; }

        /// <summary>
        /// Display Total Status
        /// </summary>
        public bool IncludeStatusRollupValue
        {
            get { return IncludeStatusRollup.Include; }
            set { IncludeStatusRollup.Include = value; }
        }
        #endregion

        /// <summary>
        /// DisplayTestData section is repeated for each of the options on the report contents dialog.
        /// </summary>
        public class DisplayTestData
        {
            /// <summary>
            /// Initialize the class.
            /// </summary>
            /// <param name="parent">The contents class.</param>
            /// <param name="category">The category that displays in the report content dialog</param>
            /// <param name="displayName">The text to display in the dialog.</param>
            /// <param name="parameterName">The name of the corresponding ReportParameter</param>
            internal DisplayTestData(NercFercReportReportContents parent, string category, string displayName,
                                     string parameterName)
            {
                // The parameter name is kept as Name, so the option and its ReportParameter are
                // matched by the same string.
                Name = parameterName;
                Parent = parent;
                IncludeTestDataContent = new ReportContent { Category = category, DisplayName = displayName, ParameterName = parameterName };
                // Adding the content to the parent ties this option to the dialog's collection.
                // Include is then only a view over that shared entry.
                Parent.Add(IncludeTestDataContent);

                /* always default to include */
                Include = true;
            }

            /// <summary>
            /// Is the option included in the output?  Syncs with IncludeTestDataContent
            /// </summary>
            public bool Include
            {
                // Include holds no state of its own. Setting it changes the IsIncluded flag on the
                // content that was added to the parent.
                get { return IncludeTestDataContent.IsIncluded; }
                set { IncludeTestDataContent.IsIncluded = value; }
            }

            protected string Name;
            protected NercFercReportReportContents Parent;
            protected ReportContent IncludeTestDataContent;
        }
    }
}
