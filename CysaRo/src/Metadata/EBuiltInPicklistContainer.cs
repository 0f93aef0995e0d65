namespace Obsaro.Metadata
{
	/// <summary>
	/// The screens that hold picklists; a picklist's ContainerIndex is one of these, custom ones last.
	/// </summary>
	public enum EBuiltInPicklistContainer
	{
		Relay,
		ProtectedApparatus,
		Custom
	}
}
