/*
 * Summarizes one test run for XML storage: timestamp, operator, pass/fail status, test condition
 * id and PsWeb version. XmlSerializer fills it through its attribute properties, or
 * FillFromTestRun copies the values from a TestRun. HasOperator records whether the Operator
 * setter ran, and MissingDescriptorInfo reports on it. CollectOperators merges this run's trimmed
 * operator name into a shared list without duplicates.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.Infrastructure;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Encapsulates summary info for a test run.  Does not bother with
    /// implementing IXmlSerializable.  Container classes will do that.
    /// </summary>
    public class TestRunDescriptor
    {
        #region Members

        private DateTime m_oTimeStamp_utc;
        private string m_sOperator;
        private EPassFail m_eStatus;

        private string m_sPsWebVersion;
        private string m_sTestConditionId;

        #endregion // Members


        #region Public properties

        /// <summary>
        /// This flag is not persisted. It becomes true only when the Operator setter runs, which
        /// XmlSerializer does only if the operator attribute is present, even when its value is
        /// empty.
        /// </summary>
        [XmlIgnore]
        public bool HasOperator { get; set; }

        [XmlAttribute("time-stamp")]
        public DateTime TimeStamp_utc
        {
            get { return m_oTimeStamp_utc; }
            set { m_oTimeStamp_utc = value; }
        }

        [XmlAttribute("operator")]
        public string Operator
        {
            get { return m_sOperator; }
            set 
            { 
                m_sOperator = value;
                HasOperator = true;
            }
        }

        [XmlAttribute("status")]
        public EPassFail Status
        {
            get { return m_eStatus; }
            set { m_eStatus = value; }
        }

        [XmlAttribute("test-run-id")]
        public string TestRunId_OBS
        {
            // The getter returns null, so test-run-id is never written. A test-run-id read from a
            // file is stored as the test condition id.
            get { return null; }
            set { TestConditionId = value; }
        }

        [XmlAttribute("test-condition-id")]
        public string TestConditionId
        {
            get { return m_sTestConditionId; }
            set { m_sTestConditionId = value; }
        }

        [XmlAttribute("ps-web-version")] 
        public string PsWebVersion
        {
            get { return m_sPsWebVersion; }
            set { m_sPsWebVersion = value; }
        }

        #endregion // Public properties

        #region Construction/initialization

        /// <summary>
        /// Default ctor
        /// </summary>
        public TestRunDescriptor() { }

        /// <summary>
        /// Ctor
        /// </summary>
        public TestRunDescriptor(TestRun oTestRun)
        {
            FillFromTestRun(oTestRun);
        }

        #endregion // Construction/initialization

        #region Public methods

        public void FillFromTestRun(TestRun oTestRun)
        {
            m_oTimeStamp_utc          = oTestRun.TimeStamp_utc;
            m_sOperator               = oTestRun.InstrumentInfo.Operator;
            m_eStatus                 = oTestRun.TestStatus;

            m_sTestConditionId = oTestRun.TestConditionsID.ToString();
            // PsWebVersion stays null when the run has no TestConditions.
            m_sPsWebVersion = oTestRun.TestConditions != null ? oTestRun.TestConditions.PSWebVersion : null; 
        }


        /// <summary>
        /// Determines whether this test run descriptor indicates missing metadata.
        /// </summary>
        public bool MissingDescriptorInfo
        {
            get
            {
                // Reports missing info whenever HasOperator is false, whatever text the operator
                // field holds.
                if (! HasOperator)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Collect operators
        /// </summary>
        internal void CollectOperators(List<string> cOperators)
        {
            // Null, empty or whitespace-only operators add nothing to the list.
            if (string.IsNullOrWhiteSpace(m_sOperator))
                return;
 
            // Trimming lets ' op1 ' and 'op1' count as one entry. The Contains check is
            // case-sensitive, so 'OP1' would still be added as a separate entry.
            string sOperator = m_sOperator.Trim();

            if (! cOperators.Contains(sOperator))
            {
                cOperators.Add(sOperator);
            }
        }
        #endregion // Public methods
    }

}
