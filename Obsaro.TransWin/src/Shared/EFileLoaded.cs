namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// Result of a load: True and False tell whether a file was loaded, Cancel means the user
	/// cancelled.
	/// </summary>
	public enum EFileLoaded
	{
		True,
		False,
		Cancel
	} // enum EFileLoaded
} // namespace Obsaro.TransWin.Shared
