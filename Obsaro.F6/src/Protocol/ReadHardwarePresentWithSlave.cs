/*
 * Asks a master controller to report both itself and a slave at the given address. The reply holds
 * two extended hardware blocks back to back, parsed in order by one serializer, so swapping the
 * ParseInfo calls would swap the results.
 */
using System.Net;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ReadHardwarePresentWithSlave : F6ProtocolBase
    {
        public IPAddress SlaveIP;
        public IPAddress SlaveSubnetMask;

        public ReadHardwarePresentExtended F6150 = new ReadHardwarePresentExtended();
        public ReadHardwarePresentExtended F63X0 = new ReadHardwarePresentExtended();

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ReadHardwarePresentWithSlave; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            base.SerializeRequest(oSerializer);
            // SlaveIP and SlaveSubnetMask must be set before sending, since GetAddressBytes is
            // called on each; 32 zero bytes follow as reserved space.
            oSerializer.ByteSerializeAllNamed( "Code", 0,
                                               "SlaveIP", SlaveIP.GetAddressBytes(),
                                               "SlaveSubnetMask", SlaveSubnetMask.GetAddressBytes(),
                                               "Reserved", new byte[32]);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // first, the master...
            F6150.ParseInfo(oSerializer);

            // next, the slave...
            F63X0.ParseInfo(oSerializer);
        }
    }
}
