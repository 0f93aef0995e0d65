using System; 

using Obsaro.F6.Model.Comtrade;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Provides the paradigm for a generic input to a play back
    /// test.
    /// </summary>
    public class PlaybackSource : Source
    {
        /// <summary>
        /// Backing variable for WaveformProvider.
        /// </summary>
        private IWaveformProvider m_oWaveformProvider;
        /// <summary>
        /// Backing variable for WaveformProviderID.
        /// </summary>
        private Guid m_oWaveformProviderID;

        /// <summary>
        /// The unique ID of the AnalogChannel or SignalGenerator
        /// associated with this source.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("waveform-provider-id")]
        public Guid WaveformProviderID
        {
            // When writing, the ID comes from the live provider rather than the stored field. A
            // provider-less source yields whatever GetID returns for null.
            get { return GetID(m_oWaveformProvider == null ?
                     null : m_oWaveformProvider.AsChannelBase); }
            set { m_oWaveformProviderID = value; }
        }

        /// <summary>
        /// Type of the AnalogChannel or SignalGenerator
        /// associated with this source.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("waveform-provider-type")]
        public string WaveformProviderType
        {
            get {
                if (m_oWaveformProvider != null)
                    return m_oWaveformProvider.Type;
                else
                    return null;
            }
            // The setter exists only so the XML serializer accepts the attribute. The type is
            // always derived from the provider, and a read-in value is dropped.
            set {
                /* Do nothing, this is a hidden value */
            }
        }

        /// <summary>
        /// Gets/sets the waveform provider.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IWaveformProvider WaveformProvider
        {
            get {
                return m_oWaveformProvider;
            }
            set {
                m_oWaveformProvider = value;
            }
        }

        /// <summary>
        /// Post process the deserialized data.
        /// </summary>
        /// <param name="oRoot">The root object in the serialization.</param>
        /// <param name="oParent">The parent object in the serialization.</param>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // The parent must be an IPlaybackTest, or the cast throws.
            IPlaybackTest oTest = (IPlaybackTest)oParent;

            // Analog channels are searched first; signal generators are tried only if no channel
            // has that ID. If neither matches, the provider stays null, and playback then skips
            // this source.
            m_oWaveformProvider = oTest.FindAnalogChannel(
                            m_oWaveformProviderID);
            if (m_oWaveformProvider == null)
                m_oWaveformProvider = oTest.SignalGenerator.FindSignal(m_oWaveformProviderID);

            // Data will not be needed anymore, so null it out...
            m_oWaveformProviderID = Guid.Empty;
        }
    } // class PlaybackSource
}
