using System;

namespace Obsaro.Infrastructure
{
	/// <summary>
	/// Simple enumeration to define the types of units expressed in pReferenceUnit.  This really has a narrower range of what's really needed the part defines the 
	/// overall range of possible types that can be defined in pReferenceUnit.  For example, rotation is not needed since the base unit is Degrees / Minute.  Current
	/// voltage, etc are not applicable.
	/// </summary>
	[Serializable]
	public enum EUnitsType
	{
		/// <summary>
		/// Values are fixed explicitly and the enum is serializable, so stored data depends on
		/// these numbers; append new kinds rather than renumbering.
		/// </summary>
		Time = 0,
		Length = 1,
		Rotation = 2,
		AngularVelocity = 3,
		LinearVelocity = 4,
		Current = 5,
		Voltage = 6,
		Capacitance = 7,
		Resistance = 8,
		Power = 9,
		Primary = 10,
		Relay = 11,
		PerUnit = 12,
		PositiveRequired = 13
	}

	/// <summary>
	/// Specifies whether VT's are connected phase to ground or phase to phase.
	/// </summary>
	[Serializable]
	public enum EVTConnect
	{
		/// <summary>
		/// Explicit values are serialized with settings, so Wye must stay zero and Delta one.
		/// </summary>
		Wye = 0,
		Delta = 1,
		OpenDelta = 2
	}

	/// <summary>
	/// Specifies whether vectors are displayed as polar utilizing magnitude and angle, or cartesian representation using real and imaginary.
	/// </summary>
	[Serializable]
	public enum EVectorMode
	{
		/// <summary>
		/// Polar is zero, so a default-initialized field shows vectors as magnitude and angle.
		/// </summary>
		Polar = 0,
		Cartesian = 1
	}


	/// <summary>
	/// Specifies whether AC voltages types (NoMVolt, NoMCBKV) are specified as Line-Neutral or Line-Line values.
	/// </summary>
	[Serializable]
	public enum EVoltOrientation
	{
		/// <summary>
		/// Explicit values persist in serialized data; LineNeutral is zero and therefore the
		/// default.
		/// </summary>
		LineNeutral = 0,
		LineLine = 1
	}
}
