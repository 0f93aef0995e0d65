namespace Obsaro.UI
{
	/// <summary>
	/// Identify the tabs on the CysaRoMainFrame.
	/// </summary>
	public enum ECysaRoMainTabs
	{
		/// <summary>
		/// Implicit values follow declaration order; Preferences is zero and the default tab.
		/// </summary>
		Preferences,
		Files,
		Help,
		File = Files,
		FileManager = Files,
		// the names 027's panels use
		Settings = Preferences
	}
}
