using System;
using System.Timers;
using log4net;
using System.Reflection;
using System.Text;
using System.Threading;
using Obsaro.Util;
using Obsaro.Infrastructure;

namespace Obsaro.Communications
{
    /// <summary>
    /// Interface for communications channels (eg. TCP, serial, etc.).
    /// </summary>
    public abstract class FChannel
    {
        public event EventHandler MessageReceived;

        /// <summary>
        /// Enum for commport status
        /// </summary>
        public enum ChannelState
        {
            Closed,
            Opened
        }
 
        #region Public Methods

        /// <summary>
        /// Destructor
        /// </summary>
        ~FChannel()
        {
            // An instrument finalized in the same collection may have disposed the channel first
            // (Mono still runs a finalizer suppressed after it was queued).
            if (!_Disposed)
                Close();
        }

        /// <summary>
        /// Dispose of the object
        /// </summary>
        public void Dispose()
        {
            if (!_Disposed)
            {
                Close();
                _Disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Accessor function
        /// </summary>
        protected bool Disposed
        {
            get { return _Disposed; }
            set { _Disposed = value; }
        }

        /// <summary>
        /// Accessor function
        /// </summary>
        protected bool ReadTimeOut
        {
            get { return _ReadTimeOut; }
            set { _ReadTimeOut = value; }
        }

        /// <summary>
        /// Throws an exception is the port has been disposed.
        /// </summary>
        protected void CheckDisposed()
        {
            if (Disposed)
            {
                LogHelper.Throw(new ObjectDisposedException(GetType().ToString()), this);
            }
        }

        /// <summary>
        /// Set up the timer used to detect a read time out.
        /// </summary>
        protected void StartReadTimeOutTimer(int iExtraTimeout)
        {
            ReadTimeOut = false;
            _ReadTimeOutTimer = new System.Timers.Timer();
            _ReadTimeOutTimer.Interval = ReadTimeOutTime + iExtraTimeout;
            _ReadTimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOut);
            _ReadTimeOutTimer.Start();
        } // StartReadTimeOutTimer()

        /// <summary>
        /// Stop the timer used to detect a read time out.
        /// Note that this function is called when a timeout occurs but it
        /// might also be called after a time out. One or both of these
        /// calls might throw an internal exception, but it's of no consequence.
        /// </summary>
        protected void StopReadTimeOutTimer()
        {
            lock (thisCode)
            {
                if (_ReadTimeOutTimer != null)
                {
                    _ReadTimeOutTimer.Stop();
                    _ReadTimeOutTimer.Close();
                    _ReadTimeOutTimer.Dispose();
                    _ReadTimeOutTimer = null;
                }
            }
        } // StopReadTimeOutTimer()

        protected void FireMessageReceived()
        {
            EventHelper.Fire(MessageReceived, this, EventArgs.Empty);
        } // FireMessageReceived()

        #endregion // Public Methods


        #region Public Abstract Methods

        public abstract void Open();

        public abstract void Close();

        public abstract int Write(byte[] dataToWrite);

        public abstract byte[] Read(out bool bOutOfSequence, int iExtraTimeout);
            
        public abstract string FormatComSettings();

        public virtual void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
        {
        }

        #endregion // Public Abstract Methods

        #region Public Accessors and Log Methods

        public ChannelState CurrentChannelState
        {
            get { return _CurrentChannelState; }
            set { _CurrentChannelState = value; }
        }


        /// <summary>
        /// Log an attempt to open the communications port.
        /// </summary>
        public void LogOpen()
        {
            string sPortType = FormatComSettings();
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            log.Info("Opening: " + sPortType);
        } // LogOpen()

        /// <summary>
        /// Log a close to the communications port.
        /// </summary>
        public void LogClose()
        {
            string sPortType = FormatComSettings();
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            log.Info("Closing: " + sPortType);
        } // LogClose()

        /// <summary>
        /// Log a send to the communications port.
        /// </summary>
        /// <param name="dataSent">The data that was sent.</param>
        /// <param name="length">The length of the data.</param>
        public void LogSentData(byte[] dataSent, int length)
        {
            string sPortType = FormatComSettings();
            string sData = FormatDataLog(dataSent, length);
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            log.Debug("Sent: " + sPortType);
            log.Debug(sData);
        } // LogSentData()

        /// <summary>
        /// Log a read from the communications port.
        /// </summary>
        /// <param name="dataReceived">The data that was received.</param>
        public void LogReceivedData(byte[] dataReceived)
        {
            string sPortType = FormatComSettings();
            string sData = FormatDataLog(dataReceived, dataReceived.Length);
            ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            log.Debug("Received: " + sPortType);
            log.Debug(sData);
        } // LogReceivedData()

        #endregion // Public Log Methods


        protected FChannel()
        {
        }

        #region Private Methods

        /// <summary>
        /// Print tx and rx data to logfile.
        /// </summary>
        /// <param name="dataToFormat">The data to format.</param>
        /// <param name="length">The length of the data.</param>
        /// <returns>The data as a hex string.</returns>
        private string FormatDataLog(byte[] dataToFormat, int length)
        {
            // bytes to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                if (i != 0 && i % 4 == 0)
                {
                    sb.Append(" ");
                }
                sb.AppendFormat("{0:X2}", dataToFormat[i]);
            }
            return sb.ToString();
        } // FormatDataLog()

        #endregion // Private Methods

        #region Event Handlers

        /// <summary>
        /// Event handler to catch the read time out event.
        /// </summary>
        /// <param name="source">The object that fired the event.</param>
        /// <param name="e">The event args for this event.</param>
        private void OnTimeOut(Object source, System.Timers.ElapsedEventArgs e)
        {
            StopReadTimeOutTimer();

            ReadTimeOut = true;
        } // OnTimeOut()

        #endregion // EventHandlers

        #region Private Datamembers

        readonly int ReadTimeOutTime = 10000;
        readonly object thisCode = new object();
        ChannelState _CurrentChannelState = ChannelState.Closed;
        bool _Disposed = false;
        System.Timers.Timer _ReadTimeOutTimer = null;
        bool _ReadTimeOut;

        #endregion // Private Datamembers
    } // FChannel
} // Obsaro.Communications
