using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Performs the same function as the ReadHardwarePresent command, except that this command
	/// passes through a slave IP address and potentially returns two extended structures - one for
	/// the Protest and one for the slave. This structure can be used for any master/slave test set
	/// combination such as an F63x0 and F6150. The structure can also be used to obtain firmware
	/// revisions for a Protest/O2F6150.
	/// 
	/// NOTE: It is not necessary to use this command if the instrument is not a master. If the
	/// instrument is a not master, always use the ReadHardwarePresent command.
	/// </summary>
	public class ReadHardwarePresentWithSlave : F6ProtocolBase
	{
        /// <summary>
        /// Returns hardware information from the test set indicated by the slave IP address.
        /// </summary>
        public ReadHardwarePresentExtended F6150 = new ReadHardwarePresentExtended();
        /// <summary>
        /// Returns hardware information from the test set indicated by the master IP address.
        /// </summary>
        public ReadHardwarePresentExtended F63X0 = new ReadHardwarePresentExtended();

	    /// <summary>
		/// Send this IP address to the Instrument to provide instructions
        /// on how to find it's slave to the Instrument. The IP address with consist
        /// of 4 bytes, with each containing a value between 0 and 255.  For example:
        /// 
        ///   192.168.1.5
        ///   
        /// If the Instrument has no slave, then ignore this value.
		/// </summary>
		public IPAddress SlaveIP;
        /// <summary>
        /// Send this IP Subnet Mask to the Instrument to provide instructions
        /// on how to find it's slave to the Instrument. The IP address with consist
        /// of 4 bytes, with each containing a value between 0 and 255.  For example:
        /// 
        ///   255.255.255.0
        ///   
        /// If the Instrument has no slave, then ignore this value.
        /// </summary>
		public IPAddress SlaveSubnetMask;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.ReadHardwarePresentWithSlave;
			}
		}

		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
			// The base fields go first so the instrument reads the common header before the slave
			// address fields.
			base.SerializeRequest (oSerializer);
		    // SlaveIP and SlaveSubnetMask must be set before sending; each is written as its raw
		    // address bytes, four bytes for an IPv4 address.
		    oSerializer.ByteSerializeAllNamed("Code", 0,
		                                      "SlaveIP", SlaveIP.GetAddressBytes(),
		                                      "SlaveSubnetMask", SlaveSubnetMask.GetAddressBytes(),
		                                      "Reserved", new byte[32]
		        );
		}

		/// <summary>
		/// The two structures are read back to back from one response, slave first, then master.
		/// </summary>
		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
            // This order must match the instrument's reply layout; swapping these two lines would
            // put slave data into F63X0 and master data into F6150.
            F6150.ParseInfo(oSerializer);
            F63X0.ParseInfo(oSerializer);
		}
    }
}
