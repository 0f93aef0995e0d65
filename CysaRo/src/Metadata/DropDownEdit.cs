namespace Obsaro.Metadata
{
	/// <summary>
	/// Whether the user may pick a picklist's value from its drop-down list.
	/// </summary>
	public enum DropDownEdit
	{
		Yes,
		No
	}
}
