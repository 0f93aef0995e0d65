namespace Obsaro.UI
{
	public enum EFilePanelTab
	{
		/// <summary>
		/// Undefined is zero so an unset field names no tab.
		/// </summary>
		Undefined,
		Browser,
		Recent,
		WebService,
		// the names PSLib uses for the same tabs
		PWebTab = WebService,
		Open = Recent,
		FileNavigator = Browser
	}
}
