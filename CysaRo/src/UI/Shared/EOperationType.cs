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
		Revert,
		// The names the picklists panel uses for adding and deleting a picklist.
		New = Add,
		Delete = Drop
	}
}
