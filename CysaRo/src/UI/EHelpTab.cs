namespace Obsaro.UI
{
	/// <summary>
	/// Identify the tabs on the Help Tab.
	/// </summary>
	public enum EHelpTab
	{
		/// <summary>
		/// The lowercase undefined is zero and the default; renaming it breaks code that refers to
		/// it.
		/// </summary>
		undefined,
		About,
		Contents,
		Index,
		Search,
		License
	}
}
