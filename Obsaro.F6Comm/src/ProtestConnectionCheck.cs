namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Protest connection check, it is used to get Sources errors.
  /// </summary>
  public class ProtestConnectionCheck : F6ProtocolBase
  {
    /// <summary>
    /// Run Status
    /// </summary>
    public EPtRunStatus RunStatus;

    /// <summary>
    /// Duration of last test
    /// </summary>
    public int RunTimer;

    /// <summary>
    /// Current state of test
    /// </summary>
    public short CurrentState;

    public PtSrcError[] SourceErrors;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.ProtestConnectionCheck; }
    }

    /// <summary>
    /// The source error list is read last, and its length is set by the reply.
    /// </summary>
    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.RunStatus = oSerializer.ByteDeserializeShortEnum<EPtRunStatus>("RunStatus");
      this.RunTimer = oSerializer.ByteDeserializeInt("RunTimer");
      this.CurrentState = oSerializer.ByteDeserializeShort("CurrentState");
      this.SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
    }
  }

  /// <summary>
  /// A protest source error.
  /// </summary>
  public class PtSrcError : ProtocolResponseFragment
  {
    public string FrontPanelLabel;
    public short SourceErrorMask;

    /// <summary>
    /// Each entry is a 4-byte label followed by a 16-bit error mask.
    /// </summary>
    public override void ByteDeserialize(ByteSerializer oSerializer)
    {
      this.FrontPanelLabel = oSerializer.ByteDeserializeString("FrontPanelLabel", 4);
      this.SourceErrorMask = oSerializer.ByteDeserializeShort("SourceErrorMask");
    }
  }
}
