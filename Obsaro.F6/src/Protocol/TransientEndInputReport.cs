using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// TransientEndInputReport - Terminates a transient input report.
    ///</summary>

    public class TransientEndInputReport : F6ProtocolBase
    {
        /// <summary>
        /// Returns a [ETrError] code
        /// </summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientEndInputReport; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
