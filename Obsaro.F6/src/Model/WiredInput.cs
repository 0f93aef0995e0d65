/*
 * Holds one wired input channel as an XML-serializable model: its input type, legacy COMTRADE
 * recording settings, digital and analog recording results, two calibration points and a channel
 * ratio. Digital results live in memory as a bool array and are written as run-length encoded
 * ints. Analog results live as ints and are written as bytes, while a legacy "a" element is only
 * read, into a temporary field. PostProcessDeserialization must run after loading: it fills in a
 * missing recorded range and moves the legacy analog data into AnalogResults.
 * GetProbeScaleAndOffset combines the analog range, the fixed scale factors and the two
 * calibration points into a linear map from counts to units.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    #region enum EWiredInput
    /// <summary>
    /// The XmlEnum names are the saved text, so renaming them breaks existing files.
    /// </summary>
    [XmlRoot(ElementName = "wired-input-type", Namespace="")]
    public enum EWiredInput
    {
        [XmlEnum("not-defined")]
        NotDefined,
        /// <summary>
        /// Undefined shares NotDefined's value, so the two compare equal and cannot be told apart
        /// once stored.
        /// </summary>
        Undefined = NotDefined,
        [XmlEnum("contact")]
        Contact,
        [XmlEnum("potential-1.5v")]
        Potential1dot5,
        [XmlEnum("potential-15v")]
        Potential15,
        /// <summary>
        /// Members from here down carry no XmlEnum attribute, so XmlSerializer writes their member
        /// names as the text.
        /// </summary>
        Contactless,
        Contactless100,
        IRIG,
        Isolated,
        None,
        Range300,
        Range72,
        Unknown
    };
    #endregion

    #region Class WiredInput

    public class WiredInput : WiredChannelBase
    {
        #region serializable members
        /// <summary>
        /// The NotDefined default matches no case in DetermineSenseContact, so such an input falls
        /// back to OpenClose.
        /// </summary>
        EWiredInput m_eInputType = EWiredInput.NotDefined;
        [XmlAttribute("input-type")]
        public EWiredInput InputType
        {
            get { return m_eInputType; }
            set { m_eInputType = value; }
        }
        #endregion serializable members

        #region COMTRADE related LGacy serializable members
        bool m_bAnalogRecordingEnabled = false;
        [XmlAttribute("analog-recording-enabled")]
        public bool AnalogRecordingEnabled
        {
            get { return m_bAnalogRecordingEnabled; }
            set { m_bAnalogRecordingEnabled = value; }
        }

        bool m_bDigitalRecordingEnabled = false;
        [XmlAttribute("digital-recording-enabled")]
        public bool DigitalRecordingEnabled
        {
            get { return m_bDigitalRecordingEnabled; }
            set { m_bDigitalRecordingEnabled = value; }
        }

        /// <summary>
        /// The MV250 default gives a RecordingRange of 0.25 and triggers the extra factor of 1000
        /// in GetProbeScaleAndOffset.
        /// </summary>
        EAnalogRange m_eAnalogRecordingRange = EAnalogRange.MV250;
        [XmlAttribute("analog-recording-range")]
        public EAnalogRange AnalogRecordingRange
        {
            get { return m_eAnalogRecordingRange; }
            set { m_eAnalogRecordingRange = value; }
        }

        /// <summary>
        /// Legacy text "OffOpen" and "OnClose" maps to Zero and One; any other text must be an enum
        /// member name or Enum.Parse throws.
        /// </summary>
        private Obsaro.F6.Model.Comtrade.ENormalState m_eNormalState = Obsaro.F6.Model.Comtrade.ENormalState.Zero;
        [XmlAttribute("comtrade-digital-channel-normal-state")]
        public string XML_NormalDigitalState
        {
            // The getter writes the enum member name, never the legacy text, so a file read with
            // "OffOpen" is saved back as "Zero".
            get { return m_eNormalState.ToString(); }
            set
            {
                if (value == "OffOpen")
                    m_eNormalState = Obsaro.F6.Model.Comtrade.ENormalState.Zero;
                else if (value == "OnClose")
                    m_eNormalState = Obsaro.F6.Model.Comtrade.ENormalState.One;
                else
                    m_eNormalState = (Obsaro.F6.Model.Comtrade.ENormalState)Enum.Parse(typeof(Obsaro.F6.Model.Comtrade.ENormalState), value);
            }
        }

        [XmlIgnore]
        public Obsaro.F6.Model.Comtrade.ENormalState NormalDigitalState
        {
            get { return m_eNormalState; }
            set { m_eNormalState = value; }
        }

        private Obsaro.F6.Model.Comtrade.EChannelPS m_eChannelPS = Obsaro.F6.Model.Comtrade.EChannelPS.Secondary;
        [XmlAttribute("comtrade-analog-channel-primary-secondary")]
        public Obsaro.F6.Model.Comtrade.EChannelPS ChannelPS
        {
            get { return m_eChannelPS; }
            set { m_eChannelPS = value; }
        }


        #endregion
        #region Recording serializable members
        /// <summary>
        /// Null means there is no digital recording; HasDigitalRecordingData tests exactly this.
        /// </summary>
        bool[] m_abResults;
        [XmlIgnore]
        public bool[] DigitalResults
        {
            get { return m_abResults; }
            set { m_abResults = value; }
        }

        int[] m_aiResults;
        /// <summary>
        /// Holds the legacy "a" element only until PostProcessDeserialization moves it into
        /// m_aiResults and clears it.
        /// </summary>
        int[] m_aiTmpResults;
        [XmlElement("d")]
        public int[] CompressedDigitalResults
        {
            // Digital samples are stored run-length encoded.
            get { return DigitalRunLengthEncode(m_abResults); }
            // A set replaces the whole bool array with the decoded result, so XML is the only way
            // the compressed form reaches memory.
            set { m_abResults = DigitalRunLengthDecode(value); }
        }

        /// <summary>
        /// Legacy analog results, read only and moved into AnalogResults after load.
        /// </summary>
        [XmlElement("a")]
        public int[] OBS_AnalogResults
        {
            // Returning null means nothing is written under "a" on save; only reading fills the
            // temporary field.
            get { return null; }
            set { m_aiTmpResults = value; }
        }

        [XmlIgnore]
        public int[] AnalogResults
        {
            get { return m_aiResults; }
            set { m_aiResults = value; }
        }

        [XmlElement("analog-results")]
        public byte[] XML_Results
        {
            // Analog counts are saved as a byte array through the helper and rebuilt into ints on
            // load.
            get { return CysaRo.Util.ByteArrayHelper.ToByteArray(m_aiResults); }
            set { m_aiResults = CysaRo.Util.ByteArrayHelper.FromByteArray(value); }
        }

        [XmlElement("high-scale-point")]
        public CalibrationPoint HighReference
        {
            get { return m_oHighReference; }
            set { m_oHighReference = value; }
        }

        [XmlElement("low-scale-point")]
        public CalibrationPoint LowReference
        {
            get { return m_oLowReference; }
            set { m_oLowReference = value; }
        }

        #region internal
        /// <summary>
        /// Defaults give an identity calibration, 0 to 0 and 1 to 1.
        /// </summary>
        CalibrationPoint m_oLowReference = new CalibrationPoint(0.0, 0.0);
        /// <summary>
        /// The ordering (low, then high) matters only for naming: GetProbeScaleAndOffset uses
        /// LowReference as the anchor for the offset.
        /// </summary>
        CalibrationPoint m_oHighReference = new CalibrationPoint(1.0, 1.0);
        #endregion internal

        /// <summary>
        /// A file with the old "vt-ct-ratio" element loads it as the channel ratio; the getter
        /// returns null, so only "channel-ratio" is written back.
        /// </summary>
        [XmlElement("vt-ct-ratio")]
        public ChannelRatio OBS_VtCtRatio
        {
            get { return null; }
            set { m_oChannelRatio = value; }
        }

        ChannelRatio m_oChannelRatio = new ChannelRatio();
        [XmlElement("channel-ratio")]
        public ChannelRatio ChannelRatio
        {
            get { return m_oChannelRatio; }
            set { m_oChannelRatio = value; }
        }

        string m_sUnits = "V";
        [XmlAttribute("units")]
        public string Units
        {
            get { return m_sUnits; }
            set { m_sUnits = value; }
        }
        #endregion serializable members

        #region Recording fields
        /// <summary>
        /// Zero marks the range as not set; PostProcessDeserialization replaces it when analog data
        /// is present.
        /// </summary>
        double m_dRecordedRange = 0;
        [XmlAttribute("recorded-range")]
        public double RecordedRange
        {
            get { return m_dRecordedRange; }
            set { m_dRecordedRange = value; }
        }
        #endregion

        public int Index
        {
            // Needs ParentTest to be set; the index is this input's position in that test's
            // WiredInputs.
            get { return ParentTest.WiredInputs.IndexOf(this); }
        }

        public bool HasDigitalRecordingData
        {
            get { return m_abResults != null; }
        }

        public bool HasAnalogRecordingData
        {
            get { return m_aiResults != null; }
        }

        /// <summary>
        /// Worked example for V25: 25 / 32767 ≈ 0.00076296, times √2 ≈ 0.0010790, times 1.083 ≈
        /// 0.0011685 volts per count.
        /// </summary>
        public double RecordingScale
        {
            // Counts to volts for the selected analog range, with a sqrt 2 peak factor and a 1.083
            // scale; an unknown range gives zero.
            get { return RecordingRange / (double)short.MaxValue * Math.Sqrt(2.0)*1.083; }
        }

        /// <summary>
        /// Ranges not listed in the switch give 0.0, which also makes RecordingScale zero.
        /// </summary>
        public double RecordingRange
        {
            get
            {
                double dRange = 0.0;
                switch (AnalogRecordingRange)
                {
                    case EAnalogRange.MV250:
                        dRange = 0.25;
                        break;
                    case EAnalogRange.V2dot5:
                        dRange = 2.5;
                        break;
                    case EAnalogRange.V25:
                        dRange = 25.0;
                        break;
                    case EAnalogRange.V250:
                        dRange = 250.0;
                        break;
                }
                return dRange;
            }
        }

        /// <summary>
        /// Builds a linear map from raw counts to probe units through the two calibration points.
        /// Equal Output values in the two points divide by zero. The 250 mV range is scaled by
        /// 1000.
        /// </summary>
        public void GetProbeScaleAndOffset(out double dScale, out double dOffset)
        {
            // Example with V25 (s ≈ 0.0011685), Low (Output 0.1, Input 0) and High (Output 1.1,
            // Input 100): offset = −0.1 / s ≈ −85.58 counts; scale = s × 100 / 1.0 ≈ 0.11685;
            // offset × scale ≈ −10, plus 0 gives −10. So a reading is counts × 0.11685 − 10. A
            // count of 85.58 (0.1 V) maps to 0, and 941.4 (1.1 V) maps to 100.
            dScale = RecordingScale;
            // Dividing the low output by volts per count gives this intermediate offset in counts,
            // not in units.
            dOffset = (-LowReference.Output / dScale);
            dScale *= (HighReference.Input - LowReference.Input);
            dScale /= (HighReference.Output - LowReference.Output);
            if (AnalogRecordingRange == EAnalogRange.MV250)
            {
                // The offset is divided by the same 1000, and this cancels when the offset is
                // multiplied by the scale below, so only the per-count scale grows by 1000.
                dScale *= 1000.0;
                dOffset /= 1000.0;
            }
            // The offset is turned back into units only after the final scale is known.
            dOffset *= dScale;
            dOffset += LowReference.Input;
        }

        public static bool CanRecordDigital(string sChannelID)
        {
            // Channels starting with 'G' cannot be recorded; an empty ID throws on the index.
            return (sChannelID[0] != 'G') && AIMSetChannels.CanRecordDigitalChannel(AsIndex(sChannelID));
        }

        /// <summary>
        /// Applies the same 'G' rule and empty-ID behavior as CanRecordDigital, but checks analog
        /// capability.
        /// </summary>
        public static bool CanRecordAnalog(string sChannelID)
        {
            return (sChannelID[0] != 'G') && AIMSetChannels.CanRecordAnalogChannel(AsIndex(sChannelID));
        }

        /// <summary>
        /// Chooses the sense mode from both the input type and the trigger event; Potential15 gets
        /// the 15V-suffixed members, Potential1dot5 gets the plain On/Off ones.
        /// </summary>
        public EPtSenseContact DetermineSenseContact(ETriggerEvent eEvent)
        {

            switch (m_eInputType)
            {
                case EWiredInput.Contact:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            return EPtSenseContact.OpenClose;
                        case ETriggerEvent.OnClose_OffOpen:
                            return EPtSenseContact.CloseOpen;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            return EPtSenseContact.OpenCloseOpen;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            return EPtSenseContact.CloseOpenClose;
                    }
                    break;
                case EWiredInput.Potential15:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            return EPtSenseContact.OffOn15V;
                        case ETriggerEvent.OnClose_OffOpen:
                            return EPtSenseContact.OnOff15V;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            return EPtSenseContact.OffOnOff15V;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            return EPtSenseContact.OnOffOn15V;

                    } break;
                case EWiredInput.Potential1dot5:
                    switch (eEvent)
                    {
                        case ETriggerEvent.OffOpen_OnClose:
                            return EPtSenseContact.OffOn;
                        case ETriggerEvent.OnClose_OffOpen:
                            return EPtSenseContact.OnOff;
                        case ETriggerEvent.OffOpen_OnClose_OffOpen:
                            return EPtSenseContact.OffOnOff;
                        case ETriggerEvent.OnClose_OffOpen_OnClose:
                            return EPtSenseContact.OnOffOn;

                    } break;
            }


            // Unknown input types or events fall back to a plain contact.
            return EPtSenseContact.OpenClose;
        }

        #region SerializableBase Implementation
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            // Base processing runs first, and the range check comes before the move because it
            // also looks at the temporary legacy array.
            base.PostProcessDeserialization(oRoot, oParent);
            // Older files have no recorded range, so the current setting stands in when data
            // exists, in the current element or in the legacy one moved in below.
            if ((HasAnalogRecordingData || m_aiTmpResults != null) && m_dRecordedRange == 0.0)
            {
                m_dRecordedRange = RecordingRange;
            }

            // If a file has both analog elements, the legacy one overwrites the data read from
            // "analog-results".
            if (m_aiTmpResults != null)
            {
                m_aiResults = m_aiTmpResults;
                m_aiTmpResults = null;
            }
            
        }
        #endregion

        /// <summary>
        /// Compares only the normal digital state and the input type; recording settings,
        /// calibration, ratio and results are ignored. A null oOther throws.
        /// </summary>
        internal bool EqualTestConditions(WiredInput oOther)
        {
            if (NormalDigitalState != oOther.NormalDigitalState)
                return false;

            if (InputType != oOther.InputType)
                return false;

            return true;
        }

        /// <summary>
        /// After the base clone, the calibration points and channel ratio are replaced with copies,
        /// so editing them on the clone leaves this instance unchanged.
        /// </summary>
        public override object Clone()
        {
            WiredInput oRet = (WiredInput)base.Clone();
            oRet.m_oLowReference = (CalibrationPoint)m_oLowReference.Clone();
            oRet.m_oHighReference = (CalibrationPoint)m_oHighReference.Clone();
            oRet.m_oChannelRatio = (ChannelRatio)m_oChannelRatio.Clone();
            return oRet;
        }
    }
    #endregion Class WiredInput

    #region Class ChannelRatio
    /// <summary>
    /// Defaults to a 1:1 primary to secondary ratio, both through the field initializers and
    /// through the parameterless constructor.
    /// </summary>
    public class ChannelRatio : ICloneable
    {
        double m_decPri = 1.0;
        [XmlAttribute("primary")]
        public double Primary
        {
            get { return m_decPri; }
            set { m_decPri = value; }
        }

        double m_decSec = 1.0;
        [XmlAttribute("secondary")]
        public double Secondary
        {
            get { return m_decSec; }
            set { m_decSec = value; }
        }

        public ChannelRatio()
            : this(1.0, 1.0)
        {
        }

        public ChannelRatio(double d1, double d2)
        {
            m_decPri = d1;
            m_decSec = d2;
        }

        #region ICloneable Members

        public object Clone()
        {
            // Both members are doubles, so the memberwise copy shares nothing with the original.
            return MemberwiseClone();
        }

        #endregion
    }
    #endregion Class ChannelRatio

    #region Class CalibrationPoint
    /// <summary>
    /// Pairs a sensor Output value with the Input value it stands for; two of these define the
    /// linear calibration in GetProbeScaleAndOffset.
    /// </summary>
    public class CalibrationPoint : ICloneable
    {
        double m_decOutput;
        [XmlAttribute("output-value")]
        public double Output
        {
            get { return m_decOutput; }
            set { m_decOutput = value; }
        }

        double m_decInput;
        [XmlAttribute("input-value")]
        public double Input
        {
            get { return m_decInput; }
            set { m_decInput = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; both values stay 0.0 until the
        /// attributes are read.
        /// </summary>
        public CalibrationPoint()
        {
        }

        /// <summary>
        /// The first argument becomes Output and the second becomes Input, so new
        /// CalibrationPoint(1.0, 1.0) maps an output of 1 to an input of 1.
        /// </summary>
        public CalibrationPoint(double decSensor, double decValue)
        {
            m_decOutput = decSensor;
            m_decInput = decValue;
        }

        #region ICloneable Members

        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
    #endregion Class CalibrationPoint
}
