namespace Obsaro.UI.Shared
{
	public enum EOperationType
	{
		/// <summary>
		/// Select is zero and the default operation.
		/// </summary>
		Select,
		Add,
		Drop,
		Type,
		Apply,
		Revert
	}
}
