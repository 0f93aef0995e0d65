using System;

namespace Obsaro.Metadata
{
	/// <summary>
	/// Explicit values are serialized, so existing numbers must not change when lists are added.
	/// </summary>
	[Serializable]
	public enum EPicklistApparatus
	{
		/// <summary>
		/// Common/All list.
		/// </summary>
		Common = 0,

		/// <summary>
		/// Relay specific list.
		/// </summary>
		Relay = 1,

		/// <summary>
		/// Battery specific list.
		/// </summary>
		Battery = 2,

		/// <summary>
		/// List not tied to an apparatus.
		/// </summary>
		None = 3,

		/// <summary>
		/// Station battery specific list.
		/// </summary>
		StationBattery = 4,
		// the names 027's panels use
		General = Common
	}
}
