namespace Obsaro.F6.Model
{
	/// <summary>
	/// Enumeration of differential characteristic types.
	/// </summary>
	public enum EDifferentialCharType
	{
		/// <summary>
		/// The numbers differ from ECharacteristicType for the same names; never cast between the
		/// two.
		/// </summary>
		None = 0,
		Unknown = 1,
		IbiasVsIdiff = 2,
		IpVsIs = 3
	}
}
