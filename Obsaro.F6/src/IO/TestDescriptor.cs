using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.Infrastructure;
using System.ComponentModel;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Encapsulates summary info for a test in an RDB file.  Does not bother with
    /// implementing IXmlSerializable.  Container classes will do that.
    /// </summary>
    public class TestDescriptor
    {
        #region Members

        private Guid m_oID;
        private string m_sName;
        private EPSTestStepType m_eTestType;
        private EProtestGRT m_eProtestType;
        private DateTime m_oLastRun_utc;
        private DateTime m_oLastPassed_utc;

        private bool m_bRegulatoryRequired;
        private EPassFail m_eStatus;
        private int m_icErrors;

        private bool m_bTestEnabled = true;

        private List<TestRunDescriptor> m_cTestRunDescriptors = new List<TestRunDescriptor>();

        #endregion // Members


        #region Public properties

        /// <summary>
        /// Test unique id
        /// </summary>
        [XmlAttribute("id")]
        public System.Guid Id
        {
            get { return m_oID; }
            set { m_oID = value; }
        }

        /// <summary>
        /// Test name
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        /// <summary>
        /// Test type code.  Look for "test-type" and "protest-type" first, then revert to this for
        /// legacy files.
        /// </summary>
        [XmlAttribute("type")]
        public string XML_Type
        {
            // Always reads back as null, so XmlSerializer never writes the legacy "type"
            // attribute; only reading old files sets it.
            get { return null; }
            set
            {
                // This attribute may be the old string code for a test type:
                EProtestGRT eProtestType;
                // A value that parses as a protest code is taken as a response test of that
                // protest type.
                if (Enum.TryParse<EProtestGRT>(value, out eProtestType))
                {
                    m_eTestType = EPSTestStepType.ResponseTest;
                    m_eProtestType = eProtestType;
                }
                else
                {
                    // Otherwise the value is tried as a test step type, and anything unparseable
                    // becomes None.
                    m_eProtestType = EProtestGRT.NONE;
                    if (! Enum.TryParse<EPSTestStepType>(value, out m_eTestType))
                    {
                        m_eTestType = EPSTestStepType.None;
                    }
                }
            }
        }

        [XmlIgnore]
        public string LocalizedType
        {
            get { return ProtectionSuiteTestPlan.GetLocalizedTestType(m_eTestType, m_eProtestType); }
        }

        /// <summary>
        /// Because XmlSerializer applies attributes in document order, which of "type" and
        /// "test-type" comes later wins when a file holds both.
        /// </summary>
        [XmlAttribute("test-type")]
        public EPSTestStepType Type
        {
            get { return m_eTestType; }
            set { m_eTestType = value; }
        }

        [XmlAttribute("protest-type")]
        public EProtestGRT ProtestType
        {
            get { return m_eProtestType; }
            set { m_eProtestType = value; }
        }

        /// <summary>
        /// Used for serialization to XML.
        /// </summary>
        [XmlAttribute("last-run")]
        public string XML_LastRunString
        {
            // Dates are held in UTC and round-tripped as strings through DateHelper rather than as
            // raw DateTime attributes.
            get { return DateHelper.DateToXMLString(m_oLastRun_utc); }
            set { m_oLastRun_utc = DateHelper.XMLStringToDate(value); }
        }

        /// <summary>
        /// Used for serialization to XML.
        /// </summary>
        [XmlAttribute("last-passed")]
        public string XML_LastPassedString
        {
            get { return DateHelper.DateToXMLString(m_oLastPassed_utc); }
            set { m_oLastPassed_utc = DateHelper.XMLStringToDate(value); }
        }

        /// <summary>
        /// Whether the test is required for regulatory compliance.
        /// </summary>
        [XmlAttribute("regulatory-required")]
        public bool RegulatoryRequired
        {
            get { return m_bRegulatoryRequired; }
            set { m_bRegulatoryRequired = value; }
        }

        /// <summary>
        /// Whether the test is enabled.
        /// </summary>
        [XmlAttribute("test-enabled")]
        [DefaultValue(true)]
        public bool TestEnabled
        {
            get { return m_bTestEnabled; }
            set { m_bTestEnabled = value; }
        }

        [XmlIgnore]
        public DateTime LastRun_utc
        {
            get { return m_oLastRun_utc; }
            set { m_oLastRun_utc = value; }
        }

        [XmlAttribute("status")]
        public EPassFail Status
        {
            get { return m_eStatus; }
            set { m_eStatus = value; }
        }

        [XmlAttribute("error-count")]
        [DefaultValue(0)]
        public int ErrorCount
        {
            get { return m_icErrors; }
            set { m_icErrors = value; }
        }


        /// <summary>
        /// Test Runs
        /// </summary>
        [XmlArray("test-runs")]
        [XmlArrayItem("test-run")]
        public List<TestRunDescriptor> TestRuns
        {
            get { return m_cTestRunDescriptors; }
            // Replacing the list drops any runs added before; FillFromTest appends to whatever
            // list is current.
            set { m_cTestRunDescriptors = value; }
        }

        #endregion // Public properties

        #region Construction/initialization

        /// <summary>
        /// Default ctor
        /// </summary>
        public TestDescriptor() { }

        /// <summary>
        /// Ctor
        /// </summary>
        public TestDescriptor(ProtectionSuiteTestBase oTest)
        {
            FillFromTest(oTest); 
        }

        #endregion // Construction/initialization

        #region Public methods

        /// <summary>
        /// Fills properties of this descriptor based on the given test.
        /// </summary>
        /// <param name="oTest"></param>
        public void FillFromTest(ProtectionSuiteTestBase oTest)
        {
            m_oID = oTest.Id;
            m_sName = oTest.Label;
            m_eTestType = ProtectionSuiteTestPlan.GetTestType(oTest);
            m_eProtestType = ProtectionSuiteTestPlan.GetGRTTestType(oTest);
            m_oLastRun_utc = oTest.TimestampLastRun_utc;
            m_oLastPassed_utc = oTest.TimestampLastPassed_utc;
            
            m_bRegulatoryRequired = oTest.RegulatoryRequired;
            m_eStatus             = oTest.TestStatus;
            // The effective enabled state is stored, not the test's own flag.
            m_bTestEnabled        = oTest.EffectivelyEnabled;

            // When the formula context is not connected the error count is left as it was, which
            // is zero for a new descriptor.
            if (oTest.FormulaContext.IsConnected)
            {
                m_icErrors = oTest.FormulaErrorCount;
            }

            // Only historized tests carry runs; for other tests the run list stays as it was.
            if (oTest is HistorizedTestBase)
            {
                foreach (TestRun oTestRun in ((HistorizedTestBase) oTest).TestRuns)
                {
                    // Runs are appended without clearing, so calling FillFromTest twice on one
                    // descriptor duplicates them.
                    m_cTestRunDescriptors.Add(new TestRunDescriptor(oTestRun));
                }
            }
        }


        /// <summary>
        /// Determines whether any test run descriptors indicate missing metadata, or need reporting info.
        /// </summary>
        public bool MissingDescriptorInfo
        {
            get
            {
                // True as soon as any run lacks operator info; an empty run list gives false.
                foreach (TestRunDescriptor oTRD in this.TestRuns)
                {
                    if (oTRD.MissingDescriptorInfo)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Whether this is a basic test.
        /// </summary>
        public bool IsBasic
        {
            get { return ProtectionSuiteTestPlan.IsBasicTestType(this.m_eTestType); }
        }


        /// <summary>
        /// Collect operators
        /// </summary>
        internal void CollectOperators(List<string> cOperators)
        {
            // Appends each run's distinct, trimmed operator names to the shared list, in run
            // order.
            foreach (TestRunDescriptor oTRD in this.TestRuns)
            {
                oTRD.CollectOperators(cOperators);
            }
        }
        #endregion // Public methods
    }
}
