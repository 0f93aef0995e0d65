using System;
using System.Globalization;
using System.IO.Ports;
using Obsaro.Infrastructure;
using CysaRo.LocalizedStrings;

namespace Obsaro.Communications
{
    /// <summary>
    /// A <see cref="FChannel"/> object using a serial port.
    /// </summary>
    public class FChannelSerial : FChannel
    {
        #region Public Methods

        /// <summary>
        /// Constructor for a FChannel object implementing the serial
        /// protocol.
        /// </summary>
        /// <param name="SerialPort">The name of the serial port.</param>
        /// <param name="BaudRate">The baud rate of the serial port.</param>
        public FChannelSerial(string SerialPort, int BaudRate)
        {
            this._SerialPort = SerialPort;
            this._BaudRate = BaudRate;
        } // FChannelSerial()

        #endregion // Public Methods

        /// <summary>
        /// Set the serial port for communications.
        /// </summary>
        public override void Open()
        {
            CheckDisposed();

            LogOpen();

            _Port = new SerialPort();
            string[] fetchPorts = System.IO.Ports.SerialPort.GetPortNames();
            
            bool portMatched = false;
            if (_SerialPort.Length > 3)
            {
                foreach (string s in fetchPorts)
                {
                    if (s == _SerialPort)
                    {
                        portMatched = true;
                        break;
                    }
                }
            }

            string strError = null;

            if(portMatched)
            {
                _Port.PortName = _SerialPort;
                _Port.BaudRate = _BaudRate;
                _Port.ReadTimeout = _TimeOut;
                try
                {
                    _Port.Open();
                }
                catch
                {
                    portMatched = false;
                    strError = SR.PortMayBeInUse(_SerialPort);
                }                
            }
            else
            {
                strError = SR.InvalidSerialPort(_SerialPort);                
            }

            // check the return error if we were unable to open the port
            CurrentChannelState = (portMatched) ? ChannelState.Opened : ChannelState.Closed;
            if (!portMatched)
            {
                LogHelper.Throw(new System.ArgumentOutOfRangeException(strError), this);
            }

        } // Open()

        /// <summary>
        /// Close the serial port.
        /// </summary>
        public override void Close()
        {
            CheckDisposed();

            // Log the Action
            LogClose();

            if (_Port != null)
            {
                _Port.Close();
                _Port.Dispose();
                _Port = null;
            }

            // close succeeded, update state
            CurrentChannelState = ChannelState.Closed;
        } // Close()

        /// <summary>
        /// Write data to the IPC using serial protocol.
        /// Any exceptions will be caught by the caller, in TestProtocol.
        /// </summary>
        /// <param name="dataToWrite">The data to be written to the IPC.</param>
        public override int Write(byte[] dataToWrite)
        {
            CheckDisposed();
            CheckValid();

            _Port.Write(dataToWrite, 0, dataToWrite.Length);
            LogSentData(dataToWrite, dataToWrite.Length);

            return 0;
        } // Write()


        /// <summary>
        /// Wait for an incoming message from the IPC using serial protocol.
        /// </summary>
        public override byte[] Read(out bool bOutOfSequence, int iExtraTimeout)
        {
            CheckDisposed();
            CheckValid();

            bOutOfSequence = false;
            byte[] aRetBuf = null;

            _Port.ReadTimeout = _TimeOut + iExtraTimeout;
            int count = _Port.Read(m_abBuffer, 0, m_abBuffer.Length);

            if (count == 0)
            {
                LogHelper.Throw(new Exception(SR.CommunicationTimeout), this);
            }

            aRetBuf = new byte[count];
            Array.Copy(m_abBuffer, aRetBuf, count);

            if (aRetBuf != null && !_SuppressEvent)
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
            return String.Format(CultureInfo.InvariantCulture, "Serial: {0} {1}", _SerialPort, _BaudRate);
        } // FormatComSettings()

        private void CheckValid()
        {
            string message = null;
            if (_Port == null)
            {
                message = SR.PortNotCreated;
            }                
            else if (!_Port.IsOpen)
            {
                message = SR.PortNotEnabled;
            }
            
            if(message != null)
            {
                LogHelper.Throw(new InvalidOperationException(message), this);
            }
        } // CheckValid()

        #region Serial Data Member

        /// <summary>
        /// Serial port to be used.
        /// </summary>
        SerialPort _Port;

        /// <summary>
        /// Serial port string
        /// </summary>
        string _SerialPort;        
        
        /// <summary>
        /// Baud rate
        /// </summary>
        int _BaudRate;

        protected bool _SuppressEvent;

        readonly int _TimeOut = 5000;
        byte[] m_abBuffer = new byte[2048];

        #endregion
    } // FChannelSerial
} // Obsaro.Communications
