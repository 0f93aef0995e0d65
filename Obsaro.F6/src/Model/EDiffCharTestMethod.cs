namespace Obsaro.F6.Model
{
	/// <summary>
	/// This is the different test methods as determined APM.
	/// </summary>
	public enum EDiffCharTestMethod
	{
		/// <summary>
		/// Numbered from zero, so Method1 is 0.
		/// </summary>
		Method1			= 0,
		Method2			= 1,
		Method3			= 2,
		Method4			= 3,
		Method5			= 4
	}
}
