namespace Obsaro.F6.Protocol {

	/// <summary>
	/// SV Packet Format Mentions known expected packet formats
	/// </summary>
	public enum ESVSubscriptionPacketFormat {

		/// <summary>
		/// Implicit numbering; Undefined is 0 and the default, and later entries shift if one is
		/// inserted.
		/// </summary>
		Undefined,      // No packet format defined
		Hz50PacketsPerSecond40K,
		Hz60PacketsPerSecond48K, 
		Hz50PacketsPerSecond20K, 
		Hz60PacketsPerSecond24K,
	};
}
