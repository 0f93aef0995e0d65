/*
 * Reads the reply to the get-system-errors command: a 64-bit system error mask, then an array of
 * source errors, each a 4-character front-panel label and a 16-bit mask.
 */
namespace Obsaro.F6.Protocol
{
  using Obsaro.Util;

  /// <summary>
  /// Get system errors.
  /// </summary>
  public class GetSystemErrors : F6ProtocolBase
  {
    public long SystemErrorMask;
    public PtSrcError[] SourceErrors;

    protected override EF6CommandNumber CommandNumber
    {
      get { return EF6CommandNumber.GetSystemErrors; }
    }

    protected override void DeserializeResponse(ByteSerializer oSerializer)
    {
      this.SystemErrorMask = oSerializer.ByteDeserializeLong("SystemErrorMask");
      this.SourceErrors = oSerializer.ByteDeserializeArray<PtSrcError>("SourceErrors");
    }
  }
}
