/*
 * Defines the front-panel command set: a status request whose reply layout most front-panel
 * commands share, a full configuration write, per-source commands that echo the source index, the
 * ramp, output, battery, timer and logic override commands, and the fragments they nest.
 * FrontPanelStatusRequest parses one status layout with two variants, chosen at construction.
 * FrontPanelConfiguration selects the configuration variant and wraps it between a software
 * revision block and a per-source status array. The source fragments share one field order through
 * FpSrcBase: the configuration form is write-only and the status form is read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Protocol
{
	#region Basic
	/// <summary>
	/// Declares no fields and overrides neither SerializeRequest nor DeserializeResponse; only its
	/// command number is set here.
	/// </summary>
	public class FrontPanelOutOfFocus : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelOutOfFocus; }
		}
	}

	public class FrontPanelStatusRequest : F6ProtocolBase
	{
		public FrontPanelStatusRequest() : this(false)
		{
		}

		/// <summary>
		/// The flag picks the response variant. True gives the configuration reply, which adds
		/// VariableBatteryAmplitude and omits TimerNoopValidMask. The parameterless form, used by
		/// the output, battery, fault rotate and timer commands, gives the plain status variant.
		/// </summary>
		public FrontPanelStatusRequest(bool bIsConfigResponse)
		{
			m_bIsConfigResponse = bIsConfigResponse;
		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelStatusRequest; }
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			InputMask = oSerializer.ByteDeserializeShort("InputMask");
			OutputMask = oSerializer.ByteDeserializeShort("OutputMask");
			SourceErrorMask = oSerializer.ByteDeserializeShort("SourceErrorMask");
			OutputErrorMask = oSerializer.ByteDeserializeShort("OutputErrorMask");
			BatteryError = oSerializer.ByteDeserializeBool("BatteryError");
			if (m_bIsConfigResponse)
			{
				VariableBatteryAmplitude = oSerializer.ByteDeserializeShort("VariableBatteryAmplitude");
				// A value of 2 or below is treated as an EBatteryAmplitude index and replaced by
				// that battery's voltage times 100, truncated to short. For example, if
				// BatteryEnumToVoltage returned 12.5, 1250 is stored. Larger raw values are kept
				// as sent.
				if (VariableBatteryAmplitude <= 2)
				{
					EBatteryAmplitude eBattAmp = (EBatteryAmplitude) VariableBatteryAmplitude;
					VariableBatteryAmplitude = (short) (100.0 * Services.FInstrument6000.BatteryEnumToVoltage(eBattAmp));
				}
			}
			// Bit 0 is BatteryOn and bit 1 is IsEnhancedRatingsCapable, so a value of 2 means
			// capable with the battery off. FrontPanelConfiguration.SerializeRequest writes the
			// same bit layout.
			int iBitField = oSerializer.ByteDeserializeShort("BatteryOn/ER");
			BatteryOn = ((iBitField & 1) != 0);
			IsEnhancedRatingsCapable = ((iBitField & 2) != 0);
			TimingState = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimingState");
			TimerDefinitionValidMask = oSerializer.ByteDeserializeShort("TimerDefinitionValidMask");
			// The configuration reply has no noop mask field, so the mask is set to 0 rather than
			// read, which keeps the following reads aligned.
			if ( m_bIsConfigResponse )
			{
				TimerNoopValidMask = 0;
			}
			else
			{
				TimerNoopValidMask = oSerializer.ByteDeserializeShort("TimerNoopValidMask");
			}
			// TimerValues is read with 8 as its size argument. It is followed by the output flag
			// and by the source count that FrontPanelConfiguration uses to size its status array.
			TimerValues = oSerializer.ByteDeserializeLongArray("TimerValues", 8);
			SystemOutputOn = oSerializer.ByteDeserializeBool("SystemOutputOn");
			NumberOfSources = oSerializer.ByteDeserializeShort("NumberOfSources");
		}

		public short InputMask;
		public short OutputMask;
		public short SourceErrorMask;
		public short OutputErrorMask;
		public bool BatteryError;
		public short VariableBatteryAmplitude;
		public bool IsEnhancedRatingsCapable;
		public bool BatteryOn;
		public EPtTimerStatus TimingState;
		public short TimerDefinitionValidMask;
		public short TimerNoopValidMask;
		public long[] TimerValues;
		public bool SystemOutputOn;
		public short NumberOfSources;

		private bool m_bIsConfigResponse;
	}

	/// <summary>
	/// Sends the whole front-panel setup and parses the configuration variant of the status reply,
	/// framed by the revision block and the per-source status array.
	/// </summary>
	public class FrontPanelConfiguration : FrontPanelStatusRequest
	{
		public FrontPanelConfiguration() : this (12)
		{
		}

		/// <summary>
		/// Passing true selects the configuration response variant. Field initializers create the
		/// fixed-size arrays before this body runs, and the loops fill every slot so each Inputs,
		/// Triggers and Timers entry is an object when serialized.
		/// </summary>
		public FrontPanelConfiguration(int icSources) : base (true)
		{
			SourceNames = new string[icSources];

			for (int i = 0; i < MAX_FP_INPUTS; i++)
			{
				Inputs[i] = new FpInputCfg();
			}

			for (int i = 0; i < MAX_FP_TRIGGERS; i++)
			{
				Triggers[i] = new FpTriggerCfg();
			}

			for (int i = 0; i < MAX_FP_TIMERS; i++)
			{
				Timers[i] = new FpTimerCfg();
			}
		}

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelConfiguration; }
		}

		protected override bool HasExtraResponseBytes
		{
			get { return true; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			// BatteryOn goes to bit 0 and enhanced ratings to bit 1, so requesting both gives 3
			// and enhanced ratings alone gives 2.
			int iBitField = 0;
			iBitField |= (RequestBatteryOn ? 1 : 0);
			iBitField |= (RequestEnhancedRatings ? 2 : 0);
			// NumberOfSources is written as a ushort taken from SourceConfigurations.Count,
			// independent of the length of SourceNames. The fixed arrays are written as they
			// stand, eight entries each by default.
			oSerializer.ByteSerializeAllNamed(
				"BaseFrequency", BaseFrequency,
				"BatteryAmplitude", RequestBatteryAmplitude,
				"BatteryOn/ER", (short) iBitField,
				"AutoSense", AutoSense,
				"LogicOutNormallyOpen", LogicOutNormallyOpen,
				"Inputs", Inputs,
				"Triggers", Triggers,
				"Timers", Timers,
				"SourceNames", oSerializer.PadStringArray(SourceNames, 4),
				"ResetFlag", ResetFlag,
				"NumberOfSources", (ushort)SourceConfigurations.Count,
				"SourceConfigurations", SourceConfigurations);
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			// Order matters here. The revision block comes before the shared status fields, and
			// the status array can be read only after the base call has set NumberOfSources, which
			// gives its element count.
			SoftwareRevision.ByteDeserialize(oSerializer);
			base.DeserializeResponse(oSerializer);
			SourceStatus = oSerializer.ByteDeserializeArray<FpSrcStatus>("SourceStatus", NumberOfSources);
		}

		public const int MAX_FP_INPUTS = 8;
		public const int MAX_FP_TRIGGERS = 8;
		public const int MAX_FP_OUTPUTS = 8;
		public const int MAX_FP_TIMERS = 8;

		public FpSoftwareRevision SoftwareRevision = new FpSoftwareRevision();
		public int BaseFrequency;
		public ushort RequestBatteryAmplitude;
		public bool RequestBatteryOn;
		public bool RequestEnhancedRatings;
		public short AutoSense;
		public string[] SourceNames;
		public EFpResetFlag ResetFlag;

		public bool[] LogicOutNormallyOpen = new bool[MAX_FP_OUTPUTS];
		public FpInputCfg[] Inputs = new FpInputCfg[MAX_FP_INPUTS];
		public FpTriggerCfg[] Triggers = new FpTriggerCfg[MAX_FP_TRIGGERS];
		public FpTimerCfg[] Timers = new FpTimerCfg[MAX_FP_TIMERS];
		public System.Collections.Generic.List<FpSrcCfg> SourceConfigurations = new System.Collections.Generic.List<FpSrcCfg>();
		public FpSrcStatus[] SourceStatus;
	}

	/// <summary>
	/// Base class for the per-source commands; each reply is read into the existing SourceStatus
	/// instance.
	/// </summary>
	public class FrontPanelSourceRequest : F6ProtocolBase
	{
		public short SourceIndex;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelSourceRequest; }
		}

		/// <summary>
		/// Subclasses call this first, so every per-source request starts with SourceIndex and then
		/// appends its own field.
		/// </summary>
		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SourceIndex", SourceIndex);
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The reply must echo the requested index. On a mismatch a ProtocolException is thrown
			// before SourceStatus is touched, so SourceStatus keeps its earlier values.
			if (SourceIndex != oSerializer.ByteDeserializeShort("SourceIndex"))
			{
				throw new Obsaro.Util.ProtocolException("mismatched source index in FrontPanelSourceNumericValue response");
			}
			SourceStatus.ByteDeserialize(oSerializer);
		}

		public FpSrcStatus SourceStatus = new FpSrcStatus();
	}

	public class FrontPanelSourceNumericValue : FrontPanelSourceRequest
	{
		public int Amplitude;
		public int Phase;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelSourceNumericValue; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed(
				"Amplitude", Amplitude,
				"Phase", Phase);
		}
	}

	public class FrontPanelSourceOnOff : FrontPanelSourceRequest
	{
		public bool TurnOn;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelTurnSourcesOnOrOff; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed(
				"TurnOn",TurnOn);
		}
	}

	public class FrontPanelSourceEnableDisable : FrontPanelSourceRequest
	{
		public bool Enable;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelEnableOrDisableSource; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed(
				"Enable", Enable);
		}
	}

	public class FrontPanelSourceRangeUpDown : FrontPanelSourceRequest
	{
		public bool UpButton;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelSourceRangeUpOrDown; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed(
				"UpButton", UpButton);
		}
	}

	/// <summary>
	/// Same layout as the range command, with UpButton after SourceIndex, under a different command
	/// number.
	/// </summary>
	public class FrontPanelSourceFrequencyUpDown : FrontPanelSourceRangeUpDown
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelSourceFrequencyUpOrDown; }
		}
	}

	public class FrontPanelRampSetUpDown : F6ProtocolBase
	{
		public int DeltaStep;
		public bool UpButton;
		public bool ButtonPressed;
		public bool SetMode;

		public EFpApplyChangeTo ApplyChangeTo;
		/// <summary>
		/// Flags selecting which sources the ramp applies to. The reply's Values is read with size
		/// 12 to match these twelve flags.
		/// </summary>
		public bool[] RampSetSource = new bool[12];

		// Deserialized responses:
		public bool AutoSenseOccurred;
		public int[] Values;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelRampSetUpOrDown; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"DeltaStep", DeltaStep,
				"UpButton", UpButton,
				"ButtonPressed", ButtonPressed,
				"SetMode", SetMode,
				"ApplyChangeTo", ApplyChangeTo,
				"RampSetSource", RampSetSource);
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The reply's ramp type must equal the requested ApplyChangeTo. Otherwise a
			// ProtocolException is thrown and AutoSenseOccurred and Values are left untouched.
			if (ApplyChangeTo != oSerializer.ByteDeserializeShortEnum<EFpApplyChangeTo>("RampType"))
			{
				throw new Obsaro.Util.ProtocolException("RampType doesn't match ApplyChangeTo in FrontPanelRampSetUpDown response");
			}
			AutoSenseOccurred = oSerializer.ByteDeserializeBool("AutoSenseOccurred");
			Values = oSerializer.ByteDeserializeIntArray("Values", 12);
		}
	}

	/// <summary>
	/// Its reply is parsed as the plain status layout through the inherited DeserializeResponse, as
	/// are the replies of the battery, fault rotate and timer commands below.
	/// </summary>
	public class FrontPanelSystemOutputOnOff : FrontPanelStatusRequest
	{
		public bool TurnOn;
		public bool SetMode;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelSystemOutputOnOrOff; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TurnOn", TurnOn,
				"SetMode", SetMode);
		}
	}

	public class FrontPanelBatteryOnOff : FrontPanelStatusRequest
	{
		public bool TurnOn;
		public EBatteryAmplitude SetBatteryAmplitude;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelBatteryOnOrOff; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TurnOn", TurnOn,
					"BatteryAmplitude", SetBatteryAmplitude);
		}
	}

	/// <summary>
	/// Adds no request fields; only the command number differs from the plain status request.
	/// </summary>
	public class FrontPanelFaultRotate : FrontPanelStatusRequest
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelFaultRotate; }
		}
	}

	/// <summary>
	/// The timer commands send only SetMode, and each subclass supplies its command number.
	/// </summary>
	public abstract class FrontPanelTimerBase : FrontPanelStatusRequest
	{
		public bool SetMode;

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SetMode", SetMode);
		}
	}

	public class FrontPanelTimerStop : FrontPanelTimerBase
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelTimerStop; }
		}
	}

	public class FrontPanelTimerReset : FrontPanelTimerBase
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelTimerReset; }
		}
	}

	public class FrontPanelLogicOutputOverride : F6ProtocolBase
	{
		public ushort LPStates;
		public bool IsManualControl;
		public string mbz;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.FrontPanelLogicOutputOverride; }
		}

		protected override void SerializeRequest(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The override mask is all ones (65535) under manual control and 0 otherwise. LPStates
			// is sent as the override values either way.
			oSerializer.ByteSerializeAllNamed(
				"LPOverrideValues", LPStates,
				"LPOverrideMask", (ushort)(IsManualControl ? 65535 : 0));
		}

		protected override void DeserializeResponse(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The reply is read as a string of length 32 into mbz.
			mbz = oSerializer.ByteDeserializeString("response", 32);
		}
	}
	#endregion

	#region Fragments
	/// <summary>
	/// Four strings of length 8, read in the order Name, Version, Date, Time.
	/// </summary>
	public class FpSoftwareRevision : Obsaro.Util.ProtocolResponseFragment
	{
		public override void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			Name = oSerializer.ByteDeserializeString("Name", 8);
			Version = oSerializer.ByteDeserializeString("Version", 8);
			Date = oSerializer.ByteDeserializeString("Date", 8);
			Time = oSerializer.ByteDeserializeString("Time", 8);
		}

		public string Name;
		public string Version;
		public string Date;
		public string Time;
	}

	public class FpInputCfg : Obsaro.Util.ProtocolRequestFragment
	{
		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"DryContact", DryContact,
				"HighRange", HighRange,
				"AcInput", AcInput,
				"InputSense", InputSense);
		}

		public bool DryContact;
		public bool HighRange;
		public bool AcInput;
		public EFPInputSense InputSense;
	}

	public class FpTriggerCfg : Obsaro.Util.ProtocolRequestFragment
	{
		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"OpState", OpState,
				"Mask1", Mask1,
				"Mask2", Mask2);
		}

		public ELogicOperator OpState;
		public short Mask1;
		public short Mask2;
	}

	public class FpTimerCfg : Obsaro.Util.ProtocolRequestFragment
	{
		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TimerStart", TimerStart,
				"TimerStartIndex", TimerStartIndex,
				"TimerStop", TimerStop,
				"TimerStopIndex", TimerStopIndex);
		}

		public EFpTimerControl TimerStart;
		public short TimerStartIndex;
		public EFpTimerControl TimerStop;
		public short TimerStopIndex;
	}

	/// <summary>
	/// Shared field order for source configuration and source status: amplitude, phase, frequency,
	/// range, then AC/DC. The configuration subclass adds its field before these and the status
	/// subclass adds its field after them.
	/// </summary>
	public abstract class FpSrcBase : Obsaro.Util.IByteSerializable
	{
		public virtual void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"Amplitude", Amplitude,
				"Phase", Phase,
				"Frequency", Frequency,
				"Range", Range,
				"RangeAcDc", RangeAcDc);
		}

		public virtual void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			this.Amplitude = oSerializer.ByteDeserializeInt("Amplitude");
			this.Phase = oSerializer.ByteDeserializeInt("Phase");
			this.Frequency = oSerializer.ByteDeserializeInt("Frequency");
			this.Range = oSerializer.ByteDeserializeInt("Range");
			this.RangeAcDc = oSerializer.ByteDeserializeShortEnum<EFpRangeAcDc>("RangeAcDc");
		}

		public int Amplitude;
		public int Phase;
		public int Frequency;
		public int Range;
		public EFpRangeAcDc RangeAcDc;
	}

	public class FpSrcCfg : FpSrcBase
	{
		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			// The label comes first, ahead of the shared source fields.
			oSerializer.ByteSerialize("FrontPanelLabel", oSerializer.PadString(this.FrontPanelLabel, 4));
			base.ByteSerialize(oSerializer);
		}

		/// <summary>
		/// Configuration entries are request-only here, so reading one throws.
		/// </summary>
		public override void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			throw new System.Exception("Attempt to deserialize FpSrcCfg.");
		}

		public string FrontPanelLabel;
	}

	public class FpSrcStatus : FpSrcBase
	{
		public override void ByteDeserialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			// SourceState follows the shared fields in the reply.
			base.ByteDeserialize(oSerializer);
			this.SourceState = oSerializer.ByteDeserializeShortEnum<EFpSourceState>("SourceState");
		}

		/// <summary>
		/// Status entries are response-only here, so writing one throws.
		/// </summary>
		public override void ByteSerialize(Obsaro.Util.ByteSerializer oSerializer)
		{
			throw new System.Exception("Attempt to serialize FpSrcStatus.");
		}

		public EFpSourceState SourceState;
	}
	#endregion
}
