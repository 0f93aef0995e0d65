using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// This function gets the system and source errors.
    public class GetSystemErrors : F6ProtocolBase
    {
        public long SystemErrorMask;    // See PTestSystemErrors for each bit meaning
        public PtSrcError[]  SourceErrors;

        /// <summary>
        /// The error mask is read as a long ahead of the source error list; order and width follow
        /// the controller's layout.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            SystemErrorMask = oSerializer.ByteDeserializeLong("SystemErrorMask");
            SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GetSystemErrors; }
        }
    }
}
