/*
 * Defines the ProTest messages: basic and extended basic configuration, detailed configuration
 * with timer and source lists, the source stay-on mask and timer readout, plus the fragments these
 * messages nest. Requests write their fields in a fixed order through ByteSerializeAllNamed,
 * passing strings through PadString and putting a ushort count before each list. Responses read
 * their fields back in wire order into public fields. The extended variants derive from the basic
 * ones and either add fields after the base layout or swap in a wider element type, so the base
 * order must stay unchanged.
 */
namespace Obsaro.F6.Protocol
{
	public class ProtestBasicConfiguration : F6ProtocolBase
	{
		public ushort InputLevelMask;
		public string[] SourceNames;
		public byte UseEnhancedRatingsIfAvailable;
		public byte NumberOfInputs = 1;
		public string InputLabel = "MA";
		public ushort InputNumber = 1;
		/// <summary>
		/// SlaveIP and SlaveSubnetMask have no default, so both must be set before SerializeRequest
		/// calls GetAddressBytes on them.
		/// </summary>
		public System.Net.IPAddress SlaveIP;
		public System.Net.IPAddress SlaveSubnetMask;
		public bool TerminalsChanged;
		public ushort InstrumentProtocolRevision;
		public bool ConfigurationValid;
		public bool IsEnhancedRatingCapable;

		/// <summary>
		/// Defaults to 12 source names.
		/// </summary>
		public ProtestBasicConfiguration() : this (12)
		{ }

		/// <summary>
		/// SourceNames gets icSources slots, all null until the caller fills them.
		/// </summary>
		public ProtestBasicConfiguration(int icSources)
		{
			SourceNames = new string[icSources];
		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestBasicConfiguration; }
		}

		protected override bool HasExtraResponseBytes
		{
			get { return true; }
		}

