namespace Obsaro.PSLib.Util
{
	/// <summary>
	/// Public static fields, not constants, so their values can be changed at run time.
	/// </summary>
	class ClientVersion
	{
		/// <summary>
		/// Client version is required to be less than or equal to the server version
		/// </summary>
		public static string MinServerVersion = "4.2.0.0001";
		/// <summary>
		/// Client version should match this version exactly
		/// </summary>
		public static string ExpectedServerVersion = "4.2.0.0001";
	}
}
