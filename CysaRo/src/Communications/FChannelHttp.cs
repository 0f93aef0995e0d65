using System;
using System.Text;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using CysaRo.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.Communications
{
    /// <summary>
    /// A <see cref="FChannel"/> object using an HTTP protocol over TCP.
    /// </summary>
    public class FChannelHttp : FChannel
    {
        StringBuilder m_oString = new StringBuilder();
        char[] m_aSeparators = new char[] { ' ' };

        /// <summary>
        /// Constructor for a FChannel object implementing an HTTP protocol.
        /// </summary>
        /// <param name="oIPAddress">The IP address of the IPC</param>
        /// <param name="iMaximumMessageSize">The maximum message size to be sent or received.</param>
        public FChannelHttp(IPAddress oIPAddress, int iMaximumMessageSize)
        {
            m_oIPAddress = oIPAddress;

            m_oBuf = new byte[iMaximumMessageSize + 1000];
        } // FChannelHttp()

        /// <summary>
        /// Open the network connection to the IPC.
        /// </summary>
        public override void Open()
        {
            CheckDisposed();

            LogOpen();

            m_oTcp = new TcpClient();
            m_oTcp.ReceiveTimeout = _TimeOut;
            m_oTcp.SendTimeout = _TimeOut;
            m_oTcp.Connect(m_oIPAddress, 80);

            // open succeeded, update state
            CurrentChannelState = ChannelState.Opened;
        } // Open()

        /// <summary>
        /// Tell the communications channel to close the connection.
        /// </summary>
        public override void Close()
        {
            CheckDisposed();

            // Log the Action
            LogClose();

            if (m_oTcp != null)
            {
                m_oTcp.Close();
                m_oTcp = null;
            }

            // close succeeded, update state
            CurrentChannelState = ChannelState.Closed;
        } // Close()

        /// <summary>
        /// Write data to the IPC using TCP
        /// </summary>
        /// <param name="dataToWrite">The data to be written to the IPC.</param>
        public override int Write(byte[] dataToWrite)
        {
            CheckDisposed();
            CheckValid();

            int Len;
            byte[] a;

            Len = dataToWrite.Length;
            a = Encoding.UTF8.GetBytes("POST /\r\nContent-Length: " + Len + "\r\n\r\n");
            Array.Copy(a, m_oBuf, a.Length);

            m_oBuf[a.Length] = 0;
            Array.Copy(dataToWrite, 0, m_oBuf, a.Length + 1, Len);

            m_oTcp.Client.Send(m_oBuf, a.Length + 1 + Len, SocketFlags.None);

            LogSentData(dataToWrite, Len);

            return 0;
        } // Write()

        /// <summary>
        /// Wait for an incoming message from the IPC using TCP.
        /// </summary>
        public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
        {
            CheckDisposed();
            CheckValid();

            bOutOfSequence = false;
            byte[] aRetBuf = null;
            string sTimeout = SR.CommunicationTimeout;

            try
            {
                int nCount = 0;
                string sLine;

                m_oTcp.ReceiveTimeout = _TimeOut + iExtraTimeout;
                do
                {
                    sLine = ReadLine();
                    string[] asSplit;

                    asSplit = sLine.Split(m_aSeparators, StringSplitOptions.RemoveEmptyEntries);
                    if (asSplit.Length == 2)
                    {
                        if (asSplit[0].ToLower() == "content-length:")
                            nCount = int.Parse(asSplit[1]);
                    }
                } while (sLine != null && sLine != "");

                if (nCount < 0 || nCount > m_oBuf.Length)
                {
                    throw new ProtocolViolationException("Content-Length out of range: " + nCount);
                }

                aRetBuf = new byte[nCount];
                int nIndex = 0;
                while (nIndex < nCount)
                {
                    int nCountRead = m_oTcp.Client.Receive(m_oBuf);
                    if (nCountRead == 0)
                    {
                        aRetBuf = null;
                        break;
                    }

                    Array.Copy(m_oBuf, 0, aRetBuf, nIndex, nCountRead);

                    nIndex += nCountRead;
                }
            }
            catch (Exception e)
            {
                string s = e.Message;
                aRetBuf = null;
            }

            if (aRetBuf == null)
            {
                LogHelper.Throw(new Exception(SR.CommunicationTimeout), this);
            }

            LogReceivedData(aRetBuf);

            if (aRetBuf != null)
            {
                FireMessageReceived();
            }

            return aRetBuf;
        } // Read()

        /// <summary>
        /// Format the comm port settings in a string.
        /// </summary>
        public override string FormatComSettings()
        {
            return String.Format(CultureInfo.InvariantCulture, "Http: {0}", m_oIPAddress);
        } // FormatComSettings()

        /// <summary>
        /// Check that a port has been created. Throws an exception if a port has not
        /// been created.
        /// </summary>
        private void CheckValid()
        {
            string message = null;
            if (m_oTcp == null)
            {
                message = SR.PortNotCreated;
            }

            if (message != null)
            {
                LogHelper.Throw(new InvalidOperationException(message), this);
            }                
        } // CheckValid()

        /// <summary>
        /// Read one line of data (that is terminated with a \r \n) from the socket,
        /// waiting as long as necessary for one to arrive.
        /// </summary>
        /// <returns>
        /// The line read from the socket, without the terminating characters. Or
        /// null if the socket is closed.
        /// </returns>
        private string ReadLine()
        {
            m_oString.Clear();

            while(true)
            {
                if (m_oTcp.Client.Receive(m_aSingle) == 0)
                {
                    return null;
                }

                char ch = (char)m_aSingle[0];

                if (ch == '\n')
                {
                    break;
                }
                else if (ch != '\r')
                {
                    m_oString.Append(ch);
                }
            }
            return m_oString.ToString();
        }


        #region TransmissionPortHttp Data Members

        IPAddress m_oIPAddress;
        TcpClient m_oTcp;
        byte[] m_oBuf;
        const int _TimeOut = 2500;
        byte[] m_aSingle = new byte[1];

        #endregion

    } // FChannelHttp
} // Obsaro.Communications
