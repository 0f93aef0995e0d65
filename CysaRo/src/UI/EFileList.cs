namespace Obsaro.UI
{
	/// <summary>
	/// Identify which file list to add the file to.
	/// </summary>
	public enum EFileList
	{
		/// <summary>
		/// Only Files is visible; MRU and Popup keep separate lists, so adding to one leaves the
		/// others alone.
		/// </summary>
		Files,  // Main file lists (visible).
		MRU,    // Invisible list for MRU purposes.
		WebService,
		Popup,   // Non MRU list used by the Popup window.
		// the names 027's panels use
		ProtectionWeb = WebService
	}
}
