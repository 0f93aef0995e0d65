namespace Obsaro.F6.Model
{
	/// <summary>
	/// Settings information of a relay, as the history browsers import it (alias SI); they call
	/// none of its members yet.
	/// </summary>
	public class SettingsInfo
	{
	}
}
