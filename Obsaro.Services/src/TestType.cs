namespace Obsaro.Services
{
	/// <summary>
	/// The kind of test a test-plan row holds
	/// </summary>
	public enum TestType
	{
		SteadyState = 0
	}
}
