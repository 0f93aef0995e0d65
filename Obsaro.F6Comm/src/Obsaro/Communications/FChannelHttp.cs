/*
 * Carries protocol messages to an instrument over a TCP connection on port 80, wrapped in a
 * minimal HTTP-style exchange. Open must run before Write or Read, which otherwise fail the port
 * check. Write sends a POST header, a zero byte and the payload. Read parses header lines for
 * Content-Length, then collects exactly that many body bytes. Both use the one buffer, so a Write
 * and a Read running at the same time would overwrite each other's bytes.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Obsaro.Util;
using Obsaro.F6Comm.LocalizedStrings;

namespace Obsaro.Communications
{
  public class FChannelHttp : FChannel
  {
    public FChannelHttp(IPAddress oIPAddress, int iMaximumMessageSize)
    {
      m_oIPAddress = oIPAddress;
      // The extra 1000 bytes hold the header text and the zero byte ahead of a maximum-size
      // payload; a longer frame makes Array.Copy throw in Write.
      m_oBuf = new byte[iMaximumMessageSize + 1000];
    }

    #region Public methods

    #region Abstract methods
    public override void Open()
    {
      CheckDisposed();
      LogOpen();

      m_oTcp = new TcpClient();
      m_oTcp.ReceiveTimeout = _TimeOut;
      m_oTcp.SendTimeout = _TimeOut;

      m_oTcp.Connect(m_oIPAddress, 80);

      CurrentChannelState = ChannelState.Opened;
    }

    public override void Close()
    {
      CheckDisposed();
      LogClose();
      if (m_oTcp != null)
      {
        m_oTcp.Close();
        m_oTcp = null;
      }
      CurrentChannelState = ChannelState.Closed;
    }

    public override int Write(byte[] dataToWrite)
    {
      CheckDisposed();
      CheckValid();
      int iLength = dataToWrite.Length;
      // Content-Length counts only the payload: for 12 data bytes the header ends in
      // "Content-Length: 12", and the zero byte after the blank line is sent but not counted.
      byte[] aHeader = Encoding.UTF8.GetBytes("POST /\r\nContent-Length: " + iLength + "\r\n\r\n");

      Array.Copy(aHeader, m_oBuf, aHeader.Length);
      m_oBuf[aHeader.Length] = 0;
      Array.Copy(dataToWrite, 0, m_oBuf, aHeader.Length + 1, iLength);

      m_oTcp.Client.Send(m_oBuf, aHeader.Length + 1 + iLength, SocketFlags.None);
      LogSentData(dataToWrite, iLength);
      // This channel keeps no message number, so the result is always zero.
      return 0;
    }

    public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
    {
      CheckDisposed();
      CheckValid();
      bOutOfSequence = false;
      byte[] aMessage = null;
      try
      {
      string sLine;
        int iContentLength = 0;
        // The timeout is set again on each Read, so the extra wait lengthens only this response.
        m_oTcp.ReceiveTimeout = _TimeOut + iExtraTimeout;
        do
        {
          sLine = ReadLine();
          string[] asFields = sLine.Split(m_aSeparators, StringSplitOptions.RemoveEmptyEntries);
          // Lines are split on spaces, so "Content-Length: 12" gives two fields and sets 12;
          // "Content-Length:12" gives one field and is ignored, leaving 0 and an empty message.
          if (asFields.Length == 2 && asFields[0].ToLower() == "content-length:")
          {
            iContentLength = int.Parse(asFields[1]);
          }
        }while (!string.IsNullOrEmpty(sLine));

        if (iContentLength < 0 || iContentLength > m_oBuf.Length)
        {
          throw new ProtocolViolationException("Invalid Content-Length in response.");
        }

        aMessage = new byte[iContentLength];

        int iIndex = 0;
        while (iIndex < iContentLength)
        {
          // Each chunk lands at the start of the buffer and is copied on; only the missing byte
          // count is requested, and a result of zero means the peer closed.
          int iBytesRead = m_oTcp.Client.Receive(m_oBuf, iContentLength - iIndex, SocketFlags.None);
          if (iBytesRead == 0)
          {
            aMessage = null;
            break;
          }
          Array.Copy(m_oBuf, 0, aMessage, iIndex, iBytesRead);
          iIndex += iBytesRead;
        }
      }
      catch (Exception)
      {
        // A parse failure, a bad length, a socket timeout and a closed connection all end here and
        // are reported alike as a communication timeout.
        aMessage = null;
      }
      if (aMessage == null)
      {
        LogHelper.Throw(new Exception(SR.CommunicationTimeout), this);
      }

      LogReceivedData(aMessage);

      if (aMessage != null)
      {
        FireMessageReceived();
      }
      return aMessage;
    }

    public override string FormatComSettings()
    {
      return string.Format(CultureInfo.InvariantCulture, "Http: {0}", m_oIPAddress);
    }
    #endregion //Abstract methods

    #endregion //Public methods

    #region Private methods

    private void CheckValid()
    {
      string sMessage = null;
      if (m_oTcp == null)
      {
        sMessage = SR.PortNotCreated;
      }
      if (sMessage != null)
      {
        LogHelper.Throw(new InvalidOperationException(sMessage), this);
      }
    }

    private string ReadLine()
    {
      m_oString.Clear();
      while (true)
      {
        if (m_oTcp.Client.Receive(m_aSingle) == 0)
        {
          return null;
        }

        char cChar = (char) m_aSingle[0];
        if (cChar == '\n')
        {
          break;
        }

        if (cChar == '\r')
        {
          continue;
        }
        m_oString.Append(cChar);
      }
      return m_oString.ToString();
    }
    #endregion //Private methods

    #region Private fields
    private readonly IPAddress m_oIPAddress;
    private TcpClient m_oTcp;

    private const int _TimeOut = 2500;
    //Data buffer.
    private readonly byte[] m_oBuf;
    //String used by ReadLine.  Saves lots of time by reusing this.
    private readonly StringBuilder m_oString = new StringBuilder();
    //Split separator in header.
    private readonly char[] m_aSeparators = new[] { ' ' };
    //Read into this buffer during header reading.
    private readonly byte[] m_aSingle = new byte[1];
    #endregion //Private fields
  }//End of class FChannelHttp
}//End of namespace Obsaro.Communications
