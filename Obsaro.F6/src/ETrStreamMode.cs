/// <summary>
/// Mode of a transient data stream.
/// </summary>
public enum ETrStreamMode
{
	/// <summary>
	/// Zero is Append.
	/// </summary>
	Append		= 0,
	Hz50		= 1,
	Hz60		= 2,
	Unknown		= 3
}
