/*
 * Carries channel traffic over a serial port. The constructor stores only the port name and baud
 * rate. Open must run before Write and Read, which throw through CheckValid unless the port exists
 * and is open. Write sends the bytes as given and returns 0 in place of a message number. Read
 * returns the bytes that arrived in one read of up to 2048 bytes and raises the message-received
 * event unless _SuppressEvent is set. Close releases the port, and another Open can follow it.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using Obsaro.Util;
using Obsaro.F6Comm.LocalizedStrings;
namespace Obsaro.Communications {
  public class FChannelSerial : FChannel
  {
    #region Public methods
    public FChannelSerial(string SerialPort, int BaudRate)
    {
      _SerialPort = SerialPort;
      _BaudRate = BaudRate;
    }
    #region Abstract methods
    public override void Open()
    {
      CheckDisposed();
      LogOpen();

      _Port = new SerialPort();

      string[] sPorts = SerialPort.GetPortNames();

      //Find the port in the list returned from the system.
      bool bMatch = false; //no match

      // Names of three characters or fewer are never matched, so they fail as invalid ports. The
      // comparison with the system list is case-sensitive.
      if (_SerialPort.Length > 3)
      {
        foreach (string str in sPorts)
        {
          if (str == _SerialPort)
          {
            bMatch = true; //found a match
            break; //out of for
          }
        }
      }
      string sErrDesc = null;
      if (bMatch)
      {
        _Port.PortName = _SerialPort;
        _Port.BaudRate = _BaudRate;
        _Port.ReadTimeout = _TimeOut;
        try
        {
          _Port.Open(); //Open the serial port for exclusive read/write access
        }
        catch
        {
          bMatch = false; //We had trouble opening port 
          sErrDesc = SR.PortMayBeInUse(_SerialPort);
        }
      }
      else
      {
        sErrDesc = SR.InvalidSerialPort(_SerialPort);
      }

      // The state is set before throwing, so a failed Open leaves the channel Closed. Because
      // _Port is still set, a later Write or Read fails with the not-enabled message rather than
      // not-created.
      CurrentChannelState = bMatch ? ChannelState.Opened : ChannelState.Closed;
      if (!bMatch)
      {
        LogHelper.Throw(new ArgumentOutOfRangeException(sErrDesc), this);
      }
    }

    public override void Close()
    {
      CheckDisposed();
      LogClose();
      if (_Port != null)
      {
        _Port.Close();
        _Port.Dispose();
        _Port = null;
      }
      CurrentChannelState = ChannelState.Closed;
    }

    public override int Write(byte[] dataToWrite)
    {
      CheckDisposed();
      CheckValid();
      // The caller's bytes go out unchanged, with no framing, checksum or message number added.
      _Port.Write(dataToWrite, 0, dataToWrite.Length);
      LogSentData(dataToWrite, dataToWrite.Length);
      return 0;
    }

    public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
    {
      CheckDisposed();
      CheckValid();

      bOutOfSequence = false;

      // The timeout is reset on each call, so an extra allowance does not carry over to the next
      // call. With iExtraTimeout at 1000, the wait is 6000 ms.
      _Port.ReadTimeout = _TimeOut + iExtraTimeout;

      // A single Read returns once any bytes are available, so one reply may come back split
      // across several calls.
      int iBytesRead = _Port.Read(m_abBuffer, 0, m_abBuffer.Length);
      if (iBytesRead == 0)
      {
        LogHelper.Throw(new Exception(SR.CommunicationTimeout), this);
      }
      byte[] aMessage = new byte[iBytesRead];
      Array.Copy(m_abBuffer, aMessage, iBytesRead);
      if (!_SuppressEvent) {
        FireMessageReceived();
      }
      return aMessage;
    }

    public override string FormatComSettings()
    {
      return string.Format(CultureInfo.InvariantCulture, "Serial: {0} {1}", _SerialPort,
        _BaudRate);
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
      else if (!_Port.IsOpen)
      {
        sMessage = SR.PortNotEnabled;
      }
      if (sMessage != null)
      {
        LogHelper.Throw(new InvalidOperationException(sMessage), this);
      }
    }
    #endregion //Private methods

    #region Private fields
    /// <summary>
    /// This receive buffer is reused. Each Read copies out only the bytes received, so the returned
    /// arrays never share it.
    /// </summary>
    private readonly byte[] m_abBuffer = new byte[2048];
    private SerialPort _Port;
    private readonly string _SerialPort;
    private readonly int _BaudRate;

    /// <summary>
    /// When a derived class sets this, Read still returns data but does not raise the
    /// message-received event.
    /// </summary>
    protected bool _SuppressEvent;

    //Response timeout in milliseconds
    private readonly int _TimeOut = 5000;
    #endregion //Private fields
  }//End of class FChannelSerial
}//End of namespace Obsaro.Communications
