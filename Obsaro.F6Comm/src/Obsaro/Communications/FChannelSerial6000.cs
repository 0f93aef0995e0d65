/*
 * Frames protocol messages for a serial link in a DLE-escaped format and recovers them from the
 * raw bytes the base serial channel delivers. Write wraps the payload between DLE STX and DLE ETX
 * with a checksum and four zero bytes. Read starts the shared timeout timer, then
 * ReadSerialMessage pulls chunks into ExtractSerialData, whose decoder state and leftover bytes
 * persist between calls. Read also sums the payload so CheckResponse can confirm the checksum.
 */
using System;
using Obsaro.Util;

namespace Obsaro.Communications {
  public class FChannelSerial6000 : FChannelSerial
  {
    public FChannelSerial6000(string SerialPort, int BaudRate) : base(SerialPort, BaudRate)
    {
      _InBuffer  = new byte[2048];
      _OutBuffer = new byte[2048];
      _SuppressEvent = true;
    }
    #region Public methods
    public override int Write(byte[] dataToWrite)
    {
      //Build message

      int iOutCount = 0;
      byte bChecksum = 0;

      _OutBuffer[iOutCount++] = DLE;
      _OutBuffer[iOutCount++] = STX;
      _OutBuffer[iOutCount++] = 0;  //Non-framing error message
      foreach (byte b in dataToWrite)
      {
        _OutBuffer[iOutCount++] = b;
        // A DLE in the data is doubled so the reader cannot take it for the first byte of a
        // control pair; the checksum byte is treated the same way.
        if (b == DLE)
        {
          _OutBuffer[iOutCount++] = DLE;
        }
        // The checksum is the negated byte sum, so payload plus checksum totals zero modulo 256:
        // for payload 10 05 it is 0xEB, giving the frame 10 02 00 10 10 05 EB 00 00 00 00 10 03.
        bChecksum -= b;
      }

      _OutBuffer[iOutCount++] = bChecksum;
      if (bChecksum == DLE)
      {
        _OutBuffer[iOutCount++] = DLE;
      }

      //For Serial F6860, the last four bytes need to be zero.  For other protocols,
      //this will just be skipped.
      _OutBuffer[iOutCount++] = 0;
      _OutBuffer[iOutCount++] = 0;
      _OutBuffer[iOutCount++] = 0;
      _OutBuffer[iOutCount++] = 0;

      _OutBuffer[iOutCount++] = DLE;
      _OutBuffer[iOutCount++] = ETX;

      byte[] aMessage = new byte[iOutCount];
      Array.Copy(_OutBuffer, 0, aMessage, 0, iOutCount);
      return base.Write(aMessage);
    }

    public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
    {
      m_bResponseChecksum = 0;
      bOutOfSequence = false;
      StartReadTimeOutTimer(iExtraTimeout);
      byte[] aMessage;
      try {
        aMessage = ReadSerialMessage(iExtraTimeout);
        if (aMessage == null) {
          // A null result without a timeout means a frame with nothing between its markers,
          // returned as an empty array.
          if (ReadTimeOut)
            throw new TimeoutException("Serial protocol error: timeout waiting for response.");
          aMessage = new byte[0];
        }
        foreach (byte b in aMessage) {
          // The sum includes the received checksum byte, so a correct frame such as 05 FB leaves
          // zero.
          m_bResponseChecksum -= b;
        }
      } finally {
        StopReadTimeOutTimer();
      }
      LogReceivedData(aMessage);
      return aMessage;
    }
    
    public override void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
    {
      if (iExpectedMessageNumber != 0)
        throw new Exception("Message number must be zero for serial protocol");

      // Reading this byte only moves the serializer past the checksum; the test uses the sum taken
      // in Read.
      oSerializer.ByteDeserializeByte("Checksum");
      if (m_bResponseChecksum != 0) {
        throw new Exception("Serial protocol error: bad checksum on response.");
      }
    }
    #endregion //Public methods

