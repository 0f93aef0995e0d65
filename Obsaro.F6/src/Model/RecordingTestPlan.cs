using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;
using Obsaro.F6.Preferences;
using Obsaro.F6.Validation;
using Obsaro.F6.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Test plan holding recording tests.
    /// </summary>
    public class RecordingTestPlan : TestPlanBase
    {
        /// <summary>
        /// Recording Extention
        /// </summary>
        public static string s_sRecordingExtension = ".record.xml";

        /// <summary>
        /// Gets the selected test as a recording test.
        /// </summary>
        public TwRecordingTest RecordingTest
        {
            get
            {
                return Test as TwRecordingTest;
            }
        }

        /// <summary>
        /// Gets the tests of the plan.
        /// </summary>
        [XmlElement("record-only-test", typeof(TwRecordingTest))]
        // TransWin's recording window keeps a RecordingTest in its plan
        [XmlElement("recording-test", typeof(RecordingTest))]
        public new List<TestBase> Tests
        {
            get
            {
                return base.Tests;
            }
        }


        /// <summary>
        /// Loads a recording test plan from the given file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static RecordingTestPlan XmlLoad(string filename)
        {
            // The extension check is case-insensitive, and the extension is appended when missing,
            // so load and save resolve to the same file name.
            if (!filename.ToLower().EndsWith(RecordingTestPlan.s_sRecordingExtension))
            {
                filename += RecordingTestPlan.s_sRecordingExtension;
            }

            // The result is null if the file holds some other type, because of the "as" cast.
            RecordingTestPlan oPlan = XmlFileIO.XmlLoad(filename, typeof(RecordingTestPlan)) as RecordingTestPlan;

            return oPlan;
        }
               
        /// <summary>
        /// Saves the recording test plan to the given file.
        /// </summary>
        /// <param name="filename"></param>
        public override void XmlSave(string filename)
        {
            // The same extension rule as in XmlLoad keeps saved plans loadable under the name they
            // were given.
            if (!filename.ToLower().EndsWith(RecordingTestPlan.s_sRecordingExtension))
            {
                filename += RecordingTestPlan.s_sRecordingExtension;
            }

            XmlFileIO.XmlSave(filename, this);
        }
               
    }
}
