/*
 * Closes a transient download session by command number alone; the reply carries one ETrError,
 * read as a short enum into Error for the caller to check.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Ends a transient download session
    ///</summary>
    public class TransientDownloadSessionEnd : F6ProtocolBase
    {
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientDownloadSessionEnd; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