    #region Private methods
    /// <summary>
    /// This method will consume a quantum (1 or more) of serial data.
    /// </summary>
    private void ExtractSerialData(byte [] receivedData)
    {
      byte[] localPortData = new byte[receivedData.Length];
      receivedData.CopyTo(localPortData, 0);

      //Process received data
      _EndOfMessageDetected = false;
      int iIndex;
      for (iIndex = 0; iIndex < localPortData.Length && !_EndOfMessageDetected; iIndex++)
      {
        byte bDataValue = localPortData[iIndex];
        // The flags are fields, so a DLE ending one chunk pairs with the next chunk's first byte.
        // DLE STX restarts the buffer, DLE ETX ends the frame, and DLE followed by any other byte,
        // such as a second DLE, stores that byte once.
        if (_DleDetected)
        {
          switch (bDataValue)
          {
          case STX:
            _StartOfMessageDetected = true;
            _InBufferIndex = 0;
            break;
          case ETX:
            _EndOfMessageDetected = true;
            break;
          default:
            _InBuffer[_InBufferIndex++] = bDataValue;
            break;
          }
          _DleDetected = false;
        }
        else if (bDataValue == DLE)
        {
          _DleDetected = true;
        }
        else if (_StartOfMessageDetected)
        {
          // Outside an escape pair, bytes are stored only after DLE STX; earlier ones are dropped.
          _InBuffer[_InBufferIndex++] = bDataValue;
        }
      }
      // The loop stops just past ETX, so bytes of a following frame are saved and consumed before
      // the port is read again.
      if ((iIndex < localPortData.Length))
      {
        _SavedReceivedData = new byte[(localPortData.Length - iIndex)];
        for (int j = (iIndex); j < localPortData.Length; j++)
        {
          _SavedReceivedData[j - iIndex] = localPortData[j];
        }
      }
      else
      {
        _SavedReceivedData = null;
      }
      if ((_EndOfMessageDetected))
      {
        _DleDetected = false;
        _StartOfMessageDetected = false;
      }
    }

    private byte[] ReadSerialMessage(int iExtraTimeout)
    {
      log4net.ILog oLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType); 
      byte[] aRetVal = null;

      while (!_EndOfMessageDetected && !ReadTimeOut)
      {
        if ((_SavedReceivedData != null))
        {
          //Read saved serial data before reading from serial
          ExtractSerialData(_SavedReceivedData);
        }
        else
        {
          bool MandatoryDummy;
          byte[] receivedData = base.Read(out MandatoryDummy, iExtraTimeout);
          // Out-of-sequence or empty reads are skipped, and the loop continues until a frame ends
          // or the timer sets ReadTimeOut.
          if ((receivedData != null) && (!MandatoryDummy) && (receivedData.Length != 0))
          {
            ExtractSerialData(receivedData);
          }
        }
      }

      if (ReadTimeOut)
      {
        oLog.Info("ReadTimeOutDetected");
      }

      if ((_EndOfMessageDetected))
      {
        oLog.Debug("EndOfMessageDetected");
        if ((_InBufferIndex != 0))
        {
          aRetVal = new byte[_InBufferIndex];
          Array.Copy(_InBuffer, aRetVal, _InBufferIndex);
          _InBufferIndex = 0;
        }
        FireMessageReceived();
        // Clearing the flag makes the next call wait for a new frame.
        _EndOfMessageDetected = false;
      }
      return aRetVal;
    }
    #endregion //Private methods

    #region Private fields
    private bool _DleDetected;
    private bool _StartOfMessageDetected;
    private bool _EndOfMessageDetected;
    private readonly byte[] _InBuffer;
    private int _InBufferIndex;
    private readonly byte[] _OutBuffer;
    private byte[] _SavedReceivedData;
    private byte m_bResponseChecksum;
    #endregion //Private fields
    #region Constants

    private const byte STX = 0x02;
    private const byte DLE = 0x10;
    private const byte ETX = 0x03;

    public const int MAXIMUM_MESSAGE_SIZE = 1024;
    #endregion //Constants
  }//End of class FChannelSerial6000
}//End of namespace Obsaro.Communications
