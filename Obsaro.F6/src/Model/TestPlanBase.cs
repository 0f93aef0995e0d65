/*
 * Abstract base for test plans: it owns the ordered list of tests and the index of the selected
 * one, both of which round-trip through XML. After deserialization, PostProcessDeserialization
 * links each test to an instrument configuration from the plan-level list read under the obsolete
 * element, then drops that list. A layout version is always written as the current one, and the
 * value read back decides IsAcceptableXmlVersion. Static helpers search the test labels to check
 * or build names not yet used in a plan.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Preferences;
using NationalInstruments.Analysis.Dsp;



namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base class for test plans.
    /// </summary>
    public abstract class TestPlanBase : LabelledBusinessBase
    {
        /// <summary>
        /// Setup preferences
        /// </summary>
        protected static SessionF6Preferences s_oSessionPreferences;
        /// <summary>
        /// Index of the selected test
        /// </summary>
        private int m_ixSelectedTest = -1;
        /// <summary>
        /// Test List
        /// </summary>
        private List<TestBase> m_cTests = new List<TestBase>();
        /// <summary>
        /// Holds configurations only between XML reading and PostProcessDeserialization; it is null
        /// otherwise.
        /// </summary>
        private List<InstrumentConfiguration> m_cTempConfigs;

        [XmlIgnore]
        public TestBase Test
        {
            get
            {
                // Any index outside the list, including the initial -1 or one read from XML for a
                // shorter list, yields null instead of throwing.
                if (m_ixSelectedTest < 0 || m_ixSelectedTest >= m_cTests.Count) return null;
                return m_cTests[m_ixSelectedTest];
            }
            set
            {
                // A value not in the list, null included, gives -1 and selects the first test;
                // with an empty list the getter then still returns null.
                int ixTest = m_cTests.IndexOf(value);
                
                if (ixTest < 0) ixTest = 0;

                m_ixSelectedTest = ixTest;                
            }
        }
        [XmlIgnore]
        public List<TestBase> Tests
        {
            get { return m_cTests; }
        }        
        [XmlArray("instrument-configurations")]
        [XmlArrayItem("instrument-configuration")]
        public List<InstrumentConfiguration> OBSOLETE_Configurations
        {
            get { return m_cTempConfigs; }
            set { m_cTempConfigs = value; }
        }
        [XmlAttribute("selected-test-index")]
        public int SelectedTestIndex
        {
            get { return m_ixSelectedTest; }
            set { m_ixSelectedTest = value; }
        }

        [XmlIgnore]
        public static SessionF6Preferences SessionF6Preferences
        {
            get { return s_oSessionPreferences; }
            set { s_oSessionPreferences = value; }
        }        
        /// <summary>
        /// The layout version of the plan XML written here. A plan read from XML without it was
        /// written in an older layout.
        /// </summary>
        public const int CURRENT_PLAN_XML_VERSION = 1;
        /// <summary>
        /// Stays 0 when the attribute is absent from the XML, which marks the plan as an older
        /// layout.
        /// </summary>
        private int m_iPlanXmlVersion;

        [XmlAttribute("plan-xml-version")]
        public int XML_PlanXmlVersion
        {
            // Reading returns the constant and writing stores the value read from XML, so a save
            // always stamps the current version whatever was loaded.
            get { return CURRENT_PLAN_XML_VERSION; }
            set { m_iPlanXmlVersion = value; }
        }

        /// <summary>
        /// False for a plan read from XML of an older layout.
        /// </summary>
        [XmlIgnore]
        public bool IsAcceptableXmlVersion
        {
            get { return m_iPlanXmlVersion >= CURRENT_PLAN_XML_VERSION; }
        }

        [XmlIgnore]
        public override object[] Children
        {
            get { return AddChildren(base.Children, m_cTests); }
        }
        public override string DefaultName
        {
            get { return Obsaro.F6.LocalizedStrings.SR.DefaultTestPlanName; }
        }

        public void InitializeChannelColors()
        {
            foreach (TestBase oTest in m_cTests)
            {
                oTest.InitializeChannelColors();
            }
        }
        /// <summary>
        /// Numbers count up from 1 until SR.NewLabel yields a label no test uses; for example, if
        /// the labels built with 1 and 2 are taken, the one built with 3 is returned.
        /// </summary>
        protected static string UniqueNewTestName(TestBase oTest, TestPlanBase oPlan)
        {
            int ixIndex = 1;

            string sName = oTest.DefaultName;

            string sNewName = SR.NewLabel(sName, ixIndex++);

            while (NameInUse(sNewName, oPlan))
            {
                sNewName = SR.NewLabel(sName, ixIndex++);
            }
            return sNewName;
        }
        public string UniqueNewTestName(TestBase oTest)
        {
            int ixIndex = 1;

            string sName = oTest.DefaultName;

            string sNewName = SR.NewLabel(sName, ixIndex++);

            while (NameInUse(sNewName, this))
            {
                sNewName = SR.NewLabel(sName, ixIndex++);
            }
            return sNewName;
        }
        public string UniqueNameTestCopy(string sOriginal)
        {
            int ixIndex = 1;
            // The original name is returned unchanged when free; only on a clash are numbered copy
            // names tried, starting at 1.
            string sNewName = sOriginal;

            while (NameInUse(sNewName, this))
            {
                sNewName = CysaRo.LocalizedStrings.SR.Name_Copy_N(sOriginal, ixIndex++);
            }
            return sNewName;
        }

        /// <summary>
        /// Called by the outside script when all associations are properly setup and we need to setup the UI links
        ///     for all the settings.  This could not be done while deserializing since we did not know about the 
        ///     Preferences and Protection Library parameters.
        /// 
        /// This is used for the Tests when hooking up the proper instrumentconfiguration to the test.
        /// 
        /// 
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            if (m_cTempConfigs != null)
            {
                // A later configuration with the same Id replaces an earlier one in the lookup.
                Dictionary<Guid, InstrumentConfiguration> dict = new Dictionary<Guid, InstrumentConfiguration>();
                foreach (InstrumentConfiguration oConfig in m_cTempConfigs)
                {
                    dict[oConfig.Id] = oConfig;
                }
                foreach (TestBase oTest in Tests)
                {
                    // Tests whose stored configuration Id has no match keep their current
                    // Configuration.
                    if (dict.ContainsKey(oTest.OBS_ConfigurationID))
                    {
                        oTest.Configuration = dict[oTest.OBS_ConfigurationID];
                    }
                }
            }
            
            
            // Cleared before the base call so the obsolete list is not kept once tests hold their
            // configurations.
            m_cTempConfigs = null;
            base.PostProcessDeserialization(oRoot, oParent);
        }

        private static bool NameInUse(string sName, TestPlanBase oPlan)
        {
            foreach (TestBase oTest in oPlan.Tests)
            {
                // Exact, case-sensitive label match, unlike the overload below.
                if (oTest.Label == sName) return true;
            }
            return false;
        }

        public static bool NameInUse(string sName, TestPlanBase oPlan, int nIgnoreIndex)
        {
            bool bRes = false;
            int nSize = oPlan.Tests.Count;
            for (int n = 0; n < nSize; n++)
            {
                // Case-insensitive comparison; the entry at nIgnoreIndex is skipped so a test
                // being renamed does not clash with its own label, and a negative index skips
                // nothing.
                if (string.Compare(oPlan.Tests[n].Label, sName, true) == 0 && n != nIgnoreIndex)
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }

        /// <summary>
        /// Each plan type writes its own XML file format.
        /// </summary>
        public abstract void XmlSave(string filename);
              
               


    }
}
