namespace Obsaro.F6.Model
{
	public enum EExternInputHandlingOption
	{
		DoNothing
	}
}
