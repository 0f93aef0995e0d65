using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.TW
{
    /// <summary>
    /// This is used by all Playback tests. 
    /// All Playback will be able to be opened in the TW to simulate relays 
    /// </summary>
    public class PlaybackTestPlan : TestPlanBase
    {
        /// <summary>
        /// Casts the current Test, so it throws InvalidCastException if that test is not a
        /// TwPlaybackTest.
        /// </summary>
        public TwPlaybackTest PlaybackTest
        {
            get { return (TwPlaybackTest)Test; }
        }

        /// <summary>
        /// Hides the base list so the serializer writes each entry as a playback-test element typed
        /// TwPlaybackTest.
        /// </summary>
        [XmlElement("playback-test", typeof(TwPlaybackTest))]
        public new List<TestBase> Tests
        {
            get { return base.Tests; }
        }

        static public string s_sPlaybackExtension = ".playback.xml";

        /// <summary>
        /// The extension check is case-insensitive, so "Plan.PLAYBACK.XML" is loaded unchanged
        /// rather than gaining a second suffix.
        /// </summary>
        static public PlaybackTestPlan XmlLoad(string filename)
        {
            if (!filename.ToLower().EndsWith(s_sPlaybackExtension))
            {
                filename += s_sPlaybackExtension;
            }

            return XmlFileIO.XmlLoad(filename, typeof(PlaybackTestPlan)) as PlaybackTestPlan;
        }

        public override void XmlSave(string filename)
        {
            if (!filename.ToLower().EndsWith(s_sPlaybackExtension))
            {
                filename += s_sPlaybackExtension;
            }

            XmlFileIO.XmlSave(filename, this);
        }
    }
}
