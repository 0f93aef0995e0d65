using System;
using System.Linq;
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Define the basic configuration of the Test Set and load sample values for Protest to use.  If Protest
    /// is already running, it may defer the setting of values until a logical time in the Protest state machine.
    /// </summary>
    public class ProtestBasicConfiguration : F6ProtocolBase
	{
        /// <summary>
        /// The default is 12 source labels.
        /// </summary>
        public ProtestBasicConfiguration()
            : this(12)
        {
        }
        
        /// <summary>
        /// The length of SourceNames sets how many 4-character labels are sent, so it must match
        /// the source count that the instrument expects.
        /// </summary>
        public ProtestBasicConfiguration(int icSources)
        {
            SourceNames = new string[icSources];
        }

		/// <summary>
		/// Mask to determine which configuration of the instrument is to be used. The Protest protocol
		/// indirectly supports instruments with a different number of inputs for overcurrent and
		/// differential protection, for example the F6150 and F6160 comes to mind. Thus we must send
		/// a mask that determines which range of settings is to be used. The possible highest input
		/// ranges are documented in the Response for more details, but the idea is to use a higher
		/// bitmapped number to indicate the higher voltages or currents to be used in a given instrument.
		/// </summary>
		public ushort InputLevelMask;

        /// <summary>
        /// Array of labels for the installed sources. The hardware in the instrument evaluates these values
        /// to determine it's capabilities and may return an error on the StartTest protocols.
        /// These names are the name used on the front panel of the instrument next to each output.
        /// </summary>
		public string[] SourceNames;

        /// <summary>
        /// When nonzero, the specified number of test sources which have the ProtestConfiguration.SourceName element set 
        /// to the proper enhanced rating source string, except that they are directed to perform enhanced 
        /// rating operations (current is measured and displayed in DTS minipack tests for instance). The enhanced
        /// rating sources have names like "I1E". the suffix E must be applied to the number of enhanced ratings 
        /// applied. Users are referred to the instrument manual to understand how many enhanced ratings sources are
        /// included in the available performance options for an instrument. Attempting to control more enhanced 
        /// ratings results in an error being reported back to the PC.
        /// </summary>
		public byte UseEnhancedRatingsIfAvailable;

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

		/// <summary>
		/// Set to 1 if the connected instrument has changed from the time that the server was
         /// last connected to this instrument.  This might mean that a different instrument type
         /// has been detected on a given port.
		/// </summary>
		public bool TerminalsChanged;

        /// <summary>
        /// The "MajorRev" revision number of the entire protest protocol the instrument was 
        /// built to handle.
        /// </summary>
        public ushort InstrumentProtocolRevision;

        /// <summary>
        /// Returns 1 if the basic configuration protocol succeeded even if the details of some of the
        /// configurable parts were not properly specified. They should please read out afterwards so that
        /// the user can know about the mistakes made in the details. These "warnings" are collected via the functional
        /// test protocols detailed later such as TestCurrentRange or TestCurrentTHD.
        /// </summary>
        public bool ConfigurationValid;

        /// <summary>
        /// Returns 1 if the instrument can perform the enhanced rating test found in the minipack test.
        /// </summary>
        public bool IsEnhancedRatingCapable;

        /// <summary>
        /// These three input fields default to one input labelled "MA", numbered 1.
        /// </summary>
        public byte NumberOfInputs = 1;
        public string InputLabel = "MA";
        public ushort InputNumber = 1;

		///<summary>
		/// Returns the command number to execute this protocol.
		///</summary>
		override protected EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.ProtestBasicConfiguration;
			}
		}

        /// <summary>
        /// The response may be longer than the fields read below, and the extra bytes are accepted
        /// rather than treated as an error.
        /// </summary>
        override protected bool HasExtraResponseBytes
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// SlaveIP and SlaveSubnetMask must not be null even when there is no slave instrument,
		/// because their address bytes are always written.
		/// </summary>
		override protected void SerializeRequest(ByteSerializer oSerializer)
		{
            oSerializer.ByteSerializeAllNamed(
                "ProtocolRev", (ushort)2, //Highest intrument protocol supported.  Only supporting Rev2 or higher for this client now.
                "InputLevelMask", InputLevelMask,
                "SourceNames", oSerializer.PadStringArray(SourceNames, 4),
                "UseEnhancedRatingsIfAvailable", UseEnhancedRatingsIfAvailable,
                "NumberOfInputs", NumberOfInputs,
                "InputLabel", oSerializer.PadString(InputLabel, 4),
                "InputNumber", InputNumber,
                "SlaveIP", SlaveIP.GetAddressBytes(),
                "SlaveSubnetMask", SlaveSubnetMask.GetAddressBytes()
				);
		}

		override protected void DeserializeResponse(ByteSerializer oSerializer)
		{
		    TerminalsChanged = oSerializer.ByteDeserializeBool("TerminalsChanged");
		    InstrumentProtocolRevision = oSerializer.ByteDeserializeUshort("InstrumentProtocolRevision");
		    // One short carries two flags: bit 0 is ConfigurationValid and bit 1 is
		    // IsEnhancedRatingCapable. For example, 3 sets both and 2 sets only enhanced-rating
		    // capable.
		    int cfg = oSerializer.ByteDeserializeShort("ConfigurationValid/ER");
		    ConfigurationValid = (cfg & 1) != 0;
		    IsEnhancedRatingCapable = (cfg & 2) != 0;
		}
	}
}
