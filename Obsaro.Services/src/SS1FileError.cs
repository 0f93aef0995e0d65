namespace Obsaro.Services
{
	/// <summary>
	/// Enumeration for SS1 file errors
	/// </summary>
	public enum SS1FileError
	{
		SS1ReadError,
		SS1WriteError,
	}
}
