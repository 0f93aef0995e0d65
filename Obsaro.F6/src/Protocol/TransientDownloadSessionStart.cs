/*
 * Opens a transient download session by command number alone; the reply carries one ETrError, read
 * as a short enum into Error, which the caller should check before downloading.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Starts a transient download session
    ///</summary>
    public class TransientDownloadSessionStart : F6ProtocolBase
    {
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientDownloadSessionStart; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
