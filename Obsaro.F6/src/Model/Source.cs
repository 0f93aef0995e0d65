/*
 * Models one analog output channel of a test, which is a voltage, current or transient-current
 * source depending on the first letter of its channel ID. Its settings, formula-backed connections
 * and frequency, and recorded samples are persisted as XML attributes and elements. Obsolete
 * members only accept old-format values and write nothing back. After deserialization,
 * PostProcessDeserialization resolves the source configuration and waveform provider from the
 * parent test, and HookupToRelay resolves the instrument transformer; both then clear the stored
 * GUIDs. The effective type and range methods combine the channel ID, the parent test's transient
 * settings and the source configuration to choose an output range.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.Units;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;
using Obsaro.Preferences;

namespace Obsaro.F6.Model
{
    #region class Source
    public class Source : InstrumentChannelBase, IFormulaOwner
    {
        public const double MIN_FREQUENCY = 0.001;
        public const double MAX_FREQUENCY = 2200.0;

        #region Source Xml serializable

        [XmlAttribute("channel-id")]
        public override string ChannelID
        {
            get { return base.ChannelID; }
            set 
            { 
                // A default instrument transformer is assigned only when the source had no ID yet,
                // or when the new ID crosses between voltage and non-voltage kinds. For example,
                // I1 to T1 keeps the current transformer, while I1 to VA replaces it. The matching
                // SourceConfig is renamed to the new ID as well.
                bool bDefaultIT;
                bool bNewIsVoltage = (GetSourceType(value) == ESource.Voltage);

                if (String.IsNullOrEmpty(base.ChannelID))
                    bDefaultIT = true;
                else
                    bDefaultIT = ((GetSourceType(base.ChannelID) == ESource.Voltage) != bNewIsVoltage);

                base.ChannelID = value;
                if (bDefaultIT && ParentTest != null && ParentTest.Relay != null)
                    m_oInstrumentTransformer = ParentTest.Relay.DefaultIT(bNewIsVoltage);
                if (m_oConfig != null)
                    m_oConfig.ChannelID = value;
            }
        }

        bool m_bRecordingEnabled = true;
        [XmlAttribute("recording-enabled")]
        [DefaultValue(true)]
        public bool RecordingEnabled
        {
            get { return m_bRecordingEnabled; }
            set { m_bRecordingEnabled = value; }
        }

        bool m_bForceDCSource = false;
        [XmlAttribute("dc-source")]
        [DefaultValue(false)]
        public bool ForceDCSource
        {
            get { return m_bForceDCSource; }
            set { m_bForceDCSource = value; }
        }

        bool m_bUseHighestRange = false;
        [XmlAttribute("highest-range-used")]
        [DefaultValue(false)]
        public bool UseHighestRange
        {
            get { return m_bUseHighestRange; }
            set { m_bUseHighestRange = value; }
        }

        /// <summary>
        /// The formula holder setters copy into the existing holder rather than replacing it, so
        /// the instances handed to SetContext stay the ones in use.
        /// </summary>
        FormulaHolder<string> m_oConnectionsHi = new FormulaHolder<string>();
        [XmlElement("hi-connection")]
        public FormulaHolder<string> ConnectionsHI
        {
            get { return m_oConnectionsHi; }
            set { m_oConnectionsHi.CopyFrom(value); }

        }

        FormulaHolder<string> m_oConnectionsLo = new FormulaHolder<string>();
        [XmlElement("lo-connection")]
        public FormulaHolder<string> ConnectionsLO
        {
            get { return m_oConnectionsLo; }
            set { m_oConnectionsLo.CopyFrom(value); }
        }

        FormulaHolder<double> m_oCommonFrequency = new FormulaHolder<double>();
        [XmlElement("common-frequency-hz")]
        public FormulaHolder<double> CommonFrequency
        {
            get { return m_oCommonFrequency; }
            set { m_oCommonFrequency.CopyFrom(value); }
        }

        /// <summary>
        /// This reads the old "r" element into a temporary array that PostProcessDeserialization
        /// then moves into Results, overriding any recorded-results data. The getter returns null
        /// so that XmlSerializer does not write the element.
        /// </summary>
        [XmlElement("r")]
        public int[] OBS_Results
        {
            get { return null; }
            set { m_aiTmpResults = value; }
        }

        int[] m_aiResults;
        int[] m_aiTmpResults;
        [XmlIgnore]
        public int[] Results
        {
            get { return m_aiResults; }
            set { m_aiResults = value; }
        }

        /// <summary>
        /// Samples are persisted as a byte array converted by ByteArrayHelper in both directions.
        /// HasRecordingData checks the same field.
        /// </summary>
        [XmlElement("recorded-results")]
        public byte[] XML_Results
        {
            get { return CysaRo.Util.ByteArrayHelper.ToByteArray(m_aiResults); }
            set { m_aiResults = CysaRo.Util.ByteArrayHelper.FromByteArray(value); }
        }

        int m_iOBSRecordedRange = 0;
        [XmlAttribute("recorded-range")]
        [DefaultValue(0)]
        public int OBSOLETE_RecordedRange
        {
            get { return m_iOBSRecordedRange; }
            set { m_iOBSRecordedRange = value; }
        }

        /// <summary>
        /// This has no DefaultValue, so it is written even when it is 0. RecordingScale derives the
        /// per-count factor from it.
        /// </summary>
        double m_dRecordedRange = 0;
        [XmlAttribute("recorded-data-range")]
        public double RecordedRange
        {
            get { return m_dRecordedRange; }
            set { m_dRecordedRange = value; }
        }

        bool m_bRecordedDCSource = false;
        [XmlAttribute("recorded-dc-source")]
        [DefaultValue(false)]
        public bool RecordedDCSource
        {
            get { return m_bRecordedDCSource; }
            set { m_bRecordedDCSource = value; }
        }

        /// <summary>
        /// The getter always returns double.MinValue, which equals the DefaultValue, so the
        /// attribute is never written. A value that is loaded goes into
        /// CommonFrequency.CurrentValue.
        /// </summary>
        [XmlAttribute("common-frequency-all-states-hz")]
        [DefaultValue(double.MinValue)]
        public double OBS_CommonFrequency
        {
            get { return double.MinValue; }
            set { m_oCommonFrequency.CurrentValue = value; }
        }

        /// <summary>
        /// The old connection attributes have null getters so they are not written. A loaded value
        /// becomes the CurrentValue of the matching formula holder.
        /// </summary>
        [XmlAttribute("connection-hi")]
        public string OBS_ConnectionsHI
        {
            get { return null; }
            set { m_oConnectionsHi.CurrentValue = value; }
        }

        [XmlAttribute("connection-lo")]
        public string OBS_ConnectionsLO
        {
            get { return null; }
            set { m_oConnectionsLo.CurrentValue = value; }
        }
        #endregion obsolete serializable members


        #region Source Xml Serializable Members
        /// <summary>
        /// The GUID fields hold IDs read from XML until PostProcessDeserialization or HookupToRelay
        /// turns them into objects. On save, the ID getters instead derive the ID from the resolved
        /// object through GetID.
        /// </summary>
        IWaveformProvider m_oWaveformProvider;
        Guid m_oWaveformProviderID;
        InstrumentTransformer m_oInstrumentTransformer;
        Guid m_oInstrumentTransformerID;

        [XmlAttribute("waveform-provider-id")]
        public Guid WaveformProviderID
        {
            get { return GetID(m_oWaveformProvider == null ? null : m_oWaveformProvider.AsChannelBase); }
            set { m_oWaveformProviderID = value; }
        }

        /// <summary>
        /// The old attribute name loads into the same waveform provider ID. A string that is not a
        /// GUID makes the Guid constructor throw FormatException.
        /// </summary>
        [XmlAttribute("comtrade-channel-guid")]
        public string OBSOLETE_Guid
        {
            get { return null; }
            set { m_oWaveformProviderID = new Guid(value); }
        }

        /// <summary>
        /// This value is written but the setter discards it, so lookup on load depends on the
        /// provider ID alone.
        /// </summary>
        [XmlAttribute("waveform-provider-type")]
        public string WaveformProviderType
        {
            get { return m_oWaveformProvider == null ? null : m_oWaveformProvider.Type; }
            set { }
        }

        [XmlAttribute("instrument-transformer-id")]
        public Guid InstrumentTransformerID
        {
            get { return GetID(m_oInstrumentTransformer); }
            set { m_oInstrumentTransformerID = value; }
        }

        [XmlIgnore]
        public IWaveformProvider WaveformProvider
        {
            get { return m_oWaveformProvider; }
            set { m_oWaveformProvider = value; }
        }

        [XmlIgnore]
        public InstrumentTransformer InstrumentTransformer
        {
            get { return m_oInstrumentTransformer; }
            set { m_oInstrumentTransformer = value; }
        }

        [XmlIgnore]
        public virtual PriSecConverter PSConverter
        {
            get { return m_oInstrumentTransformer == null ? null : m_oInstrumentTransformer.UnitsConverter; }
        }

        /// <summary>
        /// This is true for a current source that is not a sampled-value source when its own
        /// Config's terminal position is 0 to 2, or 6 to 8 if the passed configuration reports
        /// IsPosition6Convertible. For example, position 7 counts only with that flag set. The
        /// position always comes from this source's Config, not from the argument.
        /// </summary>
        public bool IsLowLevelCurrent(InstrumentConfiguration oConfig)
        {
            return (IsSVSource == false) && IsAnyCurrentSource
                && ((m_oConfig.TerminalPosition >= 0 && m_oConfig.TerminalPosition < 3) 
                   || ((m_oConfig.TerminalPosition >= 6 && m_oConfig.TerminalPosition < 9) && oConfig.IsPosition6Convertible));


        }

        /// <summary>
        /// The context goes to all three formula holders, which must be the same instances that the
        /// XML setters fill.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oConnectionsHi, m_oConnectionsLo, m_oCommonFrequency);
        }
        #endregion Source serializable members

        #region IFormulaOwner Implementation

        /// <summary>
        /// This is the position in the parent test's Sources. EffectiveSourceType passes it to the
        /// test to ask whether a given point needs a transient source.
        /// </summary>
        public int Index
        {
            get  {  return ParentTest.Sources.IndexOf(this); }
        }
        #endregion 

        #region non-serializable members
       
        [XmlIgnore]
        public SourceConfig Config
        {
            get { return m_oConfig; }
            set { m_oConfig = value; }
        }

        SourceConfig m_oConfig = null;

        /// <summary>
        /// Voltage and sampled-value sources get no compensation. Every other source uses
        /// VIPhaseComp from the session preferences.
        /// </summary>
        public double PhaseComp
        {
            get 
            {
                if (IsSVSource || IsVoltageSource)
                    return 0.0;
                else
                    return TestPlanBase.SessionF6Preferences.VIPhaseComp; 
            }
        }

        /// <summary>
        /// When a derived source returns true, configuration lookup is skipped during
        /// deserialization, and EffectiveMaxRange uses MaxSVRange or the requested amplitude.
        /// </summary>
        [XmlIgnore]
        public virtual bool IsSVSource
        {
            get{return false;}
        } 

        public bool IsVoltageSource
        {
            get { return GetSourceType(ChannelID) == ESource.Voltage; }
        }

        public bool IsNonTransientCurrentSource
        {
            get { return GetSourceType(ChannelID) == ESource.Current; }
        }

        public bool IsTransientCurrentSource
        {
            get { return GetSourceType(ChannelID) == ESource.Transient; }
        }

        /// <summary>
        /// Anything that is not a voltage counts, including an empty or unrecognised channel ID
        /// whose type is Undefined.
        /// </summary>
        public bool IsAnyCurrentSource
        {
            get { return !IsVoltageSource; }
        }

        public bool IsDCSource
        {
            get { return ForceDCSource; }
        }

        /// <summary>
        /// Only the first character decides, and the match is case-sensitive: "IA" is Current, "TA"
        /// is Transient, and "va" or an empty string is Undefined.
        /// </summary>
        public static ESource GetSourceType(string sName)
        {
            if (!String.IsNullOrEmpty(sName))
            {

                switch (sName[0])
                {
                    case 'I':
                        return ESource.Current;
                    case 'T':
                        return ESource.Transient;
                    case 'V':
                        return ESource.Voltage;
                }
            }
            return ESource.Undefined;
        }

        /// <summary>
        /// Each list contains "-" entries between groups of IDs. Undefined or any other kind
        /// returns null.
        /// </summary>
        static public string[] GetChannelIDChoices(ESource eSource)
        {
            switch (eSource)
            {
                case ESource.Voltage:
                    return new string[] {"VA", "VB", "VC", "VN", "-", "VR", "VS", "VT", "-",
                        "VP", "VY", "-", "V1", "V2", "V3", "V4", "V5", "V6", "V0"};
                case ESource.Current:
                    return new string[] {"I1", "I2", "I3", "I4", "I5", "I6", "I7", "I8", "I9", "I0", "-", "IA", "IB", "IC", "IN", 
                        "-", "IR", "IS", "IT", "-", "IP", "IY"};
                case ESource.Transient:
                    return new string[] {"T1", "T2", "T3", "T4", "T5", "T6", "T7", "T8", "T9", "T0", "-", "TA", "TB", "TC", "TN", 
                        "-", "TR", "TS", "TT", "-", "TP", "TY"};
            }
            return null;
        }

        /// <summary>
        /// The raw range is scaled to a peak value. AC is multiplied by sqrt 2, DC current is
        /// doubled, and DC voltage is unchanged. If the point is still plain Current rather than
        /// upgraded to Transient, the result is further multiplied by the config's
        /// MaxTransientRange/MaxRange, or by 2 without a config. For example, raw 100 AC current
        /// with no config gives 100 × 1.414 × 2 ≈ 282.8.
        /// </summary>
        public double AdjustRecordedRange(uint iRawRange, int ixPoint, bool bIsDC)
        {
            double dRet = (double)iRawRange;
            if (bIsDC)
            {
                if (!IsVoltageSource)
                    dRet *= 2;
            }
            else
            {
                dRet *= Math.Sqrt(2);
            }

            if (EffectiveSourceType(ixPoint, false) == ESource.Current)
            {
                if (Config != null)
                    dRet *= Config.MaxTransientRange / Config.MaxRange;
                else
                    dRet *= 2.0;
            }

            return dRet;
        }

        /// <summary>
        /// The recorded range is divided by one million and by 32767. For example, a recorded range
        /// of 32,767,000,000 gives a factor of exactly 1.0.
        /// </summary>
        public double RecordingScale
        {
            get { return RecordedRange / (1000 * 1000) / (double)short.MaxValue; }
        }

        public bool HasRecordingData
        {
            get { return m_aiResults != null; }
        }

        #endregion 
      
        #region SerializableBase Implementation
        /// <summary>
        /// A source that is not a sampled-value source casts oParent to TestBase, so it must be
        /// deserialized under a test. A playback parent looks for the waveform provider first among
        /// analog channels and then among generator signals, and the stored ID is cleared either
        /// way. Results taken from the old "r" element replace anything loaded from
        /// recorded-results.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            if (!IsSVSource)
            {
                TestBase oTest = (TestBase)oParent;

                // Backward compatiblity
                m_oConfig = oTest.Configuration == null ? null : oTest.Configuration.FindSourceConfig(ChannelID);
            }

            IPlaybackTest oPBTest = oParent as IPlaybackTest;
            if (oPBTest != null)
            {
                m_oWaveformProvider = oPBTest.FindAnalogChannel(m_oWaveformProviderID) ?? (IWaveformProvider)oPBTest.SignalGenerator.FindSignal(m_oWaveformProviderID);
                m_oWaveformProviderID = Guid.Empty;
            }

            if (m_aiTmpResults != null)
            {
                m_aiResults = m_aiTmpResults;
                m_aiTmpResults = null;
            }
        }
        #endregion

        /// <summary>
        /// The stored transformer ID is cleared after lookup. If no transformer matches, a voltage
        /// source gets the relay's default VT and every other kind gets the default CT.
        /// </summary>
        internal virtual void HookupToRelay(Relay oRelay)
        {
            m_oInstrumentTransformer = oRelay.FindTransformer(m_oInstrumentTransformerID);
            m_oInstrumentTransformerID = Guid.Empty;
            if (m_oInstrumentTransformer == null)
                m_oInstrumentTransformer = IsVoltageSource ? (InstrumentTransformer)oRelay.DefaultVT : oRelay.DefaultCT;
        }

        /// <summary>
        /// Each formula holder is replaced with a fresh one and then filled through the CopyFrom
        /// setter, so the clone does not share holders with the original. Recorded samples are
        /// copied as a new array for the same reason.
        /// </summary>
        public override object Clone()
        {
            Source oRet = (Source)base.Clone();
            oRet.m_oConnectionsHi = new FormulaHolder<string>();
            oRet.ConnectionsHI = ConnectionsHI;             // Can't handle this through XML

            oRet.m_oConnectionsLo = new FormulaHolder<string>();
            oRet.ConnectionsLO = ConnectionsLO;

            oRet.m_oCommonFrequency = new FormulaHolder<double>();
            oRet.CommonFrequency = CommonFrequency;

            
            if (m_aiResults != null)
                oRet.m_aiResults = (int[])m_aiResults.Clone();
            return oRet;
        }

        /// <summary>
        /// The second character of the channel ID, uppercased, is compared with the first character
        /// of each phase symbol preference. For example, "vb" with PhaseSymbol_B "B" gives colour
        /// index 1. IDs shorter than two characters get index 3, and unmatched ones get index 2.
        /// </summary>
        public void SetDefaultSourceColor(SessionPreferences oPref)
        {
            if (ChannelID == null || ChannelID.Length < 2)
                DefaultColor = s_aPHASE_COLOR[3];
            else
            {
                char chChannel = Char.ToUpper(ChannelID[1]);
                if (oPref.PhaseSymbol_A[0] == chChannel)
                    DefaultColor = s_aPHASE_COLOR[0];
                else if (oPref.PhaseSymbol_B[0] == chChannel)
                    DefaultColor = s_aPHASE_COLOR[1];
                else
                    DefaultColor = s_aPHASE_COLOR[2];
            }
        }

        /// <summary>
        /// Only the channel ID, the DC and highest-range flags and the current frequency value are
        /// compared. Connections, transformers and recordings do not affect the result.
        /// </summary>
        internal bool EqualTestConditions(Source oOther)
        {
            if (ChannelID != oOther.ChannelID)
                return false;

            if (ForceDCSource != oOther.ForceDCSource)
                return false;

            if (UseHighestRange != oOther.UseHighestRange)
                return false;

            if (CommonFrequency.CurrentValue != oOther.CommonFrequency.CurrentValue)
                return false;

            return true;
        }

        /// <summary>
        /// Only a Current channel can be upgraded to Transient. This happens when the test forces
        /// transient, or when auto-upgrade is on and either bMax is set or the test reports that
        /// this source needs transient at ixPoint. Voltage and Transient channels are returned
        /// unchanged.
        /// </summary>
        public ESource EffectiveSourceType(int ixPoint, bool bMax)
        {
            ESource eType = GetSourceType(ChannelID);
            if (eType == ESource.Current)
            {
                if (ParentTest.ForceTransient
                    || (ParentTest.AutoUpgradeToTransient && (bMax || ParentTest.RequiresTransientSource(Index, ixPoint))))
                    eType = ESource.Transient;
            }
            return eType;
        }

        /// <summary>
        /// When the source is upgraded, the first letter is replaced with "T". For example, "I3"
        /// becomes "T3" at a point that needs transient.
        /// </summary>
        internal string EffectiveChannelID(int ixPoint)
        {
            string sChannel = ChannelID;
            if (EffectiveSourceType(ixPoint, false) == ESource.Transient)
                sChannel = "T" + sChannel.Substring(1);
            return sChannel;
        }

        /// <summary>
        /// For a sampled-value source, an infinite amplitude returns MaxSVRange and any other
        /// amplitude is returned as is. Otherwise an infinite amplitude is passed on as bMax, so
        /// auto-upgrade always chooses transient. A low-level current never counts as enhanced. For
        /// configs that are not convertible, the ratio is 35/30 when the amplifiers are enhanced
        /// but enhanced ratings are not allowed, 30/35 in the reverse case, and 1 when both agree.
        /// </summary>
        public double EffectiveMaxRange(int ixPoint, double dRequiredAmplitude, InstrumentConfiguration oConfig)
        {
            if (IsSVSource)
            {
                if (double.IsPositiveInfinity(dRequiredAmplitude))
                    return MaxSVRange;
                else
                    return dRequiredAmplitude;
            }
            bool bTransient = EffectiveSourceType(ixPoint, double.IsPositiveInfinity(dRequiredAmplitude)) == ESource.Transient;
            RunnableTestBase oRTest = (RunnableTestBase)ParentTest;
            bool bEnhanced = !IsLowLevelCurrent(oConfig) && oRTest.InstrumentHasEnhancedAmplifiers();

            double dRatio = 1.0;
            if (!Config.IsConvertible)
            {
                bool bAllowEnhanced = oRTest.Configuration.AllowEnhancedRatings;
                if (bEnhanced && !bAllowEnhanced)
                    dRatio = 1.0 / 0.8571428571428571;		// 35/30
                else if (!bEnhanced && bAllowEnhanced)
                    dRatio = 0.8571428571428571;		    // 30/35
            }
            return Config.SelectedRangeAmplitude(bTransient, dRequiredAmplitude, dRatio);
        }

        /// <summary>
        /// The result depends only on the channel ID's "T" prefix, not on the argument.
        /// </summary>
        public bool UseTransient(bool bIs6300)
        {
            return IsTransientCurrentSource;
        }

        /// <summary>
        /// The base getter throws. EffectiveMaxRange reads it only when IsSVSource is true, so it
        /// matters only in derived sources that override both members.
        /// </summary>
        public virtual double MaxSVRange
        {
            get { throw new Exception("Should not be called"); }
        }

        public UnitsConverterBase Converter
        {
            get { return PSConverter;  }
        }
    }
    #endregion class Source

    #region class OBS_PlaybackSource (Obsolete)
    /// <summary>
    /// Adds no members and behaves exactly like Source.
    /// </summary>
    public class OBS_PlaybackSource : Source
    {

    }
    #endregion 
}
