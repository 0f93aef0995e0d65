/*
 * Reads and writes a block of instrument settings and counters. GetEEPromAttributes parses the
 * whole block into public fields, and the position of each field comes only from the order of the
 * reads. SetEEPromAttributes inherits those fields and the parser, and sends only a writable
 * subset, each value with a flag telling the instrument whether to apply it. Because the subclass
 * keeps the inherited DeserializeResponse, a reply to the set command goes through the same read
 * sequence as a get reply.
 */
using Obsaro.Util;
using System.Net;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Fixed-layout attribute block. Every field is read in wire order, ending with 20 reserved
    /// bytes to consume the whole block.
    /// </summary>
    public class GetEEPromAttributes : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.EEPromAttributesGet; }
        }

        public int TurnOffIampLongClip;
        public EStartDelayUnits StartDelayUnits;
        public int StartDelay;
        public int InhibitWifiPower;
        public int RunAsF6350;
        public int RestrictIpEnable;
        /// <summary>
        /// Each of these addresses comes from exactly 4 bytes of the block. The three SNTP ones are
        /// written back through GetAddressBytes in the set request.
        /// </summary>
        public IPAddress SntpIp;
        public IPAddress SntpGwIp;
        public IPAddress SntpGwMask;
        public int SntpRxPkt;
        public int SntpTxPkt;
        public int SntpSocketErrors;
        public int SntpAddrtErrors;
        public int SntpDelrtErrors;
        public int SntpBindErrors;
        public int SntpConnectErrors;
        public int SntpSelectErrors;
        public int SntpRecvErrors;
        public int SntpSendErrors;
        public int CpuId;
        public IPAddress IpAddress;
        public IPAddress IpMask;
        /// <summary>
        /// Fixed-width text of 16, 8 and 32 bytes. Changing any width shifts every field read after
        /// it.
        /// </summary>
        public string MktId;
        public string Build;
        public string WebSrvContentDesc;
        public IPAddress RestrictIpAddress;
        public int RestrictIpDrops;
        public bool SvSubscriptionEnable;
        public bool AnalogIo3Present;

        /// <summary>
        /// Every call advances the serializer, so each offset depends only on the order and width
        /// of the calls before it. Inserting, removing or reordering a read misaligns everything
        /// that follows.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            TurnOffIampLongClip = oSerializer.ByteDeserializeInt("TurnOffIampLongClip");
            // Read as an int here, which matches the (int) cast used when the set request writes
            // it back.
            StartDelayUnits = oSerializer.ByteDeserializeIntEnum<EStartDelayUnits>("StartDelayUnits");
            StartDelay = oSerializer.ByteDeserializeInt("StartDelay");
            InhibitWifiPower = oSerializer.ByteDeserializeInt("InhibitWifiPower");
            RunAsF6350 = oSerializer.ByteDeserializeInt("RunAsF6350");
            RestrictIpEnable = oSerializer.ByteDeserializeInt("RestrictIpEnable");
            SntpIp = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpIp", 4));
            // The log label repeats "SntpIp", but the bytes read here are the second address in
            // the block.
            SntpGwIp = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpIp", 4));
            SntpGwMask = ParseIPBytes(oSerializer.ByteDeserializeByteArray("SntpGwMask", 4));
            // These are ten consecutive int counters. Dropping or adding one moves every later
            // field, including the addresses and strings.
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
            MktId = oSerializer.ByteDeserializeString("MktId", 16);
            Build = oSerializer.ByteDeserializeString("Build", 8);
            WebSrvContentDesc = oSerializer.ByteDeserializeString("WebSrvContentDesc", 32);
            // The label text has no bearing on parsing, since only the order of the reads matters.
            RestrictIpAddress = ParseIPBytes(oSerializer.ByteDeserializeByteArray("RestrictIpAddres", 4));
            RestrictIpDrops = oSerializer.ByteDeserializeInt("RestrictIpDropCount");
            SvSubscriptionEnable = oSerializer.ByteDeserializeBool("SvSubscriptionEnable");
            AnalogIo3Present = oSerializer.ByteDeserializeBool("AnalogIo3Present");
            // The reserved bytes are read and thrown away so that the whole block is consumed.
            oSerializer.ByteDeserializeByteArray("Reserved", 20);
        }
    }

    /// <summary>
    /// Each value is preceded by a Set flag sent as 0 or 1. The instrument is told which values to
    /// apply.
    /// </summary>
    public class SetEEPromAttributes : GetEEPromAttributes
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.EEPromAttributesSet; }
        }

        /// <summary>
        /// There are ten flags, one per value sent in SerializeRequest. A false flag still sends
        /// its value slot, so the request length is the same whatever flags are set.
        /// </summary>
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

        /// <summary>
        /// Starts the three SNTP addresses at 0 so SerializeRequest can call GetAddressBytes even
        /// when the caller sets none. The other address fields stay null, but none of them is
        /// serialized.
        /// </summary>
        public SetEEPromAttributes()
        {
            SntpIp = new IPAddress(0);
            SntpGwIp = new IPAddress(0);
            SntpGwMask = new IPAddress(0);
        }

        /// <summary>
        /// Each bool, including SvSubscriptionEnable, is sent as an int 1 or 0. For example,
        /// SetStartDelay=true with StartDelay=500 sends 1 and then 500. Counters, CPU id, strings
        /// and the non-SNTP addresses are parsed but never sent.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // Flag/value pairs must keep this exact order. The request ends with 24 reserved
            // bytes, while the response layout ends with 20.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        "SetTurnOffIampLongClip", SetTurnOffIampLongClip ? 1 : 0,
                        "TurnOffIampLongClip", TurnOffIampLongClip ,
                        "SetStartDelayUnits", SetStartDelayUnits ? 1 : 0,
                        "StartDelayUnits", (int)StartDelayUnits,
                        "SetStartDelay", SetStartDelay ? 1 : 0,
                        "StartDelay", StartDelay ,
                        "SetInhibitWifiPower", SetInhibitWifiPower ? 1 : 0,
                        "InhibitWifiPower", InhibitWifiPower ,
                        "SetRunAsF6350", SetRunAsF6350 ? 1 : 0,
                        "RunAsF6350", RunAsF6350 ,
                        "SetRestrictIpEnable", SetRestrictIpEnable ? 1 : 0,
                        "RestrictIpEnable", RestrictIpEnable ,
                        "SetSntpIp", SetSntpIp ? 1 : 0,
                        "SntpIp", SntpIp.GetAddressBytes() ,
                        "SetSntpGwIp", SetSntpGwIp ? 1 : 0,
                        "SntpGwIp", SntpGwIp.GetAddressBytes() ,
                        "SetSntpGwMask", SetSntpGwMask ? 1 : 0,
                        "SntpGwMask", SntpGwMask.GetAddressBytes() ,
                        "SetSvSubscriptionEnable", SetSvSubscriptionEnable ? 1 : 0 ,
                        "SvSubscriptionEnable", SvSubscriptionEnable ? 1 : 0 ,
                        "Reserved", new byte[24] 
                    });
        }
    }
}
