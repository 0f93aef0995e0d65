namespace Obsaro.F6.Model
{
	public enum EExternErrorHandlingOption
	{
		DoNothing
	}
}
