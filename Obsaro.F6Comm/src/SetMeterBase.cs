using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
  public abstract class SetMeterBase : F6ProtocolBase
  {
    /// <summary>
    /// Reads the metering pad bytes that are going to be ignored.
    /// </summary>
    /// <param name="oSerializer"></param>
    protected void MeteringProtocolAdjustment(ByteSerializer oSerializer)
    {
      //This extra byte is needed so the name would match the layout, though its value is not used.
      oSerializer.ByteDeserializeByte("MeteringPadByte");
      if (this.m_bIsSerial)
      {
        //3 more pad bytes on a serial connection.
        oSerializer.ByteDeserializeByte("MeteringPadByte");
        oSerializer.ByteDeserializeByte("MeteringPadByte");
        oSerializer.ByteDeserializeByte("MeteringPadByte");
      }
    }
  }
}
