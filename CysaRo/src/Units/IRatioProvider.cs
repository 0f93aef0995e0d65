namespace Obsaro.Units
{
	/// <summary>
	/// Interface to allow classes that have ratio like qualities (like CBCT) to expose access to those ratios and thier
	/// each constituent sub-units.
	/// </summary>
	public interface IRatioProvider
	{
		/// <summary>
		/// Returns the unitless ratio ( secondaryRatio / primaryRatio )
		/// </summary>
		double RatioValue { get; }

		/// <summary>
		/// Returns the primary (sub) unit... i.e. A sub-unit of CBCT Ratio would be provide the sub-unit "Amps / Amps".
		/// The highest level concept is still reported as "Current / Current"
		/// </summary>
		string Units { get; }

		/// <summary>
		/// Prefix for primary units.
		/// </summary>
		string PrimaryPrefix { get; }
	}
}
