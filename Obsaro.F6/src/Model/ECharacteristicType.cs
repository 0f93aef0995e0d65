namespace Obsaro.F6.Model
{
	/// <summary>
	/// Different types of characteristics.
	/// </summary>
	public enum ECharacteristicType
	{
		/// <summary>
		/// Zero means no characteristic.
		/// </summary>
		None = 0,
		Over = 1,
		Under = 2,
		RXPlane = 3,
		ZTPlane = 4,
        /// <summary>
        /// These share names with EDifferentialCharType but not numbers, so convert between them by
        /// name, not by casting.
        /// </summary>
        IbiasVsIdiff = 5,
        IpVsIs = 6,
        Ip1VsIs1 = 7
    }
}
