namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for EResultOperation.
	/// </summary>
	public enum EF6tResultOperation
	{
           /// <summary>
           /// Unknown Status.
           /// </summary>
           Undefined = 0,
           /// <summary>
           /// After the time.
           /// </summary>
           Operation,
           /// <summary>
           /// Before the time.
           /// </summary>
           NoOperation,
           /// <summary>
           /// Operate on INPUT.
           /// </summary>
           DidNotStart,
           /// <summary>
           /// Operate without INPUT.
           /// </summary>
           SenseCheck,
           /// <summary>
           /// Operate on INPUT filtered.
           /// </summary>
           SourceError,
           /// <summary>
           /// Fast drop off.
           /// </summary>
           FDS,
           /// <summary>
           /// Current was too high.
           /// </summary>
           TooHighCurrent,
           /// <summary>
           /// Voltage was too high.
           /// </summary>
           TooHighVoltage,
           /// <summary>
           /// Time duration was too long.
           /// </summary>
           TimeDurationTooLong,
           /// <summary>
           /// Test was aborted.
           /// </summary>
           Abort,
           /// <summary>
           /// No feedback was detected.
           /// </summary>
           NotFound
	}
}
