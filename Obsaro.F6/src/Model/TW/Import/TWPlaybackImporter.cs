/*
 * Loads a playback test plan from XML for import. Each "playback-test" element becomes a
 * TransientPlaybackTest in the inherited test list. Saving is refused, so this type is only ever
 * read.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.TW.Import
{
    [XmlRoot("PlaybackTestPlan")]
    public class TWPlaybackImporter : TestPlanBase
    {
        /// <summary>
        /// `new` hides the base property so this element name can be mapped to its test type.
        /// XmlSerializer fills a get-only list by adding to the instance the getter returns.
        /// </summary>
        [XmlElement("playback-test", typeof(TransientPlaybackTest))]
        public new List<TestBase> Tests
        {
            get { return base.Tests; }
        }

        public static string PlaybackExtension = ".playback.xml";

        static public TWPlaybackImporter XmlLoad(string filename)
        {
            // The check lowercases the name, so "A.PLAYBACK.XML" is left as is, while "Plan"
            // becomes "Plan.playback.xml".
            if (!filename.ToLower().EndsWith(PlaybackExtension))
            {
                filename += PlaybackExtension;
            }

            // `as` gives null if the loaded object is not a TWPlaybackImporter.
            return XmlFileIO.XmlLoad(filename, typeof(TWPlaybackImporter)) as TWPlaybackImporter;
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
