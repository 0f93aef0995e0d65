namespace Obsaro.Units
{
	/// <summary>
	/// Something that knows the CT and VT ratios (primary over secondary) its values pass through.
	/// </summary>
	public interface ICTVTRatioHolder
	{
		double CTRatio { get; }

		double VTRatio { get; }
	}
}
