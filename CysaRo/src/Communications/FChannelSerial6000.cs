using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using log4net;
using Obsaro.Util;
using Obsaro.Infrastructure;
using CysaRo.LocalizedStrings;

namespace Obsaro.Communications
{
    /// <summary>
    /// A <see cref="FChannel"/> object using a serial port.
    /// </summary>
    public class FChannelSerial6000 : FChannelSerial
    {
        #region Constants

        public const int MAXIMUM_MESSAGE_SIZE = 1024;

        #endregion // Constants

        #region Public Methods

        /// <summary>
        /// Constructor for a FChannel object implementing the serial
        /// protocol.
        /// </summary>
        /// <param name="SerialPort">The name of the serial port.</param>
        /// <param name="BaudRate">The baud rate of the serial port.</param>
        public FChannelSerial6000(string SerialPort, int BaudRate) : base(SerialPort, BaudRate)
        {
            _InBuffer = new byte[2048];
            _OutBuffer = new byte[2048];
            _SuppressEvent = true;
        } // FChannelSerial6000()

        #endregion // Public Methods

        /// <summary>
        /// Write data to the IPC using serial protocol.
        /// Any exceptions will be caught by the caller, in TestProtocol.
        /// </summary>
        /// <param name="dataToWrite">The data to be written to the IPC.</param>
        public override int Write(byte[] dataToWrite)
        {
            int len = 0;
            byte ChecksumByte = 0;

            _OutBuffer[len++] = Dle;
            _OutBuffer[len++] = Stx;
            _OutBuffer[len++] = 0x00;
            foreach (byte b in dataToWrite)
            {
                _OutBuffer[len++] = b;

                if (b == Dle)
                {
                    // Need to escape byte
                    _OutBuffer[len++] = Dle;
                }
                ChecksumByte -= b;
            }
            _OutBuffer[len++] = ChecksumByte;
            if (ChecksumByte == Dle)
            {
                // Need to escape byte
                _OutBuffer[len++] = Dle;
            }
            _OutBuffer[len++] = 0x00;
            _OutBuffer[len++] = 0x00;
            _OutBuffer[len++] = 0x00;
            _OutBuffer[len++] = 0x00;
            _OutBuffer[len++] = Dle;
            _OutBuffer[len++] = Etx;

            byte[] sendOut = new byte[len];
            Array.Copy(_OutBuffer, 0, sendOut, 0, len);

            return base.Write(sendOut);
        } // Write()

        /// <summary>
        /// Wait for an incoming message from the IPC using serial protocol.
        /// </summary>
        public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
        {
            byte[] aBytes = null;
            _ChecksumResponseByte = 0;
            bOutOfSequence = false;

            StartReadTimeOutTimer(iExtraTimeout);

            try
            {
                aBytes = ReadSerialMessage(iExtraTimeout);
                foreach (byte b in aBytes ?? new byte[0])
                {
                    _ChecksumResponseByte -= b;
                }
            }
            finally
            {
                StopReadTimeOutTimer();
            }

            LogReceivedData(aBytes ?? new byte[0]);
            return aBytes;
        } // Read()


        public override void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
        {
            byte bChecksumReceived;
            string sExceptionText;
            bool bGood;

            if (iExpectedMessageNumber != 0)
            {
                sExceptionText = "Message number must be zero for serial protocol";
                throw new Exception(sExceptionText);
            }

            bChecksumReceived = oSerializer.ByteDeserializeByte("Checksum");
            bGood = (_ChecksumResponseByte == 0);
            if (bGood == false)
            {
                sExceptionText = "Serial protocol error: bad checksum on response.";
                throw new Exception(sExceptionText);
            }
        }

        #region Private Methods
        /// <summary>
        /// Step thru the array of bytes to "remove" the protocol stuffing.
        /// Two DLEs mean one DLE!!
        /// </summary>
        /// <param name="receivedData">Raw data in from the serial port</param>

        private void ExtractSerialData(byte[] receivedData)
        {
            // Get local copy so we don't destroy trailing stuff that came in after ETX
            byte[] localData = new byte[receivedData.Length];
            receivedData.CopyTo(localData, 0);

            _EndOfMessageDetected = false;
            int index;
            byte b;
            for (index = 0; index < localData.Length && !_EndOfMessageDetected; index++)
            {
                b = localData[index];
                if (_DleDetected)
                {
                    switch (b)
                    {
                        case Stx:
                            _StartOfMessageDetected = true;
                            _InBufferIndex = 0;
                            break;
                        case Etx:
                            _EndOfMessageDetected = true;
                            break;
                        case Dle:
                            default:
                            _InBuffer[_InBufferIndex++] = b;
                            break;
                    }
                    _DleDetected = false;
                }
                else if (b == Dle)
                {
                    _DleDetected = true;
                }
                else if (_StartOfMessageDetected)
                {
                    _InBuffer[_InBufferIndex++] = b;
                }
            }
            // If we've not processed all bytes, save the rest for later
            if (index < localData.Length)
            {
                _SavedReceivedData = new byte[localData.Length - index];
                for (int i = index; i < localData.Length; i++)
                {
                    _SavedReceivedData[i - index] = localData[i];
                }
            }
            else
            {
                _SavedReceivedData = null;
            }
            if (_EndOfMessageDetected)
            {
                _DleDetected = false;
                _StartOfMessageDetected = false;
            }
        } // ExtractSerialData()

        /// <summary>
        /// Read a message from the device until the end of the message has been
        /// detected or the read time out has occurred.
        /// </summary>
        private byte[] ReadSerialMessage(int iExtraTimeout)
        {
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            byte[] aBytes = null;

            while (!_EndOfMessageDetected && !ReadTimeOut)
            {
                if (_SavedReceivedData != null)
                {
                    ExtractSerialData(_SavedReceivedData);
                }
                else
                {
                    byte[] receivedBytes;
                    bool bOutOfSequence;
                    receivedBytes = base.Read(out bOutOfSequence, iExtraTimeout);
                    if(receivedBytes != null)
                    {
                        if (!bOutOfSequence)
                        {
                            if (receivedBytes.Length > 0)
                            {
                                ExtractSerialData(receivedBytes);
                            }
                        }
                    }
                }
            }

            if (ReadTimeOut)
            {
                log.Info("ReadTimeOutDetected");
            }

            if (_EndOfMessageDetected)
            {
                log.Debug("EndOfMessageDetected");
                if (_InBufferIndex != 0)
                {
                    aBytes = new byte[_InBufferIndex];
                    Array.Copy(_InBuffer, aBytes, _InBufferIndex);
                    _InBufferIndex = 0;
                }
                FireMessageReceived();
                _EndOfMessageDetected = false;
            }

            return aBytes;
        } 
        #endregion // Private Methods
        private const byte Stx = 0x02;
        private const byte Dle = 0x10;
        private const byte Etx = 0x03;

        #region Private Data Members

        bool _DleDetected = false;	// In the middle of a DLE sequence
        bool _StartOfMessageDetected = false;
        bool _EndOfMessageDetected = false;
        byte[] _InBuffer;
        int _InBufferIndex = 0;
        byte[] _OutBuffer;

        // Save the rest of the last serial read that didn't get processed when an implied DLE-ETX is detected.
        private byte[] _SavedReceivedData;
        private byte _ChecksumResponseByte;
        
        #endregion        
    } // FChannelSerial6000
} // Obsaro.Communications
