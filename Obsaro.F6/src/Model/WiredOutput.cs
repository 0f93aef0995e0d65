/*
 * Describes a wired output of a test point with enabled and inverted flags, and links it to a
 * digital channel by GUID. The GUID read from XML is resolved in PostProcessDeserialization,
 * through the owning test when that test is a playback test, and then cleared. On save, the ID is
 * taken from the linked channel itself.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    #region Class WiredOutput
    public class WiredOutput : WiredChannelBase
    {
        #region Serializable members
        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get;
            set;
        }

        [XmlAttribute("output-inverted")]
        public bool IsInvert
        {
            get;
            set;
        }
        #endregion

        #region non-serialized members

        /// <summary>
        /// This is the position in the parent fault info's Outputs, so ParentInfo must be set
        /// before it is read.
        /// </summary>
        public int Index
        {
            get { return ParentInfo.Outputs.IndexOf(this); }
        }

        #region internal
        Guid m_oComtradeChannelID;

        [XmlIgnore]
        public Obsaro.F6.Model.Comtrade.DigitalChannel ComtradeChannel
        {
            get;
            set;
        }
        #endregion internal
        [XmlAttribute("comtrade-channel-guid")]
        public Guid ComtradeChannelID
        {
            get { return GetID(ComtradeChannel); }
            set { m_oComtradeChannelID = value; }
        }
        #endregion non-serialized members

        #region SerializableBase Implementation
        /// <summary>
        /// The test is reached through ParentInfo, so the parent must already be assigned when this
        /// runs. For a test that is not a playback test, ComtradeChannel is left as it was, but the
        /// stored ID is still cleared.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            TestBase oTest = ParentInfo.ParentTest;

            if (oTest is IPlaybackTest)
            {
                ComtradeChannel = ((IPlaybackTest)oTest).FindDigitalChannel(m_oComtradeChannelID);
            }
            m_oComtradeChannelID = Guid.Empty;
        }
        #endregion

        /// <summary>
        /// Only the enabled and inverted flags are compared. The linked digital channel does not
        /// affect the result.
        /// </summary>
        internal bool EqualTestConditions(WiredOutput oOther)
        {
            if (Enabled != oOther.Enabled)
                return false;

            if (IsInvert != oOther.IsInvert)
                return false;

            return true;
        }
    }
    #endregion Class WiredOutput
}
