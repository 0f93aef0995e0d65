namespace Obsaro.UI
{
	/// <summary>
	/// Simple enumeration that controls how items are moved / switch in a list.
	/// </summary>
	public enum EItemMove
	{
		/// <summary>
		/// Moves the current node up one child position.
		/// </summary>
		Up,

		/// <summary>
		/// Moves the current node down one child position.
		/// </summary>
		Down,

		/// <summary>
		/// Moves the current node up to the position specified by the supplied ixPos.
		/// </summary>
		To,
		Undefined
	}
}
