using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Obsaro.Util;
using Obsaro.F6Comm.LocalizedStrings;
namespace Obsaro.Communications
{
  public class FChannelNetwork : FChannel
  {
    public FChannelNetwork(IPAddress IPAddress, bool IsSlave)
      : this(IPAddress, MAXIMUM_MESSAGE_SIZE, 1, IsSlave)
    {
    }

    public FChannelNetwork(IPAddress IPAddress, int iMaximumMessageSize,
      int iStartingMessageNumber, bool IsSlave)
      : this(IPAddress, IsSlave ? 3340 : 3339, iMaximumMessageSize, iStartingMessageNumber)
    {
    }
    public FChannelNetwork(IPAddress IPAddress, int IPPort, int iMaximumMessageSize,
      int iStartingMessageNumber)
    {
      _IPAddress = IPAddress;
      _IPPort = IPPort;
      _OutBuffer = new byte[iMaximumMessageSize + 6];
      _OutMessageNumber = iStartingMessageNumber;
    }
    #region Public methods

    #region Abstract methods
    public override void Open()
    {
      CheckDisposed();
      LogOpen();

      _Port = new UdpClient();
      _Port.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _TimeOut);

      CurrentChannelState = ChannelState.Opened;
    }

    public override void Close()
    {
      CheckDisposed();
      LogClose();
      if (_Port != null)
      {
        _Port.Close();
        _Port = null;
      }
      CurrentChannelState = ChannelState.Closed;
    }

    public override int Write(byte[] dataToWrite)
    {
      CheckDisposed();
      CheckValid();

      IPEndPoint endPoint = new IPEndPoint(_IPAddress, _IPPort);

      //Build message
      int iOutCount = dataToWrite.Length;
      _OutBuffer[0] = 0;  //internet protocol version number
      Array.Copy(dataToWrite, 0, _OutBuffer, 1, iOutCount++);

      //Fill in checksum
      byte bChecksum = 0;
      foreach (byte b in dataToWrite)
      {
        bChecksum -= b;
      }
      _OutBuffer[iOutCount++] = bChecksum;

      //Fill in message number
      _OutBuffer[iOutCount++] = (byte)((_OutMessageNumber >> 24) & 0xFF);
      _OutBuffer[iOutCount++] = (byte)((_OutMessageNumber >> 16) & 0xFF);
      _OutBuffer[iOutCount++] = (byte)((_OutMessageNumber >> 8) & 0xFF);
      _OutBuffer[iOutCount++] = (byte)((_OutMessageNumber >> 0) & 0xFF);

      //Send it
      _Port.Send(_OutBuffer, iOutCount, endPoint);
      LogSentData(_OutBuffer, iOutCount);
      return _OutMessageNumber;
    }

    public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
    {
      CheckDisposed();
      CheckValid();
      bOutOfSequence = false;
      byte[] aMessage = null;
      IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
      try
      {
        _Port.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _TimeOut + iExtraTimeout);
        aMessage = _Port.Receive(ref endPoint);
      }
      catch (Exception)
      {
      }
      if (aMessage != null)
      {
        LogReceivedData(aMessage);
        int iDecodePointer = aMessage.Length;

        //Skip past data

        //Default the message number to zero.  Instrument occasionally will
        //respond with a message number of zero if it was overloaded and missed the message.
        int iDecodedMessageNumber = 0;

        //Last 4 bytes of message is 32-bit message number.
        iDecodedMessageNumber |= (aMessage[--iDecodePointer] << 0);
        iDecodedMessageNumber |= (aMessage[--iDecodePointer] << 8);
        iDecodedMessageNumber |= (aMessage[--iDecodePointer] << 16);
        iDecodedMessageNumber |= (aMessage[--iDecodePointer] << 24);

        if (iDecodedMessageNumber == _OutMessageNumber)
        {
          //The message number is one more than what we sent.
          //The instrument sends back the same message number, even if
          //it couldn't understand the command.
          _OutMessageNumber++;

          FireMessageReceived();
        }
        else
        {
          bOutOfSequence = true;
        }
      }
      return aMessage;
    }

    public override string FormatComSettings()
    {
      return string.Format(CultureInfo.InvariantCulture, "Network: {0}", _IPAddress);
    }

    public override void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
    {
      int iDecodedMessageNumber = oSerializer.ByteDeserializeInt("MessageNumber");
      if (iDecodedMessageNumber != iExpectedMessageNumber)
      {
        throw new Exception("Network protocol error: mismatched message number.");
      }
    }
    #endregion //Abstract methods

    #endregion //Public methods
    #region Private methods
    private void CheckValid()
    {
      string sMessage = null;
      if (_Port == null)
      {
        sMessage = SR.PortNotCreated;
      }
      if (sMessage != null)
      {
        LogHelper.Throw(new InvalidOperationException(sMessage), this);
      }
    }
    #endregion //Private methods

    #region Private fields
    private UdpClient _Port;
    private readonly IPAddress _IPAddress;
    private readonly int _IPPort;

    //Rollover is OK - not a problem.
    //Ten megabytes/sec for 7 minutes to rollover the long (value can be negative).
    //Ten megabytes/sec for 12 hours to rollover the integer (value cannot be negative).
    //We are copying this semantic from the other F6CCp implementations, but it would
    //be better to (a) treat this as an unsigned number and (b) use a 64-bit value.
    private int _OutMessageNumber;

    private readonly byte[] _OutBuffer;

    //Response timeout in milliseconds
    private readonly int _TimeOut = 2500;
    #endregion //Private fields
    #region Constants

    public const int MAXIMUM_MESSAGE_SIZE = 1450;
    #endregion //Constants
  }//End of class FChannelNetwork
}//End of namespace Obsaro.Communications
