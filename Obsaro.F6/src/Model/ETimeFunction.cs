using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// The type of domain used to describe a specific trip equation.
	/// </summary>
	public enum ETimeFunction
	{
		///<summary>
		/// Means Current.
		///</summary>
		Overcurrent,
		///<summary>
		/// Voltage.
		///</summary>
		OverVoltage,
		///<summary>
		/// Voltage.
		///</summary>
		UnderVoltage,
		///<summary>
		/// Means Frequency.
		///</summary>
		OverFrequency,
		///<summary>
		/// Frequency.
		///</summary>
		UnderFrequency,
        ///<summary>
        /// Volt per Frequency.
        ///</summary>
        VperHz
	}
}
