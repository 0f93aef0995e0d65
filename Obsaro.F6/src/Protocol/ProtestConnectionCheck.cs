using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// ProtestConnectionCheck provides a means to determine if
    /// the results meter protocols (20, 21, etc) should use the
    /// 4 byte allignment family or 2 byte allignment family.
    /// 
    /// The client can findout the 4byte/2byte allignment by looking up the value
    /// stored in m_IsNon4ByteAlignTr. This is of the time protoest_base 
    /// which is of type ProtestBase in the Ring implementation. Each of
    /// the the established classes for a particular transport 
    /// (serial or ethernet) can have a unique implementation of ProtestBase.
    /// Please see F6Ethernet and F6Serial for examples of how
    /// ProtestBase is implemented.
    /// </summary>
    public class ProtestConnectionCheck : F6ProtocolBase
    {
        public EPtRunStatus RunStatus;
        public int RunTimer;
        public short CurrentState;
        public PtSrcError[] SourceErrors;

        /// <summary>
        /// Response only; the base sends no request fields for this command.
        /// </summary>
        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            RunStatus = oSerializer.ByteDeserializeShortEnum<EPtRunStatus>("RunStatus");
            RunTimer = oSerializer.ByteDeserializeInt("RunTimer");
            CurrentState = oSerializer.ByteDeserializeShort("CurrentState");
            // The array length and element layout come from ByteDeserializeArray and
            // PtSrcError.ByteDeserialize.
            SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
        }

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.ProtestConnectionCheck; }
        }

    }

    /// <summary>
    /// Source error returned by the controller
    /// </summary>
    public class PtSrcError : ProtocolResponseFragment
    {
        public string FrontPanelLabel;
        public short SourceErrorMask;

        /// <summary>
        /// Each entry is a 4-byte label followed by a short mask, so the label width must stay 4.
        /// </summary>
        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            FrontPanelLabel = oSerializer.ByteDeserializeString("FrontPanelLabel", 4);
            SourceErrorMask = oSerializer.ByteDeserializeShort("SourceErrorMask");
            
        }
    }
}
