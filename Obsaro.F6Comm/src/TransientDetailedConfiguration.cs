using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Configure the logic memory (C or e2) and waveform memory (C only) in preparation for
	/// running a transient test. The test can be sent transient configuration first
	/// or it can be sent the source parameters first. In the former case, the transient will be queued and
	/// source parameters set after that when they are received. Generally, all aspects of the transient
	/// test will be queued in the instrument until a run command is received.
	///
	/// This command can also create quasi-steady transient tests which can be run for an indefinite
	/// time (manually ended by the test engineer). The amount of detail in the logic memory configuration
	/// decreases and users are encouraged to use the DetailedConfiguration protocol for creating these
	/// tests. In general, use of this protocol is preferred and this protocol is maintained for more
	/// complex test files.
	/// </summary>
	public class TransientDetailedConfiguration : F6ProtocolBase
	{
		/// <summary>
		/// Name of the file as specified by user during saving of the file. If shorter than 64 characters,
		/// the string will be padded at the end with spaces to be 64 characters in length.
		/// </summary>
        public string TestName;

		/// <summary>
		/// How is the battery applied to the device under test.
		/// </summary>
		public EBatteryAmplitude BatteryAmplitude;

		/// <summary>
		/// How much battery control is required during the test.
		/// </summary>
		public EBatteryState BatteryState;

		/// <summary>
		/// Indicates the starting sample number to begin the test from. This can be used to resume 
        /// a transient test. The maximum number of the samples for this is 16005 for F6T.
		/// </summary>
		public uint StartSample;

		/// <summary>
		/// Indicates the number of samples to run to complete the entire test.
		/// </summary>
        public uint NumberOfSamplesToRun;

		/// <summary>
		/// In which mode does the test run. When transmitting a value of PT_MODE_WAVEFORM or
		/// PT_MODE_HYBRID_WAV, the waveform must be transfered to the device using the FileLoadXXX
		/// set of protocols which were designed specifically for this purpose for increased efficiency.
		/// </summary>
        public ETrMode TrMode;
		
		/// <summary>
		/// This is the timer resolution for the transient. It's value may be 1, 2, 5, 10, 20, 50,
		/// 100 or 200 microseconds.
		/// </summary>
		public uint SampleRate;

		/// <summary>
		/// If filtering is to be applied this is the filter frequency in hertz. The
		/// filter frequency can range from 200 to 500 times the sample rate depending on the chosen filter
		/// type.
		/// </summary>
		public uint FilterFrequency;

		/// <summary>
		/// Use the filter specified to reduce the AC ripple in the test. Applies to current source only.
		/// </summary>
		public EFilterType FilterType;

        /// <summary>
        /// List of timer indices which are triggered by the timer indexed by timer number.
        /// </summary>
        public List<TrTimerCfg> Timers = new List<TrTimerCfg>();

        /// <summary>
        /// Array of configurations for the source during this transient run.
        /// </summary>
        public List<TrDetailedSrcCfg> SourceConfigurations = new List<TrDetailedSrcCfg>();

        /// <summary>
        /// List of output states to set.
        /// </summary>
        public List<TrLogicOutState> LogicOutStates = new List<TrLogicOutState>();

        public ETrConfigError Error;
		
		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.TransientDetailedConfiguration;
			}
		}

		/// <summary>
		/// Each list is sent as a count followed by its items, so the counts are always taken from
		/// the lists at send time.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			// TimerCount and SourceCount are written as signed shorts, but LogicOutStateCount is
			// written as an unsigned short; the widths must stay as they are to match the wire
			// format.
			oSerializer.ByteSerializeAllNamed(
                "TestName", oSerializer.PadString(TestName, 64),
                "BatteryAmplitude", BatteryAmplitude,
                "BatteryState", BatteryState,
                "StartSample", StartSample,
                "NumberOfSamplesToRun", NumberOfSamplesToRun,
                "TrMode", TrMode,
                "SampleRate", SampleRate,
                "FilterFrequency", FilterFrequency,
                "FilterType", FilterType,
                "TimerCount", (short)Timers.Count,
                "Timers", Timers,
                "SourceCount", (short)SourceConfigurations.Count, 
                "Sources", SourceConfigurations,
                "LogicOutStateCount", (ushort)LogicOutStates.Count,
                "LogicOutStates", LogicOutStates
                );
		}

		/// <summary>
		/// The reply holds only a short configuration error code.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    Error = oSerializer.ByteDeserializeShortEnum<ETrConfigError>("Error");
		}
	}

    /// <summary>
    /// One timer entry in a transient configuration, written in the order label, contact, start
    /// sample, enable state.
    /// </summary>
    public class TrTimerCfg : ProtocolRequestFragment
    {
        /// <summary>
        /// The source that is used to detect this sense contact. This specifies the front panel
        /// label for the source, typically, "Ix" or "Vx".
        /// </summary>
        public string TimerLabel;

        /// <summary>
        /// Defines when the contact is to be detected.
        /// </summary>
        public EPtSenseContact SenseContact;

        /// <summary>
        /// Specifies the beginning of the timer activation in samples.
        /// </summary>
        public uint StartSample;

        /// <summary>
        /// State to set timer index to upon time out.
        /// </summary>
        public ushort TimerEnableState;

        /// <summary>
        /// TimerLabel is padded to 4 characters, so a longer label is not allowed here.
        /// </summary>
        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "TimerLabel", oSerializer.PadString(TimerLabel, 4),
                "SenseContact", SenseContact,
                "StartSample", StartSample,
                "TimerEnableState", TimerEnableState
                );
        }
    }

    /// <summary>
    /// One source entry in a transient configuration. FrontPanelLabel is padded to 4 characters.
    /// </summary>
    public class TrDetailedSrcCfg : ProtocolRequestFragment
    {
        /// <summary>
        /// The source to apply the battery to. This specifies the front panel label for
        /// the source, typically, "Ix" or "Vx". Note that no other polarity related
        /// information is supplied. To select polarity, one must specify the source to
        /// have positive or negative polarity.
        ///
        /// To specify steady state current sources, use the FrontPanelLabel of "IL1",
        /// "IL2", "IA1", "IA2", "IP1", "IP2", and "IS" and specify the amplitude where
        /// 1 = the current indicated and -1 = the negative polarity of the current indicated.
        /// </summary>
        public string FrontPanelLabel;

        /// <summary>
        /// The expected range of the signal to apply. This is used to detect if the
        /// desired value is set and to calculate resulting errors in the sensing contacts.
        /// </summary>
        public int Range;

        /// <summary>
        /// Specify if the range and source amplitude are expected to be given in AC or DC.
        /// This is only significant for the physical voltage sources which have programmable
        /// AC or DC ranges and amplitude settings.
        /// </summary>
        public EPtRangeAcDc RangeAcDc;

        /// <summary>
        /// Specify the amplitude to output. The amplitude should be in percentage of range.
        /// If the instrument can not see the signal it will indicate an error.
        /// </summary>
        public int Amplitude;
        
        /// <summary>
        /// Amplitude is sent as a signed int, so a negative value selects reverse polarity, as the
        /// label notes describe.
        /// </summary>
        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
                "Range", Range,
                "RangeAcDc", RangeAcDc,
                "Amplitude", Amplitude
                );
        }
    }

    /// <summary>
    /// One logic output entry: a 4-character output label followed by its on or off state.
    /// </summary>
    public class TrLogicOutState : ProtocolRequestFragment
    {
        /// <summary>
        /// Name of the output state to control. This string is case insensitive but is padded
        /// to 4 bytes. This is the name used on the rear panel of the instrument next to each
        /// output relay, typically OUT1, OUT2 . . . In some cases a given output relay has both
        /// a normal output state name (OUT1) and another special output state name
        /// (example PRT1 or PORT1) which always corresponds to the normal output state name. In such
        /// cases either output state name should control the given output relay.
        /// </summary>
        public string LogicOutLabel;

        /// <summary>
        /// Set output steady state on/off.
        /// </summary>
        public bool Mode;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "LogicOutLabel", oSerializer.PadString(LogicOutLabel, 4),
                "Mode", Mode
                );
        }
    }


}
