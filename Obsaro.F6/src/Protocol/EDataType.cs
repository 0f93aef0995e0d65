using System;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Data Type enumeration.
	/// </summary>
	public enum EDataType
	{
		/// <summary>
		/// Each value is the data size in bytes: 1, 2 and 4.
		/// </summary>
		ByteType= 1, 
		IntType = 2,
		LongType= 4
	}
}
