using System;
using System.Net.NetworkInformation;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Configures one simulated merging unit stream, including its destination MAC, VLAN tag fields
    /// and quality words.
    /// </summary>
    public class MUConfiguration : F6ProtocolBase
    {
        /// <summary>
        /// An array of bytes designed to hold the MAC address of the MU to which the test set should
        /// listen to in order to simulate said MU.
        /// </summary>
        public byte[] BroadcastMAC = new byte[6];

        /// <summary>
        /// Indicates which VLAN Priority bits to use in the Ethernet II / 802.3Q message.
        /// </summary>
        public byte VLANPriority;

        /// <summary>
        /// Indicates that the message transmitted should use Canonical Frame Format.
        /// </summary>
        public bool VLANCFI;

        /// <summary>
        /// Indicates which MAC packet header VID (VLAN Identifier) field to use.
        /// </summary>
        public short VLANID;

        /// <summary>
        /// A 16 element wide vector of bits representing the quality bit mask for each of the described ISU streams.
        /// </summary>
        public ushort[] Quality = new ushort[8];

        /// <summary>
        /// Name of the MU stream to be simulated
        /// </summary>
        public short StreamNumber;

        /// <summary>
        /// An undocumented structure/width format designed to contain an ID for a 9-2LE stream. We use the first
        /// element of the LDNameNum in combination with this element raising the total length of the name to
        /// [LDNameID:8][LDNameNum:2],[FPGACode:1],[WinsConvert:1]
        /// </summary>
        public string LDNameID;

        /// <summary>
        /// A character set used in the structure/length format of the 9-2LE "LDName" including a number acquired
        /// by performing the x = x+1 % 256 operator on the last element of a ISU vector after every single change.
        /// </summary>
        public short LDNameNum;

        public ushort Error;

        /// <summary>
        /// Returns the command number to execute this protocol.
        /// </summary>
        protected override EF6CommandNumber CommandNumber
        {
            get
            {
                return EF6CommandNumber.MUConfiguration;
            }
        }

        /// <summary>
        /// All messages sent to the test set can be altered in structure via these messages. Just specify the data types
        /// and they will be serialized for you in a network-byte-order friendly manner.
        /// </summary>
        /// <param name="oSerializer">The serializer the request is written to.</param>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // The wire order differs from the field order: stream and name come first, then MAC,
            // VLAN fields and Quality. LDNameID is padded to 4 characters here.
            oSerializer.ByteSerializeAllNamed(
                "StreamNumber", StreamNumber,
                "LDNameID", oSerializer.PadString(LDNameID, 4),
                "LDNameNum", LDNameNum,
                "BroadcastMAC", BroadcastMAC,
                "VLANPriority", VLANPriority,
                "VLANCFI", (byte)(VLANCFI ? 1 : 0),
                "VLANID", VLANID,
                "Quality", Quality
                );
        }

        /// <summary>
        /// This method deserializes all responses back from the test set(s).
        /// </summary>
        /// <param name="oSerializer">The serializer the response is read from.</param>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            this.Error = oSerializer.ByteDeserializeUshort("Error");
        }

        /// <summary>
        /// Parses a MAC address string into BroadcastMAC.
        /// </summary>
        /// <param name="sMAC">String format of the MAC address.</param>
        public void ParseMAC(string sMAC)
        {
            // Colons are turned into dashes and the text is made upper case, so both "aa:bb:..."
            // and "AA-BB-..." parse. Text that does not parse makes PhysicalAddress.Parse throw,
            // and a null string throws before that.
            var m = PhysicalAddress.Parse(sMAC.ToUpper().Replace(':', '-'));
            this.BroadcastMAC = m.GetAddressBytes();
        }
    }
}
