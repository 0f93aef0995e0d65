/*
 * Configures one merging-unit stream and reads a 16-bit error code from the reply. The request
 * writes the stream number, a padded logical-device name, its number, a broadcast MAC, VLAN
 * settings and eight quality words. ParseMAC fills BroadcastMAC from text.
 */
using System;

using Obsaro.Util;
using System.Net.NetworkInformation;

namespace Obsaro.F6.Protocol
{
	public class MUConfiguration : F6ProtocolBase
	{
		public Int16 StreamNumber;
		public String LDNameID;
		public Int16 LDNameNum;
		/// <summary>
		/// Serialized as given, so the array's length is the length written into the request.
		/// </summary>
		public byte[] BroadcastMAC = new byte[6];
		public byte VLANPriority;
		public bool VLANCFI;
		public Int16 VLANID;
	    public UInt16[] Quality = new UInt16[8];

        public UInt16 Error;

		protected override EF6CommandNumber CommandNumber
		{
			get { return EF6CommandNumber.MUConfiguration; }
		}

		protected override void SerializeRequest(ByteSerializer oSerializer)
		{
			oSerializer.ByteSerializeAllNamed(new Object[]
													{"StreamNumber" ,   StreamNumber,
                                                    "LDNameID",         oSerializer.PadString(LDNameID, 4),
													"LDNameNum",        LDNameNum,
													"BroadcastMAC",		BroadcastMAC,
													"VLANPriority",     VLANPriority,
													"VLANCFI",          (byte)(VLANCFI ? 1 : 0),
													"VLANID",           VLANID,
													"Quality",          Quality
                                                });
		}

		protected override void DeserializeResponse(ByteSerializer oSerializer)
		{
            Error = oSerializer.ByteDeserializeUshort("Error");
		}

		internal void ParseMAC(String sMAC)
		{
			// Converts text such as aa:bb:cc:dd:ee:ff to AA-BB-CC-DD-EE-FF, the uppercase
			// hyphenated form PhysicalAddress.Parse accepts; malformed text makes Parse throw
			// FormatException, and a null string throws before parsing.
			PhysicalAddress parsedMac = PhysicalAddress.Parse(sMAC.ToUpper().Replace(':', '-'));

			// Replaces the array rather than copying into it, so its length comes from the parsed
			// address.
			BroadcastMAC = parsedMac.GetAddressBytes();
		}
	}
}
