namespace Obsaro.Services
{
	/// <summary>
	/// How the sources of a state simulation are configured
	/// </summary>
	public enum SourceConfigurationType
	{
		SourceConfigurationTypeSixPhaseVoltages = 0
	}
}
