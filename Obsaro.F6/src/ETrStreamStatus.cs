/// <summary>
/// Status of a transient data stream.
/// </summary>
public enum ETrStreamStatus
{
	/// <summary>
	/// Zero means the data was accepted.
	/// </summary>
	Accepted	= 0,
	BufferFull	= 1,
	UnderRun	= 2
}
