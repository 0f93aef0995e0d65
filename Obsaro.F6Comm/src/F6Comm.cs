/*
 * Builds the request and response messages exchanged with F6 test hardware, for front panel
 * control, timer and measurement readout, GPS queries and input-report state programming. Each
 * message class inherits from F6ProtocolBase or FrontPanelStatusRequest and overrides
 * CommandNumber to choose its command, SerializeRequest to write request fields in wire order, and
 * DeserializeResponse to read reply fields in the same fixed order. Fragment classes such as
 * FpSrcBase, PtValue and PtTimerResult write or read one nested record, and the message classes
 * call them through ByteSerializeAllNamed or ByteDeserializeArray. Every field is read or written
 * strictly in sequence, so reordering any named argument or read call shifts every field after it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Represents the configuration of the entire F6 Front Panel hardware for the purposes of Front Panel view control.
	/// </summary>
	public class FrontPanelConfiguration : FrontPanelStatusRequest
	{
		/// <summary>
		/// Fixed sizes of the input, trigger, output and timer tables that are written into every
		/// configuration request, whatever the number of sources.
		/// </summary>
		public const int MAX_FP_INPUTS = 8;
		public const int MAX_FP_TRIGGERS = 8;
		public const int MAX_FP_OUTPUTS = 8;
		public const int MAX_FP_TIMERS = 8;

		public int BaseFrequency;
		public ushort RequestBatteryAmplitude;
		public bool RequestBatteryOn;
		public bool RequestEnhancedRatings;
		public short AutoSense;
		/// <summary>
		/// Each table is allocated at its fixed size here, and the constructor fills Inputs,
		/// Triggers and Timers with fresh objects, so serializing never meets a null slot.
		/// </summary>
		public bool[] LogicOutNormallyOpen = new bool[MAX_FP_OUTPUTS];
		public FpInputCfg[] Inputs = new FpInputCfg[MAX_FP_INPUTS];
		public FpTriggerCfg[] Triggers = new FpTriggerCfg[MAX_FP_INPUTS];
		public FpTimerCfg[] Timers = new FpTimerCfg[MAX_FP_INPUTS];
		/// <summary>
		/// Sized by the constructor's source count, not by SourceConfigurations, so the name table
		/// and the configuration list can have different lengths.
		/// </summary>
		public string[] SourceNames;
		public EFpResetFlag ResetFlag;
		public List<FpSrcCfg> SourceConfigurations = new List<FpSrcCfg>();

		/// <summary>
		/// Defaults to 12 sources, which sizes SourceNames at 12 entries.
		/// </summary>
		public FrontPanelConfiguration()
			: this(12)
		{
		}

		/// <summary>
		/// Only SourceNames depends on icSources; the input, trigger and timer tables always get
		/// their fixed number of default objects.
		/// </summary>
		public FrontPanelConfiguration(int icSources)
			: base(true)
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

		public FpSoftwareRevision SoftwareRevision = new FpSoftwareRevision();
		/// <summary>
		/// Left null until a response is read; its length then comes from NumberOfSources.
		/// </summary>
		public FpSrcStatus[] SourceStatus;

		/// <summary>
		/// The status response this class inherits is preceded by a software revision and followed
		/// by per-source status, which is why it reports extra response bytes.
		/// </summary>
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelConfiguration; } }
		protected override bool HasExtraResponseBytes { get { return true; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Packs the two battery flags into one short: bit 0 for battery on, bit 1 for enhanced
			// ratings. With both true, x is 1 | 2 = 3; with only enhanced ratings, it is 2.
			int x = 0;
			x |= RequestBatteryOn ? 1 : 0;
			x |= RequestEnhancedRatings ? 2 : 0;
			// Fields go out in exactly this order. The source count is written as a ushort
			// directly before the list it counts, and source names are padded by PadStringArray
			// with width 4 before writing.
			oSerializer.ByteSerializeAllNamed(
				"BaseFrequency", BaseFrequency,
				"BatteryAmplitude", RequestBatteryAmplitude,
				"BatteryOn/ER", (short)x,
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

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The reply begins with the software revision, so it must be read before the inherited
			// status fields.
			SoftwareRevision.ByteDeserialize(oSerializer);
			base.DeserializeResponse(oSerializer);
			// Uses NumberOfSources as the element count, so this runs only after the base class
			// has read its part of the reply.
			SourceStatus = oSerializer.ByteDeserializeArray<FpSrcStatus>("SourceStatus", NumberOfSources);
		}
	}

	/// <summary>
	/// Base class for Front Panel actions with a specific source.
	/// </summary>
	public class FrontPanelSourceRequest : F6ProtocolBase
	{
		/// <summary>
		/// Replaced field by field on each response, not reallocated; it holds the status of the
		/// source named by SourceIndex.
		/// </summary>
		public FpSrcStatus SourceStatus = new FpSrcStatus();
		public short SourceIndex;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelSourceRequest; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Subclasses call this first and then append their own fields, so the source index is
			// always the first field of the request.
			oSerializer.ByteSerializeAllNamed("SourceIndex", SourceIndex);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The reply echoes the source index; any difference throws ProtocolException before
			// SourceStatus is touched, for every subclass that inherits this check.
			if (oSerializer.ByteDeserializeShort("SourceIndex") != SourceIndex)
				throw new ProtocolException("mismatched source index in FrontPanelSourceNumericValue response");
			SourceStatus.ByteDeserialize(oSerializer);
		}
	}

	/// <summary>
	/// Sets the value of the source without waiting for the "Enter" key to be pressed.
	/// </summary>
	/// 
	public class FrontPanelSourceNumericValue : FrontPanelSourceRequest
	{
		public int Amplitude;
		public int Phase;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelSourceNumericValue; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			// Request layout: SourceIndex, then Amplitude, then Phase; the response is parsed by
			// the inherited index check and status read.
			oSerializer.ByteSerializeAllNamed("Amplitude", Amplitude, "Phase", Phase);
		}
	}

	/// <summary>
	/// Turns a source on of off.
	/// </summary>
	/// 
	public class FrontPanelSourceOnOff : FrontPanelSourceRequest
	{
		public bool TurnOn;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelTurnSourcesOnOrOff; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			// Request layout: SourceIndex, then the TurnOn flag.
			oSerializer.ByteSerializeAllNamed("TurnOn", TurnOn);
		}
	}

	/// <summary>
	/// Enables or disables a source.
	/// </summary>
	/// 
	public class FrontPanelSourceEnableDisable : FrontPanelSourceRequest
	{
		public bool Enable;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelEnableOrDisableSource; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			// Request layout: SourceIndex, then the Enable flag.
			oSerializer.ByteSerializeAllNamed("Enable", Enable);
		}
	}

	/// <summary>
	/// Changes a source's range.
	/// </summary>
	/// 
	public class FrontPanelSourceRangeUpDown : FrontPanelSourceRequest
	{
		/// <summary>
		/// UpButton true selects the upward direction; the frequency subclass reuses this field and
		/// its serialization.
		/// </summary>
		public bool UpButton;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelSourceRangeUpOrDown; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			base.SerializeRequest(oSerializer);
			oSerializer.ByteSerializeAllNamed("UpButton", UpButton);
		}
	}

	/// <summary>
	/// Changes the source's frequency up or down
	/// </summary>
	/// 
	public class FrontPanelSourceFrequencyUpDown : FrontPanelSourceRangeUpDown
	{
		/// <summary>
		/// Only the command number differs from FrontPanelSourceRangeUpDown, so the request is
		/// still SourceIndex followed by UpButton.
		/// </summary>
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelSourceFrequencyUpOrDown; } }
	}

	/// <summary>
	/// Ramps or sets up or down by a delta step.
	/// </summary>
	public class FrontPanelRampSetUpDown : F6ProtocolBase
	{
		public int DeltaStep;
		public bool UpButton;
		public bool ButtonPressed;
		public bool SetMode;
		public EFpApplyChangeTo ApplyChangeTo;
		/// <summary>
		/// One flag per source, fixed at 12 entries, written as an array to select which sources
		/// the ramp or set applies to.
		/// </summary>
		public bool[] RampSetSource = new bool[12];

		public bool AutoSenseOccurred;
		/// <summary>
		/// Null until a response is read, then always exactly 12 values.
		/// </summary>
		public int[] Values;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelRampSetUpOrDown; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Request fields go out in this order, with RampSetSource written last as the
			// 12-element flag array.
			oSerializer.ByteSerializeAllNamed(
				"DeltaStep", DeltaStep,
				"UpButton", UpButton,
				"ButtonPressed", ButtonPressed,
				"SetMode", SetMode,
				"ApplyChangeTo", ApplyChangeTo,
				"RampSetSource", RampSetSource);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The reply's ramp type must equal the ApplyChangeTo that was sent; otherwise a
			// ProtocolException is thrown and AutoSenseOccurred and Values keep their old
			// contents.
			if (oSerializer.ByteDeserializeShortEnum<EFpApplyChangeTo>("RampType") != ApplyChangeTo)
				throw new ProtocolException("RampType doesn't match ApplyChangeTo in FrontPanelRampSetUpDown response");
			AutoSenseOccurred = oSerializer.ByteDeserializeBool("AutoSenseOccurred");
			// Reads a fixed 12 values, the same count as RampSetSource.
			Values = oSerializer.ByteDeserializeIntArray("Values", 12);
		}
	}

	/// <summary>
	/// Controls the global output of the F6.
	/// </summary>
	public class FrontPanelSystemOutputOnOff : FrontPanelStatusRequest
	{
		public bool TurnOn;
		public bool SetMode;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelSystemOutputOnOrOff; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Sends TurnOn then SetMode; the response is parsed by the inherited
			// FrontPanelStatusRequest handling.
			oSerializer.ByteSerializeAllNamed("TurnOn", TurnOn, "SetMode", SetMode);
		}
	}

	/// <summary>
	/// Controls the battery being powered and it's amplitude
	/// </summary>
	public class FrontPanelBatteryOnOff : FrontPanelStatusRequest
	{
		public bool TurnOn;
		public EBatteryAmplitude SetBatteryAmplitude;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelBatteryOnOrOff; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Sends the on/off flag followed by the battery amplitude enumeration; the response is
			// the inherited status.
			oSerializer.ByteSerializeAllNamed("TurnOn", TurnOn, "BatteryAmplitude", SetBatteryAmplitude);
		}
	}

	/// <summary>
	/// Rotates the display to show the faultypes of all active faults
	/// </summary>
	public class FrontPanelFaultRotate : FrontPanelStatusRequest
	{
		/// <summary>
		/// Overrides only the command number, so its request and response use whatever
		/// FrontPanelStatusRequest defines.
		/// </summary>
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelFaultRotate; } }
	}

	/// <summary>
	/// Base class for the timer Front Panel actions.
	/// </summary>
	public abstract class FrontPanelTimerBase : FrontPanelStatusRequest
	{
		/// <summary>
		/// Shared by the stop and reset commands, which differ only in their command number.
		/// </summary>
		public bool SetMode;

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed("SetMode", SetMode);
		}
	}

	/// <summary>
	/// Stops all faultDuration timers.
	/// </summary>
	public class FrontPanelTimerStop : FrontPanelTimerBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelTimerStop; } }
	}

	/// <summary>
	/// Resets all active faultDuration timers
	/// </summary>
	public class FrontPanelTimerReset : FrontPanelTimerBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelTimerReset; } }
	}

	/// <summary>
	/// Overrides the values of the logic output control signals.
	/// </summary>
	public class FrontPanelLogicOutputOverride : F6ProtocolBase
	{
		/// <summary>
		/// Bit pattern of the logic output states, sent as the override values.
		/// </summary>
		public ushort LPStates;
		public bool IsManualControl;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.FrontPanelLogicOutputOverride; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// The mask is all ones (0xFFFF) when IsManualControl is true, so every bit of LPStates
			// takes effect, and all zeros (0x0000) otherwise, whatever LPStates holds.
			oSerializer.ByteSerializeAllNamed(
				"LPOverrideValues", LPStates,
				"LPOverrideMask", (ushort)(IsManualControl ? 0xFFFF : 0x0000));
		}

		public string mbz;

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The reply is read as a single 32-character string field and stored unparsed.
			mbz = oSerializer.ByteDeserializeString("response", 32);
		}
	}

	/// <summary>
	/// Reads four fixed-width 8-character strings in the order Name, Version, Date, Time; it forms
	/// the start of the configuration response.
	/// </summary>
	public class FpSoftwareRevision : ProtocolResponseFragment
	{
		public string Name;
		public string Version;
		public string Date;
		public string Time;
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			Name = oSerializer.ByteDeserializeString("Name", 8);
			Version = oSerializer.ByteDeserializeString("Version", 8);
			Date = oSerializer.ByteDeserializeString("Date", 8);
			Time = oSerializer.ByteDeserializeString("Time", 8);
		}
	}

	/// <summary>
	/// One front panel input's setup, written as three flags and then the sense enumeration; the
	/// configuration request writes eight of them.
	/// </summary>
	public class FpInputCfg : ProtocolRequestFragment
	{
		public bool DryContact;
		public bool HighRange;
		public bool AcInput;
		public EFPInputSense InputSense;
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"DryContact", DryContact,
				"HighRange", HighRange,
				"AcInput", AcInput,
				"InputSense", InputSense);
		}
	}

	/// <summary>
	/// One trigger's logic operator followed by its two masks, written in that order.
	/// </summary>
	public class FpTriggerCfg : ProtocolRequestFragment
	{
		public ELogicOperator OpState;
		public short Mask1;
		public short Mask2;
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"OpState", OpState,
				"Mask1", Mask1,
				"Mask2", Mask2);
		}
	}

	/// <summary>
	/// Start and stop conditions of one timer, each a control enumeration followed by its index.
	/// </summary>
	public class FpTimerCfg : ProtocolRequestFragment
	{
		public EFpTimerControl TimerStart;
		public short TimerStartIndex;
		public EFpTimerControl TimerStop;
		public short TimerStopIndex;
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"TimerStart", TimerStart,
				"TimerStartIndex", TimerStartIndex,
				"TimerStop", TimerStop,
				"TimerStopIndex", TimerStopIndex);
		}
	}

	/// <summary>
	/// Common source values in the fixed order Amplitude, Phase, Frequency, Range, RangeAcDc;
	/// serialize and deserialize use the same order, with RangeAcDc read as a short-sized
	/// enumeration.
	/// </summary>
	public abstract class FpSrcBase : IByteSerializable
	{
		public int Amplitude;
		public int Phase;
		public int Frequency;
		public int Range;
		public EFpRangeAcDc RangeAcDc;
		public virtual void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"Amplitude", Amplitude,
				"Phase", Phase,
				"Frequency", Frequency,
				"Range", Range,
				"RangeAcDc", RangeAcDc);
		}
		public virtual void ByteDeserialize(ByteSerializer oSerializer)
		{
			Amplitude = oSerializer.ByteDeserializeInt("Amplitude");
			Phase = oSerializer.ByteDeserializeInt("Phase");
			Frequency = oSerializer.ByteDeserializeInt("Frequency");
			Range = oSerializer.ByteDeserializeInt("Range");
			RangeAcDc = oSerializer.ByteDeserializeShortEnum<EFpRangeAcDc>("RangeAcDc");
		}
	}

	/// <summary>
	/// Request-only source record: the 4-wide padded label is written before the shared fields, and
	/// any attempt to deserialize it throws.
	/// </summary>
	public class FpSrcCfg : FpSrcBase
	{
		public string FrontPanelLabel;
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerialize("FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4));
			base.ByteSerialize(oSerializer);
		}
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			throw new Exception("Attempt to deserialize FpSrcCfg.");
		}
	}

	/// <summary>
	/// Response-only source record: SourceState is read after the shared fields, and any attempt to
	/// serialize it throws.
	/// </summary>
	public class FpSrcStatus : FpSrcBase
	{
		public EFpSourceState SourceState;
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			base.ByteDeserialize(oSerializer);
			SourceState = oSerializer.ByteDeserializeShortEnum<EFpSourceState>("SourceState");
		}
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			throw new Exception("Attempt to serialize FpSrcStatus.");
		}
	}

	public class ProtestGetTimers : F6ProtocolBase
	{
		/// <summary>
		/// Sends no request fields of its own and fills TimerResults from the reply.
		/// </summary>
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestGetTimers; } }

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Reads no count argument here, so the array length is whatever ByteDeserializeArray
			// takes from the reply.
			TimerResults = oSerializer.ByteDeserializeArray<PtTimerResult>("TimerResults");
		}

		public PtTimerResult[] TimerResults;
	}

	public class ProtestGetTimersExtended : ProtestGetTimers
	{
		/// <summary>
		/// Same command shape as ProtestGetTimers, but each record in the reply uses the extended
		/// layout.
		/// </summary>
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestGetTimersExtended; } }

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Stores the extended records in the inherited TimerResults field, so callers of the
			// base type still see each timer's common fields.
			TimerResults = oSerializer.ByteDeserializeArray<PtTimerResultExtended>("TimerResults");
		}

		/// <summary>
		/// The cast succeeds after this class has read a response, because TimerResults then holds
		/// a PtTimerResultExtended array; before any response it returns null.
		/// </summary>
		public PtTimerResultExtended[] TimerResultsExtended { get { return (PtTimerResultExtended[])TimerResults; } }
	}

	public class ProtestGetMeasurements : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestGetMeasurements; } }

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Reply layout: a 64-bit timer value, a timer status, then the array of action
			// results.
			TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
			TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
			ActionResults = oSerializer.ByteDeserializeArray<PtActionResult>("ActionResults");

			// When the array is empty, one PtActionResult-shaped record is still read and thrown
			// away, so the read position moves past it; with one or more results nothing extra is
			// read.
			if (ActionResults.Length == 0)
				oSerializer.ByteDeserializeObject<PtActionResult>("Dummy");
		}

		public ulong TimerValue;
		public EPtTimerStatus TimerStatus;
		public PtActionResult[] ActionResults;
	}

	public class PtTimerResult : ProtocolResponseFragment
	{
		public string SenseSource;
		public ulong TimerValue;
		public EPtTimerStatus TimerStatus;

		/// <summary>
		/// Base timer layout: 4-character sense source, 64-bit timer value, then status.
		/// </summary>
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
			TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
			TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
		}
	}

	public class PtTimerResultExtended : PtTimerResult
	{
		public short EnableState;
		public EPtTimerSenseContact SenseContact;
		/// <summary>
		/// Does not call the base reader because the extra fields sit between SenseSource and
		/// TimerValue; the whole layout is repeated here in wire order.
		/// </summary>
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
			EnableState = oSerializer.ByteDeserializeShort("EnableState");
			SenseContact = oSerializer.ByteDeserializeShortEnum<EPtTimerSenseContact>("SenseContact");
			TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
			TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
		}
	}

	public class TrTimerResultExtended : PtTimerResult
	{
		public uint StartSample;
		public short EnableState;
		public ETrTimerSenseContact SenseContact;
		/// <summary>
		/// Like PtTimerResultExtended but with a 32-bit StartSample directly after SenseSource, and
		/// its own sense contact enumeration.
		/// </summary>
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			SenseSource = oSerializer.ByteDeserializeString("SenseSource", 4);
			StartSample = oSerializer.ByteDeserializeUint("StartSample");
			EnableState = oSerializer.ByteDeserializeShort("EnableState");
			SenseContact = oSerializer.ByteDeserializeShortEnum<ETrTimerSenseContact>("SenseContact");
			TimerValue = oSerializer.ByteDeserializeUlong("TimerValue");
			TimerStatus = oSerializer.ByteDeserializeShortEnum<EPtTimerStatus>("TimerStatus");
		}
	}

	public class PtActionResult : ProtocolResponseFragment
	{
		public string ActionSourceLabel;
		public int InitialValue;
		public int FinalValue;
		public long Duration;
		public bool SenseOccured;
		/// <summary>
		/// Reads one action record: 4-character label, two 32-bit values, a 64-bit duration and the
		/// sense flag.
		/// </summary>
		public override void ByteDeserialize(ByteSerializer oSerializer)
		{
			ActionSourceLabel = oSerializer.ByteDeserializeString("ActionSourceLabel", 4);
			InitialValue = oSerializer.ByteDeserializeInt("InitialValue");
			FinalValue = oSerializer.ByteDeserializeInt("FinalValue");
			Duration = oSerializer.ByteDeserializeLong("Duration");
			SenseOccured = oSerializer.ByteDeserializeBool("SenseOccured");
		}
	}

	public class GooseConfigure : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseConfigure; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Called with no arguments, so the request carries no fields beyond what the base
			// class adds, and the empty response handler reads nothing; each Goose class below
			// follows this same shape.
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}
	public class GooseTrigger : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseTrigger; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}
	public class GooseStatus : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseStatus; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}
	public class GooseIEDDefine : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseIEDDefine; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}
	public class GooseOutput : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseOutput; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}
	public class GooseMessageParameters : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GooseMessageParameters; } }
		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed();
		}
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}

	public class GpsGetTimeOfDay : F6ProtocolBase
	{
		public TimeSpan TimeOfDay;
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GpsGetTimeOfDay; } }
		/// <summary>
		/// The hour arrives as its own short, while minutes and seconds share one short as a
		/// four-digit decimal number.
		/// </summary>
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			int hours = oSerializer.ByteDeserializeShort("Hour");
			short bcdMinutesAndSecs = oSerializer.ByteDeserializeShort("MinutesAndSeconds");
			// Splits the combined value by decimal digits: 1234 gives 1234 / 100 = 12 minutes and
			// 1234 % 100 = 34 seconds.
			int nMinutes = bcdMinutesAndSecs / 100;
			int nSeconds = bcdMinutesAndSecs % 100;
			// TimeSpan accepts components past their usual range and carries them over, so this
			// does not reject out-of-range input.
			TimeOfDay = new TimeSpan(hours, nMinutes, nSeconds);
		}
	}

	public class GpsStatus : F6ProtocolBase
	{
		public ESatelliteMode SatelliteMode;
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GpsStatus; } }
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			SatelliteMode = oSerializer.ByteDeserializeShortEnum<ESatelliteMode>("SatelliteMode");
		}
	}

	public class GpsGetUtcMode : F6ProtocolBase
	{
		public EGpsSatelliteMode UtcMode;
		public short UtcOffset;
		public short TimeZoneOffset;
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GpsGetUtcMode; } }
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The three reply shorts are read in this order: mode, UTC offset, time zone offset.
			UtcMode = oSerializer.ByteDeserializeShortEnum<EGpsSatelliteMode>("GpsUtcMode");
			UtcOffset = oSerializer.ByteDeserializeShort("GpsUtcOffset");
			TimeZoneOffset = oSerializer.ByteDeserializeShort("GpsTimeZoneOffset");
		}
	}

	public class GpsGetPositionMode : F6ProtocolBase
	{
		public short PositionMode;
		public short NumberOfSatellites;
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.GpsGetPositionMode; } }
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Reads two shorts, position mode then satellite count, with no range checks.
			PositionMode = oSerializer.ByteDeserializeShort("PositionMode");
			NumberOfSatellites = oSerializer.ByteDeserializeShort("NumberOfSatellites");
		}
	}

	public class ProtestInputReportState : F6ProtocolBase
	{
		public ulong Duration;
		public short NextState;

		//FaultCheck
		public short TransitionState = -1; //-1 means not used
		public short NotTransitionState = -1;
		public short SenseCheckState = -1;
		public short NotSenseCheckState = -1;
		/// <summary>
		/// Each list is written after a ushort count of its entries; a list of 65536 entries would
		/// be sent with a count of 0, since the cast keeps only the low 16 bits.
		/// </summary>
		public List<PtSrcState> SourceStates = new List<PtSrcState>();
		public List<PtAction> ActionDefinitions = new List<PtAction>();
		public PtValue BaseFrequency = new PtValue();
		public PtValue AlternateFrequency = new PtValue();
		public List<PtOutputSetting> OutputSettings = new List<PtOutputSetting>();
		public int LRFactor;
		public int LRScale;
		/// <summary>
		/// Starts as an empty string so PadString always receives a non-null value unless a caller
		/// assigns null.
		/// </summary>
		public string SenseSourceName = String.Empty;
		public EPtSenseContact SenseContact;
		public bool Error;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestInputReportState; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Every count sits immediately before its list, and the fixed-position fields around
			// them keep this order; the sense source name is padded to width 4.
			oSerializer.ByteSerializeAllNamed(
				"Duration", Duration,
				"NextState", NextState,
				"TransitionState", TransitionState,
				"NotTransitionState", NotTransitionState,
				"SenseCheckState", SenseCheckState,
				"NotSenseCheckState", NotSenseCheckState,
				"SourceStateCount", (ushort)SourceStates.Count,
				"SourceStates", SourceStates,
				"ActionDefinitionCount", (ushort)ActionDefinitions.Count,
				"ActionDefinitions", ActionDefinitions,
				"BaseFrequency", BaseFrequency,
				"AlternateFrequency", AlternateFrequency,
				"OutputSettingCount", (ushort)OutputSettings.Count,
				"OutputSettings", OutputSettings,
				"LRFactor", LRFactor,
				"LRScale", LRScale,
				"SenseSourceName", oSerializer.PadString(SenseSourceName, 4),
				"SenseContact", SenseContact);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// The only reply field is an error flag, stored in Error for the caller to inspect.
			Error = oSerializer.ByteDeserializeBool("Error");
		}
	}

	public class ProtestStartInputReport : F6ProtocolBase
	{
		public ushort NumberOfStates;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestStartInputReport; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Sends just the ushort count of states.
			oSerializer.ByteSerializeAllNamed(
				"NumberOfStates", NumberOfStates);
		}
	}

	public class ProtestEndInputReport : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestEndInputReport; } }

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Reads a single error flag as the whole reply.
			Error = oSerializer.ByteDeserializeBool("Error");
		}

		public bool Error;
	}

	public class ProtestRunInputReport : F6ProtocolBase
	{
		public EPtRunControl RunControl;
		public TimeSpan TimeOfDay;

		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestRunInputReport; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Only the hour, minute and second parts of TimeOfDay are sent, each cast to short;
			// days and milliseconds are dropped, so 1 day 02:03:04.5 goes out as 2, 3, 4.
			oSerializer.ByteSerializeAllNamed(
				"RunControl", RunControl,
				"Hours", (short)TimeOfDay.Hours,
				"Minutes", (short)TimeOfDay.Minutes,
				"Seconds", (short)TimeOfDay.Seconds);
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			// Reads a single error flag as the whole reply.
			Error = oSerializer.ByteDeserializeBool("Error");
		}

		public bool Error;
	}

	public class ProtestInputReportTransition : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.ProtestInputReportTransition; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Carries no request fields of its own and reads nothing from the reply.
			oSerializer.ByteSerializeAllNamed();
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}

	public class TransientInputReportTransition : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber { get { return EF6CommandNumber.TransientInputReportTransition; } }

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Same empty shape as the protest transition command, with only the command number
			// changed.
			oSerializer.ByteSerializeAllNamed();
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
		}
	}

	public class PtSrcState : ProtocolRequestFragment
	{
		public string FrontPanelLabel;
		/// <summary>
		/// Sources default to on, and each value object is allocated so serializing a new state
		/// never meets a null field.
		/// </summary>
		public bool SourceOn = true;
		public PtValue Amplitude = new PtValue();
		public PtValue Phase = new PtValue();
		public PtValue Harmonic = new PtValue();
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			// Writes the 4-wide padded label, the on flag, then amplitude, phase and harmonic as
			// PtValue records.
			oSerializer.ByteSerializeAllNamed(
				"FrontPanelLabel", oSerializer.PadString(FrontPanelLabel, 4),
				"SourceOn", SourceOn,
				"Amplitude", Amplitude,
				"Phase", Phase,
				"Harmonic", Harmonic);
		}
	}


	/// <summary>
	/// A value paired with a type saying whether Value is to be used or inherited; written as type,
	/// then value.
	/// </summary>
	public class PtValue : ProtocolRequestFragment
	{
		public EPtValueType ValueType;
		public int Value;
		public override void ByteSerialize(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"ValueType", ValueType,
				"Value", Value);
		}
		/// <summary>
		/// Marks the value as explicitly set, so it is sent with EPtValueType.Set.
		/// </summary>
		public void Set(int iValue)
		{
			Value = iValue;
			ValueType = EPtValueType.Set;
		}
		/// <summary>
		/// Zeroes Value as well, so an inherited entry always goes out with the value 0.
		/// </summary>
		public void SetInherit()
		{
			Value = 0;
			ValueType = EPtValueType.Inherit;
		}
	}
}
