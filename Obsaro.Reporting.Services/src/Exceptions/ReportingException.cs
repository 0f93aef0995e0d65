/*
 * Reporting failures are raised with this exception type. Besides the usual constructors, two
 * static properties each build a new instance with a fixed message about a TransWin file that
 * failed to load.
 */
using System;

namespace Obsaro.Reporting.Services.Exceptions
{
  [Serializable]
  public class ReportingException : Exception
  {
    private const string cUnableToLoadTransWinPlaybackFile = 
      "Unable to load Transwin Playback file.";

    private const string cUnableToLoadTransWinStateSimulationFile =
      "Unable to load Transwin State Simulation file.";
    
    public ReportingException()
      : base()
    {
    }

    public ReportingException(string message)
      : base(message)
    {
    }

    public ReportingException(string message, Exception inner)
      : base(message, inner)
    {
    }

    /// <summary>
    /// The runtime uses this constructor to deserialize instances, as the Serializable attribute
    /// requires.
    /// </summary>
    protected ReportingException(
      System.Runtime.Serialization.SerializationInfo info, 
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// A new instance on every read keeps stack traces separate.
    /// </summary>
    public static ReportingException UnableToLoadTransWinPlaybackFile
    {
      get { return new ReportingException(cUnableToLoadTransWinPlaybackFile); }
    }

    public static ReportingException UnableToLoadTransWinStateSimulationFile
    {
      get
      {
        return new ReportingException(
          cUnableToLoadTransWinStateSimulationFile);
      }
    }
  }
}
