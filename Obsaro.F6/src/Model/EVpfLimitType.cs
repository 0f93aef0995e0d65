namespace Obsaro.F6.Model
{
	/// <summary>
	/// The enumeration that has the different types of vpf limit types.
	/// </summary>
	public enum EVpfLimitType
	{
		/// <summary>
		/// No type.
		/// </summary>
		None = 0,
		/// <summary>
		/// Voltage.
		/// </summary>
		Voltage= 1,
		/// <summary>
		/// Frequency.
		/// </summary>
		Frequency = 2
	}
}
