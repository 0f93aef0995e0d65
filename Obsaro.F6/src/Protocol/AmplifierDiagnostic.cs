/*
 * Builds the amplifier diagnostic request. The command number selects the operation, and the
 * request body carries two mode values, VIMode first and then IiMode. No reply fields are read by
 * this class.
 */
using Obsaro.Relay.FormulaEngine.Model;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AmplifierDiagnostic : F6ProtocolBase
    {
        public EViMode ViMode;
        public EIiMode IiMode;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AmplifierDiagnostic; }
        }

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "VIMode", ViMode,
                "IiMode", IiMode
            );
        }
    }
}
