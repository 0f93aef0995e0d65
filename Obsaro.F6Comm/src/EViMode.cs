namespace Obsaro.F6.Protocol {

	/// <summary>
	/// Vi Modes
	/// </summary>
	public enum EViMode {
		/// <summary>
		/// Explicit values: 0 to 4 are the voltage-range modes and 5 to 9 the lower ranges; keep
		/// them fixed.
		/// </summary>
		Va75Range75 = 0,
		Va75Range150 = 1,		// 150 range in 75 ranges is only supported when hardware is upgraded
		Va150Range75 = 2,
		Va150Range150 = 3,
		Va150Range300 = 4,

		Va75Range0_5 = 5,
		Va75Range1   = 6,
		Va150Range0_5 = 7,
		Va150Range1 = 8,
		Va150Range2 = 9,
	}
}
