using System.Collections.Generic;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Configure the system to perform the indicated test with the parameters in the structure.
	/// This will store the settings in Protest for subsequent application when the StartTest or
	/// StartTestStage command is issued. This command is used by TIO as a part of the TIOIO
	/// protocol to run the system in TIO mode. Since TIO mode requires slightly different
	/// sense configurations, the system may return warning messages when an attempt to run a given
	/// setup is made - for example, if a metering source has no sense contact and no sense delay set,
	/// then there is no indication the system is settled, so this source will never trigger the
	/// TIO state to advance. This function needs to return parameter warnings indicating that this
	/// configuration is possible even if the TIO is unhappy about the configuration (which should
	/// never happen because the TIO should be using the same error checking tables 1.12F).
	/// </summary>
	public class ProtestDetailedConfiguration : F6ProtocolBase
	{
		/// <summary>
		/// The device under test's base frequency in hertz. Typically this will be 50 or 60 hertz in
		/// the US but may be 16.7 or 25 on different systems.
		/// </summary>
		public uint BaseFrequency;

		/// <summary>
		/// Describes the frequency of the alternate waveform on a source enabled for that operation.
		/// </summary>
		public uint AlternateFrequency;

		/// <summary>
		/// Do any of the sources have power applied to them.
		/// </summary>
		public EBatteryAmplitude BatteryAmplitude;

		/// <summary>
		/// In steady relay tests it may be necessary to apply battery power to get the source to
		/// stay on. What is the best way to do that.
		/// </summary>
		public EBatteryState BatteryState;

		/// <summary>
		/// MaskValue to determine which of the logic outputs are to be set to a specific value
		/// at the beginning of this test. (1 = change from default value, 0 = leave alone. Thus
		/// passing 2 will change the value of the second bit, passing 9 will change the bits in
		/// positions 0 and 3 (the value 8+1).
		/// </summary>
		public short LogicOutMask;

		/// <summary>
		/// Define any metering source on which to sense current, voltage, or # of contacts will
		/// be closing based on power or power factor.
		/// </summary>
		public EPtSenseContact SenseContact;

		/// <summary>
		/// Define any metering source to use in determining when circuit breakers will be sent
		/// a close output or a trip output. The string is padded on the right with spaces to be 4
		/// characters in length.
		/// </summary>
		public string SenseSource = string.Empty;

		/// <summary>
		/// Tries to settle tests by this amount of time after all sources have reached their
		/// settling amplitudes and phases.
		/// </summary>
		public long SenseDelay;

		/// <summary>
		/// How long to monitor the sense closed once it has settled.
		/// </summary>
		public long SenseDuration;

        /// <summary>
        /// List of timers included with this test.
        /// </summary>
        public List<PtTimerCfg> Timers = new List<PtTimerCfg>();

        /// <summary>
        /// List of configuration descriptions for each of the sources that are driven in the test.
        /// </summary>
        public List<PtDetailedSrcCfg> SourceConfigurations = new List<PtDetailedSrcCfg>();

        /// <summary>
        /// Detailed information about the frequency limits which the test can be run over.
        /// </summary>
        public PtFreqLimits FreqLimits = new PtFreqLimits();

		/// <summary>
		/// Any additional configuration errors which occur during a call to ProtestDetailedConfiguration.
		/// </summary>
		public EPtDetailedCfgError DetailedCfgError;

		/// <summary>
		/// If the test configuration is indicating an error to a specific source this string value
		/// will indicate the name the source (front panel label as per 1.12F)
		/// </summary>
		public string SrcCfgErrorName;
		
		/// <summary>
		/// This will be set by the tests runnning in the WorldsLongestTestPlan that wish to place the device
		/// in a state where it's response to overcurrents indicates the value of the second harmonic being fed
		/// into it. Other such output states will be defined in the future. Values above 900 indicate the ASCII
		/// code for that external port.
		/// </summary>
		public short HiHarmonic;

        /// <summary>
        /// Array of response information corresponding to the SrcConfigCount SourceConfigurations transmitted as
        /// part of this message. Contains any information normally displayed in the upper left hand portion
        /// of the Protest main window re value and phase.
        /// </summary>
        public PtSrcCfgRsp[] SrcCfgRsps;

        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.ProtestDetailedConfiguration;
            }
        }

        /// <summary>
        /// The counts are written as unsigned shorts taken from the lists at send time.
        /// IsTimerMacro comes last and defaults to false.
        /// </summary>
        override protected void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "BaseFrequency", BaseFrequency,
                "AlternateFrequency", AlternateFrequency,
                "BatteryAmplitude", BatteryAmplitude,
                "BatteryState", BatteryState,
                "LogicOutMask", LogicOutMask,
                "SenseContact", SenseContact,
                "SenseSource", oSerializer.PadString(SenseSource, 4),
                "SenseDelay", SenseDelay,
                "SenseDuration", SenseDuration,
                "TimerCount", (ushort)Timers.Count,
                "Timers", Timers,
                "SourceConfigurationCount", (ushort)SourceConfigurations.Count,
                "SourceConfigurations", SourceConfigurations,
                "IsTimerMacro", IsTimerMacro
                );
        }
        public bool IsTimerMacro = false;

        override protected void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The reply order is: error, 4-character source name, frequency limits, harmonic
            // value, then the source responses.
            DetailedCfgError = oSerializer.ByteDeserializeShortEnum<EPtDetailedCfgError>("DetailedCfgError");
            SrcCfgErrorName = oSerializer.ByteDeserializeString("SrcCfgErrorName", 4);
            // FreqLimits reads three uints in place, so it must come before HiHarmonic.
            FreqLimits.ByteDeserialize(oSerializer);
            HiHarmonic = oSerializer.ByteDeserializeShort("HiHarmonic");
            SrcCfgRsps = oSerializer.ByteDeserializeArray<PtSrcCfgRsp>("SrcCfgRsps");
        }
    }

    /// <summary>
    /// One timer entry for the detailed configuration, made of a 4-character sense source, an
    /// enable state and a contact.
    /// </summary>
    public class PtTimerCfg : ProtocolRequestFragment
    {
        public string SenseSource;
        public short EnableState;
        public EPtSenseContact SenseContact;

        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "SenseSource", oSerializer.PadString(SenseSource, 4),
                "EnableState", EnableState,
                "SenseContact", SenseContact
                );
        }

    }

    public class PtDetailedSrcCfg : ProtocolRequestFragment
    {
        /// <summary>
        /// The source that is used to detect this sense contact. This specifies the front panel
        /// label for the source, typically, "Ix" or "Vx".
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
        /// Specify if the Frequency in ProtestDetailedConfiguration should be applied to
        /// the source frequency.
        /// </summary>
        public bool UseBaseFrequency;

        /// <summary>
        /// Come up in a preset AC/DC mode, "default" without being driven. For instance the
        /// ramping current source, I1, might set the range to 20, the AC DC mode to UNKNOWN, and
        /// set preset to true. It might even specify a preset amount to ramp to overcurrent at a
        /// later time if the value of source amplitude was 1000 or higher.
        /// </summary>
        public bool Preset;

        /// <summary>
        /// FrontPanelLabel is padded to 4 characters.
        /// </summary>
        public override void ByteSerialize(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
                "Range", Range,
                "RangeAcDc", RangeAcDc,
                "UseBaseFrequency", UseBaseFrequency,
                "Preset", Preset
                );
        }
    }

    /// <summary>
    /// Indicates the low limit, high limit, and a resolution. A value of zero for resolution
    /// indicates that the low limit and high limit are exact. Results of basic tests returning the
    /// frequency will be consistent with given lower limit and higher limit plus or minus the resolution
    /// supplied.
    /// </summary>
    public class PtFreqLimits : ProtocolResponseFragment
    {
        public uint LoLimit;
        public uint HiLimit;
        public uint Res;
        /// <summary>
        /// The three fields are read in the order low limit, high limit, resolution.
        /// </summary>
        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            LoLimit = oSerializer.ByteDeserializeUint("LoLimit");
            HiLimit = oSerializer.ByteDeserializeUint("HiLimit");
            Res = oSerializer.ByteDeserializeUint("Res");
        }
    }

    /// <summary>
    /// Indicates information about a given source in terms of its front panel label and the range
    /// that the source is physically configured to. These commonly differ by a small amount as there
    /// are many steps between instrument ranges and for low current values the designed source range
    /// might be 10 amperes while the most common front panel range might be 1 Amperes if physical
    /// alternative ranges are not present in the instrument. The ranges are in amperes or in volts
    /// depending on whether the source is voltage or current.
    /// </summary>
    public class PtSrcCfgRsp : ProtocolResponseFragment
    {
        public string SrcName;
        public int Range;
        public uint Res;
        /// <summary>
        /// The fields are read in the order 4-character name, signed range, resolution.
        /// </summary>
        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            SrcName = oSerializer.ByteDeserializeString("SrcName", 4);
            Range = oSerializer.ByteDeserializeInt("Range");
            Res = oSerializer.ByteDeserializeUint("Res");
        }
    }
}