		override protected void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			// ProtocolRev is always written as 2, whatever the fields hold.
			oSerializer.ByteSerializeAllNamed(
				"ProtocolRev", (ushort)2,
				"InputLevelMask", InputLevelMask,
				"SourceNames", oSerializer.PadStringArray(SourceNames, 4),
				"UseEnhancedRatingsIfAvailable", UseEnhancedRatingsIfAvailable,
				"NumberOfInputs", NumberOfInputs,
				"InputLabel", oSerializer.PadString(InputLabel, 4),
				"InputNumber", InputNumber,
				"SlaveIP", SlaveIP.GetAddressBytes(),
				"SlaveSubnetMask", SlaveSubnetMask.GetAddressBytes());
		}

		override protected void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			TerminalsChanged = oSerializer.ByteDeserializeBool("TerminalsChanged");
			InstrumentProtocolRevision = oSerializer.ByteDeserializeUshort("InstrumentProtocolRevision");
			// One short carries two flags: bit 0 is ConfigurationValid and bit 1 is
			// IsEnhancedRatingCapable. So 3 sets both, 2 sets only the capability, and other bits
			// are ignored.
			int iCfg = oSerializer.ByteDeserializeShort("ConfigurationValid/ER");
			ConfigurationValid = ((iCfg & 1) != 0);
			IsEnhancedRatingCapable = ((iCfg & 2) != 0);
		}
	}

	public class ProtestExtendedBasicConfiguration : ProtestBasicConfiguration
	{
		public ProtestExtendedBasicConfiguration() : base ()
		{
		}

		public ProtestExtendedBasicConfiguration(int icSources) : base (icSources)
		{
		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestExtendedBasicConfiguration; }
		}

		public uint SlaveSourceMask;

		/// <summary>
		/// SlaveSourceMask is appended after the complete basic layout. The response is parsed by
		/// the inherited DeserializeResponse.
		/// </summary>
		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed(
				"SlaveSourceMask", SlaveSourceMask);
		}
	}

	public class ProtestDetailedConfiguration : F6ProtocolBase
	{
		public uint BaseFrequency;
		public uint AlternateFrequency;
		public EBatteryAmplitude BatteryAmplitude;
		public EBatteryState BatteryState;
		public short LogicOutMask;
		public EPtSenseContact SenseContact;
		public string SenseSource = string.Empty;
		public System.Collections.Generic.List<PtTimerCfg> Timers = new System.Collections.Generic.List<PtTimerCfg>();
		public long SenseDelay;
		public long SenseDuration;
		public System.Collections.Generic.List<PtDetailedSrcCfg> SourceConfigurations = new System.Collections.Generic.List<PtDetailedSrcCfg>();
		public bool IsTimerMacro;
		public EPtDetailedCfgError DetailedCfgError;
		public string SrcCfgErrorName;
		public PtFreqLimits FreqLimits = new PtFreqLimits();
		public short HiHarmonic;
		public PtSrcCfgRsp[] SrcCfgRsps;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestDetailedConfiguration; }
		}

		/// <summary>
		/// Each list is preceded by its count cast to ushort, so count and list agree only up to
		/// 65535 entries. Timers come before source configurations, and IsTimerMacro is written
		/// last.
		/// </summary>
		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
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
				"TimerCount", (ushort) Timers.Count,
				"Timers", Timers,
				"SourceConfigurationCount", (ushort) SourceConfigurations.Count,
				"SourceConfigurations", SourceConfigurations,
				"IsTimerMacro", IsTimerMacro);
		}

		/// <summary>
		/// Reads, in this order: the error code, the offending source name, the frequency limits
		/// into the existing FreqLimits instance, HiHarmonic, and finally the per-source responses.
		/// </summary>
		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			DetailedCfgError = oSerializer.ByteDeserializeShortEnum<EPtDetailedCfgError>(
				"DetailedCfgError");
			SrcCfgErrorName = oSerializer.ByteDeserializeString("SrcCfgErrorName", 4);
			FreqLimits.ByteDeserialize(oSerializer);
			HiHarmonic = oSerializer.ByteDeserializeShort("HiHarmonic");
			SrcCfgRsps = oSerializer.ByteDeserializeArray<PtSrcCfgRsp>("SrcCfgRsps");
		}
	}

	public class ProtestSetSourceStayOnMask : F6ProtocolBase
	{
		public uint SourceStayOnMask;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestSetSourceStayOnMask; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SourceStayOnMask", SourceStayOnMask);
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The echoed mask is read to consume the response but is not stored, so
			// SourceStayOnMask keeps the requested value.
			oSerializer.ByteDeserializeUint("SourceStayOnMask");
		}
	}

	public class ProtestGetTimers : F6ProtocolBase
	{
		public PtTimerResult[] TimerResults;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestGetTimers; }
		}

		/// <summary>
		/// Unlike the source status array in FrontPanelConfiguration, this array is read without an
		/// element count argument.
		/// </summary>
		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			TimerResults = oSerializer.ByteDeserializeArray<PtTimerResult>("TimerResults");
		}
	}

	public class ProtestGetTimersExtended : ProtestGetTimers
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.ProtestGetTimersExtended; }
		}

		/// <summary>
		/// Stores the extended elements in the inherited TimerResults array, so code that reads
		/// TimerResults still sees them as the base element type.
		/// </summary>
		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			TimerResults = oSerializer.ByteDeserializeArray<PtTimerResultExtended>("TimerResults");
		}

		/// <summary>
		/// The cast works once this class's DeserializeResponse has filled TimerResults with
		/// extended elements. Before any response has been read, it yields null.
		/// </summary>
		public PtTimerResultExtended[] TimerResultsExtended
		{
			get { return (PtTimerResultExtended[]) TimerResults; }
		}
	}

	/// <summary>
	/// Request fragment for one timer, written in the order sense source name, enable state,
	/// contact.
	/// </summary>
	public class PtTimerCfg : Obsaro.Util.ProtocolRequestFragment
	{
		public string SenseSource;
		public short EnableState;
		public EPtSenseContact SenseContact;

		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SenseSource", oSerializer.PadString(SenseSource, 4),
				"EnableState", EnableState,
				"SenseContact", SenseContact);
		}
	}

	/// <summary>
	/// Request fragment for one source in the detailed configuration. Its label goes through
	/// PadString like the other names.
	/// </summary>
	public class PtDetailedSrcCfg : Obsaro.Util.ProtocolRequestFragment
	{
		public string FrontPanelLabel;
		public int Range;
		public EPtRangeAcDc RangeAcDc;
		public bool UseBaseFrequency;
		public bool Preset;

		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
				"Range", Range,
				"RangeAcDc", RangeAcDc,
				"UseBaseFrequency", UseBaseFrequency,
				"Preset", Preset);
		}
	}

	/// <summary>
	/// Three uints, read in the order LoLimit, HiLimit, Res.
	/// </summary>
	public class PtFreqLimits : Obsaro.Util.ProtocolResponseFragment
	{
		public uint LoLimit;
		public uint HiLimit;
		public uint Res;

		public override void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			LoLimit = oSerializer.ByteDeserializeUint("LoLimit");
			HiLimit = oSerializer.ByteDeserializeUint("HiLimit");
			Res = oSerializer.ByteDeserializeUint("Res");
		}
	}

	/// <summary>
	/// Per-source response entry: a name string read with length 4, then an int range and a uint
	/// Res.
	/// </summary>
	public class PtSrcCfgRsp : Obsaro.Util.ProtocolResponseFragment
	{
		public string SrcName;
		public int Range;
		public uint Res;

		public override void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			SrcName = oSerializer.ByteDeserializeString("SrcName", 4);
			Range = oSerializer.ByteDeserializeInt("Range");
			Res = oSerializer.ByteDeserializeUint("Res");
		}
	}
}
