namespace Obsaro.Services
{
	/// <summary>
	/// Unit in which the state times of a simulation are given
	/// </summary>
	public enum TimeUnits
	{
		TimeUnitSeconds = 0
	}
}
