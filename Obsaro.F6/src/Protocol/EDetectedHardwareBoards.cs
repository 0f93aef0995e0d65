using System;

namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Board ID flags for hardware detection.  This is very loosely based on the 
	/// F6's CANConstant class which is used to build the bitset that is returned
	/// by the F6 when it is detecting it's own capabilities.
	/// </summary>
	/// <remarks>
	/// Historical.
	/// </remarks>
	[Flags]
	public enum EDetectedHardwareBoards
	{
		/// <summary>
		/// Bit flags combined into one mask; 0x00001000 is not used.
		/// </summary>
		Unknown			= 0x00000000,
		PowerSupply		= 0x00000001,
		LogicIO			= 0x00000002,
		AnalogIO		= 0x00000004,
		IAmplifier1		= 0x00000008,
		IAmplifier2		= 0x00000010,
		IAmplifier3		= 0x00000020,
		VIAmplifier1	= 0x00000040,
		VIAmplifier2	= 0x00000080,
		VIAmplifier3	= 0x00000100,
		IAmplifier4		= 0x00000200,
		IAmplifier5		= 0x00000400,
		IAmplifier6		= 0x00000800,
		/// <summary>
		/// Bit 0x1000 is skipped, so this board is 0x2000.
		/// </summary>
		AnalogInputMeasurement = 0x00002000,
		NoErr			= 0x00004000,
		Auto			= 0x00008000,
		/// <summary>
		/// The higher bits are new capabilities; use the next free bit when adding one.
		/// </summary>
		VariableBatterySimulator     = 0x00010000,
		SVPublication   = 0x00020000,
		SVSubscription  = 0x00040000,
		AnalogIO3       = 0x00080000
	}
}
