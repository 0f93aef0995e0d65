/*
 * Builds the amplifier diagnostic request. The command number comes from the override, and the
 * serializer writes the two mode enums as name/value pairs in a fixed order.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Sends the two amplifier modes and expects no response payload.
    /// </summary>
    public class AmplifierDiagnostic : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AmplifierDiagnostic; }
        }

        public EViMode ViMode;
        public EIiMode IiMode;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // VIMode is written before IiMode. Swapping the pairs would put each mode in the
            // other's slot without any error.
            oSerializer.ByteSerializeAllNamed(
                new object[]
                    {
                        // Command-Specific Fields
                        "VIMode", ViMode,
                        "IiMode", IiMode
                    });
        }
    }
}
