namespace Obsaro.F6.Model
{
	public enum EExternOutputHandlingOption
	{
		DoNothing
	}
}
