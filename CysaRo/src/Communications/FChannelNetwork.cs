using System;
using System.Globalization;
using System.Timers;
using System.Net;
using System.Net.Sockets;
using Obsaro.Util;
using Obsaro.Infrastructure;
using CysaRo.LocalizedStrings;

namespace Obsaro.Communications
{
    /// <summary>
    /// A <see cref="FChannel"/> object using a UDP protocol.
    /// </summary>
    public class FChannelNetwork : FChannel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="IPAddress">The IP address of the device.</param>
        /// <param name="isSlave">true is device is a slave</param>
        public FChannelNetwork(IPAddress IPAddress, bool isSlave) : this(IPAddress, MAXIMUM_MESSAGE_SIZE, 1, isSlave)
        {
        } // FChannelNetwork()

        /// <summary>
        /// Constructor for a FChannel object implementing the network
        /// protocol.
        /// </summary>
        /// <param name="IPAddress">The IP address of the device.</param>
        /// <param name="iMaximumMessageSize">The maximum message size to be sent or received.</param>
        /// <param name="iStartingMessageNumber">The starting message number for the network protocol.</param>
        public FChannelNetwork(IPAddress IPAddress, int iMaximumMessageSize, int iStartingMessageNumber, bool isSlave) 
            : this (IPAddress, (isSlave ? 3340 : 3339), iMaximumMessageSize, iStartingMessageNumber)
        {
        } // FChannelNetwork()

        /// <summary>
        /// Constructor for a FChannel object implementing the network
        /// protocol.
        /// </summary>
        /// <param name="IPAddress">The IP address of the device.</param>
        /// <param name="iMaximumMessageSize">The maximum message size to be sent or received.</param>
        /// <param name="iStartingMessageNumber">The starting message number for the network protocol.</param>
        public FChannelNetwork(IPAddress IPAddress, int IPPort, int iMaximumMessageSize, int iStartingMessageNumber)
        {
            _IPAddress = IPAddress;
            _IPPort = IPPort;
            _OutBuffer = new byte[iMaximumMessageSize + 6];
            _OutMessageNumber = iStartingMessageNumber;
        } // FChannelNetwork()

        /// <summary>
        /// Set the socket up for communications.
        /// </summary>
        public override void Open()
        {
            CheckDisposed();

            LogOpen();

            _Port = new UdpClientExt();
            _Port.Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _TimeOut);
            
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

            if (_Port != null)
            {
                _Port.Close();
                _Port = null;
            }

            // close succeeded, update state
            CurrentChannelState = ChannelState.Closed;
        } // Close()

        /// <summary>
        /// Write data to the device using network UDP protocol.
        /// Any exceptions will be caught by the caller, in TestProtocol.
        /// </summary>
        /// <param name="dataToWrite">The data to be written to the device.</param>
        public override int Write(byte[] dataToWrite)
        {
            CheckDisposed();
            CheckValid();

            IPEndPoint IPDestination = new IPEndPoint(_IPAddress, _IPPort);

            // send to destination
            int len = dataToWrite.Length;
            byte ChecksumByte = 0;

            _OutBuffer[0] = 0;            
            Array.Copy(dataToWrite, 0, _OutBuffer, 1, len++);
            foreach (byte b in dataToWrite)
            {
                ChecksumByte -= b;
            }
            _OutBuffer[len++] = ChecksumByte;

            _OutBuffer[len++] = (byte)((_OutMessageNumber >> 24) & 0xFF);
            _OutBuffer[len++] = (byte)((_OutMessageNumber >> 16) & 0xFF);
            _OutBuffer[len++] = (byte)((_OutMessageNumber >> 8) & 0xFF);
            _OutBuffer[len++] = (byte)(_OutMessageNumber & 0xFF);

            _Port.Send(_OutBuffer, len, IPDestination);
            LogSentData(_OutBuffer, len);

            return _OutMessageNumber;
        } // Write()

        /// <summary>
        /// Wait for an incoming message from the device using network UDP protocol.
        /// Messages received are checked against the expected message number. If
        /// they don't matched, the output parameter bOutOfSequence is set true to
        /// reflect that situation.
        /// </summary>
        /// <param name="bOutOfSequence">true if a message is received but has a different message number.</param>
        /// <param name="iExtraTimeout">Additional time to wait for the message.</param>
        public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
        {
            CheckDisposed();
            CheckValid();

            bOutOfSequence = false;
            byte[] aBytes = null;
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);

            try
            {
                _Port.Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _TimeOut + iExtraTimeout);
                aBytes = _Port.Receive(ref ep);
            }
            catch (Exception )
            {
            }

            if (aBytes != null)
            {
                LogReceivedData(aBytes);
                int i = aBytes.Length;
                int iHash = 0 + aBytes[--i];
                int iMessageHash = iHash + (aBytes[--i]<<8);

                int len = iMessageHash + (aBytes[--i] << 16);
                int MessageNumber = len + (aBytes[--i] << 24);

                if (    MessageNumber == _OutMessageNumber)
                {
                    // increment message number
                    _OutMessageNumber++;

                    FireMessageReceived();
                }
                else
                {
                    // out of sequence message
                    bOutOfSequence = true;
                }
            }

            return aBytes;
        } // Read()

        /// <summary>
        /// Format the comm port settings in a string.
        /// </summary>
        public override string FormatComSettings()
        {
            return String.Format(CultureInfo.InvariantCulture, "Network: {0}", _IPAddress);
        } // FormatComSettings()

        public override void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
        {
            int iMessageNumberReceived;
            string sExceptionText;

            iMessageNumberReceived = oSerializer.ByteDeserializeInt("MessageNumber");
            if (iMessageNumberReceived != iExpectedMessageNumber)
            {
                sExceptionText = "Network protocol error: mismatched message number.";
                throw new Exception(sExceptionText);
            }
        }

        #region Private Methods

        /// <summary>
        /// Check that a port has been created. Throws an exception if a port has not
        /// been created.
        /// </summary>
        private void CheckValid()
        {
            string message = null;
            if (_Port == null)
            {
                message = SR.PortNotCreated;
            }                

            if (message != null)
            {
                LogHelper.Throw(new InvalidOperationException(message), this);
            }
        } // CheckValid()

        #endregion // Private Methods

        #region Public Data Members

        public const int MAXIMUM_MESSAGE_SIZE = 1450;

        #endregion // Public Data Members

        #region Private Data Members

        UdpClientExt _Port;
        IPAddress _IPAddress;
        int _IPPort;
        int _OutMessageNumber;
        byte[] _OutBuffer;
 
        #endregion
        readonly int _TimeOut = 2500;
    } // FChannelNetwork
} // Obsaro.Communications
