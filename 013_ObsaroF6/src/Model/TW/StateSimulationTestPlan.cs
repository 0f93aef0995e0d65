using System;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;


namespace Obsaro.F6.Model.TW
{
    /// <summary>
    /// This is used by all State Simuliation tests. 
    /// All Playback will be able to be opened in the TW to simulate relays 
    /// </summary>
    public class StateSimulationTestPlan : TestPlanBase
    {

        /// <summary>
        /// Throws InvalidCastException if the current Test is not a TwStateSimulationTest.
        /// </summary>
        public TwStateSimulationTest StateSimulationTest
        {
            get { return (TwStateSimulationTest)Test; }
        }

        static public string s_sSSimulExtension = ".ssimul.xml";

        /// <summary>
        /// Hides the base list so the serializer maps each state-simulation-test element to
        /// TwStateSimulationTest.
        /// </summary>
        [XmlElement("state-simulation-test", typeof(TwStateSimulationTest))]
        public new List<TestBase> Tests
        {
            get { return base.Tests; }
        }


        /// <summary>
        /// Append the extension to the file name
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string SS1AppendExtension(string filename)
        {
            return filename + ".SS1";
        }

        /// <summary>
        /// Append the extension to the file name
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string SS2AppendExtension(string filename)
        {
            return filename + ".SS2";
        }

        /// <summary>
        /// The comparison is case-insensitive; any other name gets ".ssimul.xml" appended, so
        /// "plan.xml" becomes "plan.xml.ssimul.xml".
        /// </summary>
        static public StateSimulationTestPlan XmlLoad(string filename)
        {
            if (!filename.ToLower().EndsWith(s_sSSimulExtension))
            {
                filename += s_sSSimulExtension;
            }

            return XmlFileIO.XmlLoad(filename, typeof(StateSimulationTestPlan)) as StateSimulationTestPlan;
        }

        public override void XmlSave(string filename)
        {
            if (!filename.ToLower().EndsWith(s_sSSimulExtension))
            {
                filename += s_sSSimulExtension;
            }

            XmlFileIO.XmlSave(filename, this);
        }

        /// <summary>
        /// Creates a new Plan with one Test.
        /// </summary>
        /// <returns></returns>

        static public StateSimulationTestPlan CreateNewTestPlan()
        {
            StateSimulationTestPlan plan = new StateSimulationTestPlan();
            CreateNewTest(plan);
            return plan;
        }

        /// <summary>
        /// Create a new Test to the plan and sets it to the be the active test
        /// </summary>
        /// <param name="oPlan"></param>
        static public TwStateSimulationTest CreateNewTest(StateSimulationTestPlan oPlan)
        {
            // The label is chosen before the test is added, so the uniqueness check runs against
            // the existing tests only.
            TwStateSimulationTest test = new TwStateSimulationTest();
            test.Label = UniqueNewTestName(test, oPlan);
            test.ParentPlan = oPlan;

            // The new test is added and also made the plan's active test.
            oPlan.Tests.Add(test);
            oPlan.Test = test;

            int nInitialStates = 1;
            for (int ixState = 0; ixState < nInitialStates; ixState++)
            {
                TwStateSimulationState state = new TwStateSimulationState();
                state.ParentTest = test;
                state.Label = SR.StateN(ixState + 1);
                test.States.Add(state);
                // 10 * 20000.0 / 12 = 16666.67, which rounds to 16667.
                state.MaxDurationTime = (int)Math.Round(10 * 20000.0 / 12);
            }

            // Sources are set up before the channel colors and the default recording, which follow
            // in this order.
            test.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            test.InitializeChannelColors();
            test.SetupDefaultRecording();

            return test;
        }
    }
}
