/*
 * Parses the EEPROM attribute block returned by the device into public fields. The reply is a
 * fixed sequence of 32-bit integers, 4-byte IPv4 addresses, fixed-width strings and two booleans,
 * ending in 20 reserved bytes. DeserializeResponse reads the block strictly in that order.
 * Inserting, removing or reordering any read shifts every later field, so changes must follow the
 * device layout exactly.
 */
using System;

using Obsaro.Util;
using System.Net;

namespace Obsaro.F6.Protocol
{
    public class GetEEPromAttributes : F6ProtocolBase
    {
        public Int32 TurnOffIampLongClip;
        public EStartDelayUnits StartDelayUnits;
        public Int32 StartDelay;
        public Int32 InhibitWifiPower;
        public Int32 RunAsF6350;
        public Int32 RestrictIpEnable;
        public IPAddress SntpIp;
        public IPAddress SntpGwIp;
        public IPAddress SntpGwMask;
        public Int32 SntpRxPkt;
        public Int32 SntpTxPkt;
        public Int32 SntpSocketErrors;
        public Int32 SntpAddrtErrors;
        public Int32 SntpDelrtErrors;
        public Int32 SntpBindErrors;
        public Int32 SntpConnectErrors;
        public Int32 SntpSelectErrors;
        public Int32 SntpRecvErrors;
        public Int32 SntpSendErrors;
        public Int32 CpuId;
        public IPAddress IpAddress;
        public IPAddress IpMask;
        public String MktId;
        public String Build;
        public String WebSrvContentDesc;
        public IPAddress RestrictIpAddress; 
        public Int32 RestrictIpDrops;
		public bool SvSubscriptionEnable;
		public bool AnalogIo3Present;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.EEPromAttributesGet; }
        }

        /// <summary>
        /// Each read advances the serializer past its bytes, so the sequence of calls below is the
        /// wire layout itself.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            TurnOffIampLongClip =  oSerializer.ByteDeserializeInt("TurnOffIampLongClip");
            // The start delay units arrive as a 32-bit value that is mapped onto EStartDelayUnits.
            StartDelayUnits = oSerializer.ByteDeserializeIntEnum<EStartDelayUnits>("StartDelayUnits");
            StartDelay = oSerializer.ByteDeserializeInt("StartDelay");
            InhibitWifiPower = oSerializer.ByteDeserializeInt("InhibitWifiPower");
            RunAsF6350 = oSerializer.ByteDeserializeInt("RunAsF6350");
            RestrictIpEnable = oSerializer.ByteDeserializeInt("RestrictIpEnable");
            // Each address is four raw bytes that are handed to ParseIPBytes to build an
            // IPAddress.
            SntpIp = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpIp", 4));
            SntpGwIp = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpIp", 4));
            SntpGwMask = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpGwMask", 4));
            // The ten counters from SntpRxPkt through SntpSendErrors are consecutive 32-bit
            // values.
            SntpRxPkt = oSerializer.ByteDeserializeInt("SntpRxPkt");
            SntpTxPkt = oSerializer.ByteDeserializeInt("SntpTxPkt");
            SntpSocketErrors = oSerializer.ByteDeserializeInt("SntpSocketErrors");
            SntpAddrtErrors = oSerializer.ByteDeserializeInt("SntpAddrtErrors");
            SntpDelrtErrors = oSerializer.ByteDeserializeInt("SntpDelrtErrors");
            SntpBindErrors = oSerializer.ByteDeserializeInt("SntpBindErrors");
            SntpConnectErrors = oSerializer.ByteDeserializeInt("SntpConnectErrors");
            SntpSelectErrors = oSerializer.ByteDeserializeInt("SntpSelectErrors");
            SntpRecvErrors = oSerializer.ByteDeserializeInt("SntpRecvErrors");
            SntpSendErrors = oSerializer.ByteDeserializeInt("SntpSendErrors");
            CpuId = oSerializer.ByteDeserializeInt("CpuId");
            IpAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpAddress", 4));
            IpMask = ParseIPBytes(oSerializer.ByteDeserializeByteArray("IpMask", 4));
            // The strings occupy fixed widths of 16, 8 and 32 bytes, whatever the length of their
            // text.
            MktId = oSerializer.ByteDeserializeString("MktId", 16);
            Build = oSerializer.ByteDeserializeString("Build", 8);
            WebSrvContentDesc = oSerializer.ByteDeserializeString("WebSrvContentDesc", 32);
            RestrictIpAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("RestrictIpAddres", 4));
            RestrictIpDrops = oSerializer.ByteDeserializeInt("RestrictIpDropCount");
		    // The two flags follow the drop counter directly and come before the reserved tail.
		    SvSubscriptionEnable = oSerializer.ByteDeserializeBool("SvSubscriptionEnable");
		    AnalogIo3Present = oSerializer.ByteDeserializeBool("AnalogIo3Present");
			
			// The trailing 20 bytes are read and discarded so that the serializer ends at the
			// close of the block.
			oSerializer.ByteDeserializeByteArray("Reserved", 20);
        }
    }
}
