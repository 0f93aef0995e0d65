using System;
using System.Timers;

using Obsaro.Util;

namespace Obsaro.Communications
{
  /// <summary>
  /// Base class for communication services.
  /// </summary>
  public abstract class FChannel
  {
    public enum ChannelState
    {
      Closed,
      Opened
    }
    private Timer _ReadTimeOutTimer;
    #region Constructor/Destructor

    protected FChannel()
    {
    }

    ~FChannel()
    {
      Close();
    }
    #endregion //Constructor/Destructor

    #region Abstract methods
    /// <summary>
    /// Opens the port for communication.
    /// </summary>
    public abstract void Open();

    /// <summary>
    /// Closes the port.
    /// </summary>
    public abstract void Close();

    /// <summary>
    /// Writes the specified buffer to the port.
    /// </summary>
    public abstract int Write(byte[] dataToWrite);

    /// <summary>
    /// Reads a block of data from the port.
    /// </summary>
    /// <param name="iExtraTimeout">
    /// Only used for F6860.  Sometimes we need to wait for an echo test to respond.
    /// </param>
    /// <returns>
    /// The block of data received.
    /// </returns>
    public abstract byte[] Read(out bool bOutOfSequence, int iExtraTimeout);

    public abstract string FormatComSettings();
    #endregion //Abstract methods

    #region Public methods
    //Some subclasses will need to extend this (eg6000).
    public virtual void CheckResponse(ByteSerializer oSerializer, int iExpectedMessageNumber)
    { }
    #endregion //Public methods

    #region Public properties
    /// <summary>
    /// Gets whether this F6Comm has been disposed.
    /// </summary>
    /// <value>
    /// true if this F6Comm has been disposed.
    /// </value>
    protected bool Disposed
    {
      get;
      set;
    }

    public ChannelState CurrentChannelState
    {
      get;
      set;
    }

    /// <value>
    /// Whether the current transaction timed out.
    /// </value>
    protected bool ReadTimeOut
    {
      get;
      set;
    }
    #endregion //Public properties

    #region Protected methods

    protected void CheckDisposed()
    {
      if (Disposed)
      {
        LogHelper.Throw(new ObjectDisposedException(GetType().ToString()), this);
      }
    }
    protected void StartReadTimeOutTimer(int iExtraTimeout)
    {
      ReadTimeOut = false;
      _ReadTimeOutTimer = new Timer(ReadTimeOutTime + iExtraTimeout);
      _ReadTimeOutTimer.Elapsed += new ElapsedEventHandler(OnTimeOut);
      _ReadTimeOutTimer.Start();
    }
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
    }
    #endregion //Protected methods

    #region Events
    #region MessageReceived Event
    public event EventHandler MessageReceived;

    protected void FireMessageReceived()
    {
      EventHelper.Fire(MessageReceived, this, EventArgs.Empty);
    }
    #endregion //MessageReceived Event
    #endregion //Events

    #region Public methods
    public void LogOpen()
    {
      string sComSettings = FormatComSettings();
      log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType).Info(("Opening: " + sComSettings));
    }
    public void LogClose()
    {
      string sComSettings = FormatComSettings();
      log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType).Info(("Closing: " + sComSettings));
    }
    public void LogSentData(byte[] dataSent, int length)
    {
      string sComSettings = FormatComSettings();
      string sDataSent = FormatDataLog(dataSent, length);
      log4net.ILog oLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
      oLog.Debug(("Sent: " + sComSettings));
      oLog.Debug(sDataSent);
    }

    public void LogReceivedData(byte[] dataReceived)
    {
      string sComSettings = FormatComSettings();
      string sDataReceived = FormatDataLog(dataReceived, dataReceived.Length);
      log4net.ILog oLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
      oLog.Debug(("Received: " + sComSettings));
      oLog.Debug(sDataReceived);
    }
    private string FormatDataLog(byte[] dataToFormat, int length)
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      for (int i = 0; i < length; i++)
      {
        if (i != 0 && i % 4 == 0)
        {
          sb.Append(" ");
        }
        sb.AppendFormat("{0:X2}", dataToFormat[i]);
      }
      return sb.ToString();
    }
    #endregion

    private readonly int ReadTimeOutTime = 10000; //ms
    #region IDisposable Members

    public void Dispose()
    {
      if (!Disposed)
      {
        Close();
        Disposed = true;
        GC.SuppressFinalize(this);
      }
    }
    #endregion //IDisposable Members
    private readonly object thisCode = new object();
    private void OnTimeOut(object source, ElapsedEventArgs e)
    {
      StopReadTimeOutTimer();
      ReadTimeOut = true;
    }
  }//End of class FChannel
}//End of namespace Obsaro.Communications
