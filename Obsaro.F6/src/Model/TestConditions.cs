using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.F6.Services;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// This is the parent class for the XML file saved by PowerSuite.
    /// The object is serialized to an XML file via SerializationBase;
    /// this allows PowerSuite to "know" about each test as any non-
    /// specific tests are wrapped in the <extern>method/> tags.
    /// 
    /// 
    /// Morphed into non-static so that .NET serializer would work.
    /// 
    /// History:
    /// 4.00: Exported as ProtectionSuiteTestDefinition, misspelled 'PSTD', plus one attribute
    /// 3.72: Exported along with TestRuns and worksheet in "TestSettings" node
    /// 
    /// </summary>
    [XmlRoot("test-conditions")]
    public class TestConditions
    {
        /// <summary>
        /// Going to store the version of the web service application in this field, but it won't be used for checking yet.
        /// Still considering whether it is needed or not.
        /// </summary>
        [XmlAttribute("protection-web-version")]
        public string PSWebVersion { get; set; }
        [XmlAttribute("generated-by-build")]
        public string XML_GeneratedBy { get { return SerializationBase.LibraryVersion; } set { m_sGeneratedBy = value; } }
        private string m_sGeneratedBy;
        [XmlIgnore()]
        public string GeneratedBy { get { return m_sGeneratedBy; } }

        private HistorizedTestBase m_oTest;
        [XmlElement("extern-test", Type = typeof(ExternStep)),
        XmlElement("notebook", Type = typeof(DocumentsStep)),
        XmlElement("data-entry-step", Type = typeof(DataEntryStep)),
        XmlElement("record-only-step", Type = typeof(RecordOnlyStep)),
        XmlElement("generic-response-test", Type = typeof(GenericResponseTest)),
        XmlElement("state-simulation-test", Type = typeof(StateSimulationTest)),
        XmlElement("transient-playback-test", Type = typeof(TransientPlaybackTest)),
        XmlElement("control-panel-step", Type = typeof(ControlPanelStep)),
        XmlElement("transducer-test", Type = typeof(TransducerTestBase)),
        XmlElement("analog-transducer-test", Type = typeof(TransducerTestAnalog)),
        XmlElement("digital-transducer-test", Type = typeof(TransducerTestDigital)),
        XmlElement("pmu-calibration-test", Type = typeof(PmuCalibrationTest)),
        XmlElement("pmu-steadystate-basic-test", Type = typeof(PmuRangeTestBase)),
        XmlElement("pmu-steadystate-phase-test", Type = typeof(PmuSmoothPhase)),
        XmlElement("pmu-steadystate-oob-test", Type = typeof(PmuOutOfBand)),
        XmlElement("pmu-harmoic-distortion-test", Type = typeof(PmuHarmonicDistortion)),
        XmlElement("pmu-phase-amplitude-modulation-test", Type = typeof(PmuPhaseAmpModulation)),
        XmlElement("pmu-phase-only-modulation-test", Type = typeof(PmuPhaseOnlyModulation)),
        XmlElement("pmu-amplitude-only-modulation-test", Type = typeof(PmuAmpOnlyModulation)),
        XmlElement("pmu-system-frequency-ramp-test", Type = typeof(PmuSystemFrequencyRamp)),
        XmlElement("pmu-dynamic-step-test", Type = typeof(PmuDynamicStep)),
        XmlElement("pt-ct-phasing-test", Type = typeof(PTCTPhasingTest)),
        XmlElement("pt-ct-wiring-test", Type = typeof(PTCTWiringTest)),
        XmlElement("pt-ct-load-test", Type = typeof(PTCTLoadTest)),
        XmlElement("power-model-transient-test", Type = typeof(PowerModelPlaybackTest)),
        XmlElement("spreadsheet-step", Type = typeof(SpreadsheetStep)),
        XmlElement("station-battery-test", Type = typeof(StationBatteryTest)),
        XmlElement("current-characteristic-test", Type = typeof(F6tCurrentCharTest)),
        XmlElement("differential-characteristic-test", Type = typeof(F6tDifferentialCharTest)),
        XmlElement("differential-time-test", Type = typeof(F6tDifferentialTimeTest)),
        XmlElement("impedance-characteristic-test", Type = typeof(F6tImpedanceCharTest)),
        XmlElement("impedance-time-test", Type = typeof(F6tImpedanceTimeTest)),
        XmlElement("impedance-mta-test", Type = typeof(F6tImpedanceMTATest)),
        XmlElement("frequency-characteristic-test", Type = typeof(F6tFreqCharTest)),
        XmlElement("voltage-characteristic-test", Type = typeof(F6tVoltageCharTest)),
        XmlElement("vperhz-characteristic-test", Type = typeof(F6tVperHzCharTest)),
        XmlElement("directional-test", Type = typeof(F6tDirectionalTest)),
        XmlElement("classical-power-swing-test", Type = typeof(F6tClassicSwingTest)),
        XmlElement("user-specifed-power-swing-test", Type = typeof(F6tUserSwingTest)),
        XmlElement("pdf-step", Type = typeof(PdfStep)),
        XmlElement("harmonics-test", Type = typeof(HarmonicsTest))
        ]
        public HistorizedTestBase Test              {         get { return m_oTest; }             set { m_oTest = value; }}

        private Relay m_oRelay;
        [XmlElement("relay-parameters")]
        public Relay Relay                          {         get { return m_oRelay; }            set { m_oRelay = value; }}

        private Worksheet m_oTestPlanWorksheet = new Worksheet();
        [XmlArray("test-plan-worksheet")]
        [XmlArrayItem("entry")]
        public Worksheet TestPlanWorksheet          {         get { return m_oTestPlanWorksheet; } set { m_oTestPlanWorksheet = value; } }

        public TestConditions() { }

        /// <summary>
        /// This constructor takes the currently active test plan, and creates a copy
        /// of it in memory that can specialize into the one test of interest to PowerSuite
        /// </summary>
        public TestConditions(HistorizedTestBase oTest)
        {
            Hookup(oTest, oTest.ParentPSPlan);
        }

        /// <summary>
        /// This call allows a PSPlan and a F6t to be generally specialized and hooked
        /// up for use by PowerSuite. This call does not create new copies of test & plan;
        /// </summary>
        /// <param name="oTest"></param>
        public void Hookup(HistorizedTestBase oTest, ProtectionSuiteTestPlan oPlan)
        {
            // Clone the plan into a crippled test plan that is about to become
            // the specific F6t that is to be run as a PowerSuite test
            // For speed sake we cut out the tests, the relay clone will be expanded later 
            // and those will need to be clone transplanted too

            // - Clean out the test list in the original
            var cachedOrignalTests = new List<TestBase>(oPlan.Tests);
            // The tests are removed so the plan clone stays small. They are restored right after,
            // so the original plan must not be cloned while they are out.
            oPlan.Tests.Clear();

            //Clone the empty list test plan without tests
            var oPlan2 = (ProtectionSuiteTestPlan)oPlan.Clone();

            //Restore the list of tests in the original plan
            oPlan.Tests.AddRange(cachedOrignalTests);


            // Clone the test the same way - no test runs needed because they are not serialized
            List<TestRun> oTempList = new List<TestRun>(oTest.TestRuns);
            // Test runs are stripped before cloning the same way and put back afterwards, so the
            // packaged test carries none.
            oTest.TestRuns.Clear();
            var oTest2 = (HistorizedTestBase)oTest.Clone();
            oTest.TestRuns.AddRange(oTempList);

            m_oTest = oTest2;
            m_oTest.ParentPlan = oPlan2;
            // Cleared again on the clone in case Clone still copied runs.
            m_oTest.TestRuns.Clear();

            // From now on we'll call them d.Test and d.Relay!
            m_oRelay = oPlan.Relay.CloneWithSameGuids();

            // If the worksheet was used, move it over too so that PSU can find the cell values
            m_oTestPlanWorksheet = oPlan2.Worksheet;

            // The clone's test list was empty, so it ends with only this one test.
            oPlan2.Tests.Add(m_oTest);


            //Wire-up the ProtectionSuiteTestPlan so that we packaged relay coming back from PowerSuite will get put into the right place
            oPlan2.Relay = m_oRelay;
        }
    }

}
