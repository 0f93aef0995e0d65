/*
 * Builds the enhanced-ratings messages: an EEPROM attribute write that pairs each value with a
 * flag saying whether to set it, a transient current supervisor status query, and a threshold
 * write that reuses that status parsing. Each class names its command through CommandNumber. Each
 * class also lays out its request and response fields in the fixed order in which the serializer
 * writes and reads them.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// The value fields come from GetEEPromAttributes, and this class adds one Set flag per value.
	/// Every value is written whether or not its flag is set.
	/// </summary>
	public class SetEEPromAttributes : GetEEPromAttributes
	{
		public bool SetTurnOffIampLongClip;
		public bool SetStartDelayUnits;
		public bool SetStartDelay;
		public bool SetInhibitWifiPower;
		public bool SetRunAsF6350;
		public bool SetRestrictIpEnable;
		public bool SetSntpIp;
		public bool SetSntpGwIp;
		public bool SetSntpGwMask;
		public bool SetSvSubscriptionEnable;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.EEPromAttributesSet; }
		}

		public SetEEPromAttributes()
		{
			SntpIp = new IPAddress(0);
			SntpGwIp = new IPAddress(0);
			SntpGwMask = new IPAddress(0);
		}

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// Each flag is written as int 1 or 0 just before its value. The request ends with 24
			// zero bytes under Reserved.
			oSerializer.ByteSerializeAllNamed(
				"SetTurnOffIampLongClip", SetTurnOffIampLongClip ? 1 : 0,
				"TurnOffIampLongClip", TurnOffIampLongClip,
				"SetStartDelayUnits", SetStartDelayUnits ? 1 : 0,
				"StartDelayUnits", (int)StartDelayUnits,
				"SetStartDelay", SetStartDelay ? 1 : 0,
				"StartDelay", StartDelay,
				"SetInhibitWifiPower", SetInhibitWifiPower ? 1 : 0,
				"InhibitWifiPower", InhibitWifiPower,
				"SetRunAsF6350", SetRunAsF6350 ? 1 : 0,
				"RunAsF6350", RunAsF6350,
				"SetRestrictIpEnable", SetRestrictIpEnable ? 1 : 0,
				"RestrictIpEnable", RestrictIpEnable,
				"SetSntpIp", SetSntpIp ? 1 : 0,
				"SntpIp", SntpIp.GetAddressBytes(),
				"SetSntpGwIp", SetSntpGwIp ? 1 : 0,
				"SntpGwIp", SntpGwIp.GetAddressBytes(),
				"SetSntpGwMask", SetSntpGwMask ? 1 : 0,
				"SntpGwMask", SntpGwMask.GetAddressBytes(),
				"SetSvSubscriptionEnable", SetSvSubscriptionEnable ? 1 : 0,
				"SvSubscriptionEnable", SvSubscriptionEnable ? 1 : 0,
				"Reserved", new byte[24]);
		}
	}

	public class GetTransientCurrentSupervisorStatus : F6ProtocolBase
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.GetTransientCurrentSupervisorStatus; }
		}

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			// The query carries only 32 zero bytes.
			oSerializer.ByteSerializeAllNamed("Reserved", new byte[32]);
		}

		public EEnhancedRatingError Error;
		public ushort SecondsToTriggerCoolDown6150;
		public EEnhancedRatingState State6150;
		public short Seconds6150;
		public ushort SecondsToTriggerCoolDown6300;
		public EEnhancedRatingState State6300;
		public short Seconds6300;

		/// <summary>
		/// Fields are read in wire order, with the 6150 values before the 6300 values. A trailing
		/// uint is read and dropped so the whole response is consumed.
		/// </summary>
		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
			Error = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingError>("Error");
			SecondsToTriggerCoolDown6150 = oSerializer.ByteDeserializeUshort("SecondsToTriggerCoolDown6150");
			State6150 = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingState>("State6150");
			Seconds6150 = oSerializer.ByteDeserializeShort("Seconds6150");
			SecondsToTriggerCoolDown6300 = oSerializer.ByteDeserializeUshort("SecondsToTriggerCoolDown6300");
			State6300 = oSerializer.ByteDeserializeShortEnum<EEnhancedRatingState>("State6300");
			Seconds6300 = oSerializer.ByteDeserializeShort("Seconds6300");
			oSerializer.ByteDeserializeUint("Reserved");
		}
	}

	/// <summary>
	/// Reuses the status response parsing. Its request carries only the 6150 cool-down seconds,
	/// under the name SecondsToTriggerCoolDown, followed by 32 reserved zero bytes.
	/// </summary>
	public class SetTransientCurrentSupervisorThresholds : GetTransientCurrentSupervisorStatus
	{
		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.SetTransientCurrentSupervisorThresholds; }
		}

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(
				"SecondsToTriggerCoolDown", SecondsToTriggerCoolDown6150,
				"Reserved", new byte[32]);
		}
	}
}
