/*
 * Loads a state-simulation test plan from XML for import. Each "state-simulation-test" element
 * becomes a StateSimulationTest in the inherited test list. Saving always throws, so objects of
 * this type are read-only.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.TW.Import
{
    [XmlRoot("StateSimulationTestPlan")]
    public class TWSSimulImporter : TestPlanBase
    {
        /// <summary>
        /// This hides the base Tests so the serializer maps this element name to
        /// StateSimulationTest. Items are added to the base list that the getter returns.
        /// </summary>
        [XmlElement("state-simulation-test", typeof(StateSimulationTest))]
        public new List<TestBase> Tests
        {
            get { return base.Tests; }
        }

        public static string SSimExtension = ".ssimul.xml";

        static public TWSSimulImporter XmlLoad(string filename)
        {
            // The match ignores case. For example, "Plan" becomes "Plan.ssimul.xml", and
            // "x.SSIMUL.XML" stays unchanged.
            if (!filename.ToLower().EndsWith(SSimExtension))
            {
                filename += SSimExtension;
            }

            return XmlFileIO.XmlLoad(filename, typeof(TWSSimulImporter)) as TWSSimulImporter;
        }

        /// <summary>
        /// Save not supported on the readonly object.
        /// </summary>
        /// <param name="filename"></param>
        public override void XmlSave(string filename)
        {
            throw new NotSupportedException();
        }
    }
}
